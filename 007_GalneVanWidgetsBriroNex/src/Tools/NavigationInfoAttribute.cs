using System;

namespace GalneVan.Tools.SysMVPCommon
{
    /// <summary>Names a view and the panel of the host's layout that shows it, e.g. "CenterPanel".</summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class NavigationInfoAttribute : Attribute
    {
        public NavigationInfoAttribute(string p_name, string p_panel)
        {
            Name = p_name;
            Panel = p_panel;
        }

        public string Name { get; }
        public string Panel { get; }
    }
}
