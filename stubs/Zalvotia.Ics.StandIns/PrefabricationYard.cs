// Stand-in for the prefabrication yard module: pedestals and production types from configuration.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.Configuration;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using Volo.Abp.Modularity;
using Zalvotia.Ics.PrefabricationYard.Enums;
using Zalvotia.Ics.PrefabricationYard.Pedestals.Dtos;
using Zalvotia.Ics.PrefabricationYard.Productions.Dtos;

namespace Zalvotia.Ics.PrefabricationYard.Web
{
    public class PrefabricationYardWebModule : AbpModule
    {
    }
}

namespace Zalvotia.Ics.PrefabricationYard.Enums
{
    public enum PrefabricationYardPedestalState
    {
        Enable,
        Disable
    }
}

namespace Zalvotia.Ics.PrefabricationYard.Pedestals.Dtos
{
    public class PrefabricationYardPedestalGetProductionListInput
    {
        public PrefabricationYardPedestalState State { get; set; }
    }

    public class PrefabricationYardPedestalDto : EntityDto<Guid>
    {
        public string Name { get; set; }
        public PrefabricationYardPedestalState State { get; set; }
    }
}

namespace Zalvotia.Ics.PrefabricationYard.Pedestals
{
    public interface IPrefabricationYardPedestalAppService : IApplicationService
    {
        Task<ListResultDto<PrefabricationYardPedestalDto>> GetProductionListAsync(PrefabricationYardPedestalGetProductionListInput input);
    }

    /// <summary>
    /// The pedestals of configuration PrefabricationYard:Pedestals in the state asked for.
    /// </summary>
    public class PrefabricationYardPedestalAppService : IPrefabricationYardPedestalAppService
    {
        private readonly IConfiguration _configuration;

        public PrefabricationYardPedestalAppService(IConfiguration configuration)
        {
            _configuration = configuration;
        }

        public Task<ListResultDto<PrefabricationYardPedestalDto>> GetProductionListAsync(PrefabricationYardPedestalGetProductionListInput input)
        {
            var pedestals = _configuration.GetSection("PrefabricationYard:Pedestals").Get<List<PrefabricationYardPedestalDto>>() ?? new();
            return Task.FromResult(new ListResultDto<PrefabricationYardPedestalDto>(pedestals.Where(p => p.State == input.State).ToList()));
        }
    }
}

namespace Zalvotia.Ics.PrefabricationYard.Productions.Dtos
{
    public class PrefabricationYardProductionDto : EntityDto<Guid>
    {
        public string Name { get; set; }
    }
}

namespace Zalvotia.Ics.PrefabricationYard.Productions
{
    public interface IPrefabricationYardProductionAppService : IApplicationService
    {
        Task<ListResultDto<PrefabricationYardProductionDto>> GetAllListAsync();
    }

    /// <summary>
    /// The production (component) types of configuration PrefabricationYard:Productions.
    /// </summary>
    public class PrefabricationYardProductionAppService : IPrefabricationYardProductionAppService
    {
        private readonly IConfiguration _configuration;

        public PrefabricationYardProductionAppService(IConfiguration configuration)
        {
            _configuration = configuration;
        }

        public Task<ListResultDto<PrefabricationYardProductionDto>> GetAllListAsync() =>
            Task.FromResult(new ListResultDto<PrefabricationYardProductionDto>(
                _configuration.GetSection("PrefabricationYard:Productions").Get<List<PrefabricationYardProductionDto>>() ?? new()));
    }
}
