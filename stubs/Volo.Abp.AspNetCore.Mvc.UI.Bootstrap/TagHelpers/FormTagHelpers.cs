// Stand-in for the ABP form tag helpers: abp-dynamic-form, abp-form-content and abp-input.
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Html;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.DataAnnotations;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Mvc.ModelBinding.Metadata;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Mvc.Routing;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.AspNetCore.Razor.TagHelpers;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Options;

namespace Volo.Abp.AspNetCore.Mvc.UI.Bootstrap.TagHelpers.Form;

[HtmlTargetElement("abp-input")]
public class AbpInputTagHelper : TagHelper
{
    [HtmlAttributeName("asp-for")]
    public ModelExpression AspFor { get; set; }

    [ViewContext, HtmlAttributeNotBound]
    public ViewContext ViewContext { get; set; }

    public override void Process(TagHelperContext context, TagHelperOutput output)
    {
        output.TagName = null;
        // The field is built by hand, with no data-val attributes and no validation message span,
        // so client-side checks rest on the browser's required attribute alone, unlike ABP's
        // abp-input.
        output.Content.SetHtmlContent(FormField.Render(AspFor.ModelExplorer, AspFor.Name, ViewContext));
    }
}

[HtmlTargetElement("abp-form-content")]
public class AbpFormContentTagHelper : TagHelper
{
    public override void Process(TagHelperContext context, TagHelperOutput output)
    {
        output.TagName = null;
        if (context.Items.TryGetValue(typeof(AbpFormContentTagHelper), out var item) && item is FormFields fields)
        {
            output.Content.SetHtmlContent(fields.Html);
            fields.Placed = true;
        }
    }
}

/// <summary>A holder rather than a value, because a child's writes to context.Items are not seen by its parent.</summary>
internal class FormFields
{
    public IHtmlContent Html { get; init; }
    public bool Placed { get; set; }
}

[HtmlTargetElement("abp-dynamic-form")]
public class AbpDynamicFormTagHelper : TagHelper
{
    private readonly IHtmlGenerator _htmlGenerator;
    private readonly IUrlHelperFactory _urlHelperFactory;

    [HtmlAttributeName("abp-model")]
    public ModelExpression AbpModel { get; set; }

    [HtmlAttributeName("asp-page")]
    public string AspPage { get; set; }

    [ViewContext, HtmlAttributeNotBound]
    public ViewContext ViewContext { get; set; }

    public AbpDynamicFormTagHelper(IHtmlGenerator htmlGenerator, IUrlHelperFactory urlHelperFactory)
    {
        _htmlGenerator = htmlGenerator;
        _urlHelperFactory = urlHelperFactory;
    }

    /// <summary>
    /// Unlike ABP's abp-dynamic-form, no submit button is ever added, so the page's own markup must
    /// hold one.
    /// </summary>
    public override async Task ProcessAsync(TagHelperContext context, TagHelperOutput output)
    {
        var html = new HtmlContentBuilder();
        foreach (var property in AbpModel.ModelExplorer.Properties
                     .Where(p => !p.Metadata.IsComplexType && !p.Metadata.IsEnumerableType))
        {
            html.AppendHtml(FormField.Render(property, $"{AbpModel.Name}.{property.Metadata.PropertyName}", ViewContext));
        }
        var fields = new FormFields { Html = html };
        context.Items[typeof(AbpFormContentTagHelper)] = fields;
        var children = await output.GetChildContentAsync();

        var request = ViewContext.HttpContext.Request;
        output.TagName = "form";
        output.TagMode = TagMode.StartTagAndEndTag;
        output.Attributes.SetAttribute("method", "post");
        output.Attributes.SetAttribute("action", AspPage != null
            ? _urlHelperFactory.GetUrlHelper(ViewContext).Page(AspPage)
            : $"{request.PathBase}{request.Path}{request.QueryString}");
        output.Content.SetHtmlContent(_htmlGenerator.GenerateAntiforgery(ViewContext));
        if (!fields.Placed)
        {
            output.Content.AppendHtml(html);
        }
        output.Content.AppendHtml(children);
    }
}

