/*
 * Backs a modal that applies one monthly plan time to several components at once. The GET only
 * defaults the plan month to day 1 of the current month. The POST splits the comma-separated Ids
 * and submits each component in turn with that same time.
 */
using Zalvotia.Ics.Production.Components;
using Zalvotia.Ics.Production.Components.Dtos;
using Zalvotia.Ics.ProductionCylarel.Web.Pages.ProductionCylarel.Components.Plans.Monthly.Submit.ViewModels;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace Zalvotia.Ics.Production.Web.Pages.Production.Plans.Monthly.Submits;

public class SubmitsModalModel : ProductionPageModel
{
    [HiddenInput]
    [BindProperty(SupportsGet = true)]
    public string Ids { get; set; }

    [BindProperty]
    public ComponentManagementMonthlyPlanSelectSubmitViewModel ViewModel { get; set; }

    private readonly IProductionPlanAppService _planService;

    public SubmitsModalModel(IProductionPlanAppService planService)
    {
        _planService = planService;
    }

    public virtual async Task OnGetAsync(string ids)
    {
        ViewModel = new ComponentManagementMonthlyPlanSelectSubmitViewModel();
        ViewModel.PlanTime = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
    }

    public async virtual Task<IActionResult> OnPostAsync()
    {
        // ToArray parses every id before the first call, so a malformed id throws before anything
        // is submitted. "A,B" makes two sequential calls, and a service error ends the loop with
        // the earlier ids already submitted.
        foreach(var id in Ids.Split(',').Select(Guid.Parse).ToArray())
        {
            await _planService.SubmitMonthlyPlanAsync(new SubmitMonthlyPlanInputDto()
            {
                Id = id,
                Time = ViewModel.PlanTime
            });
        }

        return NoContent();
    }
}
