// Stand-in for the project management module: the projects from configuration.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.Configuration;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using Volo.Abp.Modularity;

namespace Zalvotia.Ics.ProjectManagement.Web
{
    public class ProjectManagementWebModule : AbpModule
    {
    }
}

namespace Zalvotia.Ics.ProjectManagement.Projects
{
    public class ProjectInfoDto : EntityDto<Guid>
    {
        public string Name { get; set; }
    }

    public interface IProjectInfoAppService : IApplicationService
    {
        Task<ListResultDto<ProjectInfoDto>> GetAllListAsync(string type);
    }

    /// <summary>
    /// The projects of configuration ProjectManagement:Projects by name, whatever list asks for them.
    /// </summary>
    public class ProjectInfoAppService : IProjectInfoAppService
    {
        private readonly IConfiguration _configuration;

        public ProjectInfoAppService(IConfiguration configuration)
        {
            _configuration = configuration;
        }

        public Task<ListResultDto<ProjectInfoDto>> GetAllListAsync(string type)
        {
            var projects = _configuration.GetSection("ProjectManagement:Projects").Get<List<ProjectInfoDto>>() ?? new();
            return Task.FromResult(new ListResultDto<ProjectInfoDto>(projects.OrderBy(p => p.Name).ToList()));
        }
    }
}
