/*
 * Registers the production context on SQLite with the Default connection string. It also registers
 * this module's AutoMapper profiles and the IObjectMapper<ProductionApplicationModule> that the
 * base service resolves, then makes sure the database exists at start.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp;
using Volo.Abp.AutoMapper;
using Volo.Abp.Modularity;
using Zalvotia.Ics.Production.Application.Contracts;

namespace Zalvotia.Ics.Production;

[DependsOn(typeof(ProductionApplicationContractsModule), typeof(AbpAutoMapperModule))]
public class ProductionApplicationModule : AbpModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        context.Services.AddDbContext<ProductionDbContext>((services, options) =>
            options.UseSqlite(services.GetRequiredService<IConfiguration>().GetConnectionString("Default")));
        context.Services.AddAutoMapperObjectMapper<ProductionApplicationModule>();
        Configure<AbpAutoMapperOptions>(options => options.AddMaps<ProductionApplicationModule>());
    }

    /// <summary>
    /// The database is created from the model at start when it does not exist yet.
    /// </summary>
    public override void OnApplicationInitialization(ApplicationInitializationContext context)
    {
        using var scope = context.ServiceProvider.CreateScope();
        // EnsureCreated does nothing when the database already exists, so model changes never
        // reach an existing database. The scope is needed because the context is scoped.
        scope.ServiceProvider.GetRequiredService<ProductionDbContext>().Database.EnsureCreated();
    }
}
