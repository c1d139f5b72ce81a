// 'EAMenuItem.cs'
//  Implementation of the Class EAMenuItem
//  Purpose: Represents an Item of the Main Menu of Enterprise Architect

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using MelteBex.Components.EAAddinFramework.Contracts;
using MelteBex.Components.EAAddinFramework.Contracts.Types;

namespace MelteBex.Components.EAAddinFramework.Addin.Menu
{
    /// <summary>
    /// Represents an Item of a Menu of AddIn or Document
    /// </summary>
    [DebuggerDisplay("{DebugDisplay, nq}")]
    public class EAMenuItem : IDisposable
    {
        /// <summary>
        /// Event to be executed on Click of the menu item
        /// </summary>
#pragma warning disable S1104 // Bad practice to declare fields with without access modifiers
#pragma warning disable S4487 // Unread "private" fields should be removed
        public event EventHandler<MenuClickEventArgs> Click = delegate { };

        /// <summary>
        /// Event to be executed on Click of the menu item
        /// </summary>
        public event EventHandler<MenuClickEventArgs> ClickAsync = delegate { };

        /// <summary>
        /// Event to check current menu States
        /// </summary>
        public event EventHandler<PluginMenuStateEventArgs> GetMenuState = delegate { };

        /// <summary>
        /// Event occurring when menu is about to be displayed
        /// </summary>
        public event EventHandler<PluginMenuOpeningEventArgs> Opening = delegate { };
#pragma warning restore S4487 // Unread "private" fields should be removed
#pragma warning restore S1104 // Bad practice to declare fields with without access modifiers

