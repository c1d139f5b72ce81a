/*
 * A list of menu item names plus a MenuItemType that tells how to read them, with factories for
 * none, one root entry, or a plain list.
 */
using System.Collections.Generic;
using System.Linq;

namespace MelteBex.Components.EAAddinFramework.v202503.Contracts.Types
{
    public class MenuItems
    {
        public IList<string> Items { get; set; } = new List<string>();

        public MenuItemType Type { get; set; }

        public static MenuItems Empty => new MenuItems { Type = MenuItemType.None };

        public static MenuItems Root(string name)
        {
            // Holds a single name with Type RootEntry, unlike List.
            return new MenuItems { Items = new List<string> { name }, Type = MenuItemType.RootEntry };
        }

        /// <summary>
        /// Calling with no names gives an empty List; a null array makes ToList throw.
        /// </summary>
        public static MenuItems List(params string[] name)
        {
            return new MenuItems { Items = name.ToList(), Type = MenuItemType.List };
        }
    }
}
