/*
 * Four thin GET endpoints, one per list page. Each binds the query string into its list input and
 * returns the application service's paged result unchanged. The routes are fixed per controller,
 * and each service is injected into a readonly field.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using Volo.Abp.Application.Dtos;
using Zalvotia.Ics.Production.Components;
using Zalvotia.Ics.Production.Components.Dtos;
using Zalvotia.Ics.Production.PouringOrders;
using Zalvotia.Ics.Production.PouringOrders.Dtos;
using Zalvotia.Ics.Production.Rebounds;
using Zalvotia.Ics.Production.Rebounds.Dtos;
using Zalvotia.Ics.Production.SteelBars;
using Zalvotia.Ics.Production.SteelBars.Dtos;

namespace Zalvotia.Ics.Production.Web.Controllers;

/// <summary>
/// The list pages' data: the query is the list input, the answer {items, totalCount}.
/// </summary>
[ApiController]
[Route("api/production/components")]
public class ProductionComponentController : ControllerBase
{
    private readonly IProductionComponentAppService _service;

    public ProductionComponentController(IProductionComponentAppService service)
    {
        _service = service;
    }

    /// <summary>
    /// [ApiController] answers an input that fails model validation with 400 before the action
    /// runs.
    /// </summary>
    [HttpGet]
    public Task<PagedResultDto<ProductionComponentDto>> GetListAsync([FromQuery] ProductionComponentGetListInput input) => _service.GetListAsync(input);
}

[ApiController]
[Route("api/production/pouring-order-records")]
public class ProductionPouringOrderRecordController : ControllerBase
{
    private readonly IProductionPouringOrderRecordAppService _service;

    public ProductionPouringOrderRecordController(IProductionPouringOrderRecordAppService service)
    {
        _service = service;
    }

    /// <summary>
    /// Example: GET
    /// api/production/pouring-order-records?Code=P1&amp;SkipCount=0&amp;MaxResultCount=20 lists the
    /// 20 newest records whose Code contains P1.
    /// </summary>
    [HttpGet]
    public Task<PagedResultDto<ProductionPouringOrderRecordDto>> GetListAsync([FromQuery] ProductionPouringOrderRecordGetListInput input) => _service.GetListAsync(input);
}

[ApiController]
[Route("api/production/rebound-records")]
public class ProductionReboundRecordController : ControllerBase
{
    private readonly IProductionReboundRecordAppService _service;

    public ProductionReboundRecordController(IProductionReboundRecordAppService service)
    {
        _service = service;
    }

    /// <summary>
    /// The service reads only SkipCount and MaxResultCount from this input.
    /// </summary>
    [HttpGet]
    public Task<PagedResultDto<ProductionReboundRecordDto>> GetListAsync([FromQuery] PagedAndSortedResultRequestDto input) => _service.GetListAsync(input);
}

[ApiController]
[Route("api/production/steel-bar-records")]
public class ProductionSteelBarRecordController : ControllerBase
{
    private readonly IProductionSteelBarRecordAppService _service;

    public ProductionSteelBarRecordController(IProductionSteelBarRecordAppService service)
    {
        _service = service;
    }

    /// <summary>
    /// RecordType filters only when it is present in the query, and DeviceNo only when it is
    /// non-empty.
    /// </summary>
    [HttpGet]
    public Task<PagedResultDto<ProductionSteelBarRecordDto>> GetListAsync([FromQuery] ProductionSteelBarRecordGetListInput input) => _service.GetListAsync(input);
}
