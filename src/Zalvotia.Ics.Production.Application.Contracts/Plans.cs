/*
 * Defines the input that places a set of components on one pedestal for one planned time, and the
 * service contract that applies it, giving every listed component the same pedestal and time.
 */
using System;
using System.Threading.Tasks;
using Volo.Abp.Application.Services;
using Zalvotia.Ics.Production.Plans.Dtos;

namespace Zalvotia.Ics.Production.Plans.Dtos
{
    public class CreateProductionLinePlanDto
    {
        public Guid PedestalId { get; set; }
        public DateTime PlanTime { get; set; }
        /// <summary>Component ids joined by commas.</summary>
        public string ComponentIdArr { get; set; }
    }
}

namespace Zalvotia.Ics.Production.Plans
{
    public interface IProductionLinePlanAppService : IApplicationService
    {
        Task CreateAsync(CreateProductionLinePlanDto input);
    }
}
