/*
 * Page model for the modal that creates a production inspection. It has no GET handler, so
 * ViewModel stays null until a POST binds it. The POST maps the bound view model to
 * CreateUpdateProductionInspectionDto, calls CreateAsync and returns 204 No Content.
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

public class CreateModalModel : ProductionPageModel
{
    private readonly IProductionInspectionAppService _service;
    
    [BindProperty]
    public CreateEditProductionInspectionViewModel ViewModel { get; set; }

    public CreateModalModel(IProductionInspectionAppService service)
    {
        _service = service;
    }

    public virtual async Task<IActionResult> OnPostAsync()
    {
        // The same DTO type serves for both create and update.
        var dto = ObjectMapper.Map<CreateEditProductionInspectionViewModel, CreateUpdateProductionInspectionDto>(ViewModel);
        await _service.CreateAsync(dto);
        
        return NoContent();
    }
}
