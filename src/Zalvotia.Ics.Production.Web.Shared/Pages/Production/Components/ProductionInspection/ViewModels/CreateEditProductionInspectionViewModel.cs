/*
 * Form model shared by the inspection create and edit modals, mapped to
 * CreateUpdateProductionInspectionDto on POST.
 */
using Zalvotia.Ics.Production.Enums;
using System;
using System.ComponentModel.DataAnnotations;
using Volo.Abp.AspNetCore.Mvc.UI.Bootstrap.TagHelpers.Form;

namespace Zalvotia.Ics.Production.Web.Pages.Production.Components.ProductionInspection.ViewModels
{
    public class CreateEditProductionInspectionViewModel
    {
        /// <summary>
        /// Has no Display attribute, unlike the other fields.
        /// </summary>
        public ProductionInspectionType Type { get; set; }
        [Display(Name = "ProductionInspectionComponentId")]
        public Guid ComponentId { get; set; }
        [Display(Name = "ProductionInspectionRecordTime")]
        public DateTime RecordTime { get; set; }
        [Display(Name = "ProductionInspectionPosition")]
        public string Position { get; set; }
        [Display(Name = "ProductionInspectionState")]
        public ProductionInspectionState State { get; set; }
        [Display(Name = "ProductionInspectionRemark")]
        public string Remark { get; set; }
    }
}
