/*
 * Bundle contributor that adds the scripts for the production select modal.
 */
using Volo.Abp.AspNetCore.Mvc.UI.Bundling;
using Volo.Abp.Modularity;
using Zalvotia.Abp.AspNetCore.Mvc.UI.Packages.zTree;

namespace Zalvotia.Ics.Production.Web.Pages.Production.Components;

/// <summary>
/// DependsOn places the zTree scripts in the bundle before the three files added below.
/// </summary>
[DependsOn(typeof(zTreeScriptContributor))]
public class ProductionSelectModalScriptContributor : BundleContributor
{
    public override void ConfigureBundle(BundleConfigurationContext context)
    {
        context.Files.Add("/Pages/Production/Components/ProductionSelectModal.js");
        context.Files.Add("/Pages/Production/Components/SelectModal/Index.cshtml.js");
        context.Files.Add("/Pages/Production/Components/SelectModal/PartProjectTreeWidget.js");
    }
}
