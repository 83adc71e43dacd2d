/*
 * Page model for the steel bar record list. Its nested filter type offers a device number and an
 * optional record type as small form controls, and OnGetAsync does no work.
 */
using System.ComponentModel.DataAnnotations;
using System.Threading.Tasks;
using Volo.Abp.AspNetCore.Mvc.UI.Bootstrap.TagHelpers.Form;
using Zalvotia.Ics.Production.Enums;

namespace Zalvotia.Ics.Production.Web.Pages.Production.SteelBars.ProductionSteelBarRecord;

public class IndexModel : ProductionPageModel
{
    public ProductionSteelBarRecordFilterInput ProductionSteelBarRecordFilter { get; set; }

    public virtual async Task OnGetAsync()
    {
        await Task.CompletedTask;
    }

    public class ProductionSteelBarRecordFilterInput
    {
        [Display(Name = "ProductionSteelBarRecordDeviceNo")]
        [FormControlSize(AbpFormControlSize.Small)]
        public string DeviceNo { get; set; }

        [Display(Name = "ProductionSteelBarRecordRecordType")]
        [FormControlSize(AbpFormControlSize.Small)]
        public ProductionSteelBarRecordType? RecordType { get; set; }
    }
}
