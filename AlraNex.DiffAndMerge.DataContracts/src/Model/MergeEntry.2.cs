using AlraNex.DiffAndMerge.DataContracts.Utils;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.Classes.Activities;
using MelteBex.DataModels.MyUml.Uml2.Classes.Common;
using MelteBex.DataModels.MyUml.Uml2.Classes.Commons;
using MelteBex.DataModels.MyUml.Uml2.Classes.Interactions;
using MelteBex.DataModels.MyUml.Uml2.Classes.Types;
using MelteBex.DataModels.MyUml.Uml2.UmlPackages;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace AlraNex.DiffAndMerge.DataContracts.Model
{
    /// <summary>
    ///     A merge entry describes a modification from either branch A or branch B and a possible conflict with the other.
    /// </summary>
    public class MergeEntry
    {
        /// <summary>
        /// The merge state and the user override both start as Unknown. They stay separate so the
        /// user's decision never overwrites the computed state.
        /// </summary>
        private MergeState _mergeInfo;
        private MergeState _userOverride;
        
        private ICollection<ConflictEntry> _conflicts;
        private TinyKeyValueList<IMyNamedElement> _elements;
        private TinyKeyValueList<DiffState> _diffState;
        private IDictionary<PropertyIdentifier, IPropertyMergeEntry> _propertyMergeEntries;

        private readonly List<string> _variants;

        private string _guid;
        
        /// <summary>
        /// Gets or sets the merge state of the element based on the elements of the branches.
        /// </summary>
        public MergeState MergeInfo
        {
            get { return _mergeInfo; }
            set { _mergeInfo = value; }
        }
        
        /// <summary>
        /// Gets or sets the merge state of the element based on the desired state ordered by the user.
        /// </summary>
        public MergeState UserOverride
        {
            get { return _userOverride; }
            set { _userOverride = value; }
        }

        /// <summary>
        ///     Gets all conflicts that the <see cref="MergeEntry"/> has identified.
        /// </summary>
        public ICollection<ConflictEntry> Conflicts
        {
            get { return _conflicts; }
            private set { _conflicts = value; }
        }

        /// <summary>
        ///     Gets a collection of all elements, that are contained in the <see cref="MergeEntry"/>.
        /// </summary>
        public TinyKeyValueList<IMyNamedElement> Elements
        {
            get { return _elements; }
            private set { _elements = value; }
        }

        /// <summary>
        ///     Gets the DiffState for all elements contained in the <see cref="MergeEntry"/>.
        /// </summary>
        public TinyKeyValueList<DiffState> DiffState
        {
            get { return _diffState; }
            private set { _diffState = value; }
        }

        /// <summary>
        ///     Gets all properties that are identified in all elements to differentiate the actual element from another.
        /// </summary>
        public IDictionary<PropertyIdentifier, IPropertyMergeEntry> PropertyMergeEntries
        {
            get { return _propertyMergeEntries; }
            private set { _propertyMergeEntries = value; }
        }

        /// <summary>
        /// Gets the variants of this element, if there is any documented.
        /// </summary>
        public List<string> Variants { get { return _variants; } }

        /// <summary>
        ///     Gets all <see cref="Branch">branches</see>, that describe a modification, which is identified.
        /// </summary>
        public Branch ModifiedBranches
        {
            get
            {
                // The Both key is skipped. A branch counts as modified only if its state is none
                // of Nonexistence, Unmodified, Unknown or SubElementModified, and the result is
                // the union of those branch flags.
                Branch mb = Branch.None;
                foreach (var kvpair in DiffState)
                {
                    if (kvpair.Key != Branch.Both && kvpair.Value != Model.DiffState.Nonexistence && kvpair.Value != Model.DiffState.Unmodified && kvpair.Value != Model.DiffState.Unknown && kvpair.Value != Model.DiffState.SubElementModified)
                    {
                        mb |= kvpair.Key;
                    }
                }
                return mb;
            }
        }

        /// <summary>
        /// Gets the information how the merge identified the merge result for this element. (added, deleted...)
        /// </summary>
        public Branch MergedBranch { get { return this.GlobalMergeInfo().CorrespondingBranch(); } }

        /// <summary>
        ///     Determines, if the <see cref="MergeEntry"/> has any modification in the specified <see cref="Branch"/>.
        /// </summary>
        public bool IsBranchModified(Branch branch) { return (ModifiedBranches & branch) == branch; }

        /// <summary>
        ///     Gets the globally unique identifier of the <see cref="MergeEntry"/>.
        /// </summary>
        public string Guid
        {
            get { return _guid; }
            private set { _guid = value; }
        }

        /// <summary>
        ///     Initializes a new merge entry based on the specified diff entry.
        /// </summary>
        /// <param name="diffEntry">The diffEntry for that the merge entry is being created.</param>
        public MergeEntry(DiffEntry diffEntry)
        {
            // Every collection is created before the diff entry is read, so the loops below can
            // fill them.
            Conflicts = new List<ConflictEntry>();
            UserOverride = MergeState.Unknown;
            MergeInfo = MergeState.Unknown;
            Elements = new TinyKeyValueList<IMyNamedElement>(4);
            DiffState = new TinyKeyValueList<DiffState>(4);
            // A SortedList keeps property entries ordered by PropertyIdentifier rather than by
            // insertion order.
            PropertyMergeEntries = new SortedList<PropertyIdentifier, IPropertyMergeEntry>();
            
            // The diff entry's list is shared, not copied.
            _variants = diffEntry.Variants;

            // collect properties from all branches
            HashSet<PropertyIdentifier> properties = new HashSet<PropertyIdentifier>();
            foreach (var kvp in diffEntry.Items)
            {
                Elements[kvp.Key] = kvp.Value.Element;
                DiffState[kvp.Key] = kvp.Value.DiffState;
                // Collecting keys into a set means each property is built once, even when several
                // branches report it.
                properties.UnionWith(kvp.Value.Properties.Keys);
            }
            // The GUID is fixed here from the first non-null element and stays null if no branch
            // has one.
            Guid = Elements.FirstOrDefault(x => x.Value != null).Value?.Guid;

            foreach (var pId in properties)
            {
                IPropertyMergeEntry mergeEntry;
                // Attribute properties get a PropertyMergeEntry, and every other kind gets a
                // TaggedValueMergeEntry.
                if (pId.Type == PropertyIdentifierType.Attribute)
                {
                    mergeEntry = new PropertyMergeEntry();
                }
                else
                {
                    mergeEntry = new TaggedValueMergeEntry();
                }
                mergeEntry.Id = pId;

                foreach (var item in diffEntry.Items)
                {
                    Branch branch = item.Key;
                    DiffState propertyState = Model.DiffState.Unknown;
                    DiffEntryItem entryItem = item.Value;
                    // Every branch of the diff entry gets a slot. A branch whose item is Empty, or
                    // which lacks this property, records Unknown.
                    if (entryItem != DiffEntryItem.Empty && !entryItem.Properties.TryGetValue(pId, out propertyState))
                    {
                        propertyState = Model.DiffState.Unknown;
                    }

                    mergeEntry.DiffState[branch] = propertyState;
                }

                // The ids come from a set, so Add never sees a duplicate key here.
                PropertyMergeEntries.Add(pId, mergeEntry);
            }
        }

        /// <inheritdoc />
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder(1000);
            sb.Append("Merge entry ");
            sb.Append(MergeInfo);
            sb.Append(">");
            sb.Append(UserOverride);
            sb.AppendLine(".");
            sb.AppendLine("Conflicts:");
            foreach (ConflictEntry entry in Conflicts)
            {
                sb.AppendLine(entry.ToString());
            }
            sb.AppendLine("DiffEntry:");
            sb.Append("[");
            // The Base element is shown as a short GUID and name, while the A and B elements use
            // their own ToString.
            if (Elements[Branch.Base] != null)
            {
                IMyNamedElement element = Elements[Branch.Base];
                if (element.Guid.Length > 11)
                {
                    sb.Append(element.Guid.Substring(0, 11).ToUpper());
                }
                else
                {
                    sb.Append(element.Guid.ToUpper());
                }
                sb.Append("..");
                sb.Append(element.Name);
            }
            else
            {
                sb.Append("none");
            }
            sb.Append(" {");
            if (Elements[Branch.A] == null)
            {
                sb.Append("null");
            }
            else
            {
                sb.Append(Elements[Branch.A]);
            }
            sb.Append(", ");
            if (Elements[Branch.B] == null)
            {
                sb.Append("null");
            }
            else
            {
                sb.Append(Elements[Branch.B]);
            }
            sb.Append("}]");
            return sb.ToString();
        }

        /// <summary>
        ///     Checks for conflicts the decision of the user to the current <see cref="MergeState"/> of the <see cref="MergeEntry"/>.
        /// </summary>
        /// <param name="propertyMergeEntry">The <see cref="PropertyMergeEntry"/> to be checked.</param>
        public bool HasConflictingMergeDecisionsWith(IPropertyMergeEntry propertyMergeEntry)
        {
            // There is a conflict only when the user made a decision for the property, meaning it
            // is not Unknown, and that decision differs from this entry's computed MergeInfo.
            return (propertyMergeEntry.UserOverride != MergeState.Unknown) && (propertyMergeEntry.UserOverride != this.MergeInfo);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            // The reference-based hash matches the reference-based equality below.
            return base.GetHashCode();
        }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            // The parameter is typed object, so == here is reference comparison, not the
            // overloaded operator. Equality is therefore identity.
            return this == obj;
        }

        /// <summary>
        ///     Checks identity of the <see cref="MergeEntry">compared merge entries</see>.
        /// </summary>
        /// <param name="left">First <see cref="MergeEntry"/> to compare.</param>
        /// <param name="right">Second <see cref="MergeEntry"/> to compare.</param>
        /// <returns>True if both <see cref="MergeEntry">merge entries</see> are equal, false otherwise.</returns>
        public static bool operator ==(MergeEntry left, MergeEntry right)
        {
            // The default comparer handles nulls and then calls Equals(object), which gives
            // reference identity.
            return EqualityComparer<MergeEntry>.Default.Equals(left, right);
        }

        /// <summary>
        ///     Checks unequality of the <see cref="MergeEntry">compared merge entries</see>.
        /// </summary>
        /// <param name="left">First <see cref="MergeEntry"/> to compare.</param>
        /// <param name="right">Second <see cref="MergeEntry"/> to compare.</param>
        /// <returns>True if both <see cref="MergeEntry">merge entries</see> are unequal, false otherwise.</returns>
        public static bool operator !=(MergeEntry left, MergeEntry right)
        {
            return !(left == right);
        }
    }
}
