/*
 * Base for this module's page models. It makes L resolve keys from ProductionResource, and makes
 * ObjectMapper use the mappings registered for ProductionWebSharedModule.
 */
using Volo.Abp.AspNetCore.Mvc.UI.RazorPages;
using Zalvotia.Ics.Production.Localization;

namespace Zalvotia.Ics.Production.Web.Pages;

public abstract class ProductionPageModel : AbpPageModel
{
    protected ProductionPageModel()
    {
        LocalizationResourceType = typeof(ProductionResource);
        ObjectMapperContext = typeof(ProductionWebSharedModule);
    }
}
