/*
 * Razor page model for the out-storage submit modal. A GET loads the component by the bound Id for
 * display and seeds the form with today's date and an empty remark. The POST passes Id, time and
 * remark to SubmitOutStorageAsync and returns 204 No Content.
 */
using System.Threading.Tasks;
using Zalvotia.Ics.Production.Components;
using Zalvotia.Ics.Production.Components.Dtos;
using Zalvotia.Ics.Production.Web.Pages.Production.Components.OutStorage.Submit.ViewModels;
using Microsoft.AspNetCore.Mvc;
using System;

namespace Zalvotia.Ics.Production.Web.Pages.Production.Components.OutStorage.Submit;

public class SubmitModalModel : ProductionPageModel
{
    private readonly IProductionComponentAppService _service;
    /// <summary>
    /// Bindable on GET so the query Id reaches OnGetAsync; rendered hidden so it returns with the
    /// POST.
    /// </summary>
    [HiddenInput]
    [BindProperty(SupportsGet = true)]
    public Guid Id { get; set; }

    [BindProperty]
    public ComponentOutStorageSubmitViewModel ViewModel { get; set; }

    public ProductionComponentDto ComponentDto { get; set; }

    public SubmitModalModel(IProductionComponentAppService service)
    {
        _service = service;
    }

    public virtual async Task OnGetAsync()
    {
        ComponentDto = await _service.GetAsync(Id);
        ViewModel = new ComponentOutStorageSubmitViewModel();
        ViewModel.Time = DateTime.Today;
        ViewModel.Remark = "";
    }

    /// <summary>
    /// ComponentDto is not reloaded here, so only Id and the posted ViewModel are available.
    /// </summary>
    public virtual async Task<IActionResult> OnPostAsync()
    {
        await _service.SubmitOutStorageAsync(Id, ViewModel.Time, ViewModel.Remark);
        return NoContent();
    }
}
