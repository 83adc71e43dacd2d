/*
 * Backs a modal that creates a production line plan for a set of components on one pedestal. The
 * GET fills a pedestal dropdown from the enabled pedestals and sets the default plan date to
 * tomorrow. On POST, the chosen pedestal, the date and the bound component ids go to the line plan
 * service, and the handler answers 204 No Content.
 */
using Zalvotia.Ics.PrefabricationYard.Enums;
using Zalvotia.Ics.PrefabricationYard.Pedestals;
using Zalvotia.Ics.PrefabricationYard.Pedestals.Dtos;
using Zalvotia.Ics.Production.Plans;
using Zalvotia.Ics.Production.Plans.Dtos;
using Zalvotia.Ics.ProductionCylarel.Web.Pages.ProductionCylarel.Components.LinePlans.ViewModels;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Zalvotia.Ics.Production.Web.Pages.Production.LinePlans;

public class CreateModalModel : ProductionPageModel
{
    [BindProperty]
    public CreateComponentLinePlanViewModel ViewModel { get; set; }

    /// <summary>
    /// Bound from the posted form and joined with commas before sending, so two ids A and B reach
    /// the service as "A,B" and an empty array as an empty string.
    /// </summary>
    [BindProperty]
    public Guid[] ComponentIds { get; set; }

    public List<SelectListItem> ProductionPedestalList { get; set; }

    private readonly IPrefabricationYardPedestalAppService _pedestalService;
    private readonly IProductionLinePlanAppService _linePlanService;

    public CreateModalModel(IPrefabricationYardPedestalAppService pedestalService,
        IProductionLinePlanAppService linePlanService)
    {
        _pedestalService = pedestalService;
        _linePlanService = linePlanService;
    }

    public virtual async Task OnGetAsync()
    {
        var pedestalResult = await _pedestalService.GetProductionListAsync(new PrefabricationYardPedestalGetProductionListInput()
        {
            State = PrefabricationYardPedestalState.Enable
        });
        ProductionPedestalList = pedestalResult.Items.Select(item => new SelectListItem()
        {
            Value = item.Id.ToString(),
            Text = item.Name
        }).ToList();
        // Inserted at index 0 so the dropdown opens on a blank choice ahead of the pedestals,
        // which keep the order the service returned them in.
        ProductionPedestalList.Insert(0, new SelectListItem("", ""));

        ViewModel = new CreateComponentLinePlanViewModel();
        // Tomorrow at midnight; on the last day of a month AddDays rolls into the next month.
        ViewModel.PlanTime = DateTime.Today.AddDays(1);
    }

    public async virtual Task<IActionResult> OnPostAsync()
    {
        await _linePlanService.CreateAsync(new CreateProductionLinePlanDto()
        {
            PedestalId=ViewModel.PedestalId,
            PlanTime=ViewModel.PlanTime,
            ComponentIdArr= string.Join(',', ComponentIds)
        });

        return NoContent();
    }
}
