using Volo.Abp.Modularity;
using Zalvotia.Ics.PrefabricationYard.Web;
using Zalvotia.Ics.ProjectManagement.Web;

namespace Zalvotia.Ics.Production.Application.Contracts;

/// <summary>
/// The services here read pedestals, production types and projects from the yard and project modules.
/// </summary>
[DependsOn(typeof(PrefabricationYardWebModule), typeof(ProjectManagementWebModule))]
public class ProductionApplicationContractsModule : AbpModule
{
}
