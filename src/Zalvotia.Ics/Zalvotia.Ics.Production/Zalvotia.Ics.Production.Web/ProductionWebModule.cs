using Volo.Abp.Modularity;
using Volo.Abp.VirtualFileSystem;
using Microsoft.Extensions.DependencyInjection;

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
}
