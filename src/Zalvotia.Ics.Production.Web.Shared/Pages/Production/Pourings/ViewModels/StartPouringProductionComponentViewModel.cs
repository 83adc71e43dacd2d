/*
 * Holds the start-of-pouring form: an editable start time and the starting user's name shown
 * read-only.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Volo.Abp.AspNetCore.Mvc.UI.Bootstrap.TagHelpers.Form;

namespace Zalvotia.Ics.Production.Web.Pages.Production.Pourings.ViewModels;

public class StartPouringProductionComponentViewModel
{
    [DataType(DataType.DateTime)]
    [Display(Name = "ProductionComponentPouringTime")]
    public DateTime PouringTime
    {
        get => _PouringTime;
        // The setter keeps only whole seconds and resets Kind to Unspecified. For example,
        // 08:30:15.4 is stored as 08:30:15.
        set => _PouringTime = new DateTime(value.Year, value.Month, value.Day, value.Hour, value.Minute, value.Second);
    }
    
    private DateTime _PouringTime;
    
    [ReadOnlyInput]
    [Display(Name = "ProductionComponentPouringUserId")]
    public string PouringUserName { get; set; }
}
