/*
 * Defines read-only contracts for measurements sent in by field devices, namely rebound records
 * and steel bar scan records. Each record is a header with summary values and an optional link to
 * a component, and its readings sit in detail rows found through RecordId. The services only get
 * one record, list records page by page, or fetch all the details of one record.
 */
using System;
using System.Threading.Tasks;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using Zalvotia.Ics.Production.Components.Dtos;
using Zalvotia.Ics.Production.Enums;
using Zalvotia.Ics.Production.Rebounds.Dtos;
using Zalvotia.Ics.Production.SteelBars.Dtos;

namespace Zalvotia.Ics.Production.Rebounds.Dtos
{
    public class ProductionReboundRecordDto : EntityDto<Guid>
    {
        public Guid? ComponentId { get; set; }
        /// <summary>
        /// Nests the full component DTO next to ComponentId, which may be null.
        /// </summary>
        public ProductionComponentDto Component { get; set; }
        public string DeviceNo { get; set; }
        public DateTime RecordTime { get; set; }
        public double AverageValue { get; set; }
        public double Strength { get; set; }
    }

    public class ProductionReboundRecordDetailDto : EntityDto<Guid>
    {
        public Guid RecordId { get; set; }
        public int No { get; set; }
        public double Value { get; set; }
    }
}

namespace Zalvotia.Ics.Production.Rebounds
{
    public interface IProductionReboundRecordAppService : IApplicationService
    {
        Task<ProductionReboundRecordDto> GetAsync(Guid id);
        /// <summary>
        /// Takes the base paging input, so rebound records have no filter fields.
        /// </summary>
        Task<PagedResultDto<ProductionReboundRecordDto>> GetListAsync(PagedAndSortedResultRequestDto input);
    }

    public interface IProductionReboundRecordDetailAppService : IApplicationService
    {
        /// <summary>
        /// Returns every detail row of one record at once, without paging.
        /// </summary>
        Task<ListResultDto<ProductionReboundRecordDetailDto>> GetAllListAsync(Guid recordId);
    }

    /// <summary>
    /// The images a rebound device takes; the detail modal holds it but shows none.
    /// </summary>
    public interface IProductionReboundRecordImageAppService : IApplicationService
    {
    }
}

namespace Zalvotia.Ics.Production.SteelBars.Dtos
{
    public class ProductionSteelBarRecordDto : EntityDto<Guid>
    {
        public Guid? ComponentId { get; set; }
        public ProductionComponentDto Component { get; set; }
        public string DeviceNo { get; set; }
        public DateTime RecordTime { get; set; }
        public ProductionSteelBarRecordType RecordType { get; set; }
        public double Diameter { get; set; }
        public double Thickness { get; set; }
        /// <summary>
        /// PointCount, PassCount and PassRate are summary figures kept beside detail rows, each of
        /// which carries its own IsPass.
        /// </summary>
        public int PointCount { get; set; }
        public int PassCount { get; set; }
        public double PassRate { get; set; }
    }

    public class ProductionSteelBarRecordDetailDto : EntityDto<Guid>
    {
        public Guid RecordId { get; set; }
        public ProductionSteelBarRecordDetailDirection Direction { get; set; }
        public int No { get; set; }
        public double Diameter { get; set; }
        public double Thickness { get; set; }
        public bool IsPass { get; set; }
    }

    /// <summary>
    /// Filters steel bar records by device number and, when it is given, by record type.
    /// </summary>
    public class ProductionSteelBarRecordGetListInput : PagedAndSortedResultRequestDto
    {
        public string DeviceNo { get; set; }
        public ProductionSteelBarRecordType? RecordType { get; set; }
    }
}

namespace Zalvotia.Ics.Production.SteelBars
{
    public interface IProductionSteelBarRecordAppService : IApplicationService
    {
        Task<ProductionSteelBarRecordDto> GetAsync(Guid id);
        Task<PagedResultDto<ProductionSteelBarRecordDto>> GetListAsync(ProductionSteelBarRecordGetListInput input);
    }

    public interface IProductionSteelBarRecordDetailAppService : IApplicationService
    {
        Task<ListResultDto<ProductionSteelBarRecordDetailDto>> GetAllListAsync(Guid recordId);
    }
}
