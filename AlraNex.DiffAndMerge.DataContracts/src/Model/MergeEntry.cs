using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using AlraNex.DiffAndMerge.DataContracts.Extensions;
using AlraNex.DiffAndMerge.DataContracts.Model.Branches;
using MelteBex.DataModels.WeltaTro.MetaData;

namespace AlraNex.DiffAndMerge.DataContracts.Model;
/// <summary>
/// Represents a merge instruction for an element occurring in one or multiple branches
/// </summary>
public class MergeEntry
{
	private string _guid;

	/// <summary>
	/// Id string (<c>IModelObject.Identifier.Id</c>) of this merge entry
	/// </summary>
	public string Guid
	{
		get => _guid;
		private set => _guid = value;
	}

	private MergeState _state;
	public MergeState MergeInfo
	{
		get => _state;
		set => _state = value;
	}

	private MergeState _userOverride;
	public MergeState UserOverride
	{
		get => _userOverride;
		set => _userOverride = value;
	}

	private ICollection<ConflictEntry> _conflicts;
	/// <summary>
	/// List of <see cref="ConflictEntry"/>s associated with this element
	/// </summary>
	public ICollection<ConflictEntry> Conflicts
	{
		get => _conflicts;
		private set => _conflicts = value;
	}

	private TinyKeyValueList<IModelObject> _elements;
	/// <summary>
	/// A dictionary containing the respective model elements for each <see cref="Branch"/> that this element exists in. value = null if the element does not exist within that branch
	/// </summary>
	/// <returns>Dictionary where the key represents the <see cref="Branch"/> and the value the corresponding model element if it exists</returns>
	public TinyKeyValueList<IModelObject> Elements
	{
		get => _elements;
		private set => _elements = value;
	}
	/// <summary>
	/// The merge entry also has a <see cref="DiffState"/> since a diff entry can have different diff states in different branches while a merge entry can only be in one.
	/// key = <see cref="Branch"/>
	/// </summary>
	private TinyKeyValueList<DiffState> _diffState;
	public TinyKeyValueList<DiffState> DiffState
	{
		get => _diffState;
		private set => _diffState = value;
	}

	private IDictionary<PropertyIdentifier, IPropertyMergeEntry> _propertyMergeEntries;
	/// <summary>
	/// Dictionary containing the <see cref="IPropertyMergeEntry"/>s for the properties of this element
	/// </summary>
	public IDictionary<PropertyIdentifier, IPropertyMergeEntry> PropertyMergeEntries
	{
		get => _propertyMergeEntries;
		private set => _propertyMergeEntries = value;
	}

	private readonly List<string> _variants;
	public List<string> Variants => _variants;

	/// <summary>
	/// Using "or" to combine each branch with it's <see cref="DiffState"/> to determine which branches this element occurs in
	/// </summary>
	public Branch ModifiedBranches
	{
		get
		{
			Branch modifiedBranches = Branch.None;

			// Branch.Both is skipped. Only states other than nonexistence, unmodified, unknown and
			// sub-element changes count, so A modified and B unmodified gives just Branch.A.
			foreach (var kvp in DiffState)
			{
				if (kvp.Key == Branch.Both)
				{
					continue;
				}

				if (kvp.Value == Model.DiffState.Nonexistence || kvp.Value == Model.DiffState.Unmodified || kvp.Value == Model.DiffState.Unknown || kvp.Value == Model.DiffState.SubElementModified)
				{
					continue;
				}

				modifiedBranches |= kvp.Key;
			}

			return modifiedBranches;
		}
	}

	/// <summary>
	/// Derived from the global merge info on every read; nothing is cached.
	/// </summary>
	public Branch MergedBranch => MergeEntryExtensions.GetGlobalMergeInfo(this).CorrespondingBranch();

	public bool IsBranchModified(Branch branch)
	{
		// True only when every flag in branch is modified; for Branch.None it is always true.
		return (ModifiedBranches & branch) == branch;
	}

