// Stand-in for the ABP modal tag helpers: a Bootstrap modal that abp.ModalManager shows.
using System.Threading.Tasks;
using Microsoft.AspNetCore.Razor.TagHelpers;

namespace Volo.Abp.AspNetCore.Mvc.UI.Bootstrap.TagHelpers.Modal;

[HtmlTargetElement("abp-modal")]
public class AbpModalTagHelper : TagHelper
{
    public AbpModalSize Size { get; set; }

    public override async Task ProcessAsync(TagHelperContext context, TagHelperOutput output)
    {
        var size = Size switch
        {
            AbpModalSize.Small => " modal-sm",
            AbpModalSize.Large => " modal-lg",
            AbpModalSize.ExtraLarge => " modal-xl",
            _ => ""
        };
        output.TagName = "div";
        output.Attributes.SetAttribute("class", "modal fade");
        output.Attributes.SetAttribute("tabindex", "-1");
        // Every dialog is made scrollable in this stub, while ABP adds modal-dialog-scrollable
        // only for its scrollable attribute.
        output.PreContent.SetHtmlContent($"<div class=\"modal-dialog modal-dialog-scrollable{size}\"><div class=\"modal-content\">");
        output.PostContent.SetHtmlContent("</div></div>");
        await Task.CompletedTask;
    }
}

[HtmlTargetElement("abp-modal-header")]
public class AbpModalHeaderTagHelper : TagHelper
{
    public string Title { get; set; }

    public override void Process(TagHelperContext context, TagHelperOutput output)
    {
        output.TagName = "div";
        output.TagMode = TagMode.StartTagAndEndTag;
        output.Attributes.SetAttribute("class", "modal-header");
        output.PreContent.SetHtmlContent("<h5 class=\"modal-title\">");
        output.PreContent.Append(Title ?? "");
        output.PreContent.AppendHtml("</h5>");
        output.PostContent.SetHtmlContent("<button type=\"button\" class=\"btn-close\" data-bs-dismiss=\"modal\"></button>");
    }
}

[HtmlTargetElement("abp-modal-body")]
public class AbpModalBodyTagHelper : TagHelper
{
    public override void Process(TagHelperContext context, TagHelperOutput output)
    {
        output.TagName = "div";
        output.Attributes.SetAttribute("class", "modal-body");
    }
}

[HtmlTargetElement("abp-modal-footer")]
public class AbpModalFooterTagHelper : TagHelper
{
    public AbpModalButtons Buttons { get; set; }

    public override void Process(TagHelperContext context, TagHelperOutput output)
    {
        output.TagName = "div";
        output.TagMode = TagMode.StartTagAndEndTag;
        output.Attributes.SetAttribute("class", "modal-footer");
        // Button texts are fixed English words here, unlike ABP, which localizes them.
        if (Buttons.HasFlag(AbpModalButtons.Cancel))
        {
            output.PostContent.AppendHtml("<button type=\"button\" class=\"btn btn-secondary\" data-bs-dismiss=\"modal\">Cancel</button>");
        }
        if (Buttons.HasFlag(AbpModalButtons.Close))
        {
            output.PostContent.AppendHtml("<button type=\"button\" class=\"btn btn-secondary\" data-bs-dismiss=\"modal\">Close</button>");
        }
        if (Buttons.HasFlag(AbpModalButtons.Save))
        {
            output.PostContent.AppendHtml("<button type=\"submit\" class=\"btn btn-primary\">Save</button>");
        }
    }
}
