using System.Text.Json.Serialization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.Modularity;

namespace Zalvotia.Ics.Production.Web;

/// <summary>
/// The program: the production pages over the production services, with its own widget and list API.
/// </summary>
[DependsOn(typeof(ProductionWebSharedModule), typeof(ProductionApplicationModule))]
public class ProductionWebModule : AbpModule
{
    public override void PreConfigureServices(ServiceConfigurationContext context)
    {
        PreConfigure<IMvcBuilder>(mvcBuilder => mvcBuilder.AddApplicationPartIfNotExists(typeof(ProductionWebModule).Assembly));
    }

    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        // Enums go to the list scripts by name, the form the Enum:{Type}.{Name} texts are keyed by.
        Configure<JsonOptions>(options => options.JsonSerializerOptions.Converters.Add(new JsonStringEnumConverter()));
    }
}