/// <summary>One field that follows its property's type and attributes.</summary>
internal static class FormField
{
    public static IHtmlContent Render(ModelExplorer explorer, string name, ViewContext viewContext)
    {
        var metadata = explorer.Metadata;
        var attributes = (metadata as DefaultModelMetadata)?.Attributes.Attributes ?? Array.Empty<object>();
        bool Has<T>() => attributes.OfType<T>().Any();
        var type = metadata.UnderlyingOrModelType;
        // A null model (or parent) still shows a value type's default, so that the post binds.
        var value = explorer.Model ?? (metadata.ModelType.IsValueType ? Activator.CreateInstance(metadata.ModelType) : null);
        var text = value is DateTime date
            ? date.ToString(metadata.DataTypeName == nameof(DataType.Date) ? "yyyy-MM-dd" : "yyyy-MM-dd'T'HH:mm:ss", CultureInfo.InvariantCulture)
            : value is Enum e ? e.ToString("D") : value == null ? null : Convert.ToString(value, CultureInfo.InvariantCulture);
        var id = TagBuilder.CreateSanitizedId(name, "_");
        if (Has<HiddenInputAttribute>())
        {
            return Input("hidden", name, id, text);
        }

        var size = attributes.OfType<FormControlSize>().FirstOrDefault()?.Size switch
        {
            AbpFormControlSize.Small => "-sm",
            AbpFormControlSize.Large => "-lg",
            _ => null
        };
        var label = metadata.GetDisplayName();
        if (type == typeof(bool))
        {
            var box = Input("checkbox", name, id, "true", "form-check-input");
            if (value is true)
            {
                box.Attributes["checked"] = "checked";
            }
            return Wrap("mb-3 form-check", box, Input("hidden", name, null, "false"), Label(id, label, "form-check-label"));
        }

        var options = Options(metadata, attributes, type, text, viewContext);
        TagBuilder control;
        if (options != null && attributes.OfType<AbpRadioButton>().FirstOrDefault() is { } radio)
        {
            control = new TagBuilder("div");
            foreach (var (optionValue, optionText, selected) in options.Where(o => o.Value != ""))
            {
                var button = Input("radio", name, $"{id}_{optionValue}", optionValue, "form-check-input");
                if (selected)
                {
                    button.Attributes["checked"] = "checked";
                }
                control.InnerHtml.AppendHtml(Wrap(radio.Inline ? "form-check form-check-inline" : "form-check",
                    button, Label($"{id}_{optionValue}", optionText, "form-check-label")));
            }
            return Wrap("mb-3", Label(null, label, "form-label d-block"), control);
        }
        if (options != null)
        {
            control = new TagBuilder("select");
            control.Attributes["name"] = name;
            control.Attributes["id"] = id;
            control.AddCssClass(size == null ? "form-select" : $"form-select form-select{size}");
            foreach (var (optionValue, optionText, selected) in options)
            {
                var option = new TagBuilder("option");
                option.Attributes["value"] = optionValue;
                if (selected)
                {
                    option.Attributes["selected"] = "selected";
                }
                option.InnerHtml.Append(optionText);
                control.InnerHtml.AppendHtml(option);
            }
        }
        else if (attributes.OfType<TextArea>().FirstOrDefault() is { } textArea)
        {
            control = new TagBuilder("textarea");
            control.Attributes["name"] = name;
            control.Attributes["id"] = id;
            control.Attributes["rows"] = textArea.Rows.ToString(CultureInfo.InvariantCulture);
            control.AddCssClass("form-control");
            control.InnerHtml.Append(text ?? "");
        }
        else
        {
            var inputType = type == typeof(DateTime)
                ? metadata.DataTypeName == nameof(DataType.Date) ? "date" : "datetime-local"
                : IsNumber(type) ? "number" : "text";
            control = Input(inputType, name, id, text);
            if (inputType is "number" or "datetime-local")
            {
                control.Attributes["step"] = inputType == "number" ? "any" : "1";
            }
        }
        if (size != null && control.TagName != "select")
        {
            control.AddCssClass($"form-control{size}");
        }
        if (Has<ReadOnlyInput>())
        {
            control.Attributes["readonly"] = "readonly";
        }
        if (Has<RequiredAttribute>())
        {
            control.Attributes["required"] = "required";
        }
        return Wrap("mb-3", Label(id, label, "form-label"), control);
    }

    /// <summary>The choices of a select: the page model's list of [SelectItems], or an enum's values.</summary>
    private static List<(string Value, string Text, bool Selected)> Options(ModelMetadata metadata,
        IReadOnlyList<object> attributes, Type type, string text, ViewContext viewContext)
    {
        var selectItems = attributes.OfType<SelectItems>().FirstOrDefault();
        if (selectItems != null)
        {
            var page = viewContext.ViewData.Model;
            var items = page?.GetType().GetProperty(selectItems.ItemsListPropertyName)?.GetValue(page) as IEnumerable<SelectListItem>;
            return (items ?? Enumerable.Empty<SelectListItem>())
                .Select(i => (i.Value, i.Text, text != null ? string.Equals(i.Value, text, StringComparison.OrdinalIgnoreCase) : i.Selected))
                .ToList();
        }
        if (!type.IsEnum)
        {
            return null;
        }
        var services = viewContext.HttpContext.RequestServices;
        var localizer = services.GetRequiredService<IOptions<MvcDataAnnotationsLocalizationOptions>>().Value
            .DataAnnotationLocalizerProvider(metadata.ContainerType ?? type, services.GetRequiredService<IStringLocalizerFactory>());
        var options = Enum.GetValues(type).Cast<Enum>()
            .Select(e => (e.ToString("D"), localizer[$"Enum:{type.Name}.{e}"].Value, e.ToString("D") == text))
            .ToList();
        if (metadata.IsNullableValueType)
        {
            options.Insert(0, ("", "", text == null));
        }
        return options;
    }

    private static bool IsNumber(Type type) =>
        Type.GetTypeCode(type) is >= TypeCode.SByte and <= TypeCode.Decimal && !type.IsEnum;

    private static TagBuilder Input(string type, string name, string id, string value, string css = "form-control")
    {
        var input = new TagBuilder("input") { TagRenderMode = TagRenderMode.SelfClosing };
        input.Attributes["type"] = type;
        input.Attributes["name"] = name;
        input.Attributes["id"] = id;
        input.Attributes["value"] = value;
        if (type != "hidden")
        {
            input.AddCssClass(css);
        }
        return input;
    }

    private static TagBuilder Label(string id, string text, string css)
    {
        var label = new TagBuilder("label");
        if (id != null)
        {
            label.Attributes["for"] = id;
        }
        label.AddCssClass(css);
        label.InnerHtml.Append(text ?? "");
        return label;
    }

    private static TagBuilder Wrap(string css, params IHtmlContent[] children)
    {
        var div = new TagBuilder("div");
        div.AddCssClass(css);
        foreach (var child in children)
        {
            div.InnerHtml.AppendHtml(child);
        }
        return div;
    }
}
