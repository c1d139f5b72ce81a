/*
 * Event argument types for proxy state, diagram, menu, output, context, connect, ribbon and
 * technology events. The Result variants add a field that handlers can set or fill.
 * ConnectResultEventArgs and RibbonCategoryResultEventArgs derive their Result string from an enum
 * setter.
 */
using System;
using MelteBex.Components.EAAddinFramework.v202503.Contracts.Types;

namespace MelteBex.Components.EAAddinFramework.v202503.Contracts
{
    public class ProxyStateChangedEventArgs : EventArgs
    {
        public ProxyState State { get; }

        public ProxyStateChangedEventArgs(ProxyState state)
        {
            State = state;
        }
    }

    public class DiagramEventArgs : EventArgs
    {
        public int DiagramId { get; }

        public DiagramEventArgs(int diagramId)
        {
            DiagramId = diagramId;
        }
    }

    public class MenuItemResultEventArgs : MenuClickEventArgs
    {
        public MenuItems Result { get; }

        /// <summary>
        /// Result starts as a new MenuItems with an empty Items list and the enum's default Type;
        /// it has no setter, so handlers fill this instance in place.
        /// </summary>
        public MenuItemResultEventArgs(MenuInfo info)
            : base(info)
        {
            Result = new MenuItems();
        }
    }
        
    public class MenuClickEventArgs : EventArgs
    {
        public MenuInfo Info { get; }

        public MenuClickEventArgs(MenuInfo info)
        {
            Info = info;
        }
    }
    public class MenuStateEventArgs : EventArgs
    {
        public MenuStateInfo State { get; }

        public MenuStateEventArgs(MenuStateInfo state)
        {
            State = state;
        }
    }
    public class MenuStateResultEventArgs : MenuStateEventArgs
    {
        public MenuState Result { get; }

        /// <summary>
        /// Copies IsEnabled and IsChecked from state into Result, so a handler only changes what it
        /// needs; state must not be null.
        /// </summary>
        public MenuStateResultEventArgs(MenuStateInfo state)
            : base(state)
        {
            Result = new MenuState {IsEnabled = state.IsEnabled, IsChecked = state.IsChecked};
        }

    }

    public class OutputItemEventArgs
    {
        public OutputItem Item { get; }

        public OutputItemEventArgs(OutputItem item)
        {
            Item = item;
        }
    }

    public class ContextItemEventArgs : EventArgs
    {
        public ContextItem Item { get; }

        public ContextItemEventArgs(ContextItem item)
        {
            Item = item;
        }
    }

    public class ContextItemResultEventArgs : ContextItemEventArgs
    {
        public bool Result { get; set; }

        public ContextItemResultEventArgs(ContextItem item)
            : base(item)
        {
        }
    }

    public class ConnectResultEventArgs : EventArgs
    {
        public enum Specializations
        {
            None = 0,
            MDG = 1
        }

        public string Result { get; set; }

        private Specializations _specialization;
        /// <summary>
        /// Traced: the constructor sets None while Result is null, so Result stays null; setting
        /// MDG gives "MDG"; setting None afterwards first writes "None", then replaces it with an
        /// empty string.
        /// </summary>
        public Specializations Specialization 
        { 
            get 
            {
                return _specialization;
            }
            set
            {
                _specialization = value;
                // Result is rewritten when it already holds a value or the value is not None.
                if (Result != null || value != Specializations.None)
                {
                    Result = value.ToString();
                    if (value == Specializations.None)
                        Result = string.Empty;
                }
            }
        }
        
        public ConnectResultEventArgs()
        {
            // Runs the setter, so _specialization is None and Result remains null.
            Specialization = Specializations.None;
        }

    }

    public class RibbonCategoryEventArgs : EventArgs
    {
        public enum Categories
        {
            None = 0,
            Start = 1,
            Design = 2,
            Layout = 3,
            Publish = 4,
            Configure = 5,
            Construct = 6,
            Code = 7,
            Simulate = 8,
            Execute = 9,
            Extend = 10,
        }

        /// <summary>
        /// Virtual so that the result variant can replace this auto-property with one that also
        /// writes Result.
        /// </summary>
        public virtual Categories RibbonCategory { get; set; } 
    }

    public class RibbonCategoryResultEventArgs : RibbonCategoryEventArgs
    {
        public string Result { get; set; }

        private Categories _ribbonCat;
        /// <summary>
        /// Every set rewrites Result from the enum name, so Design gives "Design" and None gives an
        /// empty string; until the first set, Result is null and the category is None.
        /// </summary>
        public override Categories RibbonCategory
        {
            get { return _ribbonCat; }
            set
            {
                _ribbonCat = value;
                Result = value.ToString();
                if (value == Categories.None)
                    Result = string.Empty;
            }
        }
    }

    public class TechnologyEventArgs : EventArgs
    {
        public string Result { get; set; }
    }
}
