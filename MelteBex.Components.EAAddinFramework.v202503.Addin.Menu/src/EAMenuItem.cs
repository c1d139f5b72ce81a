/*
 * Builds a tree of add-in menu entries in which every node, root or child, subscribes itself to
 * one shared event wrapper and answers only the host requests whose menu and item names match its
 * own. The root receives the wrapper directly. Each child finds it by walking up its parent chain,
 * so a parent must exist before its children are built. A menu-items request lets each child of
 * the opened menu add its entry, a state request becomes enabled and checked flags, and a click is
 * forwarded to the item's own Click or ClickAsync subscribers.
 */
using MelteBex.Components.EAAddinFramework.v202503.Contracts;
using MelteBex.Components.EAAddinFramework.v202503.Contracts.Types;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace MelteBex.Components.EAAddinFramework.v202503.Addin.Menu;

[DebuggerDisplay("{DebugDisplay, nq}")]
public class EAMenuItem : IDisposable
{
    public event EventHandler<MenuClickEventArgs> Click;
    public event EventHandler<MenuClickEventArgs> ClickAsync;
    public event EventHandler<PluginMenuStateEventArgs> GetMenuState;
    public event EventHandler<PluginMenuOpeningEventArgs> Opening;

    private readonly IEAEventWrapper _addinEvents = null;
    private bool _showSubItems = true;
    private bool _isEnabled = true;
    private bool _isChecked = false;
    private readonly EAMenuList _subItems;
    private string _name;
    private MenuLocation _menuLocation;
    private EAMenuItem _parent;
    private string _itemIndex;
    private bool disposed;

    public bool ShowSubItems { get => _showSubItems; set => _showSubItems = value; }
    public bool IsEnabled { get => _isEnabled; set => _isEnabled = value; }
    public bool IsChecked { get => _isChecked; set => _isChecked = value; }

    public EAMenuList SubItems => _subItems;
    public string Name { get => _name; set => _name = value; }
    public string DisplayName
    {
        get
        {
            // An enabled item whose sub-items are hidden gets a marker prefix: Name "Export" with
            // two sub-items and ShowSubItems false gives "* Export". Name matching uses this
            // display form, so toggling ShowSubItems changes which host names match the item and
            // its children.
            if (SubItems.Count > 0 && ShowSubItems == false && IsEnabled == true)
            {
                return "* " + Name;
            }
            return Name;
        }
    }
    public MenuLocation Location { get => _menuLocation; set => _menuLocation = value; }
    public IEAEventWrapper AddinEvents
    {
        get
        {
            IEAEventWrapper _results = _addinEvents;
            // Only the root stores the wrapper. A child climbs its parents until one has it, and
            // gets null if the chain ends without one.
            if (_results == null) { if (_parent is null) { return null; } _results = _parent.AddinEvents; }
            return _results;
        }
    }
    internal EAMenuItem ParentItem { get => _parent; set => _parent = value; }
    public string ItemIndex { get => _itemIndex; set => _itemIndex = value; }

    public EAMenuItem(EAMenuItem parent, string itemNameFieldIn, MenuLocation locationFieldIn)
    {
        // default values
        Click += (o, e) => { };
        // Empty handlers keep all four events non-null, so OnClick, OnClickAsync,
        // OnPluginMenuState and the Opening raise can invoke them without a null check.
        ClickAsync += (o, e) => { };
        GetMenuState += (o, e) => { };
        Opening += (o, e) => { };
        ShowSubItems = true;
        IsEnabled = true;
        _addinEvents = null;

        // ParentItem must be set before AttachEvents, because AttachEvents reaches the wrapper
        // through the parent chain. A null parent throws on the next line.
        ParentItem = parent;
        ParentItem.SubItems.Add(this);
        AttachEvents();
        Name = itemNameFieldIn;
        Location = locationFieldIn;
        _subItems = new EAMenuList(this);
        // Children start with an empty index. The root leaves it null, which is harmless because
        // the root entry is listed without an index.
        ItemIndex = "";
    }

    public EAMenuItem(IEAEventWrapper addinEvents, string itemNameFieldIn, MenuLocation locationFieldIn)
    {
        // default values
        Click += (o, e) => { };
        ClickAsync += (o, e) => { };
        GetMenuState += (o, e) => { };
        Opening += (o, e) => { };
        ShowSubItems = true;
        IsEnabled = true;
        _addinEvents = addinEvents;

        AttachEvents();
        Name = itemNameFieldIn;
        Location = locationFieldIn;
        _subItems = new EAMenuList(this);
    }

    public bool LocationAllowed(string location)
    {
        if (string.IsNullOrEmpty(location)) { return false; }

        // Converts the host's location text to flags and accepts it when any flag overlaps
        // Location. Null or empty text is rejected before conversion.
        return !((location.ToMenuLocationEnum() & Location).Equals(MenuLocation.None));
    }

    private void OnClick(MenuClickEventArgs rte)
    {
        Click(this, rte);
    }

    private void OnClickAsync(MenuClickEventArgs rte)
    {
        ClickAsync(this, rte);
    }

    public MenuStates OnPluginMenuState(string location)
    {
        PluginMenuStateEventArgs _temp = new PluginMenuStateEventArgs(location);
        // The item's own flags are added to the event's starting state first, so GetMenuState
        // subscribers see them and may still change the result.
        if (IsEnabled != true)
        {
            _temp.State |= MenuStates.Disabled;
        }
        if (IsChecked == true)
        {
            _temp.State |= MenuStates.Checked;
        }

        GetMenuState(this, _temp);
        return _temp.State;
    }

