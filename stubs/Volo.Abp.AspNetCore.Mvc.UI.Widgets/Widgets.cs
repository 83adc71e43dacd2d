// Stand-in for the ABP widget package: a view component base whose views are wrapped the way a widget is.
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.ViewComponents;

namespace Volo.Abp.AspNetCore.Mvc.UI.Widgets;

public abstract class AbpViewComponent : ViewComponent
{
    /// <summary>
    /// Renders the view inside &lt;div class="abp-widget-wrapper" data-widget-name="..."&gt;, which the
    /// widget's styles select on.
    /// </summary>
    protected IViewComponentResult Widget<TModel>(string viewName, TModel model) =>
        new WidgetResult(ViewComponentContext.ViewComponentDescriptor.ShortName, View(viewName, model));

    private class WidgetResult : IViewComponentResult
    {
        private readonly string _name;
        private readonly ViewViewComponentResult _view;

        public WidgetResult(string name, ViewViewComponentResult view)
        {
            _name = name;
            _view = view;
        }

        public void Execute(ViewComponentContext context) => ExecuteAsync(context).GetAwaiter().GetResult();

        public async Task ExecuteAsync(ViewComponentContext context)
        {
            await context.Writer.WriteAsync($"<div class=\"abp-widget-wrapper mb-3\" data-widget-name=\"{_name}\">");
            await _view.ExecuteAsync(context);
            await context.Writer.WriteAsync("</div>");
        }
    }
}
