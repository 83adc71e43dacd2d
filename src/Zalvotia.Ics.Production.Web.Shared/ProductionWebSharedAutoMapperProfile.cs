/*
 * Registers AutoMapper maps between the production module's DTOs and the page view models, in both
 * directions. DTO-to-view-model maps fill the create, edit and detail forms, and view-model-to-DTO
 * maps build the input sent back on create, update or quality check. Member options override
 * AutoMapper's default name matching by ignoring fields, forcing fixed values or replacing null
 * strings.
 */
using System;
using AutoMapper;
using Zalvotia.Ics.Production.Components.Dtos;
using Zalvotia.Ics.Production.PouringOrders.Dtos;
using Zalvotia.Ics.Production.Web.Pages.Production.Components.ProductionComponent.ViewModels;
using Zalvotia.Ics.Production.Web.Pages.Production.Components.ProductionInspection.ViewModels;
using Zalvotia.Ics.Production.Web.Pages.Production.PouringOrders.ProductionPouringOrderRecord.ViewModels;
using Zalvotia.Ics.Production.Web.Pages.Production.PouringOrders.RecordQuality.ViewModels;


namespace Zalvotia.Ics.Production.Web;

public class ProductionWebSharedAutoMapperProfile : Profile
{
    /// <summary>
    /// AutoMapper runs this constructor once, when the profile is added to the mapper
    /// configuration; the order of the maps inside it has no effect.
    /// </summary>
    public ProductionWebSharedAutoMapperProfile()
    {
        CreateMap<ProductionComponentDto, EditProductionComponentViewModel>();
        // GroupId and ExtraProperties keep their defaults. OrderDetailId and TypeInfoId are always
        // set to Guid.Empty, whatever the view model holds, so a component created from this form
        // carries no link to an order detail or type info.
        CreateMap<CreateProductionComponentViewModel, CreateProductionComponentDto>()
            .ForMember(d => d.GroupId, opts => opts.Ignore())
            .ForMember(d => d.ExtraProperties, opts => opts.Ignore())
            .ForMember(d => d.OrderDetailId, opts => opts.MapFrom(s => Guid.Empty))
            .ForMember(d => d.TypeInfoId, opts => opts.MapFrom(s => Guid.Empty))
            ;
        // ExtraProperties is ignored, so an update never copies extra properties from the form.
        CreateMap<EditProductionComponentViewModel, UpdateProductionComponentDto>()
            .ForMember(d => d.ExtraProperties, opts => opts.Ignore());
        CreateMap<ProductionComponentDto, DetailProductionComponentViewModel>();

        // These quality, security, blend, worker and production members are exempted from
        // AutoMapper's source-member validation.
        CreateMap<ProductionPouringOrderRecordDto, CreateProductionPouringOrderRecordViewModel>()
            .ForSourceMember(s => s.QualityState, opts => opts.DoNotValidate())
            .ForSourceMember(s => s.QualityUserId, opts => opts.DoNotValidate())
            .ForSourceMember(s => s.QualityTime, opts => opts.DoNotValidate())
            .ForSourceMember(s => s.QualityRemark, opts => opts.DoNotValidate())
            .ForSourceMember(s => s.SecurityState, opts => opts.DoNotValidate())
            .ForSourceMember(s => s.SecurityUserId, opts => opts.DoNotValidate())
            .ForSourceMember(s => s.SecurityTime, opts => opts.DoNotValidate())
            .ForSourceMember(s => s.SecurityRemark, opts => opts.DoNotValidate())
            .ForSourceMember(s => s.BlendState, opts => opts.DoNotValidate())
            .ForSourceMember(s => s.WorkerName, opts => opts.DoNotValidate())
            .ForSourceMember(s => s.IsProduction, opts => opts.DoNotValidate())
            ;
        // The exempt list matches the create map above, and the two should be changed together.
        CreateMap<ProductionPouringOrderRecordDto, EditProductionPouringOrderRecordViewModel>()
            .ForSourceMember(s => s.QualityState, opts => opts.DoNotValidate())
            .ForSourceMember(s => s.QualityUserId, opts => opts.DoNotValidate())
            .ForSourceMember(s => s.QualityTime, opts => opts.DoNotValidate())
            .ForSourceMember(s => s.QualityRemark, opts => opts.DoNotValidate())
            .ForSourceMember(s => s.SecurityState, opts => opts.DoNotValidate())
            .ForSourceMember(s => s.SecurityUserId, opts => opts.DoNotValidate())
            .ForSourceMember(s => s.SecurityTime, opts => opts.DoNotValidate())
            .ForSourceMember(s => s.SecurityRemark, opts => opts.DoNotValidate())
            .ForSourceMember(s => s.BlendState, opts => opts.DoNotValidate())
            .ForSourceMember(s => s.WorkerName, opts => opts.DoNotValidate())
            .ForSourceMember(s => s.IsProduction, opts => opts.DoNotValidate())
            ;
        // IsProduction keeps its default. A null Recipe becomes "", so a blank recipe field
        // reaches the DTO as an empty string rather than null.
        CreateMap<CreateProductionPouringOrderRecordViewModel, CreateProductionPouringOrderRecordDto>()
            .ForMember(d => d.IsProduction, opts => opts.Ignore())
            .ForMember(d => d.Recipe, opts => opts.MapFrom(s => s.Recipe ?? ""))
            ;
        // State is always mapped to Open, so saving an edit resets the record's check state even
        // if it was checked before. Recipe gets the same null-to-empty handling as on create.
        CreateMap<EditProductionPouringOrderRecordViewModel, UpdateProductionPouringOrderRecordDto>()
            .ForMember(d => d.ExtraProperties, opts => opts.Ignore())
            .ForMember(d => d.State, opts => opts.MapFrom(s => Enums.ProductionPouringOrderCheckState.Open))
            .ForMember(d => d.Recipe, opts => opts.MapFrom(s => s.Recipe ?? ""))
            ;

        // One view model serves both create and edit, mapped by matching member names in each
        // direction.
        CreateMap<CreateEditProductionInspectionViewModel, CreateUpdateProductionInspectionDto>();
        CreateMap<ProductionInspectionDto, CreateEditProductionInspectionViewModel>();

        // Quality Check
        CreateMap<EditPouringOrderRecordQualityViewModel, ProductionPouringOrderRecordQualityCheckInputDto>();
    }
}
