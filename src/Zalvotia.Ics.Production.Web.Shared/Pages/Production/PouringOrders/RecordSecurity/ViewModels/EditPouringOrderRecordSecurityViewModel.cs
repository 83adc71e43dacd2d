/*
 * Holds the security-check form for a pouring order record. It shows the project and component
 * read-only, and holds the check time, a required recipe, the checker's name, the check state, a
 * slump value with its inspection state, and a remark.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Zalvotia.Ics.Production.Enums;
using Microsoft.AspNetCore.Mvc;
using Volo.Abp.AspNetCore.Mvc.UI.Bootstrap.TagHelpers.Form;

namespace Zalvotia.Ics.Production.Web.Pages.Production.PouringOrders.RecordSecurity.ViewModels;

public class EditPouringOrderRecordSecurityViewModel
{
    [ReadOnlyInput]
    [Display(Name = "ProductionPouringOrderRecordProjectId")]
    public string ProjectName { get; set; }
    
    [ReadOnlyInput]
    [Display(Name = "ProductionPouringOrderRecordComponentId")]
    public string ComponentNo { get; set; }
    
    /// <summary>
    /// Edited with its time of day, so the posted value keeps the time of the check.
    /// </summary>
    [DataType(DataType.DateTime)]
    [Display(Name = "PouringOrderRecordSecurityTime")]
    public DateTime SecurityTime { get; set; }
    
    [Required]
    [Display(Name = "PouringOrderRecordRecipe")]
    public string Recipe { get; set; }
    
    /// <summary>
    /// Unlike the checker's name on the quality form, SecurityUserName has no ReadOnlyInput
    /// attribute, so it is editable.
    /// </summary>
    [Display(Name = "PouringOrderRecordSecurityUserId")]
    public string SecurityUserName { get; set; }
    
    [Display(Name = "PouringOrderRecordSecurityState")]
    public ProductionPouringOrderCheckState SecurityState { get; set; }
    
    [Display(Name = "PouringOrderRecordSlump")]
    public string Slump { get; set; }
    
    [Display(Name = "PouringOrderRecordSlumpState")]
    public ProductionInspectionState SlumpState { get; set; }
    
    [TextArea(Rows = 3)]
    [Display(Name = "PouringOrderRecordSecurityRemark")]
    public string SecurityRemark { get; set; }

    /// <summary>
    /// Onsite and OnsiteState are hidden inputs, so they are posted back with the form but are not
    /// shown for editing.
    /// </summary>
    [HiddenInput]
    [Display(Name = "PouringOrderRecordOnsite")]
    public string Onsite { get; set; }

    [HiddenInput]
    [Display(Name = "PouringOrderRecordOnsiteState")]
    public ProductionInspectionState OnsiteState { get; set; }

    /// <summary>
    /// ComponentId has no form attributes. If the page renders no input for it, model binding
    /// leaves it as Guid.Empty on POST.
    /// </summary>
    public Guid ComponentId { get; set; }
}
