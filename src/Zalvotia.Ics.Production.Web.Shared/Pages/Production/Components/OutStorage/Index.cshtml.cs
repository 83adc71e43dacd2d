/*
 * Page model for the out-storage list page; its GET only copies the query value t (empty when
 * absent) into Type and leaves Filter null.
 */
using System.Threading.Tasks;
using Zalvotia.Ics.Production.Enums;

namespace Zalvotia.Ics.Production.Web.Pages.Production.Components.OutStorage;

public class IndexModel : ProductionPageModel
{
    public string Type { get; set; }

    public BaseProductionComponentFilterInputViewModel Filter { get; set; }

    public virtual async Task OnGetAsync(string t = "")
    {
        Type = t;
        await Task.CompletedTask;
    }
}
