using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using Zalvotia.Ics.Production.Components;
using Zalvotia.Ics.Production.Components.Dtos;
using Microsoft.AspNetCore.Mvc;
using Volo.Abp.AspNetCore.Mvc.UI.Bootstrap.TagHelpers.Form;
using System;
using Zalvotia.Ics.Production.Web.Pages.Production.Components.ProductionComponent.ViewModels;

namespace Zalvotia.Ics.Production.Web.Pages.Production.Components.ProductionComponent;

/// <summary>
/// Requires a signed-in user for this page.
/// </summary>
[Authorize]
public class DetailModalModel : ProductionPageModel
{
    private readonly IProductionComponentAppService _service;

    [HiddenInput]
    [BindProperty(SupportsGet = true)]
    public Guid Id { get; set; }

    [BindProperty]
    public DetailProductionComponentViewModel ViewModel { get; set; }

    public DetailModalModel(IProductionComponentAppService service)
    {
        _service = service;
    }

    public virtual async Task OnGetAsync()
    {
        // Id comes from the query string because it is bound on GET. The DTO is mapped to the
        // read-only detail view model.
        ViewModel = ObjectMapper.Map<ProductionComponentDto, DetailProductionComponentViewModel>(await _service.GetAsync(Id));
    }
}
