/*
 * Page model for a QR code detail modal. Its GET loads the component DTO by the bound Id and
 * exposes it directly as ViewModel; there is no POST handler.
 */
using System.Threading.Tasks;
using Zalvotia.Ics.Production.Enums;
using Microsoft.AspNetCore.Mvc;
using System;
using Zalvotia.Ics.Production.Components;
using Zalvotia.Ics.Production.Components.Dtos;

namespace Zalvotia.Ics.Production.Web.Pages.Production.Components.QRCode;

public class DetailModalModel : ProductionPageModel
{
    private readonly IProductionComponentAppService _service;
    [HiddenInput]
    [BindProperty(SupportsGet = true)]
    public Guid Id { get; set; }

    [BindProperty]
    public ProductionComponentDto ViewModel { get; set; }

    public DetailModalModel(IProductionComponentAppService service)
    {
        _service = service;
    }

    public virtual async Task OnGetAsync()
    {
        ViewModel = await _service.GetAsync(Id);
    }
}
