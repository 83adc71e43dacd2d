/*
 * Holds the edit form for an existing pouring order record. The project, component number and code
 * are shown read-only. PouringTime, ConsPos, BetLev, ProdMete and Remark can be changed, and none
 * of them carries a Required attribute.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Mvc;
using Volo.Abp.AspNetCore.Mvc.UI.Bootstrap.TagHelpers.Form;

namespace Zalvotia.Ics.Production.Web.Pages.Production.PouringOrders.ProductionPouringOrderRecord.ViewModels;

public class EditProductionPouringOrderRecordViewModel
{
    [ReadOnlyInput]
    [Display(Name = "ProductionComponentProjectId")]
    public string ProjectName { get; set; }
    
    [ReadOnlyInput]
    [Display(Name = "ProductionComponentNo")]
    public string ComponentNo { get; set; }
    
    /// <summary>
    /// Code is fixed once the record exists, unlike on the create form, where it is a required
    /// input.
    /// </summary>
    [ReadOnlyInput]
    [Display(Name = "ProductionPouringOrderRecordCode")]
    public string Code { get; set; }
    
    [Display(Name = "ProductionPouringOrderRecordPouringTime")]
    public DateTime PouringTime { get; set; }
    
    [Display(Name = "ProductionPouringOrderRecordConsPos")]
    public string ConsPos { get; set; }
    
    [Display(Name = "ProductionPouringOrderRecordBetLev")]
    public string BetLev { get; set; }
    
    [Display(Name = "ProductionPouringOrderRecordProdMete")]
    public double ProdMete { get; set; }
    
    [TextArea(Rows = 3)]
    [Display(Name = "ProductionPouringOrderRecordRemark")]
    public string Remark { get; set; }
    
    /// <summary>
    /// Recipe is a hidden input, so the value mapped in on GET is posted back unchanged.
    /// </summary>
    [HiddenInput]
    [Display(Name = "ProductionPouringOrderRecordRecipe")]
    public string Recipe { get; set; }
}
