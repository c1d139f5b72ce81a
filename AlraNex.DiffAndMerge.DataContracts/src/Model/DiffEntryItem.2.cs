using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.Classes.Activities;
using MelteBex.DataModels.MyUml.Uml2.Classes.Commons;
using MelteBex.DataModels.MyUml.Uml2.Classes.Interactions;
using MelteBex.DataModels.MyUml.Uml2.Classes.Types;
using MelteBex.DataModels.MyUml.Uml2.UmlPackages;
using System;
using System.Collections.Immutable;
using System.Linq;


namespace AlraNex.DiffAndMerge.DataContracts.Model
{
    /// <summary>
    ///     Represents a change with each branch for each element inside of a diff entry group.
    /// </summary>
    public struct DiffEntryItem
    {
        /// <summary>
        ///     Empty diff entry item.
        /// </summary>
        public static readonly DiffEntryItem Empty;

        /// <summary>
        /// All fields are readonly, so the struct never changes after construction. Changing
        /// methods return new copies.
        /// </summary>
        private readonly Branch _branch;
        private readonly IMyNamedElement _element;
        private readonly DiffState _diffState;
        private readonly ImmutableDictionary<PropertyIdentifier, DiffState> _properties;
        
        /// <summary>
        ///     Gets the branch this item belongs to. The selection must be exactly one branch.
        /// </summary>
        public Branch Branch { get { return _branch; } }

        /// <summary>
        ///     Gets the element of the diff item.
        /// </summary>
        public IMyNamedElement Element { get { return _element; } }
        
        /// <summary>
        ///     Gets the difference state for the element.
        /// </summary>
        public DiffState DiffState { get { return _diffState; } }

        /// <summary>
        ///     Gets the property information of the element.
        /// </summary>
        public ImmutableDictionary<PropertyIdentifier, DiffState> Properties { get { return _properties; } }

        /// <summary>
        ///     Creates a difference diff entry item with the specified content.
        /// </summary>
        /// <param name="branch">Branch of the diff entry item.</param>
        /// <param name="element">Actual element of the diff entry item.</param>
        /// <param name="diffState">State of diff between the two elements of the diffitem.</param>
        /// <param name="properties">State of diff between the properties of the two elements contained inside the diffitem.</param>
        public DiffEntryItem(Branch branch, IMyNamedElement element, DiffState diffState = DiffState.Unmodified, ImmutableDictionary<PropertyIdentifier, DiffState> properties = null)
        {
            _branch = branch;
            _element = element;
            _diffState = diffState;
            
            // A null argument becomes the empty dictionary, so constructed items never hold null
            // properties. The static Empty value is the struct default and is not built here.
            if (properties != null) { _properties = properties; }
            else { _properties = ImmutableDictionary<PropertyIdentifier, DiffState>.Empty; }
        }
        
        /// <summary>
        ///     Returns a copy of the DiffEntryItem, where the specified property is added or overwritten.
        /// </summary>
        /// <param name="id">Id of the property.</param>
        /// <param name="value">State of difference between the two property items inside the diffentry which is in process to be created.</param>
        public DiffEntryItem AddProperty(PropertyIdentifier id, DiffState value)
        {
            DiffState oldValue;
            // A repeated add merges the new state into the stored one with bitwise OR, so flags
            // build up rather than being replaced. This treats DiffState as a flag set.
            if (_properties.TryGetValue(id, out oldValue))
            {
                value |= oldValue;
            }

            // SetItem returns a new immutable dictionary, and this instance keeps its old
            // properties.
            return new DiffEntryItem(this.Branch, this.Element, this.DiffState, _properties.SetItem(id, value));
        }
        
        /// <summary>
        ///     Returns a copy of the DiffEntryItem, but has a new diff state.
        /// </summary>
        public DiffEntryItem WithDiffState(DiffState diffState)
        {
            // The same value is returned when the state does not change, which avoids rebuilding
            // the item.
            if (_diffState == diffState)
            {
                return this;
            }
            return new DiffEntryItem(_branch, _element, diffState, _properties);
        }

        /// <inheritdoc />
        public override string ToString()
        {
            if (Element == null)
            {
                return $"[{this.Branch}.none>{this.DiffState}]";
            }

            if (Element.Guid.Length > 10)
            {
                return $"[{this.Branch}.{Element.Guid.Substring(0, 11)}..{Element.Name}>{this.DiffState}]";
            }

            return $"[{this.Branch}.{Element.Guid}..{Element.Name}>{this.DiffState}]";
        }
        
        /// <summary>
        ///     Determines whether this instance is equal to the specified item.
        /// </summary>
        public bool Equals(DiffEntryItem other)
        {
            // This compares the element and the properties dictionary through object.Equals,
            // together with branch and state.
            return _branch == other._branch && Equals(_element, other._element) && _diffState == other._diffState && Equals(_properties, other._properties);
        }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            if (obj == null) { return false; }
            return obj is DiffEntryItem && Equals((DiffEntryItem)obj);
        }

        /// <summary>
        ///     Determines whether the specified instances are equal.
        /// </summary>
        /// <param name="a">First instance to compare.</param>
        /// <param name="b">Second instance to compare.</param>
        /// <returns>True if both instances are equal, false otherwise.</returns>
        public static bool operator ==(DiffEntryItem a, DiffEntryItem b)
        {
            // The element is compared with the interface == operator. Properties are compared by
            // content in enumeration order.
            return a.Branch == b.Branch
                && a.DiffState == b.DiffState
                && a.Element == b.Element
                && (a.Properties == b.Properties
                    || (a.Properties != null && b.Properties != null && a.Properties.SequenceEqual(b.Properties)));
        }

        /// <summary>
        ///     Determines whether the specified instances are unequal.
        /// </summary>
        /// <param name="a">First instance to compare.</param>
        /// <param name="b">Second instance to compare.</param>
        /// <returns>True if both instances are unequal, false otherwise.</returns>
        public static bool operator !=(DiffEntryItem a, DiffEntryItem b) { return !(a == b); }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            unchecked
            {
                // The branch, element, state and properties are combined with the usual
                // multiply-by-397 and XOR pattern. Unchecked lets the product wrap around without
                // throwing.
                var hashCode = (int)_branch;
                hashCode = (hashCode * 397) ^ (_element != null ? _element.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (int)_diffState;
                hashCode = (hashCode * 397) ^ (_properties != null ? _properties.GetHashCode() : 0);
                return hashCode;
            }
        }


    }
}
