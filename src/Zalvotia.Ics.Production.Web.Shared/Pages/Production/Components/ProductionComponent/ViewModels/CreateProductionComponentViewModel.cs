/*
 * Form model bound by the create-component modal. Its SelectItems names match the list properties
 * that CreateModalModel fills on GET, so renaming either side breaks the dropdowns. The project
 * fields are nullable Guids, so the blank first option binds as null.
 */
using Zalvotia.Ics.Production.Enums;
using System;
using System.ComponentModel.DataAnnotations;
using Volo.Abp.AspNetCore.Mvc.UI.Bootstrap.TagHelpers.Form;

namespace Zalvotia.Ics.Production.Web.Pages.Production.Components.ProductionComponent.ViewModels
{
    public class CreateProductionComponentViewModel
    {
        /// <summary>
        /// Type is a string, taking the component type Id as it was written into the option value.
        /// </summary>
        [SelectItems("ComponentTypeList")]
        [Display(Name = "ProductionComponentType")]
        public string Type { get; set; }
        [SelectItems("ProjectList")]
        [Display(Name = "ProductionComponentProjectId")]
        public Guid? ProjectId { get; set; }
        [SelectItems("UnitProjectList")]
        [Display(Name = "ProductionComponentUnitProjectId")]
        public Guid? UnitProjectId { get; set; }
        [SelectItems("PartProjectList")]
        [Display(Name = "ProductionComponentPartProjectId")]
        public Guid? PartProjectId { get; set; }
        /// <summary>
        /// Has no SelectItems source, so it renders as a plain input rather than a dropdown.
        /// </summary>
        [Display(Name = "ProductionComponentPedestalId")]
        public Guid? PedestalId { get; set; }
        /// <summary>
        /// The only field with explicit Required validation.
        /// </summary>
        [Required]
        [Display(Name = "ProductionComponentNo")]
        public string No { get; set; }
        [Display(Name = "ProductionComponentPile")]
        public string Pile { get; set; }
        [Display(Name = "ProductionComponentStraddleType")]
        public string StraddleType { get; set; }
        [Display(Name = "ProductionComponentBeamOrder")]
        public string BeamOrder { get; set; }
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
        /// Renders as a three-row text area instead of a single-line input.
        /// </summary>
        [TextArea(Rows = 3)]
        [Display(Name = "ProductionComponentRemark")]
        public string Remark { get; set; }
        [Display(Name = "ProductionComponentIsXinBang")]
        public bool IsXinBang { get; set; }
    }
}
