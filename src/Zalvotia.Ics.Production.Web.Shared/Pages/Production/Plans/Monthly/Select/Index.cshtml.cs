/*
 * Page model for choosing components for a monthly plan; it holds the query value t in Type and
 * declares its own filter type for straddle type and beam order.
 */
using Zalvotia.Ics.Production.Components.Dtos;
using Zalvotia.Ics.Production.Web.Pages.Production.Components;
using System;
using System.ComponentModel.DataAnnotations;
using System.Threading.Tasks;
using Volo.Abp.AspNetCore.Mvc.UI.Bootstrap.TagHelpers.Form;

namespace Zalvotia.Ics.Production.Web.Pages.Production.Plans.Monthly.Select;
public class IndexModel : ProductionPageModel
{
    /// <summary>
    /// 类型：需要计划/加工计划
    /// </summary>
    public string Type { get; set; }

    /// <summary>
    /// Resolves to the nested class below, because a nested type takes precedence over a same-named
    /// type from the imported namespaces.
    /// </summary>
    public BaseProductionComponentFilterInputViewModel Filter { get; set; }

    public virtual async Task OnGetAsync(string t)
    {
        Type = t;
        await Task.CompletedTask;
    }

    public class BaseProductionComponentFilterInputViewModel
    {
        /// <summary>
        /// The Small size renders a compact input, and the Display name supplies its label.
        /// </summary>
        [FormControlSize(AbpFormControlSize.Small)]
        [Display(Name = "ProductionComponentStraddleType")]
        public virtual string StraddleType { get; set; }

        [FormControlSize(AbpFormControlSize.Small)]
        [Display(Name = "ProductionComponentBeamOrder")]
        public virtual string BeamOrder { get; set; }
    }
}
