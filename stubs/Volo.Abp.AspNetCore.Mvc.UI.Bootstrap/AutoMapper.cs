// Stand-in for the ABP AutoMapper and object-mapping packages.
using System;
using System.Collections.Generic;
using AutoMapper;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;
using Volo.Abp.AutoMapper;
using Volo.Abp.Modularity;
using Volo.Abp.ObjectMapping;

namespace Volo.Abp.ObjectMapping
{
    public interface IObjectMapper
    {
        TDestination Map<TSource, TDestination>(TSource source);

        TDestination Map<TSource, TDestination>(TSource source, TDestination destination);
    }

    public interface IObjectMapper<TContext> : IObjectMapper
    {
    }

    /// <summary>
    /// This stub passes straight to AutoMapper. ABP's object mapper first looks for a registered
    /// IObjectMapper&lt;TSource, TDestination&gt; for the pair of types.
    /// </summary>
    public class AutoMapperObjectMapper<TContext> : IObjectMapper<TContext>
    {
        private readonly IMapper _mapper;

        public AutoMapperObjectMapper(IMapper mapper)
        {
            _mapper = mapper;
        }

        public TDestination Map<TSource, TDestination>(TSource source) => _mapper.Map<TSource, TDestination>(source);

        public TDestination Map<TSource, TDestination>(TSource source, TDestination destination) =>
            _mapper.Map(source, destination);
    }
}

namespace Volo.Abp.AutoMapper
{
    public class AbpAutoMapperOptions
    {
        public List<Type> Modules { get; } = new();

        public bool Validate { get; set; }

        /// <summary>
        /// The profiles of the module's assembly; with validate, the whole configuration is checked at start.
        /// </summary>
        public void AddMaps<TModule>(bool validate = false)
        {
            Modules.Add(typeof(TModule));
            Validate |= validate;
        }
    }

    public class AbpAutoMapperModule : AbpModule
    {
        public override void ConfigureServices(ServiceConfigurationContext context)
        {
            context.Services.AddSingleton<MapperConfiguration>(sp =>
            {
                var options = sp.GetRequiredService<IOptions<AbpAutoMapperOptions>>().Value;
                return new MapperConfiguration(cfg => options.Modules.ForEach(m => cfg.AddMaps(m.Assembly)));
            });
            context.Services.AddSingleton<IMapper>(sp => sp.GetRequiredService<MapperConfiguration>().CreateMapper(sp.GetService));
        }

        public override void OnApplicationInitialization(ApplicationInitializationContext context)
        {
            // One flag here checks the whole configuration, whereas ABP validates only the
            // profiles of modules added with validate set.
            if (context.ServiceProvider.GetRequiredService<IOptions<AbpAutoMapperOptions>>().Value.Validate)
            {
                context.ServiceProvider.GetRequiredService<MapperConfiguration>().AssertConfigurationIsValid();
            }
        }
    }
}

namespace Microsoft.Extensions.DependencyInjection
{
    public static class AbpAutoMapperServiceCollectionExtensions
    {
        public static IServiceCollection AddAutoMapperObjectMapper<TContext>(this IServiceCollection services) =>
            services.AddTransient<IObjectMapper<TContext>, AutoMapperObjectMapper<TContext>>();
    }
}
