/*
 * Page model for the rebound record list. OnGetAsync does nothing, and the nested filter type
 * declares no fields, so the filter carries no criteria.
 */
using System.Threading.Tasks;

namespace Zalvotia.Ics.Production.Web.Pages.Production.Rebounds.ProductionReboundRecord;

public class IndexModel : ProductionPageModel
{
    public ProductionReboundRecordFilterInput ProductionReboundRecordFilter { get; set; }

    public virtual async Task OnGetAsync()
    {
        await Task.CompletedTask;
    }

    public class ProductionReboundRecordFilterInput
    {
    }
}
