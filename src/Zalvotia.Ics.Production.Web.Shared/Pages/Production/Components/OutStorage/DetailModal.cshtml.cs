/*
 * Razor page model for a modal that shows one production component and records its out-storage. A
 * GET loads the component by the bound Id and seeds the form with today's date and an empty
 * remark. The POST sends Id, time and remark to the component service and answers 204 No Content.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using System;
using Zalvotia.Ics.Production.Components;
using Zalvotia.Ics.Production.Components.Dtos;
using Zalvotia.Ics.Production.Web.Pages.Production.Components.OutStorage.Submit.ViewModels;

namespace Zalvotia.Ics.Production.Web.Pages.Production.Components.OutStorage;

public class DetailModalModel : ProductionPageModel
{
    private readonly IProductionComponentAppService _service;
    /// <summary>
    /// Bound on GET as well, so the query-string Id reaches OnGetAsync; the hidden input posts it
    /// back.
    /// </summary>
    [HiddenInput]
    [BindProperty(SupportsGet = true)]
    public Guid Id { get; set; }

    [BindProperty]
    public ComponentOutStorageSubmitViewModel ViewModel { get; set; }

    /// <summary>
    /// Not bound, so it is null during the POST.
    /// </summary>
    public ProductionComponentDto ComponentDto { get; set; }

    public DetailModalModel(IProductionComponentAppService service)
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

    public virtual async Task<IActionResult> OnPostAsync()
    {
        await _service.SubmitOutStorageAsync(Id, ViewModel.Time, ViewModel.Remark);
        return NoContent();
    }
}
