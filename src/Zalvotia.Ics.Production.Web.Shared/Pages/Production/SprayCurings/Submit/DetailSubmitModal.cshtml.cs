/*
 * Prepares a modal that shows a component's spray curing start and end. OnGetAsync loads the
 * component by Id and rejects it with a localized user-facing error unless spraying has started.
 * It then fills the view model with the start time and user. It adds either a proposed end of now
 * and the current user, or the recorded end if one exists.
 */
using Zalvotia.Ics.Production.Components;
using Zalvotia.Ics.Production.Components.Dtos;
using Microsoft.AspNetCore.Mvc;
using Zalvotia.Ics.Production.Web.Pages.Production.SprayCurings.ViewModels;
using Volo.Abp;

namespace Zalvotia.Ics.Production.Web.Pages.Production.SprayCurings.Submit;

public class DetailSubmitModalModel : ProductionPageModel
{
    [HiddenInput]
    [BindProperty(SupportsGet = true)]
    public System.Guid Id { get; set; }

    public ProductionComponentDto ComponentDto { get; set; }

    [BindProperty]
    public EndBindingProductionComponentViewModel ViewModel { get; set; }

    private readonly IProductionComponentAppService _componentService;
    private readonly IProductionSprayCuringAppService _sprayCuringService;

    public DetailSubmitModalModel(IProductionComponentAppService componentService, IProductionSprayCuringAppService sprayCuringService)
    {
        _componentService = componentService;
        _sprayCuringService = sprayCuringService;
    }

    public virtual async System.Threading.Tasks.Task OnGetAsync()
    {
        ComponentDto = await _componentService.GetAsync(Id);

        // UserFriendlyException carries the localized text back to the user in place of the modal,
        // so a component without a start never reaches the end fields.
        if (!ComponentDto.IsSprayCuring)
            throw new UserFriendlyException(L["CheckSprayCuringEnd"]);

        ViewModel = new EndBindingProductionComponentViewModel
        {
            SprayCuringTime = ComponentDto.SprayCuringTime,
            SprayCuringUserName = ComponentDto.SprayCuringUserName,
        };

        if (!ComponentDto.IsSprayCuringEnd)
        {
            ViewModel.SprayCuringEndTime = System.DateTime.Now;
            ViewModel.SprayCuringEndUserName = CurrentUser.Name;
        }
        else
        {
            // The view model's end time is non-nullable. An ended component with no stored end
            // time therefore shows DateTime.MinValue.
            ViewModel.SprayCuringEndTime = ComponentDto.SprayCuringEndTime ?? System.DateTime.MinValue;
            ViewModel.SprayCuringEndUserName = ComponentDto.SprayCuringEndUserName;
        }
    }
}
