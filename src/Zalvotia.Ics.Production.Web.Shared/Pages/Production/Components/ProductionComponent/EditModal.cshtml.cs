/*
 * Page model for the modal that edits a production component. The GET loads the component by Id
 * and maps it into EditProductionComponentViewModel. The POST maps the posted fields to an update
 * DTO and calls UpdateAsync with the same Id, answering 204 No Content.
 */
using Zalvotia.Ics.Production.Components;
using Zalvotia.Ics.Production.Components.Dtos;
using Zalvotia.Ics.Production.Web.Pages.Production.Components.ProductionComponent;
using Microsoft.AspNetCore.Mvc;
using System.Threading.Tasks;
using System.ComponentModel.DataAnnotations;
using Zalvotia.Ics.Production.Enums;
using System;
using Zalvotia.Ics.Production.Web.Pages.Production.Components.ProductionComponent.ViewModels;
using Volo.Abp.AspNetCore.Mvc.UI.Bootstrap.TagHelpers.Form;

namespace Zalvotia.Ics.Production.Web.Pages.Production.Components.ProductionComponent;

public class EditModalModel : ProductionPageModel
{
    private readonly IProductionComponentAppService _service;
    /// <summary>
    /// Bindable on GET so the query Id reaches OnGetAsync; the hidden input posts it back for the
    /// update.
    /// </summary>
    [HiddenInput]
    [BindProperty(SupportsGet = true)]
    public Guid Id { get; set; }

    [BindProperty]
    public EditProductionComponentViewModel ViewModel { get; set; }

    public EditModalModel(IProductionComponentAppService service)
    {
        _service = service;
    }

    public virtual async Task OnGetAsync()
    {
        var dto = await _service.GetAsync(Id);
        ViewModel = ObjectMapper.Map<ProductionComponentDto, EditProductionComponentViewModel>(dto);
    }

    public virtual async Task<IActionResult> OnPostAsync()
    {
        // Only fields present on EditProductionComponentViewModel reach the update DTO, so type,
        // project and pedestal are not sent from this form.
        var dto = ObjectMapper.Map<EditProductionComponentViewModel, UpdateProductionComponentDto>(ViewModel);
        await _service.UpdateAsync(Id, dto);
        
        return NoContent();
    }
}
