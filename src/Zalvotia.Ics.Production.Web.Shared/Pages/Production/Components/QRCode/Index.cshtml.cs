/*
 * Page model for the QR code list page. Its GET presets the filter's CurrentState to 完成_已产出.
 */
using System.Threading.Tasks;
using Zalvotia.Ics.Production.Enums;

namespace Zalvotia.Ics.Production.Web.Pages.Production.Components.QRCode;

public class IndexModel : ProductionPageModel
{
    public BaseProductionComponentFilterInputViewModel Filter { get; set; }
    
    public virtual async Task OnGetAsync()
    {
        Filter = new BaseProductionComponentFilterInputViewModel
        {
            CurrentState = ProductionComponentCurrentState.完成_已产出
        };
        // Returns an already finished task so the method keeps an async signature.
        await Task.CompletedTask;
    }
}
