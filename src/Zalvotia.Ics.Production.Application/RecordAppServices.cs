/*
 * Read-only services for steel bar and rebound records and their numbered details. A record read
 * on its own carries its component, found through GetComponentOrNullAsync, while list pages return
 * only the mapped records. Details are fetched separately by the record's id.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Application.Dtos;
using Zalvotia.Ics.Production.Rebounds;
using Zalvotia.Ics.Production.Rebounds.Dtos;
using Zalvotia.Ics.Production.SteelBars;
using Zalvotia.Ics.Production.SteelBars.Dtos;

namespace Zalvotia.Ics.Production.SteelBars
{
    public class ProductionSteelBarRecordAppService : ProductionAppServiceBase, IProductionSteelBarRecordAppService
    {
        public ProductionSteelBarRecordAppService(IServiceProvider serviceProvider)
            : base(serviceProvider)
        {
        }

        public async Task<ProductionSteelBarRecordDto> GetAsync(Guid id)
        {
            var record = await FindAsync<ProductionSteelBarRecord>(id);
            var dto = ObjectMapper.Map<ProductionSteelBarRecord, ProductionSteelBarRecordDto>(record);
            // ComponentId may be null or point at no component; either way Component stays null
            // rather than raising an exception.
            dto.Component = await GetComponentOrNullAsync(record.ComponentId);
            return dto;
        }

        public async Task<PagedResultDto<ProductionSteelBarRecordDto>> GetListAsync(ProductionSteelBarRecordGetListInput input)
        {
            var query = DbContext.SteelBarRecords.AsQueryable();
            // DeviceNo filters by substring and RecordType by equality, each only when given. The
            // count comes after filtering and before paging, so TotalCount is the number of
            // matches.
            if (!string.IsNullOrEmpty(input.DeviceNo)) query = query.Where(r => r.DeviceNo.Contains(input.DeviceNo));
            if (input.RecordType.HasValue) query = query.Where(r => r.RecordType == input.RecordType);
            var totalCount = await query.CountAsync();
            var records = await query.OrderByDescending(r => r.RecordTime).Skip(input.SkipCount).Take(input.MaxResultCount).ToListAsync();
            // Unlike GetAsync, list items are not given a Component.
            return new PagedResultDto<ProductionSteelBarRecordDto>(totalCount,
                records.Select(ObjectMapper.Map<ProductionSteelBarRecord, ProductionSteelBarRecordDto>).ToList());
        }
    }

    public class ProductionSteelBarRecordDetailAppService : ProductionAppServiceBase, IProductionSteelBarRecordDetailAppService
    {
        public ProductionSteelBarRecordDetailAppService(IServiceProvider serviceProvider)
            : base(serviceProvider)
        {
        }

        public async Task<ListResultDto<ProductionSteelBarRecordDetailDto>> GetAllListAsync(Guid recordId)
        {
            // Returns every detail of the record in ascending No order; an unknown recordId gives
            // an empty list, not an error.
            var details = await DbContext.SteelBarRecordDetails.Where(d => d.RecordId == recordId).OrderBy(d => d.No).ToListAsync();
            return new ListResultDto<ProductionSteelBarRecordDetailDto>(
                details.Select(ObjectMapper.Map<ProductionSteelBarRecordDetail, ProductionSteelBarRecordDetailDto>).ToList());
        }
    }
}

namespace Zalvotia.Ics.Production.Rebounds
{
    public class ProductionReboundRecordAppService : ProductionAppServiceBase, IProductionReboundRecordAppService
    {
        public ProductionReboundRecordAppService(IServiceProvider serviceProvider)
            : base(serviceProvider)
        {
        }

        public async Task<ProductionReboundRecordDto> GetAsync(Guid id)
        {
            var record = await FindAsync<ProductionReboundRecord>(id);
            var dto = ObjectMapper.Map<ProductionReboundRecord, ProductionReboundRecordDto>(record);
            dto.Component = await GetComponentOrNullAsync(record.ComponentId);
            return dto;
        }

        public async Task<PagedResultDto<ProductionReboundRecordDto>> GetListAsync(PagedAndSortedResultRequestDto input)
        {
            // There are no filters, so TotalCount is the whole table, and paging takes the newest
            // RecordTime first. For example, SkipCount 10 with MaxResultCount 10 gives records 11
            // to 20.
            var totalCount = await DbContext.ReboundRecords.CountAsync();
            var records = await DbContext.ReboundRecords.OrderByDescending(r => r.RecordTime).Skip(input.SkipCount).Take(input.MaxResultCount).ToListAsync();
            return new PagedResultDto<ProductionReboundRecordDto>(totalCount,
                records.Select(ObjectMapper.Map<ProductionReboundRecord, ProductionReboundRecordDto>).ToList());
        }
    }

    public class ProductionReboundRecordDetailAppService : ProductionAppServiceBase, IProductionReboundRecordDetailAppService
    {
        public ProductionReboundRecordDetailAppService(IServiceProvider serviceProvider)
            : base(serviceProvider)
        {
        }

        public async Task<ListResultDto<ProductionReboundRecordDetailDto>> GetAllListAsync(Guid recordId)
        {
            // Works like the steel bar details: all of one record's details ordered by No, and an
            // empty list for an unknown id.
            var details = await DbContext.ReboundRecordDetails.Where(d => d.RecordId == recordId).OrderBy(d => d.No).ToListAsync();
            return new ListResultDto<ProductionReboundRecordDetailDto>(
                details.Select(ObjectMapper.Map<ProductionReboundRecordDetail, ProductionReboundRecordDetailDto>).ToList());
        }
    }

    public class ProductionReboundRecordImageAppService : IProductionReboundRecordImageAppService
    {
    }
}
