/*
 * Weekly plan list page model: the query value t goes into Type, nothing is fetched, and Filter
 * has no binding attribute and is not assigned by OnGetAsync.
 */
using Zalvotia.Ics.Production.Components.Dtos;
using Zalvotia.Ics.Production.Web.Pages.Production.Components;
using System;
using System.Threading.Tasks;
using Volo.Abp.AspNetCore.Mvc.UI.Bootstrap.TagHelpers.Form;
using Volo.Abp.Domain.Entities;

namespace Zalvotia.Ics.Production.Web.Pages.Production.Plans.Weekly;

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
