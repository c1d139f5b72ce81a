using System;
using System.Collections.ObjectModel;

namespace MelteBex.Components.EAAddinFramework.Addin.Menu
{
    /// <summary>
    /// Where a menu entry is shown; EA names the location as "MainMenu", "TreeView" (Project
    /// Browser) or "Diagram" when it asks for menu items.
    /// </summary>
    [Flags]
    public enum MenuLocation
    {
        None = 0,
        MainMenu = 1,
        ProjectBrowserContext = 2,
        DiagramContext = 4,
        All = MainMenu | ProjectBrowserContext | DiagramContext,
    }

    public static class MenuLocationExtensions
    {
        /// <summary>
        /// Maps EA's location name to its flag; an unknown name gives None.
        /// </summary>
        public static MenuLocation ToMenuLocation(this string location) => location switch
        {
            "MainMenu" => MenuLocation.MainMenu,
            "TreeView" => MenuLocation.ProjectBrowserContext,
            "Diagram" => MenuLocation.DiagramContext,
            _ => MenuLocation.None,
        };
    }

    [Flags]
    public enum MenuStates
    {
        None = 0,
        Disabled = 1,
        Checked = 2,
    }

    /// <summary>
    /// Asks the handlers for the state of an entry; they add or clear flags in State.
    /// </summary>
    public class PluginMenuStateEventArgs : EventArgs
    {
        public PluginMenuStateEventArgs(string location) => Location = location;

        public string Location { get; }

        public MenuStates State { get; set; }
    }

    /// <summary>
    /// Raised before an entry is listed; a handler hides it for this query by clearing Show.
    /// </summary>
    public class PluginMenuOpeningEventArgs : EventArgs
    {
        public PluginMenuOpeningEventArgs(string location) => Location = location;

        public string Location { get; }

        public bool Show { get; set; } = true;
    }

    /// <summary>
    /// The sub items of a menu entry. Each added item gets its position as ItemIndex, zero-padded so
    /// the entries EA receives sort in the order they were added.
    /// </summary>
    public class EAMenuList : Collection<EAMenuItem>
    {
        public EAMenuList(EAMenuItem owner) => Owner = owner;

        public EAMenuItem Owner { get; }

        protected override void InsertItem(int index, EAMenuItem item)
        {
            item.ItemIndex = Count.ToString("D3");
            base.InsertItem(index, item);
        }
    }
}
