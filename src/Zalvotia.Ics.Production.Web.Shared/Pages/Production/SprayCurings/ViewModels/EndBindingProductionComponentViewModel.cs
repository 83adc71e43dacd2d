/*
 * Form model for the spray curing end modals. The start time and both user names are read-only
 * inputs, and only the end time is editable.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Volo.Abp.AspNetCore.Mvc.UI.Bootstrap.TagHelpers.Form;

namespace Zalvotia.Ics.Production.Web.Pages.Production.SprayCurings.ViewModels;

public class EndBindingProductionComponentViewModel
{
    [DataType(DataType.DateTime)]
    [Display(Name = "ProductionComponentSprayCuringTime")]
    [ReadOnlyInput]
    public DateTime? SprayCuringTime { get; set; }

    [Display(Name = "ProductionComponentSprayCuringUserId")]
    [ReadOnlyInput]
    public string SprayCuringUserName { get; set; }

    [Display(Name = "ProductionComponentSprayCuringEndUserId")]
    [ReadOnlyInput]
    public string SprayCuringEndUserName { get; set; }

    private DateTime _sprayCuringEndTime;

    [DataType(DataType.DateTime)]
    [Display(Name = "ProductionComponentSprayCuringEndTime")]
    public DateTime SprayCuringEndTime
    {
        get => _sprayCuringEndTime;
        // Rebuilds the value from its parts down to whole seconds. For example, 10:15:30.789 is
        // stored as 10:15:30.000, and the Kind becomes Unspecified.
        set => _sprayCuringEndTime = new DateTime(value.Year, value.Month, value.Day, value.Hour, value.Minute, value.Second);
    }
}
