/*
 * Shows the plan details recorded on one component. The GET loads the component by the bound Id
 * and copies its plan time, remark and plan pedestal name into the view model; the page has no
 * POST handler.
 */
using Zalvotia.Ics.Production.Components;
using Zalvotia.Ics.Production.Components.Dtos;
using Zalvotia.Ics.ProductionCylarel.Web.Pages.ProductionCylarel.Components.Plans.Submit.ViewModels;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Threading.Tasks;

namespace Zalvotia.Ics.Production.Web.Pages.Production.Plans.Submit;

public class DetailModalModel : ProductionPageModel
{
    [HiddenInput]
    [BindProperty(SupportsGet = true)]
    public Guid Id { get; set; }

    [BindProperty]
    public DetailComponentManagementPlanViewModel ViewModel { get; set; }

    private readonly IProductionComponentAppService _service;

    public DetailModalModel(IProductionComponentAppService service)
    {
        _service = service;
    }

    public virtual async Task OnGetAsync()
    {
        // Id is already filled here because SupportsGet lets it bind from the query or route on a
        // GET.
        var componentDto = await _service.GetAsync(Id);

        ViewModel = new DetailComponentManagementPlanViewModel()
        {
            PlanTime = componentDto.PlanTime,
            PlanRemark = componentDto.PlanRemark,
            PedestalName = componentDto.PlanPedestalName,
        };
    }
}
