/*
 * Form view models for component plans: a read-only detail of a plan, date pickers for monthly and
 * weekly plan times, a monthly form for a whole beam-order batch, and a line plan form that picks
 * a pedestal and a date. The Display names serve as label keys, and ReadOnlyInput fields show
 * values without letting them be edited.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Mvc;
using Volo.Abp.AspNetCore.Mvc.UI.Bootstrap.TagHelpers.Form;

namespace Zalvotia.Ics.ProductionCylarel.Web.Pages.ProductionCylarel.Components.Plans.Submit.ViewModels
{
    public class DetailComponentManagementPlanViewModel
    {
        /// <summary>
        /// All three fields are read-only and PlanTime is nullable, so the view can show a
        /// component that has no plan time.
        /// </summary>
        [ReadOnlyInput]
        [DataType(DataType.Date)]
        [Display(Name = "ProductionComponentPlanTime")]
        public DateTime? PlanTime { get; set; }
        [ReadOnlyInput]
        [Display(Name = "ProductionComponentPlanPedestalName")]
        public string PedestalName { get; set; }
        [ReadOnlyInput]
        [TextArea(Rows = 3)]
        [Display(Name = "ProductionComponentPlanRemark")]
        public string PlanRemark { get; set; }
    }
}

namespace Zalvotia.Ics.ProductionCylarel.Web.Pages.ProductionCylarel.Components.Plans.Monthly.Submit.ViewModels
{
    public class ComponentManagementMonthlyPlanSelectSubmitViewModel
    {
        /// <summary>
        /// PlanTime is non-nullable, so the bound value is never null; a field that is not posted
        /// leaves DateTime's default.
        /// </summary>
        [DataType(DataType.Date)]
        [Display(Name = "ProductionComponentMonthlyPlanTime")]
        public DateTime PlanTime { get; set; }
    }
}

namespace Zalvotia.Ics.ProductionCylarel.Web.Pages.ProductionCylarel.Components.Plans.Weekly.Submit.ViewModels
{
    public class ComponentManagementWeeklyPlanSelectSubmitViewModel
    {
        [DataType(DataType.Date)]
        [Display(Name = "ProductionComponentWeeklyPlanTime")]
        public DateTime PlanTime { get; set; }
    }
}

namespace Zalvotia.Ics.ProductionCylarel.Web.Pages.ProductionCylarel.Components.Plans.Monthly.BeamOrderSubmit.ViewModels
{
    /// <summary>
    /// The batch fields are read-only but post back, so the POST plans the batch the GET showed.
    /// </summary>
    public class ComponentPlanMonthlyBeamOrderSubmitViewModel
    {
        /// <summary>
        /// The id travels in a hidden field while ProjectName only shows the project, so the POST
        /// gets the id without a lookup by name.
        /// </summary>
        [HiddenInput]
        public Guid ProjectId { get; set; }
        [ReadOnlyInput]
        [Display(Name = "ProductionComponentProjectId")]
        public string ProjectName { get; set; }
        [ReadOnlyInput]
        [Display(Name = "ProductionComponentStraddleType")]
        public string StraddleType { get; set; }
        [ReadOnlyInput]
        [Display(Name = "ProductionComponentBeamOrder")]
        public string BeamOrder { get; set; }
        [DataType(DataType.Date)]
        [Display(Name = "ProductionComponentMonthlyPlanTime")]
        public DateTime PlanTime { get; set; }
    }
}

namespace Zalvotia.Ics.ProductionCylarel.Web.Pages.ProductionCylarel.Components.LinePlans.ViewModels
{
    public class CreateComponentLinePlanViewModel
    {
        /// <summary>
        /// SelectItems names the page model property whose items fill the pedestal dropdown; the
        /// posted value is the pedestal's Guid.
        /// </summary>
        [Required]
        [SelectItems("ProductionPedestalList")]
        [Display(Name = "ProductionComponentPlanPedestalName")]
        public Guid PedestalId { get; set; }
        [DataType(DataType.Date)]
        [Display(Name = "ProductionComponentPlanTime")]
        public DateTime PlanTime { get; set; }
    }
}
