/*
 * Backs the page for choosing a component to pour. Each GET sets up a new, empty component filter
 * model, so the filter form renders with default values.
 */
using System.Threading.Tasks;
using Zalvotia.Ics.Production.Web.Pages.Production.Components;

namespace Zalvotia.Ics.Production.Web.Pages.Production.Pourings.Select;

public class IndexModel:ProductionPageModel
{
    public BaseProductionComponentFilterInputViewModel Filter { get; set; }

    public virtual async Task OnGetAsync()
    {
        Filter = new BaseProductionComponentFilterInputViewModel();
        await Task.CompletedTask;
    }
}
