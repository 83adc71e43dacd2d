/*
 * Declares the ABP module that wires this assembly's pages into the host. Before service
 * configuration, it makes Display attribute names in this assembly localize through
 * ProductionResource. It also adds the assembly as an MVC application part so its Razor pages are
 * discovered. During configuration, it adds the menu contributor, exposes embedded files through
 * the virtual file system, and registers a module-scoped AutoMapper object mapper.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.AspNetCore.Mvc.RazorPages;
using Volo.Abp.AspNetCore.Mvc.UI.RazorPages;
using Volo.Abp.Modularity;
using Volo.Abp.AspNetCore.Mvc.UI.Theme.Shared;
using Zalvotia.Ics.Production.Application.Contracts;
using Volo.Abp.AspNetCore.Mvc.UI.Bundling;
using Zalvotia.Ics.Production.Web.Menus;
using Volo.Abp.UI.Navigation;
using Zalvotia.Ics.Theme.Home;
using Volo.Abp.AutoMapper;
using Zalvotia.Ics.PrefabricationYard.Web;
using Zalvotia.Ics.ProjectManagement.Web;
using Volo.Abp.VirtualFileSystem;
using Zalvotia.Abp.AspNetCore.Mvc.UI.Packages;
using Zalvotia.Ics.Production.Localization;
using Volo.Abp.AspNetCore.Mvc.Localization;
using Bangle.Abp.TagHelperPlus;

namespace Zalvotia.Ics.Production.Web;

/// <summary>
/// The listed modules are loaded and configured before this one, so their services and options
/// already exist when these hooks run.
/// </summary>
[DependsOn(
    typeof(ProductionApplicationContractsModule),
    typeof(AbpAspNetCoreMvcUiThemeSharedModule),
    typeof(AbpAutoMapperModule)
    )]
[DependsOn(
    typeof(ZalvotiaIcsThemeHomeModule)
    )]
[DependsOn(typeof(PrefabricationYardWebModule))]
[DependsOn(typeof(ProjectManagementWebModule))]
[DependsOn(typeof(ZalvotiaAbpAspNetCoreMvcUiPackagesModule))]
[DependsOn(typeof(BangleAbpTagHelperPlusModule))]
public class ProductionWebSharedModule : AbpModule
{
    public override void PreConfigureServices(ServiceConfigurationContext context)
    {
        context.Services.PreConfigure<AbpMvcDataAnnotationsLocalizationOptions>(options =>
        {
            options.AddAssemblyResource(
                typeof(ProductionResource),
                typeof(ProductionWebSharedModule).Assembly
            );
        });

        PreConfigure<IMvcBuilder>(mvcBuilder =>
        {
            mvcBuilder.AddApplicationPartIfNotExists(typeof(ProductionWebSharedModule).Assembly);
        });
    }

    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        Configure<AbpNavigationOptions>(options =>
       {
           options.MenuContributors.Add(new ProductionWebSharedMenuContributor());
       });

        Configure<AbpVirtualFileSystemOptions>(options =>
        {
            options.FileSets.AddEmbedded<ProductionWebSharedModule>();
        });

        // ProductionPageModel sets its ObjectMapperContext to this module type, which selects the
        // mapper registered here.
        context.Services.AddAutoMapperObjectMapper<ProductionWebSharedModule>();
        Configure<AbpAutoMapperOptions>(options =>
        {
            // validate: true makes AutoMapper check this assembly's mapping profiles when the
            // configuration is built. A broken mapping then fails early instead of on the first
            // Map call.
            options.AddMaps<ProductionWebSharedModule>(validate: true);
        });
        Configure<RazorPagesOptions>(options =>
       {
       });
    }
}
