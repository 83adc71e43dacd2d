/*
 * Holds the end-of-pouring form: the start time and starting user as read-only text, an editable
 * end time, and the ending user's name shown read-only.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Volo.Abp.AspNetCore.Mvc.UI.Bootstrap.TagHelpers.Form;

namespace Zalvotia.Ics.Production.Web.Pages.Production.Pourings.ViewModels;

public class EndPouringProductionComponentViewModel
{
    [ReadOnlyInput]
    [Display(Name = "ProductionComponentPouringTime")]
    public string PouringTime { get; set; }
    
    [ReadOnlyInput]
    [Display(Name = "ProductionComponentPouringUserId")]
    public string PouringUserName { get; set; }
    
    [DataType(DataType.DateTime)]
    [Display(Name = "ProductionComponentPouringEndTime")]
    public DateTime PouringEndTime
    {
        get => _PouringEndTime;
        // Rebuilding the value from its parts drops fractions of a second and resets Kind to
        // Unspecified. For example, 14:07:09.850 is stored as 14:07:09.
        set => _PouringEndTime = new DateTime(value.Year, value.Month, value.Day, value.Hour, value.Minute, value.Second);
    }
    
    private DateTime _PouringEndTime;
    
    [ReadOnlyInput]
    [Display(Name = "ProductionComponentPouringEndUserId")]
    public string PouringEndUserName { get; set; }
}
