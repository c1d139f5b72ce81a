/*
 * A menu answer made of a type tag and a list of strings, built through static factories.
 */
using System.Collections.Generic;
using System.Linq;

namespace MelteBex.Components.EAAddinFramework.Contracts.Types
{
    public class MenuItems
    {
        public MenuItemType Type { get; set; } = MenuItemType.None;
        public IList<string> Items { get; set; } = new List<string>();

        /// <summary>
        /// Makes a new instance with an empty list on each call, so a caller can change it without
        /// affecting others.
        /// </summary>
        public static MenuItems Empty => new MenuItems {Type = MenuItemType.None};

        /// <summary>
        /// A single root entry with type RootEntry, unlike List, which marks its entries as a list.
        /// </summary>
        public static MenuItems Root(string name)
        {
            return new MenuItems
            {
                Items = new List<string>
                {
                    name
                },
                Type = MenuItemType.RootEntry
            };
        }

        /// <summary>
        /// With no names it gives an empty result of type List; for example, List("A", "B") gives
        /// two entries of type List.
        /// </summary>
        public static MenuItems List(params string[] name)
        {
            return new MenuItems
            {
                Items = name.ToList(),
                Type = MenuItemType.List
            };
        }
    }
}
