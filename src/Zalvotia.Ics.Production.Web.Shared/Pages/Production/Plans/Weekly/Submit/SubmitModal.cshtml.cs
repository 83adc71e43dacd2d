/*
 * Backs a modal that submits the weekly plan for one component. Id binds on both GET and POST. The
 * GET loads the component for display and sets a default plan time. The POST sends Id and the
 * posted time to the weekly submit call of the plan service, then returns 204 No Content.
 */
using Zalvotia.Ics.Production.Components;
using Zalvotia.Ics.Production.Components.Dtos;
using Zalvotia.Ics.ProductionCylarel.Web.Pages.ProductionCylarel.Components.Plans.Weekly.Submit.ViewModels;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Zalvotia.Ics.Production.Web.Pages.Production.Plans.Weekly.Submit;

public class SubmitModalModel : ProductionPageModel
{
    [HiddenInput]
    [BindProperty(SupportsGet = true)]
    public Guid Id { get; set; }

    public ProductionComponentDto ComponentDto { get; set; }
    public List<SelectListItem> ProductionPedestalList { get; set; }

    [BindProperty]
    public ComponentManagementWeeklyPlanSelectSubmitViewModel ViewModel { get; set; }

    private readonly IProductionComponentAppService _service;
    private readonly IProductionPlanAppService _planService;

    public SubmitModalModel(IProductionComponentAppService service,
        IProductionPlanAppService planService)
    {
        _service = service;
        _planService = planService;
    }

    public virtual async Task OnGetAsync()
    {
        // Only the GET fills ComponentDto; a POST runs on a fresh instance where it stays null.
        ComponentDto = await _service.GetAsync(Id);

        ViewModel = new ComponentManagementWeeklyPlanSelectSubmitViewModel();
        // Day 1 of the current month at midnight, so any day of a month gives that month's 1st.
        ViewModel.PlanTime = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
    }

    public async virtual Task<IActionResult> OnPostAsync()
    {

        await _planService.SubmitWeeklyPlanAsync(new SubmitWeeklyPlanInputDto()
        {
            Id=Id,
            Time = ViewModel.PlanTime
        });

        return NoContent();
    }
}
