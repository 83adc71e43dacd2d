/*
 * Shows a modal that prefills a new pouring order record and then creates it from the edited form.
 * GET asks the app service for a default record DTO for Id and maps it into the create view model.
 * POST maps the bound view model to a create DTO, calls CreateAsync and answers 204 No Content
 * with no body.
 */
using System.ComponentModel.DataAnnotations;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using Zalvotia.Ics.Production.PouringOrders;
using System;
using Zalvotia.Ics.Production.Web.Pages.Production.PouringOrders.ProductionPouringOrderRecord.ViewModels;
using Zalvotia.Ics.Production.PouringOrders.Dtos;

namespace Zalvotia.Ics.Production.Web.Pages.PouringOrders.ProductionPouringOrderRecord.Submit;

public class SubmitModalModel : ProductionPageModel
{
    /// <summary>
    /// Bound from the query or route on GET and written out as a hidden field, so the value comes
    /// back with the form.
    /// </summary>
    [HiddenInput]
    [BindProperty(SupportsGet = true)]
    public Guid Id { get; set; }

    [BindProperty]
    public CreateProductionPouringOrderRecordViewModel ViewModel { get; set; }

    private readonly IProductionPouringOrderRecordAppService _pouringOrderRecordService;

    public SubmitModalModel(IProductionPouringOrderRecordAppService pouringOrderRecordService)
    {
        _pouringOrderRecordService = pouringOrderRecordService;
    }

    public virtual async Task OnGetAsync()
    {
        var dto = await _pouringOrderRecordService.GetDefaultAsync(Id);

        ViewModel = ObjectMapper.Map<ProductionPouringOrderRecordDto, CreateProductionPouringOrderRecordViewModel>(dto);
    }

    public virtual async Task<IActionResult> OnPostAsync()
    {
        var dto = ObjectMapper.Map<CreateProductionPouringOrderRecordViewModel, CreateProductionPouringOrderRecordDto>(ViewModel);

        await _pouringOrderRecordService.CreateAsync(dto);

        return NoContent();
    }
}
