/*
 * Page model for the spray curing selection page, shaped like the list page: no load work and an
 * unbound Filter.
 */
using System.Threading.Tasks;
using Zalvotia.Ics.Production.Web.Pages.Production.Components;

namespace Zalvotia.Ics.Production.Web.Pages.Production.SprayCurings.Select;

public class IndexModel : ProductionPageModel
{
    public BaseProductionComponentFilterInputViewModel Filter { get; set; }

    public virtual async Task OnGetAsync()
    {
        await Task.CompletedTask;
    }
}
