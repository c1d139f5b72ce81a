using System.Collections.Generic;
using System.Linq;
using AlraNex.DiffAndMerge.DataContracts.Model.Branches;
using MelteBex.DataModels.WeltaTro.MetaData;

#nullable enable
namespace AlraNex.DiffAndMerge.DataContracts.Model;
/// <summary>
/// A DiffEntry describes an element in the model existing within at least one branch
/// </summary>
public class DiffEntry
{
	/// <summary>
	/// A dictionary containing for each branch its branch specific diff state and model element. If no element exists in a given branch a
	/// <see cref="DiffState.Nonexistence"/> is used
	/// </summary>
	public TinyKeyValueList<DiffEntryItem> Items { get; private set; }

	/// <summary>
	/// List of <c>IModelObject.Identifier.Id</c> of the different versions of a model element in order Base, BranchA, BranchB
	/// If there is no version of a given branch it will not exist in this list
	/// </summary>
	public List<string> Variants { get; private set; }

	/// <summary>
	/// Id of the first item in Items order that has an element; null when no branch holds an
	/// element.
	/// </summary>
	public string Guid
	{
		get
		{
			foreach (DiffEntryItem item in this.Items.Values)
			{
				if (item.Element != null)
				{
					return item.Element.Identifier.Id;
				}
			}

			return null;
		}
	}

	/// <summary>
	/// Constructs a new instance of the <see cref="DiffEntry"/> class
	/// </summary>
	/// <param name="items">The array of items to construct this <see cref="DiffEntry"/> from</param>
	/// <param name="variants">The variants for this entry (see also: <seealso cref="DiffEntry.Variants"/>)</param>
	public DiffEntry(DiffEntryItem[] items, List<string> variants)
	{
		// An item whose branch is already present overwrites the earlier one, so the last item per
		// branch wins.
		Items = new TinyKeyValueList<DiffEntryItem>(items.Length);
		foreach (DiffEntryItem item in items)
		{
			Items[item.Branch] = item;
		}
		// The caller's list is stored as given, so later changes to it show through Variants.
		Variants = variants;
	}

	/// <summary>
	/// Determines whether the specified object is equal to the current object.
	/// </summary>
	/// <returns>
	/// true if the specified object  is equal to the current object; otherwise, false.
	/// </returns>
	/// <param name="obj">The object to compare with the current object. </param><filterpriority>2</filterpriority>
	public override bool Equals(object obj)
	{
		if (obj == null)
		{
			return false;
		}

		DiffEntry diffItem = obj as DiffEntry;
		if (diffItem == null)
		{
			return false;
		}

		// Two entries are equal when the first non-null element of each, in Items order, is equal.
		// Diff states and variants are ignored, and entries without any element compare equal to
		// each other.
		IModelObject otherElement = null;
		foreach (DiffEntryItem item in diffItem.Items.Values)
		{
			otherElement = item.Element;
			if (otherElement != null)
			{
				break;
			}
		}

		IModelObject thisElement = null;
		foreach (DiffEntryItem item in this.Items.Values)
		{
			thisElement = item.Element;
			if (thisElement != null)
			{
				break;
			}
		}

		return Equals(thisElement, otherElement);
	}

	/// <summary>
	/// Serves as a hash function for a particular type.
	/// </summary>
	/// <returns>
	/// A hash code for the current object.
	/// </returns>
	/// <filterpriority>2</filterpriority>
	public override int GetHashCode()
	{
		// Uses the same first non-null element as Equals, so equal entries hash alike; entries
		// without elements all hash to 0.
		foreach (DiffEntryItem item in Items.Values)
		{
			if (item.Element != null)
			{
				return item.Element.GetHashCode();
			}
		}

		return 0;
	}
}
