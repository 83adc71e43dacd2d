/*
 * Defines the pouring order record kept for a component's concrete pour, and the service that
 * reads, creates, edits and checks it. A record starts from create data, is changed through
 * update, and gets its quality and security results through two CheckAsync calls, each with its
 * own input shape. The read DTO returns everything, including who checked and when.
 */
using System;
using System.Threading.Tasks;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using Volo.Abp.ObjectExtending;
using Zalvotia.Ics.Production.Enums;
using Zalvotia.Ics.Production.PouringOrders.Dtos;

namespace Zalvotia.Ics.Production.PouringOrders.Dtos
{
    /// <summary>
    /// Holds separate check states for the order itself, the blend, quality and security, plus
    /// onsite and slump readings, each with its own inspection state.
    /// </summary>
    public class ProductionPouringOrderRecordDto : EntityDto<Guid>
    {
        public Guid ComponentId { get; set; }
        public string ComponentNo { get; set; }
        public string ProjectName { get; set; }
        public string Code { get; set; }
        public DateTime PouringTime { get; set; }
        public string ConsPos { get; set; }
        public string BetLev { get; set; }
        public double ProdMete { get; set; }
        public string WorkerName { get; set; }
        public string Remark { get; set; }
        public string Recipe { get; set; }
        public bool IsProduction { get; set; }
        public ProductionPouringOrderCheckState State { get; set; }
        public ProductionPouringOrderCheckState BlendState { get; set; }
        public ProductionPouringOrderCheckState QualityState { get; set; }
        public Guid? QualityUserId { get; set; }
        public string QualityUserName { get; set; }
        public DateTime? QualityTime { get; set; }
        public string QualityRemark { get; set; }
        public ProductionPouringOrderCheckState SecurityState { get; set; }
        public Guid? SecurityUserId { get; set; }
        public string SecurityUserName { get; set; }
        public DateTime? SecurityTime { get; set; }
        public string SecurityRemark { get; set; }
        public string Onsite { get; set; }
        public ProductionInspectionState OnsiteState { get; set; }
        public string Slump { get; set; }
        public ProductionInspectionState SlumpState { get; set; }
    }

    /// <summary>
    /// Has no check fields, and WorkerName and IsProduction appear only here, because the update
    /// input lacks them.
    /// </summary>
    public class CreateProductionPouringOrderRecordDto
    {
        public Guid ComponentId { get; set; }
        public string Code { get; set; }
        public DateTime PouringTime { get; set; }
        public string ConsPos { get; set; }
        public string BetLev { get; set; }
        public double ProdMete { get; set; }
        public string WorkerName { get; set; }
        public string Remark { get; set; }
        public string Recipe { get; set; }
        public bool IsProduction { get; set; }
    }

    /// <summary>
    /// Can change State directly but none of the quality or security fields, and it has no
    /// ComponentId, so the component link cannot be changed.
    /// </summary>
    public class UpdateProductionPouringOrderRecordDto : ExtensibleObject
    {
        public string Code { get; set; }
        public DateTime PouringTime { get; set; }
        public string ConsPos { get; set; }
        public string BetLev { get; set; }
        public double ProdMete { get; set; }
        public string Remark { get; set; }
        public string Recipe { get; set; }
        public ProductionPouringOrderCheckState State { get; set; }
    }

    /// <summary>
    /// Carries the quality result, time and remark, while the record's QualityUserId and
    /// QualityUserName have no field here.
    /// </summary>
    public class ProductionPouringOrderRecordQualityCheckInputDto
    {
        public ProductionPouringOrderCheckState QualityState { get; set; }
        public DateTime QualityTime { get; set; }
        public string QualityRemark { get; set; }
    }

    /// <summary>
    /// State, Time and Remark are unprefixed here, while the record calls them SecurityState,
    /// SecurityTime and SecurityRemark. The input also carries Recipe and the onsite and slump
    /// readings with their states.
    /// </summary>
    public class ProductionPouringOrderRecordSecurityCheckInputDto
    {
        public ProductionPouringOrderCheckState State { get; set; }
        public DateTime Time { get; set; }
        public string Recipe { get; set; }
        public string Onsite { get; set; }
        public ProductionInspectionState OnsiteState { get; set; }
        public string Slump { get; set; }
        public ProductionInspectionState SlumpState { get; set; }
        public string Remark { get; set; }
    }

    public class ProductionPouringOrderRecordGetListInput : PagedAndSortedResultRequestDto
    {
        /// <summary>The component number.</summary>
        public string Name { get; set; }
        public string Code { get; set; }
    }
}

namespace Zalvotia.Ics.Production.PouringOrders
{
    public interface IProductionPouringOrderRecordAppService : IApplicationService
    {
        /// <summary>
        /// Keyed by component id rather than by record id.
        /// </summary>
        Task<ProductionPouringOrderRecordDto> GetDefaultAsync(Guid componentId);
        Task<ProductionPouringOrderRecordDto> GetAsync(Guid id);
        Task<PagedResultDto<ProductionPouringOrderRecordDto>> GetListAsync(ProductionPouringOrderRecordGetListInput input);
        Task<ProductionPouringOrderRecordDto> CreateAsync(CreateProductionPouringOrderRecordDto input);
        Task<ProductionPouringOrderRecordDto> UpdateAsync(Guid id, UpdateProductionPouringOrderRecordDto input);
        /// <summary>
        /// The two CheckAsync overloads differ only in input type, so a caller picks quality or
        /// security by the DTO it sends.
        /// </summary>
        Task CheckAsync(Guid id, ProductionPouringOrderRecordQualityCheckInputDto input);
        Task CheckAsync(Guid id, ProductionPouringOrderRecordSecurityCheckInputDto input);
    }
}
