/*
 * Hosts the production web module. ABP is initialized on the built provider before any middleware
 * is added. Static files come from the virtual file sets and, when the folder exists, from
 * node_modules under /libs. Routing precedes authentication and authorization so that they see the
 * chosen endpoint.
 */
using System.IO;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.FileProviders;
using Microsoft.Extensions.Options;
using Volo.Abp;
using Volo.Abp.VirtualFileSystem;
using Zalvotia.Ics.Production.Web;

var builder = WebApplication.CreateBuilder(args);
builder.Services.ReplaceConfiguration(builder.Configuration);
builder.Services.AddApplication<ProductionWebModule>();

var app = builder.Build();
app.Services.GetRequiredService<IAbpApplicationWithExternalServiceProvider>().Initialize(app.Services);

// The pages' scripts are embedded in their assemblies; the browser libraries come from npm.
app.UseStaticFiles(new StaticFileOptions
{
    FileProvider = new CompositeFileProvider(app.Services.GetRequiredService<IOptions<AbpVirtualFileSystemOptions>>().Value.FileSets)
});
var libs = Path.Combine(builder.Environment.ContentRootPath, "node_modules");
// Without a node_modules folder, requests under /libs find no files, but the app still starts.
if (Directory.Exists(libs))
{
    app.UseStaticFiles(new StaticFileOptions { FileProvider = new PhysicalFileProvider(libs), RequestPath = "/libs" });
}
app.UseRouting();
app.UseAuthentication();
app.UseAuthorization();
app.MapRazorPages();
app.MapControllers();
app.Run();

public partial class Program
{
}
