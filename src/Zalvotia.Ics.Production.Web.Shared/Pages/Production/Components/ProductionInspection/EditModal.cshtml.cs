/*
 * Page model for the modal that edits a production inspection. The GET loads the inspection by the
 * bound Id and maps it into the shared create/edit view model. The POST maps the posted values
 * back to CreateUpdateProductionInspectionDto and calls UpdateAsync with the same Id, answering
 * 204 No Content.
 */
using Zalvotia.Ics.Production.Components;
using Zalvotia.Ics.Production.Components.Dtos;
using Zalvotia.Ics.Production.Web.Pages.Production.Components.ProductionInspection;
using Microsoft.AspNetCore.Mvc;
using System.Threading.Tasks;
using System.ComponentModel.DataAnnotations;
using Zalvotia.Ics.Production.Enums;
using System;
using Zalvotia.Ics.Production.Web.Pages.Production.Components.ProductionInspection.ViewModels;
using Volo.Abp.AspNetCore.Mvc.UI.Bootstrap.TagHelpers.Form;

namespace Zalvotia.Ics.Production.Web.Pages.Production.Components.ProductionInspection;

public class EditModalModel : ProductionPageModel
{
    private readonly IProductionInspectionAppService _service;
    /// <summary>
    /// Bindable on GET so the query Id reaches OnGetAsync; kept hidden so the POST returns it.
    /// </summary>
    [HiddenInput]
    [BindProperty(SupportsGet = true)]
    public Guid Id { get; set; }

    [BindProperty]
    public CreateEditProductionInspectionViewModel ViewModel { get; set; }

    public EditModalModel(IProductionInspectionAppService service)
    {
        _service = service;
    }

    public virtual async Task OnGetAsync()
    {
        var dto = await _service.GetAsync(Id);
        ViewModel = ObjectMapper.Map<ProductionInspectionDto, CreateEditProductionInspectionViewModel>(dto);
    }

    public virtual async Task<IActionResult> OnPostAsync()
    {
        var dto = ObjectMapper.Map<CreateEditProductionInspectionViewModel, CreateUpdateProductionInspectionDto>(ViewModel);
        await _service.UpdateAsync(Id, dto);
        
        return NoContent();
    }
}
