/*
 * Backs a modal that applies one weekly plan time to several components. The GET only sets the
 * default time to day 1 of the current month. The POST splits the comma-separated Ids and calls
 * the weekly submit once per component, one after another.
 */
using Zalvotia.Ics.Production.Components;
using Zalvotia.Ics.Production.Components.Dtos;
using Zalvotia.Ics.ProductionCylarel.Web.Pages.ProductionCylarel.Components.Plans.Weekly.Submit.ViewModels;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace Zalvotia.Ics.Production.Web.Pages.Production.Plans.Weekly.Submits;

public class SubmitsModalModel : ProductionPageModel
{
    [HiddenInput]
    [BindProperty(SupportsGet = true)]
    public string Ids { get; set; }

    [BindProperty]
    public ComponentManagementWeeklyPlanSelectSubmitViewModel ViewModel { get; set; }

    private readonly IProductionPlanAppService _planService;

    public SubmitsModalModel(IProductionPlanAppService planService)
    {
        _planService = planService;
    }

    public virtual async Task OnGetAsync()
    {
        ViewModel = new ComponentManagementWeeklyPlanSelectSubmitViewModel();
        ViewModel.PlanTime = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
    }

    public async virtual Task<IActionResult> OnPostAsync()
    {
        // Every id is parsed by ToArray before the first call, so a malformed one throws with
        // nothing submitted. "A,B,C" makes three calls, and a failing call stops the loop after
        // the earlier ids went through.
        foreach(var id in Ids.Split(',').Select(Guid.Parse).ToArray())
        {
            await _planService.SubmitWeeklyPlanAsync(new SubmitWeeklyPlanInputDto()
            {
                Id = id,
                Time = ViewModel.PlanTime
            });
        }

        return NoContent();
    }
}
