/*
 * Form model for the edit-component modal, filled from ProductionComponentDto on GET and mapped to
 * UpdateProductionComponentDto on POST. It omits the type, project, unit, part and pedestal fields
 * of the create form, so those cannot be changed here. Unlike the create form, No carries no
 * Required attribute.
 */
using Zalvotia.Ics.Production.Enums;
using System.ComponentModel.DataAnnotations;
using Volo.Abp.AspNetCore.Mvc.UI.Bootstrap.TagHelpers.Form;

namespace Zalvotia.Ics.Production.Web.Pages.Production.Components.ProductionComponent.ViewModels
{
    public class EditProductionComponentViewModel
    {
        [Display(Name = "ProductionComponentNo")]
        public string No { get; set; }
        [Display(Name = "ProductionComponentStraddleType")]
        public string StraddleType { get; set; }
        [Display(Name = "ProductionComponentBeamOrder")]
        public string BeamOrder { get; set; }
        [Display(Name = "ProductionComponentPile")]
        public string Pile { get; set; }
        [Display(Name = "ProductionComponentLength")]
        public double Length { get; set; }
        [Display(Name = "ProductionComponentYZHP")]
        public string YZHP { get; set; }
        [Display(Name = "ProductionComponentSJJXZH")]
        public string SJJXZH { get; set; }
        [Display(Name = "ProductionComponentSJJDZH")]
        public string SJJDZH { get; set; }
        [Display(Name = "ProductionComponentXBJZ")]
        public string XBJZ { get; set; }
        /// <summary>
        /// Renders as a three-row text area.
        /// </summary>
        [TextArea(Rows = 3)]
        [Display(Name = "ProductionComponentRemark")]
        public string Remark { get; set; }
        [Display(Name = "ProductionComponentIsXinBang")]
        public bool IsXinBang { get; set; }
    }
}
