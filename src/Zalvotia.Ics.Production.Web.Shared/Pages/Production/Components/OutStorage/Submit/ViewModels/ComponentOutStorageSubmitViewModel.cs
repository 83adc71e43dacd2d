/*
 * Bound form for submitting a component's out-storage: Time renders as a date-only input and
 * Remark as a three-row text area, each labelled by its Display key.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Volo.Abp.AspNetCore.Mvc.UI.Bootstrap.TagHelpers.Form;

namespace Zalvotia.Ics.Production.Web.Pages.Production.Components.OutStorage.Submit.ViewModels;

public class ComponentOutStorageSubmitViewModel
{
    [DataType(DataType.Date)]
    [Display(Name = "ProductionComponentOutStorageTime")]
    public DateTime Time { get; set; }
    [TextArea(Rows = 3)]
    [Display(Name = "ProductionComponentOutStorageRemark")]
    public string Remark { get; set; }
}
