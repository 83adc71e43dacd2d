/*
 * Records the start of spray curing for one component, tied to the client given by ClientId. GET
 * loads the component and prefills the form. If spraying has not begun, it uses now and the
 * current user. Otherwise it shows the stored time and user, falling back to DateTime.MinValue and
 * an empty string when they are missing. POST calls StartAsync with the Id, the submitted time and
 * ClientId.
 */
using System;
using Zalvotia.Ics.Production.Components;
using Zalvotia.Ics.Production.Components.Dtos;
using Microsoft.AspNetCore.Mvc;
using Zalvotia.Ics.Production.Web.Pages.Production.SprayCurings.ViewModels;
using System.Threading.Tasks;

namespace Zalvotia.Ics.Production.Web.Pages.Production.SprayCurings.Submit;

public class StartSubmitModalModel : ProductionPageModel
{
    [HiddenInput]
    [BindProperty(SupportsGet = true)]
    public Guid Id { get; set; }

    /// <summary>
    /// Read from the query on GET and round-tripped as a hidden field, so POST can pass it on as
    /// SteamCuringClientId.
    /// </summary>
    [HiddenInput]
    [BindProperty(SupportsGet = true)]
    public Guid ClientId { get; set; }

    public ProductionComponentDto ComponentDto { get; set; }

    [BindProperty]
    public StartBindingProductionComponentViewModel ViewModel { get; set; }

    private readonly IProductionComponentAppService _componentService;
    private readonly IProductionSprayCuringAppService _sprayCuringService;

    public StartSubmitModalModel(IProductionComponentAppService componentService, IProductionSprayCuringAppService sprayCuringService)
    {
        _componentService = componentService;
        _sprayCuringService = sprayCuringService;
    }

    public virtual async Task OnGetAsync()
    {
        ComponentDto = await _componentService.GetAsync(Id);

        if (!ComponentDto.IsSprayCuring)
        {
            ViewModel = new StartBindingProductionComponentViewModel
            {
                SprayCuringTime = DateTime.Now,
                SprayCuringUserName = CurrentUser.Name,
            };
        }
        else
        {
            ViewModel = new StartBindingProductionComponentViewModel
            {
                SprayCuringTime = ComponentDto.SprayCuringTime ?? DateTime.MinValue,
                SprayCuringUserName = ComponentDto.SprayCuringUserName ?? "",
            };
        }
    }

    public virtual async Task<IActionResult> OnPostAsync()
    {
        // The displayed user name is not sent. The service receives only the component Id, the
        // time and the client Id.
        await _sprayCuringService.StartAsync(new ProductionSprayCuringStartInputDto
        {
            Id = Id,
            Time = ViewModel.SprayCuringTime,
            SteamCuringClientId = ClientId
        });

        return NoContent();
    }
}
