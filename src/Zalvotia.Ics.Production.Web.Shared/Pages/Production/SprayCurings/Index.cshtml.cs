/*
 * Page model for the spray curing list. OnGetAsync does no work, and the unbound Filter property
 * stays null on the server.
 */
using System.Threading.Tasks;
using Zalvotia.Ics.Production.Web.Pages.Production.Components;

namespace Zalvotia.Ics.Production.Web.Pages.Production.SprayCurings;

public class IndexModel : ProductionPageModel
{
    public BaseProductionComponentFilterInputViewModel Filter { get; set; }

    public virtual async Task OnGetAsync()
    {
        await Task.CompletedTask;
    }
}
