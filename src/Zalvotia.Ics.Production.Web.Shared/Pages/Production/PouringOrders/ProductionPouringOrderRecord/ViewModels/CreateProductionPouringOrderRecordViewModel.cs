/*
 * Holds the fields of the form that creates a pouring order record. The data annotations tell
 * ABP's form tag helpers how to render each input, and tell model validation which inputs are
 * required.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Mvc;
using Volo.Abp.AspNetCore.Mvc.UI.Bootstrap.TagHelpers.Form;

namespace Zalvotia.Ics.Production.Web.Pages.Production.PouringOrders.ProductionPouringOrderRecord.ViewModels;

public class CreateProductionPouringOrderRecordViewModel
{
    /// <summary>
    /// The project name and component number are shown read-only for context. The record is linked
    /// to its component through the hidden ComponentId field.
    /// </summary>
    [ReadOnlyInput]
    [Display(Name = "ProductionPouringOrderRecordProjectId")]
    public string ProjectName { get; set; }
    
    [ReadOnlyInput]
    [Display(Name = "ProductionPouringOrderRecordComponentId")]
    public string ComponentNo { get; set; }
    
    [Required]
    [Display(Name = "ProductionPouringOrderRecordCode")]
    public string Code { get; set; }
    
    /// <summary>
    /// Required only rejects null, and a non-nullable DateTime is never null, so an unset value
    /// binds as DateTime.MinValue. The same holds for ProdMete, which defaults to 0.
    /// </summary>
    [Required]
    [Display(Name = "ProductionPouringOrderRecordPouringTime")]
    public DateTime PouringTime { get; set; }
    
    [Required]
    [Display(Name = "ProductionPouringOrderRecordConsPos")]
    public string ConsPos { get; set; }
    
    [Required]
    [Display(Name = "ProductionPouringOrderRecordBetLev")]
    public string BetLev { get; set; }
    
    [Required]
    [Display(Name = "ProductionPouringOrderRecordProdMete")]
    public double ProdMete { get; set; }
    
    [Required]
    [Display(Name = "ProductionPouringOrderRecordWorkerName")]
    public string WorkerName { get; set; }
    
    [TextArea(Rows = 3)]
    [Display(Name = "ProductionPouringOrderRecordRemark")]
    public string Remark { get; set; }

    /// <summary>
    /// ComponentId and Recipe are hidden inputs, so they go back with the form without being
    /// editable.
    /// </summary>
    [HiddenInput]
    [Display(Name = "ProductionPouringOrderRecordComponentId")]
    public Guid ComponentId { get; set; }
    
    [HiddenInput]
    [Display(Name = "ProductionPouringOrderRecordRecipe")]
    public string Recipe { get; set; }
}