	/// <summary>
	/// Initializes <see cref="MergeEntry"/> using the <paramref name="diffEntry"/>
	/// </summary>
	/// <param name="diffEntry">the <c> DiffEntry</c> whose element the <see cref="MergeEntry"/> should handle</param>
	public MergeEntry(DiffEntry diffEntry)
	{
		_conflicts = new List<ConflictEntry>();
		_userOverride = MergeState.Unknown;
		_state = MergeState.Unknown;
		_elements = new TinyKeyValueList<IModelObject>(4);
		_diffState = new TinyKeyValueList<DiffState>(4);
		// SortedList keeps property entries ordered by PropertyIdentifier, so that type must be
		// comparable.
		_propertyMergeEntries = new SortedList<PropertyIdentifier, IPropertyMergeEntry>();

		// The diff entry's list is shared, not copied.
		_variants = diffEntry.Variants;

		var propertyIds = new HashSet<PropertyIdentifier>();
		foreach (var pair in diffEntry.Items)
		{
			_elements[pair.Key] = pair.Value.Element;
			_diffState[pair.Key] = pair.Value.DiffState;
			// Union over all branches, so a property present in any branch gets exactly one entry.
			propertyIds.UnionWith(pair.Value.Properties.Keys);
		}
		// Id of the first branch in Elements order that holds an element; null when none does.
		Guid = this.Elements.FirstOrDefault(pair => pair.Value != null).Value?.Identifier.Id;

		foreach (PropertyIdentifier id in propertyIds)
		{
			IPropertyMergeEntry prop;
			if (id.Type == PropertyType.Property)
			{
				prop = new PropertyMergeEntry();
			}
			else
			{
				prop = new TaggedValueMergeEntry();
			}

			prop.Id = id;
			foreach (var pair in diffEntry.Items)
			{
				Branch branch = pair.Key;
				// Empty items and items lacking the property record Unknown, so each property
				// entry has a state for every branch of the diff entry.
				DiffState diff = Model.DiffState.Unknown;
				DiffEntryItem item = pair.Value;

				if (item != DiffEntryItem.Empty)
				{
					if (!item.Properties.TryGetValue(id, out diff))
					{
						diff = Model.DiffState.Unknown;
					}
				}

				prop.DiffState[branch] = diff;
			}
			// Add throws on a duplicate key, but the ids come from a set, so each is added once.
			PropertyMergeEntries.Add(id, prop);
		}
	}

	/// <summary>
	/// Creates a string behind used by explorer showing more details about a <see cref="MergeEntry"/>
	/// </summary>
	public string DisplayString()
	{
		StringBuilder sb = new StringBuilder(1000);

		sb.Append("Merge entry ");
		sb.Append(MergeInfo);
		sb.Append(">");
		sb.Append(this.UserOverride);
		sb.AppendLine(".");

		sb.AppendLine("Conflicts:");
		foreach (var con in this.Conflicts)
		{
			sb.AppendLine(con.ToString());
		}

		sb.AppendLine("DiffEntry:");
		sb.Append("[");
		if (this.Elements[Branch.Base] != null)
		{
			IModelObject baseElement = this.Elements[Branch.Base];
			// Ids longer than 11 characters are cut to their first 11, then upper-cased.
			if (baseElement.Identifier.Id.Length > 11)
			{
				sb.Append(baseElement.Identifier.Id.Substring(0, 11).ToUpper());
			}
			else
			{
				sb.Append(baseElement.Identifier.Id.ToUpper());
			}
			sb.Append("..");
			sb.Append(baseElement.GetSafeName());
		}
		else
		{
			sb.Append("none");
		}

		sb.Append(" {");

		if (this.Elements[Branch.A] == null)
		{
			sb.Append("null");
		}
		else
		{
			sb.Append(this.Elements[Branch.A]);
		}

		sb.Append(", ");

		if (this.Elements[Branch.B] == null)
		{
			sb.Append("null");
		}
		else
		{
			sb.Append(this.Elements[Branch.B]);
		}

		sb.Append("}]");

		return sb.ToString();
	}

	public bool HasConflictingMergeDecisionsWith(IPropertyMergeEntry propertyMergeEntry)
	{
		// Only an explicit property override counts. Unknown never conflicts, and any other value
		// conflicts when it differs from this entry's MergeInfo.
		return propertyMergeEntry.UserOverride != MergeState.Unknown && propertyMergeEntry.UserOverride != MergeInfo;
	}

	public override int GetHashCode()
	{
		// Reference-based hash, consistent with the identity equality below.
		return base.GetHashCode();
	}

	public override bool Equals(object obj)
	{
		// Identity equality: two merge entries built from equal diff entries are still different.
		return ReferenceEquals(this, obj);
	}

	public static bool operator ==(MergeEntry left, MergeEntry right)
	{
		// Delegates to Equals, so == is reference equality and accepts null on either side.
		return EqualityComparer<MergeEntry>.Default.Equals(left, right);
	}

	public static bool operator !=(MergeEntry left, MergeEntry right)
	{
		return !(left == right);
	}

	/// <summary>
	/// Checks if the element described by this merge entry exists in the specified <paramref name="branch"/>
	/// </summary>
	/// <param name="branch">the branch to check for</param>
	/// <returns><c>true</c> if the element described by this merge entry exists in the specified branch, <c>false</c> otherwise</returns>
	public bool HasElementIn(Branch branch)
	{
		return Elements[branch] != null;
	}
}
