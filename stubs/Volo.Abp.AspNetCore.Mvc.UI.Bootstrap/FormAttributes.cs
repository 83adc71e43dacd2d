// Stand-in for the ABP form attributes that steer how abp-input renders a property.
using System;

namespace Volo.Abp.AspNetCore.Mvc.UI.Bootstrap.TagHelpers.Form
{
    public enum AbpFormControlSize
    {
        Default,
        Small,
        Medium,
        Large
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class FormControlSize : Attribute
    {
        public AbpFormControlSize Size { get; }

        public FormControlSize(AbpFormControlSize size)
        {
            Size = size;
        }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class SelectItems : Attribute
    {
        public string ItemsListPropertyName { get; }

        public SelectItems(string itemsListPropertyName)
        {
            ItemsListPropertyName = itemsListPropertyName;
        }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class ReadOnlyInput : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class TextArea : Attribute
    {
        public int Rows { get; set; }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class AbpRadioButton : Attribute
    {
        public bool Inline { get; set; }
    }
}

namespace Volo.Abp.AspNetCore.Mvc.UI.Bootstrap.TagHelpers.Modal
{
    [Flags]
    public enum AbpModalButtons
    {
        None = 0,
        Save = 1,
        Cancel = 2,
        Close = 4
    }

    public enum AbpModalSize
    {
        Default,
        Small,
        Large,
        ExtraLarge
    }
}
