/*
 * Implements the component services against the production DbContext: a component service for get,
 * list, create, update and out-storage, plus one service per lifecycle step, all using the
 * inherited FindAsync, ToDtoAsync, ObjectMapper and CurrentUser. A component moves through 计划_待计划,
 * 计划_月计划, 计划_周计划, 计划_日计划, 生产_浇筑中, 生产_已浇筑, 生产_喷淋养护中, 完成_已产出 and 完成_已出库. Each step loads the entity,
 * writes its time and, where one is kept, the user name, sets the next state and saves once. Apart
 * from the batch monthly plan, no step reads the state it leaves, so the order depends on the
 * order of calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Application.Dtos;
using Zalvotia.Ics.PrefabricationYard.Enums;
using Zalvotia.Ics.PrefabricationYard.Pedestals;
using Zalvotia.Ics.PrefabricationYard.Pedestals.Dtos;
using Zalvotia.Ics.PrefabricationYard.Productions;
using Zalvotia.Ics.PrefabricationYard.Productions.Dtos;
using Zalvotia.Ics.Production.Components.Dtos;
using Zalvotia.Ics.Production.Enums;
using Zalvotia.Ics.Production.Plans;
using Zalvotia.Ics.Production.Plans.Dtos;

namespace Zalvotia.Ics.Production.Components;

/// <summary>
/// Holds the prefabrication yard production service only to pass its list through
/// GetComponentTypeListAsync.
/// </summary>
public class ProductionComponentAppService : ProductionAppServiceBase, IProductionComponentAppService
{
    private readonly IPrefabricationYardProductionAppService _productionService;

    public ProductionComponentAppService(IServiceProvider serviceProvider, IPrefabricationYardProductionAppService productionService)
        : base(serviceProvider)
    {
        _productionService = productionService;
    }

    public async Task<ProductionComponentDto> GetAsync(Guid id) => await ToDtoAsync(await FindAsync<ProductionComponent>(id));

    /// <summary>
    /// Builds the query one optional filter at a time, counts the filtered rows, and then pages.
    /// For example, with 45 matches, SkipCount 40 and MaxResultCount 10, totalCount is 45 and the
    /// page holds the last 5 components by No.
    /// </summary>
    public async Task<PagedResultDto<ProductionComponentDto>> GetListAsync(ProductionComponentGetListInput input)
    {
        var query = DbContext.Components.AsQueryable();
        // Contains is a substring test, so No "B1" also matches "B12".
        if (!string.IsNullOrEmpty(input.No)) query = query.Where(c => c.No.Contains(input.No));
        if (!string.IsNullOrEmpty(input.BeamOrder)) query = query.Where(c => c.BeamOrder.Contains(input.BeamOrder));
        if (!string.IsNullOrEmpty(input.StraddleType)) query = query.Where(c => c.StraddleType.Contains(input.StraddleType));
        if (input.ProjectId.HasValue) query = query.Where(c => c.ProjectId == input.ProjectId);
        if (input.CurrentState.HasValue) query = query.Where(c => c.CurrentState == input.CurrentState);
        // A line plan takes the components that have a weekly plan.
        if (input.Status == ProductionComponentRequestStatus.LinePlan) query = query.Where(c => c.CurrentState == ProductionComponentCurrentState.计划_周计划);
        // Empty pieces, such as the middle one in "a,,b", are dropped, but any other piece that is
        // not a Guid makes Guid.Parse throw a FormatException before the query runs.
        if (!string.IsNullOrEmpty(input.SkipIds))
        {
            var skipIds = input.SkipIds.Split(',', StringSplitOptions.RemoveEmptyEntries).Select(Guid.Parse).ToList();
            query = query.Where(c => !skipIds.Contains(c.Id));
        }
        // Counted before OrderBy, Skip and Take, so totalCount covers every filtered row and not
        // just the page.
        var totalCount = await query.CountAsync();
        var components = await query.OrderBy(c => c.No).Skip(input.SkipCount).Take(input.MaxResultCount).ToListAsync();
        return new PagedResultDto<ProductionComponentDto>(totalCount, await ToDtosAsync(components));
    }

    public async Task<ProductionComponentDto> CreateAsync(CreateProductionComponentDto input)
    {
        var component = ObjectMapper.Map<CreateProductionComponentDto, ProductionComponent>(input);
        // The id is assigned here rather than by the database, and the state is forced to 计划_待计划
        // whatever the mapping produced.
        component.Id = Guid.NewGuid();
        component.CurrentState = ProductionComponentCurrentState.计划_待计划;
        DbContext.Components.Add(component);
        await DbContext.SaveChangesAsync();
        return await ToDtoAsync(component);
    }

    public async Task<ProductionComponentDto> UpdateAsync(Guid id, UpdateProductionComponentDto input)
    {
        // Maps the input onto the loaded entity in place, so the returned DTO shows the saved
        // values.
        var component = ObjectMapper.Map(input, await FindAsync<ProductionComponent>(id));
        await DbContext.SaveChangesAsync();
        return await ToDtoAsync(component);
    }

    public async Task<List<PrefabricationYardProductionDto>> GetComponentTypeListAsync() =>
        (await _productionService.GetAllListAsync()).Items.ToList();

    public async Task SubmitOutStorageAsync(Guid id, DateTime time, string remark)
    {
        // Works from any state, and it only overwrites OutStorageTime, OutStorageRemark and
        // CurrentState.
        var component = await FindAsync<ProductionComponent>(id);
        component.OutStorageTime = time;
        component.OutStorageRemark = remark;
        component.CurrentState = ProductionComponentCurrentState.完成_已出库;
        await DbContext.SaveChangesAsync();
    }
}

/// <summary>
/// The services below move a component from state to state, with the time and user of each step.
/// </summary>
public class ProductionPlanAppService : ProductionAppServiceBase, IProductionPlanAppService
{
    public ProductionPlanAppService(IServiceProvider serviceProvider)
        : base(serviceProvider)
    {
    }

    public async Task SubmitMonthlyPlanAsync(SubmitMonthlyPlanInputDto input)
    {
        // Plans one component whatever its current state, unlike the batch call below.
        SetMonthlyPlan(await FindAsync<ProductionComponent>(input.Id), input.Time);
        await DbContext.SaveChangesAsync();
    }

    public async Task SubmitBeamOrderMonthlyPlanAsync(SubmitBeamOrderMonthlyPlanInputDto input)
    {
        // All three fields must match exactly, and only components still in 计划_待计划 qualify, so
        // running the call again leaves components that are already planned untouched.
        var components = await DbContext.Components.Where(c => c.ProjectId == input.ProjectId
            && c.StraddleType == input.StraddleType && c.BeamOrder == input.BeamOrder
            && c.CurrentState == ProductionComponentCurrentState.计划_待计划).ToListAsync();
        // All matches are changed in memory and written by the single SaveChangesAsync, and with
        // no matches there is nothing to write.
        components.ForEach(c => SetMonthlyPlan(c, input.PlanTime));
        await DbContext.SaveChangesAsync();
    }

    public async Task SubmitWeeklyPlanAsync(SubmitWeeklyPlanInputDto input)
    {
        var component = await FindAsync<ProductionComponent>(input.Id);
        component.WeeklyPlanTime = input.Time;
        // 计划_周计划 is the state GetListAsync looks for when Status is LinePlan.
        component.CurrentState = ProductionComponentCurrentState.计划_周计划;
        await DbContext.SaveChangesAsync();
    }

    /// <summary>
    /// Shared by the single and batch monthly calls, so both set the same two fields.
    /// </summary>
    private static void SetMonthlyPlan(ProductionComponent component, DateTime time)
    {
        component.MonthlyPlanTime = time;
        component.CurrentState = ProductionComponentCurrentState.计划_月计划;
    }
}

public class ProductionLinePlanAppService : ProductionAppServiceBase, IProductionLinePlanAppService
{
    private readonly IPrefabricationYardPedestalAppService _pedestalService;

    public ProductionLinePlanAppService(IServiceProvider serviceProvider, IPrefabricationYardPedestalAppService pedestalService)
        : base(serviceProvider)
    {
        _pedestalService = pedestalService;
    }

    public async Task CreateAsync(CreateProductionLinePlanDto input)
    {
        // Only enabled pedestals are fetched, so a disabled or unknown PedestalId gives null here
        // and PlanPedestalName ends up null while PlanPedestalId is still stored.
        var pedestals = await _pedestalService.GetProductionListAsync(new PrefabricationYardPedestalGetProductionListInput { State = PrefabricationYardPedestalState.Enable });
        var pedestal = pedestals.Items.FirstOrDefault(p => p.Id == input.PedestalId);
        // Empty pieces of ComponentIdArr are skipped. A piece that is not a Guid throws from
        // Guid.Parse, and because saving comes after the loop, none of the listed components is
        // saved.
        foreach (var id in input.ComponentIdArr.Split(',', StringSplitOptions.RemoveEmptyEntries).Select(Guid.Parse))
        {
            var component = await FindAsync<ProductionComponent>(id);
            component.PlanTime = input.PlanTime;
            component.PlanPedestalId = input.PedestalId;
            component.PlanPedestalName = pedestal?.Name;
            component.CurrentState = ProductionComponentCurrentState.计划_日计划;
        }
        // One save for the whole list, so all listed components get the same PlanTime and pedestal
        // together.
        await DbContext.SaveChangesAsync();
    }
}

public class ProductionPouringAppService : ProductionAppServiceBase, IProductionPouringAppService
{
    public ProductionPouringAppService(IServiceProvider serviceProvider)
        : base(serviceProvider)
    {
    }

    public async Task StartAsync(SubmitPouringInputDto input)
    {
        var component = await FindAsync<ProductionComponent>(input.Id);
        component.IsPouring = true;
        component.PouringTime = input.Time;
        // The user name comes from the caller's identity, not from the input.
        component.PouringUserName = CurrentUser.Name;
        component.CurrentState = ProductionComponentCurrentState.生产_浇筑中;
        await DbContext.SaveChangesAsync();
    }

    public async Task EndAsync(SubmitPouringInputDto input)
    {
        var component = await FindAsync<ProductionComponent>(input.Id);
        // Sets the end fields and 生产_已浇筑 but leaves IsPouring true.
        component.IsPouringEnd = true;
        component.PouringEndTime = input.Time;
        component.PouringEndUserName = CurrentUser.Name;
        component.CurrentState = ProductionComponentCurrentState.生产_已浇筑;
        await DbContext.SaveChangesAsync();
    }
}

public class ProductionSprayCuringAppService : ProductionAppServiceBase, IProductionSprayCuringAppService
{
    public ProductionSprayCuringAppService(IServiceProvider serviceProvider)
        : base(serviceProvider)
    {
    }

    public async Task StartAsync(ProductionSprayCuringStartInputDto input)
    {
        var component = await FindAsync<ProductionComponent>(input.Id);
        component.IsSprayCuring = true;
        component.SprayCuringTime = input.Time;
        component.SprayCuringUserName = CurrentUser.Name;
        // Kept after the end call, which does not touch it.
        component.SteamCuringClientId = input.SteamCuringClientId;
        component.CurrentState = ProductionComponentCurrentState.生产_喷淋养护中;
        await DbContext.SaveChangesAsync();
    }

    public async Task EndAsync(ProductionSprayCuringEndInputDto input)
    {
        var component = await FindAsync<ProductionComponent>(input.Id);
        component.IsSprayCuringEnd = true;
        component.SprayCuringEndTime = input.Time;
        component.SprayCuringEndUserName = CurrentUser.Name;
        // Ending spray curing leaves 完成_已产出, the state that SubmitOutStorageAsync later replaces
        // with 完成_已出库.
        component.CurrentState = ProductionComponentCurrentState.完成_已产出;
        await DbContext.SaveChangesAsync();
    }
}

public class ProductionInspectionAppService : ProductionAppServiceBase, IProductionInspectionAppService
{
    public ProductionInspectionAppService(IServiceProvider serviceProvider)
        : base(serviceProvider)
    {
    }

    public async Task<ProductionInspectionDto> GetAsync(Guid id) =>
        ObjectMapper.Map<ProductionInspection, ProductionInspectionDto>(await FindAsync<ProductionInspection>(id));

    public async Task<ProductionInspectionDto> CreateAsync(CreateUpdateProductionInspectionDto input)
    {
        // Inspections are separate rows, and creating one leaves the component and its
        // CurrentState unchanged.
        var inspection = ObjectMapper.Map<CreateUpdateProductionInspectionDto, ProductionInspection>(input);
        inspection.Id = Guid.NewGuid();
        DbContext.Inspections.Add(inspection);
        await DbContext.SaveChangesAsync();
        return ObjectMapper.Map<ProductionInspection, ProductionInspectionDto>(inspection);
    }

    public async Task<ProductionInspectionDto> UpdateAsync(Guid id, CreateUpdateProductionInspectionDto input)
    {
        // Maps every input field over the loaded row, ComponentId included, and then saves.
        var inspection = ObjectMapper.Map(input, await FindAsync<ProductionInspection>(id));
        await DbContext.SaveChangesAsync();
        return ObjectMapper.Map<ProductionInspection, ProductionInspectionDto>(inspection);
    }
}
