using AutoMapper;
using Zalvotia.Ics.Production.Components;
using Zalvotia.Ics.Production.Components.Dtos;
using Zalvotia.Ics.Production.PouringOrders;
using Zalvotia.Ics.Production.PouringOrders.Dtos;
using Zalvotia.Ics.Production.Rebounds;
using Zalvotia.Ics.Production.Rebounds.Dtos;
using Zalvotia.Ics.Production.SteelBars;
using Zalvotia.Ics.Production.SteelBars.Dtos;

namespace Zalvotia.Ics.Production;

/// <summary>
/// Entities to DTOs and inputs onto entities; what a DTO has beyond its entity (names looked up
/// elsewhere) is filled by the services, so these maps are not checked member by member.
/// </summary>
public class ProductionApplicationAutoMapperProfile : Profile
{
    public ProductionApplicationAutoMapperProfile()
    {
        CreateMap<ProductionComponent, ProductionComponentDto>(MemberList.None);
        CreateMap<CreateProductionComponentDto, ProductionComponent>(MemberList.None);
        CreateMap<UpdateProductionComponentDto, ProductionComponent>(MemberList.None);
        CreateMap<ProductionInspection, ProductionInspectionDto>(MemberList.None);
        CreateMap<CreateUpdateProductionInspectionDto, ProductionInspection>(MemberList.None);
        CreateMap<ProductionPouringOrderRecord, ProductionPouringOrderRecordDto>(MemberList.None);
        CreateMap<CreateProductionPouringOrderRecordDto, ProductionPouringOrderRecord>(MemberList.None);
        CreateMap<UpdateProductionPouringOrderRecordDto, ProductionPouringOrderRecord>(MemberList.None);
        CreateMap<ProductionReboundRecord, ProductionReboundRecordDto>(MemberList.None);
        CreateMap<ProductionReboundRecordDetail, ProductionReboundRecordDetailDto>(MemberList.None);
        CreateMap<ProductionSteelBarRecord, ProductionSteelBarRecordDto>(MemberList.None);
        CreateMap<ProductionSteelBarRecordDetail, ProductionSteelBarRecordDetailDto>(MemberList.None);
    }
}
