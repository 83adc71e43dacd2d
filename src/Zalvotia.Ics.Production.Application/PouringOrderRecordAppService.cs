/*
 * Pouring order records move through a fixed flow: GetDefaultAsync prefills an unsaved record,
 * CreateAsync stores it as Open with both checks at None, UpdateAsync edits it, and the two
 * CheckAsync overloads record the quality and security checks. After either check, CombinedState
 * recomputes the overall State. The component number and project name are copied onto the record
 * when it is created, so reads and lists need no component lookup. Every call works on the base
 * class's context and saves at its end.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Application.Dtos;
using Zalvotia.Ics.Production.Components;
using Zalvotia.Ics.Production.Enums;
using Zalvotia.Ics.Production.PouringOrders.Dtos;

namespace Zalvotia.Ics.Production.PouringOrders;

public class ProductionPouringOrderRecordAppService : ProductionAppServiceBase, IProductionPouringOrderRecordAppService
{
    public ProductionPouringOrderRecordAppService(IServiceProvider serviceProvider)
        : base(serviceProvider)
    {
    }

    /// <summary>
    /// An unsaved record for the component: pouring now, by the current user.
    /// </summary>
    public async Task<ProductionPouringOrderRecordDto> GetDefaultAsync(Guid componentId)
    {
        // FindAsync throws EntityNotFoundException for an unknown id, so component is never null
        // here, even though ToDtoAsync would pass a null through.
        var component = await ToDtoAsync(await FindAsync<ProductionComponent>(componentId));
        return new ProductionPouringOrderRecordDto
        {
            ComponentId = component.Id,
            ComponentNo = component.No,
            ProjectName = component.ProjectName,
            PouringTime = DateTime.Now,
            WorkerName = CurrentUser.Name
        };
    }

    public async Task<ProductionPouringOrderRecordDto> GetAsync(Guid id) => ToDto(await FindAsync<ProductionPouringOrderRecord>(id));

    public async Task<PagedResultDto<ProductionPouringOrderRecordDto>> GetListAsync(ProductionPouringOrderRecordGetListInput input)
    {
        // The filters stack as substring matches: Name is looked for in ComponentNo and Code in
        // Code, and a null or empty value skips its filter.
        var query = DbContext.PouringOrderRecords.AsQueryable();
        if (!string.IsNullOrEmpty(input.Name)) query = query.Where(r => r.ComponentNo.Contains(input.Name));
        if (!string.IsNullOrEmpty(input.Code)) query = query.Where(r => r.Code.Contains(input.Code));
        // The count is taken before paging, so TotalCount is the filtered total. With 25 matches,
        // SkipCount 20 and MaxResultCount 10, the page holds 5 items and TotalCount is 25.
        var totalCount = await query.CountAsync();
        var records = await query.OrderByDescending(r => r.PouringTime).Skip(input.SkipCount).Take(input.MaxResultCount).ToListAsync();
        return new PagedResultDto<ProductionPouringOrderRecordDto>(totalCount, records.Select(ToDto).ToList());
    }

    public async Task<ProductionPouringOrderRecordDto> CreateAsync(CreateProductionPouringOrderRecordDto input)
    {
        // The component is looked up first, so an unknown ComponentId throws before anything is
        // added to the context.
        var component = await ToDtoAsync(await FindAsync<ProductionComponent>(input.ComponentId));
        var record = ObjectMapper.Map<CreateProductionPouringOrderRecordDto, ProductionPouringOrderRecord>(input);
        record.Id = Guid.NewGuid();
        record.ComponentNo = component.No;
        record.ProjectName = component.ProjectName;
        // A new record starts Open with neither check done; only CheckAsync moves State away from
        // Open, through CombinedState.
        record.State = ProductionPouringOrderCheckState.Open;
        record.QualityState = ProductionPouringOrderCheckState.None;
        record.SecurityState = ProductionPouringOrderCheckState.None;
        DbContext.PouringOrderRecords.Add(record);
        await DbContext.SaveChangesAsync();
        return ToDto(record);
    }

    /// <summary>
    /// An edited record has to pass the quality check again.
    /// </summary>
    public async Task<ProductionPouringOrderRecordDto> UpdateAsync(Guid id, UpdateProductionPouringOrderRecordDto input)
    {
        // The mapper writes the input onto the tracked entity, so SaveChangesAsync persists the
        // edit without an Update call.
        var record = ObjectMapper.Map(input, await FindAsync<ProductionPouringOrderRecord>(id));
        // Only QualityState is reset. State keeps its last value until the next CheckAsync
        // recomputes it, and SecurityState stays as it was.
        record.QualityState = ProductionPouringOrderCheckState.None;
        await DbContext.SaveChangesAsync();
        return ToDto(record);
    }

    public async Task CheckAsync(Guid id, ProductionPouringOrderRecordQualityCheckInputDto input)
    {
        var record = await FindAsync<ProductionPouringOrderRecord>(id);
        record.QualityState = input.QualityState;
        record.QualityTime = input.QualityTime;
        record.QualityRemark = input.QualityRemark;
        record.QualityUserId = CurrentUser.Id;
        record.QualityUserName = CurrentUser.Name;
        // This runs after the field assignments because CombinedState reads the record's new
        // QualityState and SecurityState. Example: quality Ok with security still None leaves
        // State Open, and security Ok then turns it Ok. A later quality NG turns it NG, and it
        // stays NG while one check is back at None.
        record.State = CombinedState(record);
        await DbContext.SaveChangesAsync();
    }

    public async Task CheckAsync(Guid id, ProductionPouringOrderRecordSecurityCheckInputDto input)
    {
        var record = await FindAsync<ProductionPouringOrderRecord>(id);
        record.SecurityState = input.State;
        record.SecurityTime = input.Time;
        record.Recipe = input.Recipe;
        record.Onsite = input.Onsite;
        record.OnsiteState = input.OnsiteState;
        record.Slump = input.Slump;
        record.SlumpState = input.SlumpState;
        record.SecurityRemark = input.Remark;
        record.SecurityUserId = CurrentUser.Id;
        record.SecurityUserName = CurrentUser.Name;
        record.State = CombinedState(record);
        await DbContext.SaveChangesAsync();
    }

    /// <summary>
    /// Ok once both checks are Ok, NG as soon as either is NG, else the state stays as it is.
    /// </summary>
    private static ProductionPouringOrderCheckState CombinedState(ProductionPouringOrderRecord record) =>
        record.QualityState == ProductionPouringOrderCheckState.NG || record.SecurityState == ProductionPouringOrderCheckState.NG
            ? ProductionPouringOrderCheckState.NG
            : record.QualityState == ProductionPouringOrderCheckState.Ok && record.SecurityState == ProductionPouringOrderCheckState.Ok
                ? ProductionPouringOrderCheckState.Ok
                : record.State;

    /// <summary>
    /// The record already carries ComponentNo and ProjectName from creation, so a plain mapping is
    /// enough.
    /// </summary>
    private ProductionPouringOrderRecordDto ToDto(ProductionPouringOrderRecord record) =>
        ObjectMapper.Map<ProductionPouringOrderRecord, ProductionPouringOrderRecordDto>(record);
}
