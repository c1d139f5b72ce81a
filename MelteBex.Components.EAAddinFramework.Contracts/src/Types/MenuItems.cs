using System.Collections.Generic;
using System.Linq;

namespace MelteBex.Components.EAAddinFramework.Contracts.Types {
    /// <summary>
    /// Menu items returned to the tool, with Type telling how Items is meant to be read.
    /// </summary>
    public class MenuItems {
		public IList<string> Items { get; set; } = new List<string>();

		public MenuItemType Type { get; set; }

		/// <summary>
		/// Each read builds a new instance, so callers can add to it without affecting one another.
		/// </summary>
		public static MenuItems Empty => new MenuItems { Type = MenuItemType.None };

		/// <summary>
		/// Holds the single name with Type RootEntry, unlike List, which marks its items as a list.
		/// </summary>
		public static MenuItems Root(string name)
		{
			return new MenuItems { Items = new List<string>{name},  Type = MenuItemType.RootEntry};
		}

		/// <summary>
		/// With no arguments this gives an empty list. A null array makes ToList throw
		/// ArgumentNullException.
		/// </summary>
		public static MenuItems List(params string[] name)
		{
			return new MenuItems { Items = name.ToList(),  Type = MenuItemType.List };
		}
	}
}
