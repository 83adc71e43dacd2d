/*
 * Page model that copies the query value t into Type and makes no service calls; Filter carries no
 * binding attribute and OnGetAsync does not assign it.
 */
using Zalvotia.Ics.Production.Components.Dtos;
using Zalvotia.Ics.Production.Web.Pages.Production.Components;
using System;
using System.Threading.Tasks;
using Volo.Abp.AspNetCore.Mvc.UI.Bootstrap.TagHelpers.Form;
using Volo.Abp.Domain.Entities;

namespace Zalvotia.Ics.Production.Web.Pages.Production.LinePlans;

public class DailyPlanListModel : ProductionPageModel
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
