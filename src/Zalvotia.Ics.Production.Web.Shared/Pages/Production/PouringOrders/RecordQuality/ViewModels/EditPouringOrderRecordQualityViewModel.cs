/*
 * Holds the quality-check form: the checker's name shown read-only, a check time edited with its
 * time of day, a remark text area, and the check state as inline radio buttons.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Zalvotia.Ics.Production.Enums;
using Microsoft.AspNetCore.Mvc.Rendering;
using Volo.Abp.AspNetCore.Mvc.UI.Bootstrap.TagHelpers.Form;

namespace Zalvotia.Ics.Production.Web.Pages.Production.PouringOrders.RecordQuality.ViewModels;

public class EditPouringOrderRecordQualityViewModel
{
    /// <summary>
    /// The edit modal fills this either from the stored record or with the current user's name.
    /// </summary>
    [ReadOnlyInput]
    [Display(Name = "PouringOrderRecordQualityUserId")]
    public string QualityUserName { get; set; }
    
    /// <summary>
    /// Edited with its time of day, so the posted value keeps the time of the check.
    /// </summary>
    [DataType(DataType.DateTime)]
    [Display(Name = "PouringOrderRecordQualityTime")]
    public DateTime QualityTime { get; set; }
    
    [TextArea(Rows = 3)]
    [Display(Name = "PouringOrderRecordQualityRemark")]
    public string QualityRemark { get; set; }
    
    [AbpRadioButton(Inline = true)]
    [Display(Name = "PouringOrderRecordQualityState")]
    public ProductionPouringOrderCheckState QualityState { get; set; }
}
