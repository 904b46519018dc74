// Stand-in for DevExpress (DevExpress.LookAndFeel and DevExpress.Skins): the look-and-feel settings and a
// registry of named skins with their elements (margins and properties that the tab controls read).
// Skin names are kept; they change nothing visible, as every control paints with System.Windows.Forms.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.Skins;

namespace DevExpress.LookAndFeel
{
    public class UserLookAndFeel : ISkinProvider
    {
        string skinName = "DevExpress Style";
        public static UserLookAndFeel Default { get; } = new UserLookAndFeel();
        public string SkinName { get { return UseDefaultLookAndFeel && this != Default ? Default.SkinName : skinName; } set { skinName = value; } }
        public bool UseDefaultLookAndFeel { get; set; } = true;
        public UserLookAndFeel ActiveLookAndFeel => UseDefaultLookAndFeel && this != Default ? Default : this;
    }
}

namespace DevExpress.Skins
{
    public interface ISkinProvider
    {
        string SkinName { get; }
    }

    public class SkinPaddingEdges
    {
        public int Left { get; set; }
        public int Top { get; set; }
        public int Right { get; set; }
        public int Bottom { get; set; }
    }

    public class SkinElement
    {
        public SkinElement(string name) { Name = name; }
        public string Name { get; }
        public Dictionary<string, object> Properties { get; } = new Dictionary<string, object>();
        public SkinPaddingEdges ContentMargins { get; } = new SkinPaddingEdges();
    }

    public class Skin
    {
        readonly Dictionary<string, SkinElement> elements = new Dictionary<string, SkinElement>();
        public Skin(string name) { Name = name; }
        public string Name { get; }
        public SkinElement this[string elementName]
        {
            get
            {
                if (!elements.TryGetValue(elementName, out var e)) elements[elementName] = e = new SkinElement(elementName);
                return e;
            }
        }
    }

    /// <summary>The skins known by name and the assemblies registered as holding more.</summary>
    public class SkinManager
    {
        readonly Dictionary<string, Skin> skins = new Dictionary<string, Skin>();
        public static SkinManager Default { get; } = new SkinManager();
        public List<Assembly> RegisteredAssemblies { get; } = new List<Assembly>();
        public void RegisterAssembly(Assembly assembly) { if (!RegisteredAssemblies.Contains(assembly)) RegisteredAssemblies.Add(assembly); }

        public Skin GetSkin(string product, ISkinProvider provider)
        {
            string key = product + "/" + (provider?.SkinName ?? "");
            if (!skins.TryGetValue(key, out var s)) skins[key] = s = new Skin(provider?.SkinName ?? "");
            return s;
        }
    }

    public static class TabSkins
    {
        public const string SkinTabHeader = "TabHeader";
        public static Skin GetSkin(ISkinProvider provider) { return SkinManager.Default.GetSkin("Tab", provider); }
    }
}
