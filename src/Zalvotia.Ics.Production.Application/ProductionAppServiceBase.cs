using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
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
    protected ProductionDbContext DbContext { get; }
    protected IObjectMapper ObjectMapper { get; }
    protected ICurrentUser CurrentUser { get; }
    private readonly IProjectInfoAppService _projectInfoService;

    protected ProductionAppServiceBase(ProductionDbContext dbContext, IObjectMapper<ProductionApplicationModule> objectMapper,
        ICurrentUser currentUser, IProjectInfoAppService projectInfoService)
    {
        DbContext = dbContext;
        ObjectMapper = objectMapper;
        CurrentUser = currentUser;
        _projectInfoService = projectInfoService;
    }

    protected async Task<T> FindAsync<T>(Guid id) where T : class =>
        await DbContext.FindAsync<T>(id) ?? throw new EntityNotFoundException(typeof(T), id);

    protected async Task<List<ProductionComponentDto>> ToDtosAsync(IEnumerable<ProductionComponent> components)
    {
        var projects = (await _projectInfoService.GetAllListAsync("Production")).Items;
        return components.Select(component =>
        {
            var dto = ObjectMapper.Map<ProductionComponent, ProductionComponentDto>(component);
            dto.ProjectName = projects.FirstOrDefault(p => p.Id == component.ProjectId)?.Name;
            return dto;
        }).ToList();
    }

    protected async Task<ProductionComponentDto> ToDtoAsync(ProductionComponent component) =>
        component == null ? null : (await ToDtosAsync(new[] { component }))[0];
}
