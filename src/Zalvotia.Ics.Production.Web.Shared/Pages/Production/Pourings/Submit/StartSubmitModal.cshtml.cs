/*
 * Drives the modal that records the start of pouring for one component. GET loads the component by
 * Id and fills in the start time and user, either with proposed values or with the values stored
 * on the component. POST passes the Id and the bound start time to the pouring service's
 * StartAsync and returns 204 with no body.
 */
using System;
using System.Threading.Tasks;
using Zalvotia.Ics.Production.Components;
using Zalvotia.Ics.Production.Components.Dtos;
using Zalvotia.Ics.Production.Web.Pages.Production.Pourings.ViewModels;
using Microsoft.AspNetCore.Mvc;
using Volo.Abp.Application.Services;

namespace Zalvotia.Ics.Production.Web.Pages.Production.Pourings.Submit;

public class StartSubmitModalModel : ProductionPageModel
{
    [HiddenInput]
    [BindProperty(SupportsGet = true)]
    public Guid Id { get; set; }

    public ProductionComponentDto ComponentDto { get; set; }

    [BindProperty]
    public StartPouringProductionComponentViewModel ViewModel { get; set; }

    private readonly IProductionComponentAppService _componentService;
    private readonly IProductionPouringAppService _pouringService;

    public StartSubmitModalModel(
        IProductionComponentAppService componentService,
        IProductionPouringAppService pouringService)
    {
        _componentService = componentService;
        _pouringService = pouringService;
    }

    public virtual async Task OnGetAsync()
    {
        ComponentDto = await _componentService.GetAsync(Id);

        // A component that is not yet pouring gets the current local time and the signed-in user's
        // name.
        if (!ComponentDto.IsPouring)
        {
            ViewModel = new StartPouringProductionComponentViewModel
            {
                PouringTime = DateTime.Now,
                PouringUserName = CurrentUser.Name
            };
        }
        else
        {
            // Once pouring has started, the stored time and user are shown. Missing values become
            // DateTime.MinValue and an empty string.
            ViewModel = new StartPouringProductionComponentViewModel
            {
                PouringTime = ComponentDto.PouringTime ?? DateTime.MinValue,
                PouringUserName = ComponentDto.PouringUserName ?? ""
            };
        }
    }

    public virtual async Task<IActionResult> OnPostAsync()
    {
        // Only the Id and the start time are sent. The user name shown in the form is not part of
        // the input.
        await _pouringService.StartAsync(new SubmitPouringInputDto
        {
            Id = Id,
            Time = ViewModel.PouringTime
        });

        return NoContent();
    }
}
