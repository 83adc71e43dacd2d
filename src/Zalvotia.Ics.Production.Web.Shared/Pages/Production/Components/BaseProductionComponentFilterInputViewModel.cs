/*
 * Holds the filter fields shared by the production component list pages, each drawn as a small
 * form control: number, beam order, straddle type and current state.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using System.ComponentModel.DataAnnotations;
using System.Linq.Expressions;
using System.Text.Encodings.Web;
using Volo.Abp.AspNetCore.Mvc.UI.Bootstrap.TagHelpers.Form;
using Zalvotia.Ics.Production.Enums;



namespace Zalvotia.Ics.Production.Web.Pages.Production.Components
{
    /// <summary>
    /// Properties are virtual so a page's filter model can derive from this one and override a
    /// field; the Display names are localization keys that ABP's form tag helpers look up.
    /// </summary>
    public class BaseProductionComponentFilterInputViewModel
    {
        
        [FormControlSize(AbpFormControlSize.Small)]
[Display(Name = "ProductionComponentNo")]public virtual string No { get; set; }

        [FormControlSize(AbpFormControlSize.Small)]
[Display(Name = "ProductionComponentBeamOrder")]public virtual string BeamOrder { get; set; }

        [FormControlSize(AbpFormControlSize.Small)]
[Display(Name = "ProductionComponentStraddleType")]public virtual string StraddleType { get; set; }

        /// <summary>
        /// Null on the lists whose script adds the state they list; a page that presets it shows it.
        /// </summary>
        [FormControlSize(AbpFormControlSize.Small)]
        [Display(Name = "ProductionComponentCurrentState")]
        public virtual ProductionComponentCurrentState? CurrentState { get; set; }
        
    }
}
