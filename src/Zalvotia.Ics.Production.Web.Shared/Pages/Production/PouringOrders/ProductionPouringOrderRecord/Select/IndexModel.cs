/*
 * Stores the query value t in Type for a pouring order record selection page and defines the
 * filter fields for component number, beam order and straddle type.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Threading.Tasks;
using Volo.Abp.AspNetCore.Mvc.UI.Bootstrap.TagHelpers.Form;

namespace Zalvotia.Ics.Production.Web.Pages.Production.PouringOrders.ProductionPouringOrderRecord.Select;
public class IndexModel : ProductionPageModel
{
    public string Type { get; set; }

    public ProductionComponentFilterInput Filter { get; set; }

    /// <summary>
    /// The default value makes a request without t set Type to an empty string instead of null.
    /// </summary>
    public virtual async Task OnGetAsync(string t="")
    {
        Type = t;
        await Task.CompletedTask;
    }
}

/// <summary>
/// Each field renders as a small form input labelled by its Display name; none carries validation
/// attributes.
/// </summary>
public class ProductionComponentFilterInput
{
    [FormControlSize(AbpFormControlSize.Small)]
    [Display(Name = "ProductionComponentNo")]
    public string No { get; set; }

    [FormControlSize(AbpFormControlSize.Small)]
    [Display(Name = "ProductionComponentBeamOrder")]
    public string BeamOrder { get; set; }

    [FormControlSize(AbpFormControlSize.Small)]
    [Display(Name = "ProductionComponentStraddleType")]
    public string StraddleType { get; set; }
}