    void AddinEvents_MenuClick(object rte, MenuClickEventArgs rtf)
    {
        if (IsMenuInfoForMe(rtf.Info) == true)
        {
            OnClick(rtf);
        }
    }

    void AddinEvents_MenuClickAsync(object rte, MenuClickEventArgs rtf)
    {
        if (IsMenuInfoForMe(rtf.Info) == true)
        {
            OnClickAsync(rtf);
        }
    }

    private void AddinEvents_GetMenuItems(object rte, MenuItemResultEventArgs rtf)
    {
        if (IsMenuContainerInfoForMe(rtf.Info) == true)
        {
            if (LocationAllowed(rtf.Info.Location) == true)
            {
                PluginMenuOpeningEventArgs _event = new PluginMenuOpeningEventArgs(rtf.Info.Location);
                Opening(this, _event);

                // Nothing is added when an Opening subscriber sets Show to false.
                if (_event.Show == true)
                {
                    // The root answers as the top-level entry with its bare display name. A child
                    // answers as a list entry prefixed by its index: index "2" and display name
                    // "Save" give "2:Save".
                    if (ParentItem is null)
                    {
                        rtf.Result.Type = MenuItemType.RootEntry;
                        rtf.Result.Items.Add(DisplayName);
                    }
                    else
                    {
                        rtf.Result.Type = MenuItemType.List;
                        rtf.Result.Items.Add(ItemIndex + ":" + DisplayName);
                    }
                }
            }
        }
    }

    void AddinEvents_GetMenuState(object rte, MenuStateResultEventArgs rtf)
    {
        if (IsMenuItemInfoForMe(rtf.State.MenuName, rtf.State.ItemName) == true)
        {
            MenuStates _menuState = OnPluginMenuState(rtf.State.Location);
            // Flags from OnPluginMenuState become the two booleans the host reads back.
            rtf.Result.IsEnabled = !((_menuState & MenuStates.Disabled) == MenuStates.Disabled);
            rtf.Result.IsChecked = (_menuState & MenuStates.Checked) == MenuStates.Checked;
        }
    }

    /// <summary>
    /// A child answers when the host opens the menu named by its parent's display name, so every
    /// child of that menu adds itself.
    /// </summary>
    bool IsMenuContainerInfoForMe(MenuInfo rte)
    {
        if (ParentItem is null)
        {
            return string.IsNullOrEmpty(rte.MenuName); // I'm root. Every containerInfo is for me, which has no menu
        }
        else
        {
            return ParentItem.DisplayName == rte.MenuName; // He is telling me that he opens
        }
    }

    bool IsMenuInfoForMe(MenuInfo rte)
    {
        return IsMenuItemInfoForMe(rte.MenuName, rte.ItemName);
    }

    bool IsMenuItemInfoForMe(string menuName, string menuItemName)
    {
        // Only the item's own display name and its parent's display name are compared. For
        // example, "Save" under "File" matches ItemName "Save" with MenuName "File". A root has no
        // parent name, so it matches a null or empty menuName.
        List<string> _parents = this.GetParentNames().Take(2).ToList();
        // Because GetParentNames is lazy, Take(2) stops the walk after the parent instead of
        // climbing to the root.
        string? parentName = _parents.Skip(1).FirstOrDefault();
        return _parents.FirstOrDefault() == menuItemName && (parentName == menuName || (parentName is null && string.IsNullOrEmpty(menuName)));
    }

    /// <summary>
    /// Yields display names from this item up to the root, self first. The walk is lazy, so callers
    /// pay only for what they read.
    /// </summary>
    internal IEnumerable<string> GetParentNames()
    {
        yield return DisplayName;
        EAMenuItem _current = this;
        while (_current.ParentItem != null)
        {
            yield return _current.ParentItem.DisplayName;
            _current = _current.ParentItem;
        }
    }

    /// <summary>
    /// Same walk as GetParentNames but with raw Name values, without the hidden-sub-items marker.
    /// DebugDisplay joins them, for example "Save-File-Root".
    /// </summary>
    internal IEnumerable<string> GetParentDisplayNames()
    {
        yield return Name;
        EAMenuItem _current = this;
        while (_current.ParentItem != null)
        {
            yield return _current.ParentItem.Name;
            _current = _current.ParentItem;
        }
    }

    private void AttachEvents()
    {
        AddinEvents.GetMenuItems += AddinEvents_GetMenuItems;
        AddinEvents.GetMenuState += AddinEvents_GetMenuState;
        AddinEvents.MenuClick += AddinEvents_MenuClick;
        AddinEvents.MenuClickAsync += AddinEvents_MenuClickAsync;
    }

    private void DetachEvents()
    {
        // Removal goes through the same parent chain as AttachEvents, so the chain must still lead
        // to the same wrapper when the item is disposed.
        AddinEvents.GetMenuItems -= AddinEvents_GetMenuItems;
        AddinEvents.MenuClickAsync -= AddinEvents_MenuClickAsync;
        AddinEvents.GetMenuState -= AddinEvents_GetMenuState;
        AddinEvents.MenuClick -= AddinEvents_MenuClick;
    }

    internal string DebugDisplay => string.Join("-", GetParentDisplayNames());

    protected virtual void Dispose(bool disposing)
    {
        if (!disposed)
        {
            // Handlers are removed only on an explicit Dispose. The finalizer leaves the wrapper
            // alone because it is another managed object. While the wrapper holds these handlers
            // it keeps the item reachable, so an item that is never disposed keeps answering host
            // events.
            if (disposing)
                DetachEvents();

            disposed = true;
        }
    }

    ~EAMenuItem()
    {
        Dispose(disposing: false);
    }

    public void Dispose()
    {
        Dispose(disposing: true);
    }
}
