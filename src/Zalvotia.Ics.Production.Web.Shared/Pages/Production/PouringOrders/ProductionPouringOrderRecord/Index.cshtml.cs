/*
 * Backs the record list page. OnGetAsync loads nothing, and nothing here assigns Filter, so it
 * stays null unless the page sets it.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Threading.Tasks;
using Volo.Abp.AspNetCore.Mvc.UI.Bootstrap.TagHelpers.Form;

namespace Zalvotia.Ics.Production.Web.Pages.Production.PouringOrders.ProductionPouringOrderRecord
{
    public class IndexModel:ProductionPageModel
    {
        public ProductionPouringOrderRecordFilterInput Filter { get; set; }

        public virtual async Task OnGetAsync()
        {
            // Completes at once, because the server handler has no data to fetch.
            await Task.CompletedTask;
        }
    }
    
    /// <summary>
    /// Declares two small text filter fields, name and code, labelled through localization keys.
    /// </summary>
    public class ProductionPouringOrderRecordFilterInput
    {
        [FormControlSize(AbpFormControlSize.Small)]
        [Display(Name = "ProductionPouringOrderRecordName")]
        public string Name { get; set; }

        [FormControlSize(AbpFormControlSize.Small)]
        [Display(Name = "ProductionPouringOrderRecordCode")]
        public string Code { get; set; }
    }
}
