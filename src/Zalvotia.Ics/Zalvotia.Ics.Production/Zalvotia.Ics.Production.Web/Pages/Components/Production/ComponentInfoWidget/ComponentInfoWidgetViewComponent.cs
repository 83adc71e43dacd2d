using Microsoft.AspNetCore.Mvc;
using Volo.Abp.AspNetCore.Mvc.UI.Widgets;
using Zalvotia.Ics.Production.Components.Dtos;

namespace Zalvotia.Ics.Production.Web.Pages.Components.Production.ComponentInfoWidget;

/// <summary>
/// The component's main fields, shown above the forms that act on it.
/// </summary>
public class ComponentInfoWidgetViewComponent : AbpViewComponent
{
    public IViewComponentResult Invoke(ProductionComponentDto component) =>
        Widget("~/Pages/Components/Production/ComponentInfoWidget/Default20240515.cshtml", component);
}
