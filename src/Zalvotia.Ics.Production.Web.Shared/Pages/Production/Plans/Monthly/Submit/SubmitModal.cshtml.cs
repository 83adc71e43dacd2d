/*
 * Backs a modal that submits the monthly plan for a single component. Id is bound from the request
 * on both GET and POST. The GET loads the component for display and defaults the plan month. The
 * POST passes Id and the posted plan time to the plan service, then returns 204 No Content.
 */
using Zalvotia.Ics.Production.Components;
using Zalvotia.Ics.Production.Components.Dtos;
using Zalvotia.Ics.ProductionCylarel.Web.Pages.ProductionCylarel.Components.Plans.Monthly.Submit.ViewModels;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Zalvotia.Ics.Production.Web.Pages.Production.Plans.Monthly.Submit;

public class SubmitModalModel : ProductionPageModel
{
    [HiddenInput]
    [BindProperty(SupportsGet = true)]
    public Guid Id { get; set; }

    public ProductionComponentDto ComponentDto { get; set; }
    public List<SelectListItem> ProductionPedestalList { get; set; }

    [BindProperty]
    public ComponentManagementMonthlyPlanSelectSubmitViewModel ViewModel { get; set; }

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
        // Only the GET fills ComponentDto; a POST runs on a fresh page model instance where it
        // stays null.
        ComponentDto = await _service.GetAsync(Id);

        ViewModel = new ComponentManagementMonthlyPlanSelectSubmitViewModel();
        // Day 1 of the current month at midnight, whatever day the modal is opened.
        ViewModel.PlanTime = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
    }

    public async virtual Task<IActionResult> OnPostAsync()
    {

        await _planService.SubmitMonthlyPlanAsync(new SubmitMonthlyPlanInputDto()
        {
            Id=Id,
            Time = ViewModel.PlanTime
        });

        return NoContent();
    }
}
