/*
 * Read-only view model for showing a production component's details. Every displayed property
 * carries ReadOnlyInput, so an ABP dynamic form renders it as a non-editable input. It implements
 * IHasExtraProperties, and its ExtraProperties dictionary holds values beyond the fixed fields.
 */
using System.ComponentModel.DataAnnotations;
using Volo.Abp.AspNetCore.Mvc.UI.Bootstrap.TagHelpers.Form;
using Volo.Abp.Data;

namespace Zalvotia.Ics.Production.Web.Pages.Production.Components.ProductionComponent.ViewModels;

public class DetailProductionComponentViewModel : IHasExtraProperties
{
    /// <summary>
    /// Shows the project name under the ProductionComponentProjectId label, not the Id itself.
    /// </summary>
    [ReadOnlyInput]
    [Display(Name = "ProductionComponentProjectId")]
    public string ProjectName { get; set; }
    [ReadOnlyInput]
    [Display(Name = "ProductionComponentNo")]
    public string No { get; set; }
    [ReadOnlyInput]
    [Display(Name = "ProductionComponentStraddleType")]
    public string StraddleType { get; set; }
    [ReadOnlyInput]
    [Display(Name = "ProductionComponentBeamOrder")]
    public string BeamOrder { get; set; }
    [ReadOnlyInput]
    [Display(Name = "ProductionComponentPile")]
    public string Pile { get; set; }
    [ReadOnlyInput]
    [Display(Name = "ProductionComponentLength")]
    public double Length { get; set; }
    [ReadOnlyInput]
    [Display(Name = "ProductionComponentYZHP")]
    public string YZHP { get; set; }
    [ReadOnlyInput]
    [Display(Name = "ProductionComponentSJJXZH")]
    public string SJJXZH { get; set; }
    [ReadOnlyInput]
    [Display(Name = "ProductionComponentSJJDZH")]
    public string SJJDZH { get; set; }
    [ReadOnlyInput]
    [Display(Name = "ProductionComponentXBJZ")]
    public string XBJZ { get; set; }
    [ReadOnlyInput]
    [TextArea(Rows = 3)]
    [Display(Name = "ProductionComponentRemark")]
    public string Remark { get; set; }
    /// <summary>
    /// Required by IHasExtraProperties; it has no Display or ReadOnlyInput attribute.
    /// </summary>
    public ExtraPropertyDictionary ExtraProperties { get; set; }
}
