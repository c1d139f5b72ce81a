using AlraNex.DiffAndMerge.DataContracts.Utils;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.Classes.Activities;
using MelteBex.DataModels.MyUml.Uml2.Classes.Commons;
using MelteBex.DataModels.MyUml.Uml2.Classes.Interactions;
using MelteBex.DataModels.MyUml.Uml2.Classes.Types;
using MelteBex.DataModels.MyUml.Uml2.UmlPackages;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Text;

namespace AlraNex.DiffAndMerge.DataContracts.Model
{
    /// <summary>
    ///     Represents one diff entry. A diff entry contains all changes for each branch since the last common reference.
    /// </summary>
    public class DiffEntry
    {
        /// <summary>
        ///     A collection of diff entry items for this change. Each branch has its own item.
        /// </summary>
        public TinyKeyValueList<DiffEntryItem> Items { get; private set; }

        /// <summary>
        /// Gets the variants of this element, if there is any documented.
        /// </summary>
        public List<string> Variants { get; private set; }

        /// <summary>
        /// Returns the guid of the element that this diff entry contains.
        /// </summary>
        public string Guid
        {
            // The first item that has a non-null element supplies the GUID, in the order Items
            // enumerates. The result is null when no branch holds an element.
            get
            {
                // not nice, but working
                foreach (var item in Items.Values)
                {
                    if (item.Element != null)
                    {
                        return item.Element.Guid;
                    }
                }
                return null;
            }
        }

        /// <summary>
        ///     Creates a new diff entry.
        /// </summary>
        public DiffEntry(DiffEntryItem[] items, List<string> variants)
        {
            // Capacity equals the item count. Items are keyed by branch, so a later item for the
            // same branch replaces the earlier one.
            Items = new TinyKeyValueList<DiffEntryItem>(items.Length);
            foreach (var item in items)
            {
                Items[item.Branch] = item;
            }
            // The caller's list is stored as is, without a copy, and a null list stays null.
            Variants = variants;
        }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            if (obj == null) { return false; }

            DiffEntry other = obj as DiffEntry;
            if (other == null) { return false; }

            // Equality looks only at the first non-null element on each side. Branches, diff
            // states and properties play no part.
            IMyNamedElement otherElement = null;
            foreach (var item in other.Items.Values)
            {
                otherElement = item.Element;
                if (otherElement != null) { break; }
            }

            IMyNamedElement thisElement = null;
            foreach (var item in Items.Values)
            {
                thisElement = item.Element;
                if (thisElement != null) { break; }
            }

            // The static object.Equals is used here, so two entries that both have no element
            // compare equal.
            return Equals(thisElement, otherElement);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            // not nice, but working
            foreach (var item in Items.Values)
            {
                if (item.Element != null)
                {
                    // The hash comes from the same first non-null element that Equals uses, so
                    // equal entries hash alike. It is 0 when no element exists.
                    return item.Element.GetHashCode();
                }
            }
            return 0;
        }

        /// <inheritdoc />
        public override string ToString()
        {
            StringBuilder builder = new StringBuilder(300);
            builder.Append("[");
            IMyNamedElement element = Items.Values.Select(i => i.Element).FirstOrDefault(obj => obj != null);
            if (element != null)
            {
                // Only the first 11 characters of a longer GUID are shown, upper-cased, to keep
                // the text short.
                if (element.Guid.Length > 11)
                {
                    builder.Append(element.Guid.Substring(0, 11).ToUpper());
                }
                else
                {
                    builder.Append(element.Guid.ToUpper());
                }
                builder.Append("..");
                builder.Append(element.Name);
            }
            else
            {
                builder.Append("none");
            }
            builder.Append(" {");
            // Each item is rendered through DiffEntryItem.ToString and joined with commas.
            builder.Append(String.Join(", ", Items.Values));
            builder.Append("}]");
            return builder.ToString();
        }
    }
}
