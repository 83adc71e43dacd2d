/*
 * Drives the modal that records the end of pouring for one component. GET loads the component by
 * Id and shows, as read-only text, when and by whom pouring started, along with an end time and
 * user. POST sends only the Id and the end time to the pouring service's EndAsync and returns 204.
 */
using System;
using System.Threading.Tasks;
using Zalvotia.Ics.Production.Components;
using Zalvotia.Ics.Production.Components.Dtos;
using Zalvotia.Ics.Production.Web.Pages.Production.Pourings.ViewModels;
using Microsoft.AspNetCore.Mvc;
using Volo.Abp.Application.Services;

namespace Zalvotia.Ics.Production.Web.Pages.Production.Pourings.Submit;

public class EndSubmitModalModel:ProductionPageModel
{
    [HiddenInput]
    [BindProperty(SupportsGet = true)]
    public Guid Id { get; set; }

    public ProductionComponentDto ComponentDto { get; set; }

    [BindProperty]
    public EndPouringProductionComponentViewModel ViewModel { get; set; }

    private readonly IProductionComponentAppService _componentService;
    private readonly IProductionPouringAppService _pouringService;
    
    public EndSubmitModalModel(IProductionComponentAppService componentService,
        IProductionPouringAppService pouringService)
    {
        _componentService = componentService;
        _pouringService = pouringService;
    }
    
    public async virtual Task OnGetAsync()
    {
        ComponentDto = await _componentService.GetAsync(Id);

        // A start time that is set is formatted as yyyy-MM-dd HH:mm:ss on a 24-hour clock. A
        // missing one shows as an empty string.
        ViewModel = new EndPouringProductionComponentViewModel
        {
            PouringTime = ComponentDto.PouringTime?.ToString("yyyy-MM-dd HH:mm:ss") ?? "",
            PouringUserName = ComponentDto.PouringUserName
        };
        
        // Before pouring has ended, the form offers the current local time and the signed-in user.
        // After it has ended, the form shows the stored values, and a missing end time shows as
        // DateTime.MinValue.
        if (!ComponentDto.IsPouringEnd)
        {
            ViewModel.PouringEndTime = DateTime.Now;
            ViewModel.PouringEndUserName = CurrentUser.Name;
        }
        else
        {
            ViewModel.PouringEndTime = ComponentDto.PouringEndTime ?? DateTime.MinValue;
            ViewModel.PouringEndUserName = ComponentDto.PouringEndUserName;
        }
    }

    public async virtual Task<IActionResult> OnPostAsync()
    {
        // The end user name is not part of the input. The bound end time arrives already cut to
        // whole seconds by the view model's setter.
        await _pouringService.EndAsync(new SubmitPouringInputDto
        {
            Id = Id,
            Time = ViewModel.PouringEndTime
        });

        return NoContent();
    }
}
