/*
 * Adds the production groups to the main menu only. Each Group call builds a parent item with one
 * child per (name, URL) pair, and item names and label keys follow one fixed pattern built from
 * those names.
 */
using System.Threading.Tasks;
using Microsoft.Extensions.Localization;
using Volo.Abp.UI.Navigation;
using Zalvotia.Ics.Production.Localization;

namespace Zalvotia.Ics.Production.Web.Menus;

public class ProductionWebSharedMenuContributor : IMenuContributor
{
    public async Task ConfigureMenuAsync(MenuConfigurationContext context)
    {
        // Other menus, such as the user menu, are left untouched.
        if (context.Menu.Name != StandardMenus.Main)
        {
            return;
        }
        var l = context.GetLocalizer<ProductionResource>();
        // Example: the "Plans" group with ("MonthlyPlans", …) yields parent "Production.Plans",
        // labelled l["Menu:Plans"], with child "Production.Plans.MonthlyPlans", labelled
        // l["Menu:MonthlyPlans"]. OutStorage and OutStorageList point at one page and differ only
        // by the t=Out query value.
        context.Menu
            .AddItem(Group(l, "Plans",
                ("MonthlyPlanSelect", "/Production/Plans/Monthly/Select"),
                ("MonthlyPlans", "/Production/Plans/Monthly"),
                ("WeeklyPlanSelect", "/Production/Plans/Weekly/Select"),
                ("WeeklyPlans", "/Production/Plans/Weekly"),
                ("DailyPlanSelect", "/Production/Plans/Daily/Select"),
                ("DailyPlans", "/Production/Plans/Daily"),
                ("DailyPlanList", "/Production/LinePlans/DailyPlanList")))
            .AddItem(Group(l, "PouringOrders",
                ("PouringOrderSelect", "/Production/PouringOrders/ProductionPouringOrderRecord/Select"),
                ("PouringOrderRecords", "/Production/PouringOrders/ProductionPouringOrderRecord"),
                ("RecordSecurity", "/Production/PouringOrders/RecordSecurity"),
                ("RecordQuality", "/Production/PouringOrders/RecordQuality")))
            .AddItem(Group(l, "Pourings",
                ("PouringSelect", "/Production/Pourings/Select"),
                ("PouringList", "/Production/Pourings")))
            .AddItem(Group(l, "SprayCurings",
                ("SprayCuringSelect", "/Production/SprayCurings/Select"),
                ("SprayCuringList", "/Production/SprayCurings")))
            .AddItem(Group(l, "Components",
                ("QRCode", "/Production/Components/QRCode"),
                ("OutStorage", "/Production/Components/OutStorage"),
                ("OutStorageList", "/Production/Components/OutStorage?t=Out")))
            .AddItem(Group(l, "Records",
                ("ReboundRecords", "/Production/Rebounds/ProductionReboundRecord"),
                ("SteelBarRecords", "/Production/SteelBars/ProductionSteelBarRecord")));
        // The method has no other await; this keeps it async to match the Task-returning
        // interface.
        await Task.CompletedTask;
    }

    private static ApplicationMenuItem Group(IStringLocalizer l, string name, params (string Name, string Url)[] pages)
    {
        // The parent is created without a URL; only its children link to pages.
        var group = new ApplicationMenuItem($"Production.{name}", l[$"Menu:{name}"]);
        foreach (var page in pages)
        {
            // Child names are prefixed with the group name, so one page name in two groups still
            // gives distinct item names. The label key uses the page name alone, so such pages
            // would share a label.
            group.AddItem(new ApplicationMenuItem($"Production.{name}.{page.Name}", l[$"Menu:{page.Name}"], page.Url));
        }
        return group;
    }
}
