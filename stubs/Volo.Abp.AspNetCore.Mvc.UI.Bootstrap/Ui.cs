// Stand-in for the ABP navigation, virtual file system and bundling packages.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.Extensions.FileProviders;
using Microsoft.Extensions.Localization;

namespace Volo.Abp.UI.Navigation
{
    public static class StandardMenus
    {
        public const string Main = "Main";
    }

    public interface IMenuContributor
    {
        Task ConfigureMenuAsync(MenuConfigurationContext context);
    }

    public class AbpNavigationOptions
    {
        public List<IMenuContributor> MenuContributors { get; } = new();
    }

    public class ApplicationMenuItem
    {
        public string Name { get; }
        public string DisplayName { get; }
        public string Url { get; }
        /// <summary>
        /// Items keep the order they were added in; this stub has no Order, icon or CSS properties,
        /// which ABP's menu item has, and ABP sorts items by Order.
        /// </summary>
        public List<ApplicationMenuItem> Items { get; } = new();

        public ApplicationMenuItem(string name, string displayName, string url = null)
        {
            Name = name;
            DisplayName = displayName;
            Url = url;
        }

        public ApplicationMenuItem AddItem(ApplicationMenuItem item)
        {
            Items.Add(item);
            return this;
        }
    }

    public class ApplicationMenu : ApplicationMenuItem
    {
        public ApplicationMenu(string name) : base(name, name)
        {
        }
    }

    public class MenuConfigurationContext
    {
        public ApplicationMenu Menu { get; }
        private readonly IStringLocalizerFactory _localizerFactory;

        public MenuConfigurationContext(ApplicationMenu menu, IStringLocalizerFactory localizerFactory)
        {
            Menu = menu;
            _localizerFactory = localizerFactory;
        }

        public IStringLocalizer GetLocalizer<TResource>() => _localizerFactory.Create(typeof(TResource));
    }
}

namespace Volo.Abp.VirtualFileSystem
{
    public class VirtualFileSetList : List<IFileProvider>
    {
        /// <summary>
        /// The embedded files of T's assembly, served at their paths (folders become dots in the
        /// resource names, under the assembly's root namespace).
        /// </summary>
        public void AddEmbedded<T>() =>
            Add(new EmbeddedFileProvider(typeof(T).Assembly, typeof(T).Assembly.GetName().Name));
    }

    public class AbpVirtualFileSystemOptions
    {
        public VirtualFileSetList FileSets { get; } = new();
    }
}

namespace Volo.Abp.AspNetCore.Mvc.UI.Bundling
{
    public class BundleConfigurationContext
    {
        public List<string> Files { get; } = new();
    }

    public abstract class BundleContributor
    {
        public virtual void ConfigureBundle(BundleConfigurationContext context)
        {
        }
    }
}

namespace Bangle.Abp.TagHelperPlus
{
    /// <summary>Stand-in for a third-party tag helper module; the project uses none of its helpers.</summary>
    public class BangleAbpTagHelperPlusModule : Volo.Abp.Modularity.AbpModule
    {
    }
}
