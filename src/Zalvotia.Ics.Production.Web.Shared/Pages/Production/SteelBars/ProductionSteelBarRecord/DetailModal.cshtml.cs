/*
 * Loads a steel bar record and its detail rows for a detail modal, splitting the rows by
 * direction. OnGetAsync fetches the record by Id, fetches every detail for that same Id, and
 * filters them into separate X and Y lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using Zalvotia.Ics.Production.SteelBars;
using Zalvotia.Ics.Production.SteelBars.Dtos;

namespace Zalvotia.Ics.Production.Web.Pages.Production.SteelBars.ProductionSteelBarRecord;

public class DetailModalModel : ProductionPageModel
{
    [HiddenInput]
    [BindProperty(SupportsGet = true)]
    public Guid Id { get; set; }

    [BindProperty]
    public ProductionSteelBarRecordDto ViewModel { get; set; }

    [BindProperty]
    public List<ProductionSteelBarRecordDetailDto> XDetails { get; set; }

    [BindProperty]
    public List<ProductionSteelBarRecordDetailDto> YDetails { get; set; }

    private readonly IProductionSteelBarRecordAppService _recordService;
    private readonly IProductionSteelBarRecordDetailAppService _detailAppService;

    public DetailModalModel(IProductionSteelBarRecordAppService recordService, IProductionSteelBarRecordDetailAppService detailAppService)
    {
        _recordService = recordService;
        _detailAppService = detailAppService;
    }

    public virtual async Task OnGetAsync()
    {
        ViewModel = await _recordService.GetAsync(Id);

        var details = (await _detailAppService.GetAllListAsync(Id)).Items;
        // Each list keeps the service's order. A detail whose Direction is neither X nor Y lands
        // in neither list. For example, three X rows and two Y rows give lists of three and two.
        XDetails = details.Where(x => x.Direction == Enums.ProductionSteelBarRecordDetailDirection.X).ToList();
        YDetails = details.Where(x => x.Direction == Enums.ProductionSteelBarRecordDetailDirection.Y).ToList();
    }
}
