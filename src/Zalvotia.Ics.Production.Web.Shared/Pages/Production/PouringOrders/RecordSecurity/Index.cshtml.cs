/*
 * Backs the security-check list page. Its GET handler completes without loading any data.
 */
using System.Threading.Tasks;

namespace Zalvotia.Ics.Production.Web.Pages.Production.PouringOrders.RecordSecurity
{
    public class IndexModel:ProductionPageModel
    {
        public virtual async Task OnGetAsync()
        {
            await Task.CompletedTask;
        }
    }
}
