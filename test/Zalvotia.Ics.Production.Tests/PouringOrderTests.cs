/*
 * Covers a component's pouring order record and its two checks, security and quality, which
 * together drive the record's overall State. A new record is Open with both check states None, and
 * the security check leaves State Open. An edit resets State to Open and QualityState to None.
 * With security already Ok, the quality result becomes State. The lower classes reuse Record and
 * InputValue to check which inspector name the security form presets. That name depends on the
 * setting Settings:Production.DefAutoSecurityUserName and on today's date.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Zalvotia.Ics.Production.Components;
using Zalvotia.Ics.Production.Enums;
using Zalvotia.Ics.Production.PouringOrders;

namespace Zalvotia.Ics.Production.Tests;

public class PouringOrderTests : ProductionTestBase
{
    /// <summary>
    /// A fresh component in state 计划_日计划 for every test, since xUnit builds a new instance per
    /// test. Its project id resolves to North Viaduct in the pages.
    /// </summary>
    private readonly ProductionComponent _component = new()
    {
        Id = Guid.NewGuid(), No = "T-0815", ProjectId = Guid.Parse("8d3e0001-0000-4000-8000-000000000001"), CurrentState = ProductionComponentCurrentState.计划_日计划
    };

    /// <summary>
    /// Builds an Open record for the given component with the given security state.
    /// SecurityUserName is seeded as someone, so tests can see whether a page replaces it.
    /// </summary>
    internal static ProductionPouringOrderRecord Record(Guid componentId, ProductionPouringOrderCheckState security = ProductionPouringOrderCheckState.None) => new()
    {
        Id = Guid.NewGuid(), ComponentId = componentId, ComponentNo = "T-0815", Code = "PO-1", State = ProductionPouringOrderCheckState.Open,
        SecurityState = security, SecurityUserName = "someone", Recipe = "C50"
    };

    /// <summary>
    /// Finds the first input tag whose name attribute matches name, then returns its value
    /// attribute. A missing tag or value gives an empty string, because a failed Match has an empty
    /// Value and an empty group.
    /// </summary>
    internal static string InputValue(string html, string name) =>
        Regex.Match(Regex.Match(html, $"<input[^>]*name=\"{name}\"[^>]*>").Value, "value=\"([^\"]*)\"").Groups[1].Value;

    /// <summary>
    /// Reads the one stored record; SingleAsync fails if there is none or more than one.
    /// </summary>
    private Task<ProductionPouringOrderRecord> StoredAsync() => DbAsync(db => db.PouringOrderRecords.SingleAsync());

    [Fact]
    public async Task Pouring_order_is_created_from_the_component_defaults()
    {
        await SeedAsync(_component);
        await GetPageAsync("/Production/PouringOrders/ProductionPouringOrderRecord/Select");
        var url = $"/PouringOrders/ProductionPouringOrderRecord/Submit/SubmitModal?id={_component.Id}";
        var html = await GetPageAsync(url);
        // The modal prefills the project name and component number from the seeded component, and
        // the worker name from the signed-in user, admin.
        Assert.Equal(("North Viaduct", "T-0815", "admin"),
            (InputValue(html, "ViewModel.ProjectName"), InputValue(html, "ViewModel.ComponentNo"), InputValue(html, "ViewModel.WorkerName")));

        // ComponentId is read back from the form's own input, so the post sends the value that the
        // page rendered.
        var response = await PostModalAsync(url, new()
        {
            ["ViewModel.ComponentId"] = InputValue(html, "ViewModel.ComponentId"), ["ViewModel.Code"] = "PO-7", ["ViewModel.PouringTime"] = "2026-12-01T08:30:05",
            ["ViewModel.ConsPos"] = "north", ["ViewModel.BetLev"] = "C50", ["ViewModel.ProdMete"] = "32.5", ["ViewModel.WorkerName"] = "admin"
        });

        Assert.Equal(HttpStatusCode.NoContent, response.StatusCode);
        var record = await StoredAsync();
        // ComponentNo and ProjectName are not posted, so the page fills them from the component.
        // The new record is Open with neither check done.
        Assert.Equal(("PO-7", "T-0815", "North Viaduct", 32.5), (record.Code, record.ComponentNo, record.ProjectName, record.ProdMete));
        Assert.Equal((ProductionPouringOrderCheckState.Open, ProductionPouringOrderCheckState.None, ProductionPouringOrderCheckState.None),
            (record.State, record.QualityState, record.SecurityState));
    }

    [Fact]
    public async Task Edit_reopens_the_record_for_the_quality_check()
    {
        var record = Record(_component.Id, ProductionPouringOrderCheckState.Ok);
        // State and QualityState both start at Ok, so the assertion below shows that the edit
        // reset them.
        record.State = record.QualityState = ProductionPouringOrderCheckState.Ok;
        await SeedAsync(_component, record);
        await GetPageAsync("/Production/PouringOrders/ProductionPouringOrderRecord");

        await PostModalAsync($"/Production/PouringOrders/ProductionPouringOrderRecord/EditModal?id={record.Id}", new()
        {
            ["ViewModel.PouringTime"] = "2026-12-01T08:30:05", ["ViewModel.ConsPos"] = "south", ["ViewModel.BetLev"] = "C50", ["ViewModel.ProdMete"] = "30", ["ViewModel.Recipe"] = "C50"
        });

        var stored = await StoredAsync();
        Assert.Equal(("south", ProductionPouringOrderCheckState.Open, ProductionPouringOrderCheckState.None), (stored.ConsPos, stored.State, stored.QualityState));
    }

    [Fact]
    public async Task Security_check_is_stored_with_the_current_user()
    {
        var record = Record(_component.Id);
        await SeedAsync(_component, record);
        await GetPageAsync("/Production/PouringOrders/RecordSecurity");
        var url = $"/Production/PouringOrders/RecordSecurity/EditModal?id={record.Id}";
        // The seeded SecurityState is None, so the form presets the current user, admin, instead
        // of the stored someone.
        Assert.Equal("admin", InputValue(await GetPageAsync(url), "ViewModel.SecurityUserName"));

        // SecurityState 2 and SlumpState 1 read back below as Ok and NG. SecurityTime is a date
        // only and becomes midnight.
        var response = await PostModalAsync(url, new()
        {
            ["ViewModel.SecurityState"] = "2", ["ViewModel.SecurityTime"] = "2026-12-01", ["ViewModel.Recipe"] = "C55",
            ["ViewModel.Slump"] = "180", ["ViewModel.SlumpState"] = "1", ["ViewModel.SecurityRemark"] = "wet", ["ViewModel.OnsiteState"] = "0"
        });

        Assert.Equal(HttpStatusCode.NoContent, response.StatusCode);
        var stored = await StoredAsync();
        // SecurityUserName is not posted, yet it is stored as admin.
        Assert.Equal((ProductionPouringOrderCheckState.Ok, "admin", "C55", "180", ProductionInspectionState.NG, new DateTime(2026, 12, 1)),
            (stored.SecurityState, stored.SecurityUserName, stored.Recipe, stored.Slump, stored.SlumpState, stored.SecurityTime.Value));
        // The security check alone does not settle the record, so State stays Open.
        Assert.Equal(ProductionPouringOrderCheckState.Open, stored.State);
    }

    [Fact]
    public async Task Quality_check_shows_the_component_and_combines_with_the_security_check()
    {
        // Security is already Ok, so the quality result alone decides State.
        var record = Record(_component.Id, ProductionPouringOrderCheckState.Ok);
        await SeedAsync(_component, record);
        await GetPageAsync("/Production/PouringOrders/RecordQuality");
        var url = $"/Production/PouringOrders/RecordQuality/EditModal?id={record.Id}";
        Assert.Contains("T-0815", await GetPageAsync(url));

        // Posts a quality check on the same record and returns the record's resulting State. Calls
        // run in sequence against one record.
        async Task<ProductionPouringOrderCheckState> CheckAsync(string state)
        {
            await PostModalAsync(url, new() { ["ViewModel.QualityState"] = state, ["ViewModel.QualityTime"] = "2026-12-01", ["ViewModel.QualityRemark"] = "ok" });
            return (await StoredAsync()).State;
        }

        // A 2 gives Ok, and posting 3 afterwards gives NG, so a later check replaces an earlier
        // one.
        Assert.Equal(ProductionPouringOrderCheckState.Ok, await CheckAsync("2"));
        Assert.Equal(ProductionPouringOrderCheckState.NG, await CheckAsync("3"));
        // QualityUserName is never posted; the page stores the current user.
        Assert.Equal("admin", (await StoredAsync()).QualityUserName);
    }
}

/// <summary>
/// A checked record shows the inspector of today's turn; the page reads today's date, so the
/// expected name is worked out from it.
/// </summary>
public abstract class SecurityInspectorTests : ProductionTestBase
{
    /// <summary>
    /// Zero-based day of the year, 0 on 1 January. It is read once when the type is loaded.
    /// </summary>
    protected static readonly int Day = DateTime.Today.DayOfYear - 1;

    protected abstract string Expected { get; }

    /// <summary>
    /// Builds the setting as a period length in days followed by names, all separated by |.
    /// </summary>
    protected static Dictionary<string, string> Inspectors(string value) => new() { ["Settings:Production.DefAutoSecurityUserName"] = value };

    [Fact]
    public async Task Checked_record_shows_the_inspector_of_today()
    {
        // The record points at a component id that was never seeded, so the preset does not depend
        // on a stored component.
        var record = PouringOrderTests.Record(Guid.NewGuid(), ProductionPouringOrderCheckState.Ok);
        await SeedAsync(record);

        var html = await GetPageAsync($"/Production/PouringOrders/RecordSecurity/EditModal?id={record.Id}");

        Assert.Equal(Expected, PouringOrderTests.InputValue(html, "ViewModel.SecurityUserName"));
    }
}

public class InspectorWithoutSettingTests : SecurityInspectorTests
{
    /// <summary>
    /// With no setting, the form falls back to the current user, admin.
    /// </summary>
    protected override string Expected => "admin";
}

public class InspectorOfOneNameTests : SecurityInspectorTests
{
    /// <summary>
    /// A single name covers every turn, whatever the period length.
    /// </summary>
    protected override Dictionary<string, string> Settings => Inspectors("7|Solo");
    protected override string Expected => "Solo";
}

/// <summary>
/// Today lies late in a period as long as the year's days so far: a rounded count would already give Bob.
/// </summary>
public class InspectorsWithinAPeriodTests : SecurityInspectorTests
{
    /// <summary>
    /// The period is Day + 1 days. For example, at day index 200 the count is 200/201, which
    /// truncates to 0 and gives Ann.
    /// </summary>
    protected override Dictionary<string, string> Settings => Inspectors($"{Day + 1}|Ann|Bob");
    protected override string Expected => "Ann";
}

/// <summary>
/// Today starts the second period (on the year's first day, the first), whose turn is the second name's.
/// </summary>
public class InspectorsAcrossAPeriodBoundaryTests : SecurityInspectorTests
{
    /// <summary>
    /// The period is Day days. At day index 40, 40/40 = 1 gives Bob. On 1 January Day is 0, the
    /// period is raised to 1, and 0/1 = 0 gives Ann.
    /// </summary>
    protected override Dictionary<string, string> Settings => Inspectors($"{Math.Max(Day, 1)}|Ann|Bob|Cid");
    protected override string Expected => Day == 0 ? "Ann" : "Bob";
}