        /// <summary>
        /// Gets or sets a value indicating whether sub items should be displayed in the menu
        /// </summary>
        public bool ShowSubItems { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this item is enabled
        /// </summary>
        public bool IsEnabled { get; set; } = true;

        /// <summary>
        /// Gets or sets a value indicating whether this item is checked
        /// </summary>
        public bool IsChecked { get; set; } = false;

        /// <summary>
        /// Gets the sub items.
        /// </summary>
        public EAMenuList SubItems { get; }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets teh Name displayed in the menu
        /// </summary>
        public string DisplayName
        {
            get
            {
                // The "+ " prefix changes the name the tool shows and sends back. Toggling
                // ShowSubItems, IsEnabled or adding the first sub item therefore changes which
                // click and state queries this entry and its children match.
                if (SubItems.Count > 0 && ShowSubItems is false && IsEnabled)
                {
                    // if this item has subitems but they shouldn't be displayed add sign for expanding EA menu item
                    return "+ " + Name;
                }

                return Name;
            }
        }

        /// <summary>
        /// Gets or sets the location.
        /// </summary>
        public MenuLocation Location { get; set; }

        /// <summary>
        /// Gets the add in events.
        /// </summary>
        public IEAEventWrapper AddinEvents
        {
            get
            {
                if (_addinEvents is not null)
                {
                    return _addinEvents;
                }

                // Returns the nearest ancestor's wrapper, which is the root's.
                return Parent?.AddinEvents;
            }
        }

        private readonly IEAEventWrapper? _addinEvents;

        /// <summary>
        /// Gets or sets the parent.
        /// </summary>
        internal EAMenuItem? Parent { get; set; }

        /// <summary>
        /// Gets or sets the item index in the parties sub items.
        /// </summary>
        public string ItemIndex { get; set; } = "";

        /// <summary>
        /// Initializes a new instance of the <see cref="EAMenuItem"/> class.
        /// </summary>
        /// <param name="parent">The parent.</param>
        /// <param name="itemNameFieldIn">The item name field in.</param>
        /// <param name="locationFieldIn">The location field in.</param>
        public EAMenuItem(EAMenuItem? parent, string itemNameFieldIn, MenuLocation locationFieldIn)
        {
            ShowSubItems = true;
            IsEnabled = true;
            _addinEvents = null;
            // Parent is set before AddEvents, because a child has no own wrapper and resolves
            // AddinEvents through its parent.
            Parent = parent;
            Name = itemNameFieldIn;
            // SubItems must exist before the entry is added to its parent, because DisplayName and
            // the list reference it.
            SubItems = new EAMenuList(this);
            Location = locationFieldIn;
            // Registers this entry in the parent's list, so the parent's DisplayName may gain the
            // "+ " prefix.
            Parent.SubItems.Add(this);
            AddEvents();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EAMenuItem"/> class.
        /// </summary>
        /// <param name="addinEvents">The add in events.</param>
        /// <param name="itemNameFieldIn">The item name field in.</param>
        /// <param name="locationFieldIn">The location field in.</param>
        public EAMenuItem(IEAEventWrapper addinEvents, string itemNameFieldIn, MenuLocation locationFieldIn)
        {
            ShowSubItems = true;
            IsEnabled = true;
            // Only root entries hold a wrapper. Every child subscribes to the same wrapper found
            // by walking up the parent chain.
            _addinEvents = addinEvents;
            SubItems = new EAMenuList(this);
            Location = locationFieldIn;
            Name = itemNameFieldIn;
            AddEvents();
        }

        /// <summary>
        /// Determines whether this menu item will displayed in the given location
        /// </summary>
        /// <param name="location">The location.</param>
        /// <returns>
        ///   <c>true</c> if [location matches allowed locations] [the specified location]; otherwise, <c>false</c>.
        /// </returns>
        public bool LocationAllowed(string location)
        {
            if (String.IsNullOrEmpty(location))
            {
                return false;
            }

            // Location is a set of flags, so the entry is allowed when any flag of the queried
            // location is also in Location. A null or empty location is never allowed.
            return !(location.ToMenuLocation() & Location).Equals(MenuLocation.None);
        }

        private void OnMenuClick(MenuClickEventArgs paramArgs)
        {
            Click?.Invoke(this, paramArgs);
        }

        private void OnMenuClickAsync(MenuClickEventArgs paramArgs)
        {
            ClickAsync?.Invoke(this, paramArgs);
        }

        /// <summary>
        /// Ons the a event hook item chosen.
        /// </summary>
        /// <param name="location">The location.</param>
        /// <returns></returns>
        public MenuStates OnPluginMenuState(string location)
        {
            // Disabled and Checked are set from the properties before GetMenuState runs, so
            // handlers see these defaults and can add or clear flags.
            PluginMenuStateEventArgs eventArgs = new PluginMenuStateEventArgs(location);

            // Should be disabled when explicitly asked for
            if (!IsEnabled)
            {
                eventArgs.State |= MenuStates.Disabled;
            }

            // Should be checked when explicitly asked for
            if (IsChecked)
            {
                eventArgs.State |= MenuStates.Checked;
            }

            GetMenuState?.Invoke(this, eventArgs);
            return eventArgs.State;
        }

        /// <summary>
        /// Every entry on the same wrapper receives every click. The name match ensures that only
        /// the clicked entry raises its own event.
        /// </summary>
        private void AddinEvents_MenuClick(object? sender, MenuClickEventArgs e)
        {
            if (IsMessageMatching(e.Info))
            {
                OnMenuClick(e);
            }
        }

        private void AddinEvents_MenuClickAsync(object? sender, MenuClickEventArgs e)
        {
            if (IsMessageMatching(e.Info))
            {
                OnMenuClickAsync(e);
            }
        }

        /// <summary>
        /// Each entry adds at most one line to the shared result. The order of lines follows the
        /// order in which entries subscribed.
        /// </summary>
        private void AddinEvents_GetMenuItems(object? sender, MenuItemResultEventArgs e)
        {
            if (MenuInfoMatches(e.Info))
            {
                if (LocationAllowed(e.Info.Location))
                {
                    PluginMenuOpeningEventArgs args = new PluginMenuOpeningEventArgs(e.Info.Location);
                    Opening?.Invoke(this, args);
                    // Opening handlers can suppress the entry for this query by clearing Show.
                    // Nothing is added to the result then.
                    if (args.Show)
                    {
                        // A root entry is reported as a plain name. Children are reported as
                        // indexed entries such as "002:Export", combining ItemIndex and
                        // DisplayName.
                        if (Parent == null)
                        {
                            e.Result.Type = MenuItemType.RootEntry;
                            e.Result.Items.Add(DisplayName);
                            return;
                        }

                        e.Result.Type = MenuItemType.List;
                        e.Result.Items.Add(ItemIndex + ":" + DisplayName);
                    }
                }
            }
        }

        private void AddinEvents_GetMenuState(object? sender, MenuStateResultEventArgs e)
        {
            if (IsStateChangeMessageMatching(e.State.MenuName, e.State.ItemName))
            {
                MenuStates states = OnPluginMenuState(e.State.Location);
                // Enabled unless the Disabled flag is still set after the handlers ran. Checked
                // only when the Checked flag is set.
                e.Result.IsEnabled = (states & MenuStates.Disabled) != MenuStates.Disabled;
                e.Result.IsChecked = (states & MenuStates.Checked) == MenuStates.Checked;
            }
        }

        private bool MenuInfoMatches(MenuInfo paramMenuInfo)
        {
            if (Parent is null)
            {
                // A root entry answers only the top-level query, which carries no menu name.
                return string.IsNullOrEmpty(paramMenuInfo.MenuName);
            }

            // Compares against the parent's DisplayName, including any "+ " prefix, because that
            // is the text the tool reports as the menu name.
            return Parent.DisplayName == paramMenuInfo.MenuName;
        }

        private bool IsMessageMatching(MenuInfo paramMenuInfo)
        {
            return IsStateChangeMessageMatching(paramMenuInfo.MenuName, paramMenuInfo.ItemName);
        }

        private bool IsStateChangeMessageMatching(string menuName, string menuItem)
        {
            List<string> parents = MenuNames.Take(2).ToList();
            // Matches only when the item name equals this entry's DisplayName and the menu name
            // equals the parent's DisplayName, e.g. item "Export" under "+ Tools". For a root
            // entry the second name is null, so a root matches a null or empty menu name.
            string? parentName = parents.Skip(1).FirstOrDefault();
            return parents.FirstOrDefault() == menuItem && (parentName == menuName || (parentName is null && string.IsNullOrEmpty(menuName)));
        }


        /// <summary>
        /// Gets the menu names.
        /// </summary>
        internal IEnumerable<string> MenuNames
        {
            get
            {
                // Yields this entry's DisplayName first, then each ancestor's up to the root. It
                // is evaluated lazily, so it always reflects the current names.
                yield return DisplayName;

                if (Parent != null)
                {
                    foreach (var parent in Parent.MenuNames)
                    {
                        yield return parent;
                    }
                }
            }
        }

        /// <summary>
        /// Gets the SubMenuNames separated by &gt;
        /// </summary>
        internal IEnumerable<string> ParentMenuNames
        {
            get
            {
                // Root first, ending with the direct parent. It uses Name without the "+ " prefix
                // and excludes this entry. A root yields nothing.
                if (Parent is not null)
                {
                    foreach (var item in Parent.ParentMenuNames)
                    {
                        yield return item;
                    }
                    yield return Parent.Name;
                }
            }
        }

        /// <summary>
        /// Gets the sub menu names.
        /// </summary>
        internal string ParentMenuNamesJoined {
            get
            {
                // An empty sequence gives an empty string. Parents are joined as "A > B".
                return String.Join(" > ", ParentMenuNames);
            }
        }

        /// <summary>
        /// Hooks up to add in events
        /// </summary>
        private void AddEvents()
        {
            AddinEvents.GetMenuItems += AddinEvents_GetMenuItems;
            AddinEvents.MenuClick += AddinEvents_MenuClick;
            AddinEvents.MenuClickAsync += AddinEvents_MenuClickAsync;
            AddinEvents.GetMenuState += AddinEvents_GetMenuState;
        }

        /// <summary>
        /// Remove our events hooks
        /// </summary>
        private void RemoveEvents()
        {
            AddinEvents.GetMenuItems -= AddinEvents_GetMenuItems;
            AddinEvents.MenuClick -= AddinEvents_MenuClick;
            AddinEvents.MenuClickAsync -= AddinEvents_MenuClickAsync;
            AddinEvents.GetMenuState -= AddinEvents_GetMenuState;
        }

        #region IDisposable Members

        private bool m_DisposeFlag;

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            // Repeated Dispose calls do nothing after the first.
            if (!m_DisposeFlag)
            {
                if (disposing)
                {
                    // Handlers are detached only on an explicit Dispose. The finalizer path leaves
                    // the wrapper untouched, since it may already be finalized.
                    RemoveEvents();
                }
                m_DisposeFlag = true;
            }
        }

        /// <summary>
        /// Finalizes this instance
        /// </summary>
        ~EAMenuItem()
        {
            // Runs only when Dispose was never called. While subscribed, the wrapper's handlers
            // keep this entry reachable.
            Dispose(false);
        }

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
        }

        #endregion
    }
}
