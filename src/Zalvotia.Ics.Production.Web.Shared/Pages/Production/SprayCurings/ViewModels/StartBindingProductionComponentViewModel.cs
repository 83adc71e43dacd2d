/*
 * Form model for the spray curing start modal, with a read-only user name and an editable start
 * time.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Volo.Abp.AspNetCore.Mvc.UI.Bootstrap.TagHelpers.Form;

namespace Zalvotia.Ics.Production.Web.Pages.Production.SprayCurings.ViewModels;

public class StartBindingProductionComponentViewModel
{
    [Display(Name = "ProductionComponentSprayCuringUserId")]
    [ReadOnlyInput]
    public string SprayCuringUserName { get; set; }

    private DateTime _sprayCuringTime;

    [DataType(DataType.DateTime)]
    [Display(Name = "ProductionComponentSprayCuringTime")]
    public DateTime SprayCuringTime
    {
        get => _sprayCuringTime;
        // Truncates to whole seconds as the end model does. For example, 08:00:05.250 becomes
        // 08:00:05, with Kind reset to Unspecified.
        set => _sprayCuringTime = new DateTime(value.Year, value.Month, value.Day, value.Hour, value.Minute, value.Second);
    }
}
