/*
 * Backs a modal that submits the monthly plan for one beam order of a project. The GET builds the
 * view model from the project, straddle type and beam order passed in the request and defaults the
 * plan month. The bound view model comes back on POST, its fields go to the plan service, and the
 * handler answers 204 No Content.
 */
using Zalvotia.Ics.Production.Components;
using Zalvotia.Ics.Production.Components.Dtos;
using Zalvotia.Ics.ProductionCylarel.Web.Pages.ProductionCylarel.Components.Plans.Monthly.BeamOrderSubmit.ViewModels;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Threading.Tasks;

namespace Zalvotia.Ics.Production.Web.Pages.Production.Plans.Monthly.BeamOrderSubmit;

public class SubmitModalModel : ProductionPageModel
{

    [BindProperty]
    public ComponentPlanMonthlyBeamOrderSubmitViewModel ViewModel { get; set; }

    private readonly IProductionComponentAppService _service;
    private readonly IProductionPlanAppService _planService;

    public SubmitModalModel(IProductionComponentAppService service,
        IProductionPlanAppService planService)
    {
        _service = service;
        _planService = planService;
    }

    public virtual async Task OnGetAsync(Guid projectId, string projectName, string straddleType, string beamOrder)
    {
        ViewModel = new ComponentPlanMonthlyBeamOrderSubmitViewModel()
        {
            ProjectId = projectId,
            ProjectName = projectName,
            StraddleType = straddleType,
            BeamOrder = beamOrder
        };
        // Day 1 of the current month at midnight, so a request on the 17th yields the 1st of that
        // same month.
        ViewModel.PlanTime = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
    }

    public async virtual Task<IActionResult> OnPostAsync()
    {

        // ProjectName is shown in the modal but not sent; only project id, straddle type, beam
        // order and plan time are submitted.
        await _planService.SubmitBeamOrderMonthlyPlanAsync(new SubmitBeamOrderMonthlyPlanInputDto()
        {
            ProjectId        = ViewModel.ProjectId,
            StraddleType     = ViewModel.StraddleType,
            BeamOrder        = ViewModel.BeamOrder,
            PlanTime           = ViewModel.PlanTime
        });
        return NoContent();
    }
}
