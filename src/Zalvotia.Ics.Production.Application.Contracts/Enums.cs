namespace Zalvotia.Ics.Production.Enums;

public enum ProductionComponentCurrentState
{
    计划_待计划 = 0,
    计划_月计划 = 1,
    计划_周计划 = 2,
    计划_日计划 = 3,
    生产_浇筑中 = 4,
    生产_已浇筑 = 5,
    生产_喷淋养护中 = 6,
    完成_已产出 = 7,
    完成_已出库 = 8
}

/// <summary>
/// What a component list is asked for: every component, or those waiting for a line plan.
/// </summary>
public enum ProductionComponentRequestStatus
{
    None = 0,
    LinePlan = 1
}

public enum ProductionPouringOrderCheckState
{
    None = 0,
    Open = 1,
    Ok = 2,
    NG = 3
}

public enum ProductionInspectionState
{
    Ok = 0,
    NG = 1
}

public enum ProductionInspectionType
{
    Appearance = 0,
    Dimension = 1,
    Strength = 2
}

public enum ProductionSteelBarRecordType
{
    Spacing = 0,
    CoverThickness = 1
}

public enum ProductionSteelBarRecordDetailDirection
{
    X = 0,
    Y = 1
}
