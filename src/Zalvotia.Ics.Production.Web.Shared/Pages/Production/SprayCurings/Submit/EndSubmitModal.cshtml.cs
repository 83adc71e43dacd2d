/*
 * Records the end of spray curing for one component through a modal form. GET loads the component
 * and refuses with a localized error unless spraying has started. It prefills read-only start
 * fields plus an editable end time: the current time and user for a running component, or the
 * stored end for one already ended. POST sends only the Id and the submitted end time to EndAsync
 * and returns 204.
 */
using System.Threading.Tasks;
using Zalvotia.Ics.Production.Components;
using Zalvotia.Ics.Production.Components.Dtos;
using Volo.Abp;
using Microsoft.AspNetCore.Mvc;
using Zalvotia.Ics.Production.Web.Pages.Production.SprayCurings.ViewModels;

namespace Zalvotia.Ics.Production.Web.Pages.Production.SprayCurings.Submit;

public class EndSubmitModalModel : ProductionPageModel
{
    [HiddenInput]
    [BindProperty(SupportsGet = true)]
    public System.Guid Id { get; set; }

    public ProductionComponentDto ComponentDto { get; set; }

    [BindProperty]
    public EndBindingProductionComponentViewModel ViewModel { get; set; }

    private readonly IProductionComponentAppService _componentService;
    private readonly IProductionSprayCuringAppService _sprayCuringService;

    public EndSubmitModalModel(IProductionComponentAppService componentService, IProductionSprayCuringAppService sprayCuringService)
    {
        _componentService = componentService;
        _sprayCuringService = sprayCuringService;
    }

    public virtual async Task OnGetAsync()
    {
        ComponentDto = await _componentService.GetAsync(Id);

        if (!ComponentDto.IsSprayCuring)
            throw new UserFriendlyException(L["CheckSprayCuringEnd"]);

        ViewModel = new EndBindingProductionComponentViewModel
        {
            SprayCuringTime = ComponentDto.SprayCuringTime,
            SprayCuringUserName = ComponentDto.SprayCuringUserName,
        };

        if (!ComponentDto.IsSprayCuringEnd)
        {
            // DateTime.Now is server local time. The view model's setter drops the fractional
            // seconds before the value reaches the form.
            ViewModel.SprayCuringEndTime = System.DateTime.Now;
            ViewModel.SprayCuringEndUserName = CurrentUser.Name;
        }
        else
        {
            ViewModel.SprayCuringEndTime = ComponentDto.SprayCuringEndTime ?? System.DateTime.MinValue;
            ViewModel.SprayCuringEndUserName = ComponentDto.SprayCuringEndUserName;
        }
    }

    public virtual async Task<IActionResult> OnPostAsync()
    {
        // The end user name on the form is not posted. Only Id and the possibly edited end time
        // travel to the service.
        await _sprayCuringService.EndAsync(new ProductionSprayCuringEndInputDto
        {
            Id = Id,
            Time = ViewModel.SprayCuringEndTime
        });

        return NoContent();
    }
}
