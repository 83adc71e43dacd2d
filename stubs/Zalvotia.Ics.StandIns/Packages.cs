// Stand-in for the UI packages module: the zTree script from the npm libraries served at /libs.
using Volo.Abp.AspNetCore.Mvc.UI.Bundling;
using Volo.Abp.Modularity;

namespace Zalvotia.Abp.AspNetCore.Mvc.UI.Packages
{
    public class ZalvotiaAbpAspNetCoreMvcUiPackagesModule : AbpModule
    {
    }
}

namespace Zalvotia.Abp.AspNetCore.Mvc.UI.Packages.zTree
{
    public class zTreeScriptContributor : BundleContributor
    {
        public override void ConfigureBundle(BundleConfigurationContext context)
        {
            context.Files.Add("/libs/@ztree/ztree_v3/js/jquery.ztree.core.min.js");
        }
    }
}
