using System.Threading.Tasks;
using Volo.Abp.UI.Navigation;
using Zalvotia.Ics.Production.Localization;

namespace Zalvotia.Ics.Production.Web.Menus;

public class ProductionWebSharedMenuContributor : IMenuContributor
{
    public async Task ConfigureMenuAsync(MenuConfigurationContext context)
    {
        if (context.Menu.Name != StandardMenus.Main)
        {
            return;
        }
        var l = context.GetLocalizer<ProductionResource>();
        await Task.CompletedTask;
    }
}
