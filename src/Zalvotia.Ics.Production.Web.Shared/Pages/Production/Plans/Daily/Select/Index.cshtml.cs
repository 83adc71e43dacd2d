/*
 * The GET stores the t query value in Type for the view to read. Without t, Type stays null, and
 * Filter is neither bound nor filled here.
 */
using Zalvotia.Ics.Production.Components.Dtos;
using Zalvotia.Ics.Production.Web.Pages.Production.Components;
using System;
using System.Threading.Tasks;
using Volo.Abp.AspNetCore.Mvc.UI.Bootstrap.TagHelpers.Form;

namespace Zalvotia.Ics.Production.Web.Pages.Production.Plans.Daily.Select;
/// <summary>
/// Daily selection page.
/// </summary>
public class IndexModel : ProductionPageModel
{
    /// <summary>
    /// 类型：需要计划/加工计划
    /// </summary>
    public string Type { get; set; }

    public BaseProductionComponentFilterInputViewModel Filter { get; set; }

    public virtual async Task OnGetAsync(string t)
    {
        Type = t;
        await Task.CompletedTask;
    }
}
