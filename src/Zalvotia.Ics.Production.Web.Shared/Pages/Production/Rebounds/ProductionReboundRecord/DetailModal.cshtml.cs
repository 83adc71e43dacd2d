/*
 * Loads one rebound record and its detail rows for a detail modal. OnGetAsync fetches the record
 * by the bound Id, then asks the detail service for every detail under that same Id.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using Zalvotia.Ics.Production.Rebounds;
using Zalvotia.Ics.Production.Rebounds.Dtos;
using System;

namespace Zalvotia.Ics.Production.Web.Pages.Production.Rebounds.ProductionReboundRecord;

public class DetailModalModel : ProductionPageModel
{
    [HiddenInput]
    [BindProperty(SupportsGet = true)]
    public Guid Id { get; set; }

    [BindProperty]
    public ProductionReboundRecordDto ViewModel { get; set; }

    /// <summary>
    /// Filled on GET from the detail service's list result. It is also a bound property, so a
    /// posted form could populate it.
    /// </summary>
    [BindProperty]
    public List<ProductionReboundRecordDetailDto> Details { get; set; }
    private readonly IProductionReboundRecordAppService _service;
    private readonly IProductionReboundRecordDetailAppService _reboundRecordDetailAppService;
    private readonly IProductionReboundRecordImageAppService _reboundRecordImageAppService;


    public DetailModalModel(IProductionReboundRecordAppService service, IProductionReboundRecordDetailAppService reboundRecordDetailAppService, IProductionReboundRecordImageAppService reboundRecordImageAppService)
    {
        _service = service;
        _reboundRecordDetailAppService = reboundRecordDetailAppService;
        _reboundRecordImageAppService = reboundRecordImageAppService;
    }

    public virtual async Task OnGetAsync()
    {
        ViewModel = await _service.GetAsync(Id);

        // Id here is the parent record's id, not a detail id. The result is a list wrapper, and
        // only its Items collection is copied into Details.
        var details = await _reboundRecordDetailAppService.GetAllListAsync(Id);
        Details = details.Items.ToList();
    }
}
