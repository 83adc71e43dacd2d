// Stand-in for the ABP button and table tag helpers.
using Microsoft.AspNetCore.Razor.TagHelpers;

namespace Volo.Abp.AspNetCore.Mvc.UI.Bootstrap.TagHelpers.Button
{
    public enum AbpButtonType
    {
        Primary,
        Outline_Primary
    }

    [HtmlTargetElement("abp-button")]
    public class AbpButtonTagHelper : TagHelper
    {
        public AbpButtonType ButtonType { get; set; } = AbpButtonType.Primary;
        public string Text { get; set; }
        public string Type { get; set; } = "button";

        public override void Process(TagHelperContext context, TagHelperOutput output)
        {
            output.TagName = "button";
            output.TagMode = TagMode.StartTagAndEndTag;
            output.Attributes.SetAttribute("type", Type);
            var css = ButtonType.ToString().ToLowerInvariant().Replace('_', '-');
            // Every button gets btn-sm in this stub, which ABP's abp-button adds only when a small
            // size is asked for.
            output.Attributes.SetAttribute("class", $"btn btn-sm btn-{css} {output.Attributes["class"]?.Value}".Trim());
            if (Text != null)
            {
                output.Content.SetContent(Text);
            }
        }
    }
}

namespace Volo.Abp.AspNetCore.Mvc.UI.Bootstrap.TagHelpers.Table
{
    [HtmlTargetElement("abp-table")]
    public class AbpTableTagHelper : TagHelper
    {
        public bool StripedRows { get; set; }

        public override void Process(TagHelperContext context, TagHelperOutput output)
        {
            output.TagName = "table";
            output.TagMode = TagMode.StartTagAndEndTag;
            // table-sm and table-hover are always on here, while ABP adds them only for its small
            // and hoverable-rows attributes.
            var css = "table table-sm table-hover" + (StripedRows ? " table-striped" : "");
            output.Attributes.SetAttribute("class", $"{css} {output.Attributes["class"]?.Value}".Trim());
        }
    }
}
