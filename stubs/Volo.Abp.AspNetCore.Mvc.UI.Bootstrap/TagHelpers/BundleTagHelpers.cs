// Stand-in for the ABP bundling tag helpers: abp-script and abp-style, one tag per file, unbundled.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.Encodings.Web;
using Microsoft.AspNetCore.Razor.TagHelpers;
using Volo.Abp.Modularity;

namespace Volo.Abp.AspNetCore.Mvc.UI.Bundling.TagHelpers;

public abstract class AbpBundleItemTagHelper : TagHelper
{
    public string Src { get; set; }

    public Type Type { get; set; }

    protected abstract string Tag(string url);

    /// <summary>
    /// Always writes one tag per file, never a combined file; ABP's own abp-script and abp-style
    /// bundle and minify the files outside development.
    /// </summary>
    public override void Process(TagHelperContext context, TagHelperOutput output)
    {
        output.TagName = null;
        var bundle = new BundleConfigurationContext();
        if (Type != null)
        {
            Add(Type, new HashSet<Type>(), bundle);
        }
        else
        {
            bundle.Files.Add(Src);
        }
        foreach (var file in bundle.Files.Distinct())
        {
            output.Content.AppendHtml(Tag(HtmlEncoder.Default.Encode(file)));
        }
    }

    /// <summary>The contributors a contributor depends on add their files first, each once.</summary>
    private static void Add(Type type, HashSet<Type> added, BundleConfigurationContext bundle)
    {
        if (!added.Add(type))
        {
            return;
        }
        foreach (var dependency in type.GetCustomAttributes<DependsOnAttribute>().SelectMany(a => a.DependedTypes))
        {
            Add(dependency, added, bundle);
        }
        ((BundleContributor)Activator.CreateInstance(type)).ConfigureBundle(bundle);
    }
}

[HtmlTargetElement("abp-script")]
public class AbpScriptTagHelper : AbpBundleItemTagHelper
{
    protected override string Tag(string url) => $"<script src=\"{url}\"></script>";
}

[HtmlTargetElement("abp-style")]
public class AbpStyleTagHelper : AbpBundleItemTagHelper
{
    protected override string Tag(string url) => $"<link rel=\"stylesheet\" href=\"{url}\" />";
}
