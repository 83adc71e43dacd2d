/*
 * Defines the stored shapes behind the production DTOs: the component with its full lifecycle
 * record, inspections, pouring order records, and the device-fed rebound and steel bar records
 * with their detail rows. Each device record pairs a header with detail rows that point back
 * through RecordId, and records point to components through ComponentId. The component carries a
 * flag, a time and a user name for each pouring and spray curing step, which the step services
 * fill one step at a time.
 */
using System;
using Zalvotia.Ics.Production.Enums;

namespace Zalvotia.Ics.Production.Components
{
    /// <summary>
    /// The step services update this entity in place. CurrentState and the step fields are written
    /// only by those services, while create and update write only the descriptive fields.
    /// </summary>
    public class ProductionComponent
    {
        public Guid Id { get; set; }
        public string Type { get; set; }
        public Guid? ProjectId { get; set; }
        public Guid? UnitProjectId { get; set; }
        public Guid? PartProjectId { get; set; }
        public Guid? PedestalId { get; set; }
        public Guid? GroupId { get; set; }
        /// <summary>
        /// OrderDetailId and TypeInfoId are required Guids set from the create input and never
        /// returned by ProductionComponentDto.
        /// </summary>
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
        /// <summary>
        /// Written last by every step service, so it names the most recent step called, which is
        /// not necessarily the furthest one reached.
        /// </summary>
        public ProductionComponentCurrentState CurrentState { get; set; }
        /// <summary>
        /// The monthly, weekly and line plan steps stamp these times in turn, and an earlier time
        /// is not cleared when a later one is set.
        /// </summary>
        public DateTime? MonthlyPlanTime { get; set; }
        public DateTime? WeeklyPlanTime { get; set; }
        public DateTime? PlanTime { get; set; }
        public string PlanRemark { get; set; }
        public Guid? PlanPedestalId { get; set; }
        public string PlanPedestalName { get; set; }
        /// <summary>
        /// Pouring start and end each keep a flag, a time and a user name, and ending sets
        /// IsPouringEnd but leaves IsPouring true.
        /// </summary>
        public bool IsPouring { get; set; }
        public DateTime? PouringTime { get; set; }
        public string PouringUserName { get; set; }
        public bool IsPouringEnd { get; set; }
        public DateTime? PouringEndTime { get; set; }
        public string PouringEndUserName { get; set; }
        public bool IsSprayCuring { get; set; }
        public DateTime? SprayCuringTime { get; set; }
        public string SprayCuringUserName { get; set; }
        /// <summary>
        /// Written when spray curing starts and kept afterwards.
        /// </summary>
        public Guid? SteamCuringClientId { get; set; }
        public bool IsSprayCuringEnd { get; set; }
        public DateTime? SprayCuringEndTime { get; set; }
        public string SprayCuringEndUserName { get; set; }
        public DateTime? OutStorageTime { get; set; }
        public string OutStorageRemark { get; set; }
    }

    /// <summary>
    /// One check result per row, linked to its component only by ComponentId.
    /// </summary>
    public class ProductionInspection
    {
        public Guid Id { get; set; }
        public ProductionInspectionType Type { get; set; }
        public Guid ComponentId { get; set; }
        public DateTime RecordTime { get; set; }
        public string Position { get; set; }
        public ProductionInspectionState State { get; set; }
        public string Remark { get; set; }
    }
}

namespace Zalvotia.Ics.Production.PouringOrders
{
    /// <summary>
    /// One pouring order per row, with ComponentNo and ProjectName held as text next to
    /// ComponentId, and separate check states for the order, the blend, quality and security.
    /// </summary>
    public class ProductionPouringOrderRecord
    {
        public Guid Id { get; set; }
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
        /// <summary>
        /// The quality and security checks each keep the user id, name, time and remark of whoever
        /// made them.
        /// </summary>
        public Guid? QualityUserId { get; set; }
        public string QualityUserName { get; set; }
        public DateTime? QualityTime { get; set; }
        public string QualityRemark { get; set; }
        public ProductionPouringOrderCheckState SecurityState { get; set; }
        public Guid? SecurityUserId { get; set; }
        public string SecurityUserName { get; set; }
        public DateTime? SecurityTime { get; set; }
        public string SecurityRemark { get; set; }
        /// <summary>
        /// Onsite and Slump hold readings as text, each with its own ProductionInspectionState.
        /// </summary>
        public string Onsite { get; set; }
        public ProductionInspectionState OnsiteState { get; set; }
        public string Slump { get; set; }
        public ProductionInspectionState SlumpState { get; set; }
    }
}

namespace Zalvotia.Ics.Production.Rebounds
{
    /// <summary>
    /// Put in by the rebound measuring devices.
    /// </summary>
    public class ProductionReboundRecord
    {
        public Guid Id { get; set; }
        /// <summary>
        /// Nullable, so a device reading can be stored before it is tied to a component.
        /// </summary>
        public Guid? ComponentId { get; set; }
        public string DeviceNo { get; set; }
        public DateTime RecordTime { get; set; }
        public double AverageValue { get; set; }
        public double Strength { get; set; }
    }

    /// <summary>
    /// One reading of a rebound record, numbered by No within its record.
    /// </summary>
    public class ProductionReboundRecordDetail
    {
        public Guid Id { get; set; }
        public Guid RecordId { get; set; }
        public int No { get; set; }
        public double Value { get; set; }
    }
}

namespace Zalvotia.Ics.Production.SteelBars
{
    /// <summary>
    /// Put in by the steel bar scanning devices.
    /// </summary>
    public class ProductionSteelBarRecord
    {
        public Guid Id { get; set; }
        /// <summary>
        /// Nullable, so a scan can exist without a component.
        /// </summary>
        public Guid? ComponentId { get; set; }
        public string DeviceNo { get; set; }
        public DateTime RecordTime { get; set; }
        public ProductionSteelBarRecordType RecordType { get; set; }
        public double Diameter { get; set; }
        public double Thickness { get; set; }
        /// <summary>
        /// PointCount, PassCount and PassRate are stored as given, while the detail rows keep each
        /// point's own IsPass.
        /// </summary>
        public int PointCount { get; set; }
        public int PassCount { get; set; }
        public double PassRate { get; set; }
    }

    public class ProductionSteelBarRecordDetail
    {
        public Guid Id { get; set; }
        public Guid RecordId { get; set; }
        /// <summary>
        /// Per-point values that belong to the record named by RecordId.
        /// </summary>
        public ProductionSteelBarRecordDetailDirection Direction { get; set; }
        public int No { get; set; }
        public double Diameter { get; set; }
        public double Thickness { get; set; }
        public bool IsPass { get; set; }
    }
}
