/*
 * Defines the data shapes and service contracts for precast production components and their
 * inspections. A component is created from descriptive fields and then moved through its lifecycle
 * by separate plan, pouring, spray curing and out-storage calls, each of which takes a small input
 * holding the component id and a time. The read DTO returns the descriptive fields together with
 * every lifecycle time and user name, so one get call shows how far a component has come. The
 * update input touches only descriptive fields, so lifecycle fields change only through the step
 * services.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using Volo.Abp.ObjectExtending;
using Zalvotia.Ics.PrefabricationYard.Productions.Dtos;
using Zalvotia.Ics.Production.Components.Dtos;
using Zalvotia.Ics.Production.Enums;

namespace Zalvotia.Ics.Production.Components.Dtos
{
    /// <summary>
    /// Mirrors ProductionComponent except that it leaves out GroupId, OrderDetailId and TypeInfoId
    /// and adds ProjectName, which the entity does not store.
    /// </summary>
    public class ProductionComponentDto : ExtensibleEntityDto<Guid>
    {
        public string Type { get; set; }
        public Guid? ProjectId { get; set; }
        public string ProjectName { get; set; }
        public Guid? UnitProjectId { get; set; }
        public Guid? PartProjectId { get; set; }
        public Guid? PedestalId { get; set; }
        public string No { get; set; }
        public string Pile { get; set; }
        public string StraddleType { get; set; }
        public string BeamOrder { get; set; }
        public double Length { get; set; }
        public string YZHP { get; set; }
        public string SJJXZH { get; set; }
        public string SJJDZH { get; set; }
        public string XBJZ { get; set; }
        public string Remark { get; set; }
        public bool IsXinBang { get; set; }
        /// <summary>
        /// Starts as 计划_待计划 on create, and each step service then overwrites it, together with that
        /// step's time and, for pouring and spray curing, the current user's name.
        /// </summary>
        public ProductionComponentCurrentState CurrentState { get; set; }
        public DateTime? MonthlyPlanTime { get; set; }
        public DateTime? WeeklyPlanTime { get; set; }
        /// <summary>
        /// PlanTime, PlanPedestalId and PlanPedestalName are written together by the line plan
        /// service, and PlanPedestalName can be null when the pedestal is not among the enabled
        /// ones.
        /// </summary>
        public DateTime? PlanTime { get; set; }
        public string PlanRemark { get; set; }
        public Guid? PlanPedestalId { get; set; }
        public string PlanPedestalName { get; set; }
        public bool IsPouring { get; set; }
        public DateTime? PouringTime { get; set; }
        public string PouringUserName { get; set; }
        public bool IsPouringEnd { get; set; }
        public DateTime? PouringEndTime { get; set; }
        public string PouringEndUserName { get; set; }
        public bool IsSprayCuring { get; set; }
        public DateTime? SprayCuringTime { get; set; }
        public string SprayCuringUserName { get; set; }
        public Guid? SteamCuringClientId { get; set; }
        public bool IsSprayCuringEnd { get; set; }
        public DateTime? SprayCuringEndTime { get; set; }
        public string SprayCuringEndUserName { get; set; }
        public DateTime? OutStorageTime { get; set; }
        public string OutStorageRemark { get; set; }
    }

    /// <summary>
    /// GroupId, OrderDetailId and TypeInfoId are stored on the entity but never come back in
    /// ProductionComponentDto, and there is no state field because CreateAsync always sets 计划_待计划.
    /// </summary>
    public class CreateProductionComponentDto : ExtensibleObject
    {
        public string Type { get; set; }
        public Guid? ProjectId { get; set; }
        public Guid? UnitProjectId { get; set; }
        public Guid? PartProjectId { get; set; }
        public Guid? PedestalId { get; set; }
        public Guid? GroupId { get; set; }
        public Guid OrderDetailId { get; set; }
        public Guid TypeInfoId { get; set; }
        public string No { get; set; }
        public string Pile { get; set; }
        public string StraddleType { get; set; }
        public string BeamOrder { get; set; }
        public double Length { get; set; }
        public string YZHP { get; set; }
        public string SJJXZH { get; set; }
        public string SJJDZH { get; set; }
        public string XBJZ { get; set; }
        public string Remark { get; set; }
        public bool IsXinBang { get; set; }
    }

    /// <summary>
    /// Carries only descriptive fields, with no project, pedestal or lifecycle fields. Length and
    /// IsXinBang are non-nullable, so a request that omits them arrives as 0 and false.
    /// </summary>
    public class UpdateProductionComponentDto : ExtensibleObject
    {
        public string No { get; set; }
        public string StraddleType { get; set; }
        public string BeamOrder { get; set; }
        public string Pile { get; set; }
        public double Length { get; set; }
        public string YZHP { get; set; }
        public string SJJXZH { get; set; }
        public string SJJDZH { get; set; }
        public string XBJZ { get; set; }
        public string Remark { get; set; }
        public bool IsXinBang { get; set; }
    }

    /// <summary>
    /// No, BeamOrder and StraddleType match as substrings, ProjectId and CurrentState match
    /// exactly, and every filter that is set applies at once. The inherited Sorting value is not
    /// read, because GetListAsync always orders by No before paging.
    /// </summary>
    public class ProductionComponentGetListInput : PagedAndSortedResultRequestDto
    {
        public string No { get; set; }
        public string BeamOrder { get; set; }
        public string StraddleType { get; set; }
        public Guid? ProjectId { get; set; }
        public ProductionComponentCurrentState? CurrentState { get; set; }
        /// <summary>
        /// GetListAsync acts only on the LinePlan value, and with it set, a CurrentState other than
        /// 计划_周计划 leaves no rows, since both conditions apply.
        /// </summary>
        public ProductionComponentRequestStatus? Status { get; set; }
        /// <summary>Ids joined by commas.</summary>
        public string SkipIds { get; set; }
    }

    /// <summary>
    /// Sets one component's monthly plan time, and SubmitWeeklyPlanInputDto has the same shape for
    /// the weekly step.
    /// </summary>
    public class SubmitMonthlyPlanInputDto
    {
        public Guid Id { get; set; }
        public DateTime Time { get; set; }
    }

    public class SubmitWeeklyPlanInputDto
    {
        public Guid Id { get; set; }
        public DateTime Time { get; set; }
    }

    /// <summary>
    /// Plans a whole beam order at once: every component of the project whose StraddleType and
    /// BeamOrder equal these values exactly, not as substrings, and which is still in 计划_待计划.
    /// </summary>
    public class SubmitBeamOrderMonthlyPlanInputDto
    {
        public Guid ProjectId { get; set; }
        public string StraddleType { get; set; }
        public string BeamOrder { get; set; }
        public DateTime PlanTime { get; set; }
    }

    /// <summary>
    /// Used for both pouring calls, where Time becomes PouringTime on start and PouringEndTime on
    /// end.
    /// </summary>
    public class SubmitPouringInputDto
    {
        public Guid Id { get; set; }
        public DateTime Time { get; set; }
    }

    /// <summary>
    /// Besides the start time, it names the steam curing client that is stored on the component.
    /// </summary>
    public class ProductionSprayCuringStartInputDto
    {
        public Guid Id { get; set; }
        public DateTime Time { get; set; }
        public Guid SteamCuringClientId { get; set; }
    }

    public class ProductionSprayCuringEndInputDto
    {
        public Guid Id { get; set; }
        public DateTime Time { get; set; }
    }

    /// <summary>
    /// One recorded check on a component, tied to it only by ComponentId, and a component can have
    /// several.
    /// </summary>
    public class ProductionInspectionDto : EntityDto<Guid>
    {
        public ProductionInspectionType Type { get; set; }
        public Guid ComponentId { get; set; }
        public DateTime RecordTime { get; set; }
        public string Position { get; set; }
        public ProductionInspectionState State { get; set; }
        public string Remark { get; set; }
    }

    /// <summary>
    /// Shared by create and update, so an update also sends Type and ComponentId.
    /// </summary>
    public class CreateUpdateProductionInspectionDto
    {
        public ProductionInspectionType Type { get; set; }
        public Guid ComponentId { get; set; }
        public DateTime RecordTime { get; set; }
        public string Position { get; set; }
        public ProductionInspectionState State { get; set; }
        public string Remark { get; set; }
    }
}

namespace Zalvotia.Ics.Production.Components
{
    public interface IProductionComponentAppService : IApplicationService
    {
        Task<ProductionComponentDto> GetAsync(Guid id);
        Task<PagedResultDto<ProductionComponentDto>> GetListAsync(ProductionComponentGetListInput input);
        Task<ProductionComponentDto> CreateAsync(CreateProductionComponentDto input);
        Task<ProductionComponentDto> UpdateAsync(Guid id, UpdateProductionComponentDto input);
        /// <summary>
        /// Returns the prefabrication yard's production list as it is, and the component service
        /// adds nothing to it.
        /// </summary>
        Task<List<PrefabricationYardProductionDto>> GetComponentTypeListAsync();
        Task SubmitOutStorageAsync(Guid id, DateTime time, string remark);
    }

    public interface IProductionPlanAppService : IApplicationService
    {
        Task SubmitMonthlyPlanAsync(SubmitMonthlyPlanInputDto input);
        Task SubmitBeamOrderMonthlyPlanAsync(SubmitBeamOrderMonthlyPlanInputDto input);
        Task SubmitWeeklyPlanAsync(SubmitWeeklyPlanInputDto input);
    }

    public interface IProductionPouringAppService : IApplicationService
    {
        Task StartAsync(SubmitPouringInputDto input);
        Task EndAsync(SubmitPouringInputDto input);
    }

    public interface IProductionSprayCuringAppService : IApplicationService
    {
        Task StartAsync(ProductionSprayCuringStartInputDto input);
        Task EndAsync(ProductionSprayCuringEndInputDto input);
    }

    /// <summary>
    /// Offers get, create and update only, with no list or delete.
    /// </summary>
    public interface IProductionInspectionAppService : IApplicationService
    {
        Task<ProductionInspectionDto> GetAsync(Guid id);
        Task<ProductionInspectionDto> CreateAsync(CreateUpdateProductionInspectionDto input);
        Task<ProductionInspectionDto> UpdateAsync(Guid id, CreateUpdateProductionInspectionDto input);
    }
}
