/*
 * Hosts the program in-process for integration tests, with its default connection string pointed
 * at a temporary SQLite file owned by this factory instance. Subclasses can add host settings
 * through Settings, which ConfigureWebHost applies after the connection string. DbAsync and
 * SeedAsync write through their own DI scope and save before returning, so the data is committed
 * before any request reads it. GetPageAsync and PostModalAsync share one lazily created client.
 * Dispose stops the host, then releases and deletes the database file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.DependencyInjection;

namespace Zalvotia.Ics.Production.Tests;

/// <summary>
/// Each test runs the program on a fresh SQLite file.
/// </summary>
public abstract class ProductionTestBase : WebApplicationFactory<Program>
{
    /// <summary>
    /// The GUID in the name gives each factory instance its own database file.
    /// </summary>
    private readonly string _database = Path.Combine(Path.GetTempPath(), $"production-test-{Guid.NewGuid():N}.db");
    private HttpClient _client;

    /// <summary>
    /// The first access starts the host, and later accesses reuse this client, so cookies set by
    /// one request go with the next.
    /// </summary>
    protected HttpClient Client => _client ??= CreateClient();

    protected virtual Dictionary<string, string> Settings => new();

    protected override void ConfigureWebHost(IWebHostBuilder builder)
    {
        // This is applied before Settings, so a Settings entry with the same key replaces it.
        builder.UseSetting("ConnectionStrings:Default", $"Data Source={_database}");
        foreach (var setting in Settings)
        {
            builder.UseSetting(setting.Key, setting.Value);
        }
    }

    protected async Task<T> DbAsync<T>(Func<ProductionDbContext, Task<T>> action)
    {
        using var scope = Services.CreateScope();
        var db = scope.ServiceProvider.GetRequiredService<ProductionDbContext>();
        var result = await action(db);
        // Changes made by the action are saved once it has returned, so callers need not save
        // them.
        await db.SaveChangesAsync();
        return result;
    }

    /// <summary>
    /// Entities of different types go into one context and are saved together by DbAsync.
    /// </summary>
    protected Task SeedAsync(params object[] entities) => DbAsync(db =>
    {
        db.AddRange(entities);
        return Task.FromResult(0);
    });

    protected async Task<string> GetPageAsync(string url)
    {
        var response = await Client.GetAsync(url);
        var html = await response.Content.ReadAsStringAsync();
        // The failure message carries the status code and body for diagnosis.
        Assert.True(response.IsSuccessStatusCode, $"{url}: {(int)response.StatusCode} {html}");
        return html;
    }

    /// <summary>
    /// Opens the modal as the browser does, then posts the given fields with its antiforgery token.
    /// </summary>
    protected async Task<HttpResponseMessage> PostModalAsync(string url, Dictionary<string, string> fields)
    {
        var html = await GetPageAsync(url);
        // The two alternatives accept the hidden token input with either attribute order, and only
        // the group of the matching alternative captures.
        var token = Regex.Match(html, "name=\"__RequestVerificationToken\" type=\"hidden\" value=\"([^\"]+)\"|value=\"([^\"]+)\"[^>]*name=\"__RequestVerificationToken\"");
        fields["__RequestVerificationToken"] = token.Groups[1].Success ? token.Groups[1].Value : token.Groups[2].Value;
        return await Client.PostAsync(url, new FormUrlEncodedContent(fields));
    }

    protected override void Dispose(bool disposing)
    {
        base.Dispose(disposing);
        // Pooled connections can keep the file open, so the pools are cleared before the file is
        // deleted.
        Microsoft.Data.Sqlite.SqliteConnection.ClearAllPools();
        File.Delete(_database);
    }
}
