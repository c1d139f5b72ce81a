/*
 * Event argument types that carry data from EA callbacks to their handlers. The Result variants
 * derive from their request types and also carry the handler's answer back. Each of them starts
 * with a default answer, such as an empty menu list, the incoming enabled and checked state, false
 * or a null string. A handler changes that answer, and the caller reads it afterwards.
 */
using System;
using MelteBex.Components.EAAddinFramework.Contracts.Types;

namespace MelteBex.Components.EAAddinFramework.Contracts
{
    public class ProxyStateChangedEventArgs : EventArgs
    {
        private readonly ProxyState state;

        public ProxyState State => state;

        public ProxyStateChangedEventArgs(ProxyState state)
        {
            this.state = state;
        }
    }

    public class DiagramEventArgs : EventArgs
    {
        private readonly int diagramId;

        public int DiagramId => diagramId;

        public DiagramEventArgs(int diagramId)
        {
            this.diagramId = diagramId;
        }
    }

    public class MenuItemResultEventArgs : MenuClickEventArgs
    {
        private readonly MenuItems result;

        public MenuItems Result => result;

        public MenuItemResultEventArgs(MenuInfo info) : base(info)
        {
            // Starts as an empty list of type None; since Result has no setter, handlers fill in
            // this instance.
            result = new MenuItems();
        }
    }

    public class MenuClickEventArgs : EventArgs
    {
        private readonly MenuInfo info;

        public MenuInfo Info => info;

        public MenuClickEventArgs(MenuInfo info)
        {
            this.info = info;
        }
    }

    public class MenuStateEventArgs : EventArgs
    {
        private readonly MenuStateInfo state;

        public MenuStateInfo State => state;

        public MenuStateEventArgs(MenuStateInfo state)
        {
            this.state = state;
        }
    }

    public class MenuStateResultEventArgs : MenuStateEventArgs
    {
        private readonly MenuState result;

        public MenuState Result => result;

        public MenuStateResultEventArgs(MenuStateInfo state) : base(state)
        {
            // Copies the incoming flags, so if a handler changes nothing, EA gets back its current
            // enabled and checked values.
            result = new MenuState {IsEnabled = state.IsEnabled, IsChecked = state.IsChecked};
        }
    }

    /// <summary>
    /// Carries one output item; unlike the other types here, it does not derive from EventArgs.
    /// </summary>
    public class OutputItemEventArgs
    {
        private readonly OutputItem item;

        public OutputItem Item => item;

        public OutputItemEventArgs(OutputItem item)
        {
            this.item = item;
        }
    }

    public class ContextItemEventArgs : EventArgs
    {
        private readonly ContextItem item;

        public ContextItem Item => item;

        public ContextItemEventArgs(ContextItem item)
        {
            this.item = item;
        }
    }

    public class ContextItemResultEventArgs : ContextItemEventArgs
    {
        /// <summary>
        /// Stays false until a handler sets it.
        /// </summary>
        public bool Result { get; set; }
        public ContextItemResultEventArgs(ContextItem item) : base(item)
        {
        }
    }

    public class ConnectResultEventArgs : EventArgs
    {
        public enum Specializations
        {
            None,
            MDG
        }
        private Specializations specialization;
        public string Result { get; set;}
        /// <summary>
        /// Result is rewritten once it is non-null or the value is not None; None maps to an empty string and any other
        /// value to its enum name, e.g. MDG gives "MDG".
        /// </summary>
        public Specializations Specialization
        {
            get { return specialization; }
            set 
            {
                specialization = value;
                if (Result != null || value != Specializations.None)
                {
                    Result = value.ToString();
                    // When a type is set back to None: Result "MDG" is not null, so the branch
                    // runs and ends with an empty string.
                    if (value == Specializations.None)
                    {
                        Result = string.Empty;
                    }
                }
            }
        }
        public ConnectResultEventArgs()
        {
            // Here Result is still null and the value is None, so Result stays null; it becomes a
            // string only once a value other than None is set, or after Result has been assigned.
            Specialization = Specializations.None;
        }
    }

    public class RibbonCategoryEventArgs : EventArgs
    {
        public enum Categories
        {
            None,
            Start,
            Design,
            Layout,
            Publish,
            Configure,
            Construct,
            Code,
            Simulate,
            Execute,
            Extend
        }

        private Categories ribbonCategory;
        public virtual Categories RibbonCategory 
        {
            get { return ribbonCategory; }
            set { ribbonCategory = value;  }
        }
    }

    public class RibbonCategoryResultEventArgs : RibbonCategoryEventArgs
    {
        /// <summary>
        /// The override stores the value in this field, so the base field ribbonCategory is not
        /// written through this type.
        /// </summary>
        private Categories category;
        public string Result { get; set; }
        public override Categories RibbonCategory
        {
            get { return category; }
            set
            {
                category = value;
                // Unlike ConnectResultEventArgs, Result is rewritten on every set: Design gives
                // "Design" and None gives an empty string; before any set, Result is null.
                Result = value.ToString();
                if (value == Categories.None)
                {
                    Result = string.Empty;
                }
            }
        }
    }

    public class TechnologyEventArgs : EventArgs
    {
        /// <summary>
        /// Null until a handler assigns it.
        /// </summary>
        public string Result { get; set; }
    }
}
