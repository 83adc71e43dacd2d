/*
 * Gives the production services shared access to scoped services and component conversion.
 * DbContext, ObjectMapper and CurrentUser are resolved anew on each access, FindAsync loads an
 * entity by id or throws, and ToDtosAsync maps components while filling ProjectName from the
 * project service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.Domain.Entities;
using Volo.Abp.ObjectMapping;
using Volo.Abp.Users;
using Zalvotia.Ics.Production.Components;
using Zalvotia.Ics.Production.Components.Dtos;
using Zalvotia.Ics.ProjectManagement.Projects;

namespace Zalvotia.Ics.Production;

/// <summary>
/// What the production services share: the database, the mapper, the current user, and components
/// shown with the name of their project.
/// </summary>
public abstract class ProductionAppServiceBase
{
    protected IServiceProvider ServiceProvider { get; }
    /// <summary>
    /// AddDbContext registers the context as scoped, so every access within one scope returns the
    /// same instance. That is what lets an entity loaded by FindAsync be saved by a later
    /// SaveChangesAsync.
    /// </summary>
    protected ProductionDbContext DbContext => ServiceProvider.GetRequiredService<ProductionDbContext>();
    protected IObjectMapper ObjectMapper => ServiceProvider.GetRequiredService<IObjectMapper<ProductionApplicationModule>>();
    protected ICurrentUser CurrentUser => ServiceProvider.GetRequiredService<ICurrentUser>();

    protected ProductionAppServiceBase(IServiceProvider serviceProvider)
    {
        ServiceProvider = serviceProvider;
    }

    /// <summary>
    /// Unlike GetComponentOrNullAsync, an unknown id here is an error, not null.
    /// </summary>
    protected async Task<T> FindAsync<T>(Guid id) where T : class =>
        await DbContext.FindAsync<T>(id) ?? throw new EntityNotFoundException(typeof(T), id);

    protected async Task<List<ProductionComponentDto>> ToDtosAsync(IEnumerable<ProductionComponent> components)
    {
        // All projects are fetched once per call, not once per component. A component whose
        // ProjectId matches none of them gets a null ProjectName.
        var projects = (await ServiceProvider.GetRequiredService<IProjectInfoAppService>().GetAllListAsync("Production")).Items;
        return components.Select(component =>
        {
            var dto = ObjectMapper.Map<ProductionComponent, ProductionComponentDto>(component);
            dto.ProjectName = projects.FirstOrDefault(p => p.Id == component.ProjectId)?.Name;
            return dto;
        }).ToList();
    }

    /// <summary>
    /// A null component yields null without querying projects; otherwise this is a one-element
    /// ToDtosAsync.
    /// </summary>
    protected async Task<ProductionComponentDto> ToDtoAsync(ProductionComponent component) =>
        component == null ? null : (await ToDtosAsync(new[] { component }))[0];

    /// <summary>
    /// A measuring device's record may have been taken on no known component.
    /// </summary>
    protected async Task<ProductionComponentDto> GetComponentOrNullAsync(Guid? componentId) =>
        await ToDtoAsync(componentId.HasValue ? await DbContext.Components.FindAsync(componentId.Value) : null);
}
