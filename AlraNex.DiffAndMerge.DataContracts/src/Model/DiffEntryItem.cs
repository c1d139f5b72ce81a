using System.Collections.Immutable;
using System.Linq;
using AlraNex.DiffAndMerge.DataContracts.Model.Branches;
using MelteBex.DataModels.WeltaTro.MetaData;

namespace AlraNex.DiffAndMerge.DataContracts.Model;
/// <summary>
/// Describes an element in a given branch, containing its diff state and a reference to this element and its properties
/// </summary>
public struct DiffEntryItem
{
	/// <summary>
	/// Empty diff entry item
	/// </summary>
	public static readonly DiffEntryItem Empty;

	private readonly Branch _branch;
	/// <summary>
	/// Branch this element exists in
	/// </summary>
	public Branch Branch => _branch;

	private readonly IModelObject _element;
	public IModelObject Element => _element;

	private readonly DiffState _diffState;
	/// <summary>
	/// The diff state of this item. For <see cref="AlraNex.DiffAndMerge.DataContracts.Model.Branches.Branch.A"/> and <see cref="AlraNex.DiffAndMerge.DataContracts.Model.Branches.Branch.B"/> this is in relation to the base branch.
	/// For branch Base the value is <see cref="DiffState.Unmodified"/>
	/// </summary>
	public DiffState DiffState => _diffState;

	private readonly ImmutableDictionary<PropertyIdentifier, DiffState> _properties;
	/// <summary>
	/// Dictionary containing the properties defined for this entry's element as well as the respective diff states in relation to <see cref="DiffState"/>
	/// </summary>
	public ImmutableDictionary<PropertyIdentifier, DiffState> Properties { get => _properties; }

	/// <summary>
	/// A null properties argument becomes an empty dictionary, so items built here never have null
	/// Properties. The default value, such as Empty, still has null Properties.
	/// </summary>
	public DiffEntryItem(Branch branch, IModelObject element, DiffState diffState = DiffState.Unmodified, ImmutableDictionary<PropertyIdentifier, DiffState> properties = null)
	{
		_branch = branch;
		_element = element;
		_diffState = diffState;
		if (properties == null)
		{
			_properties = ImmutableDictionary<PropertyIdentifier, DiffState>.Empty;
		}
		else
		{
			_properties = properties;
		}
	}

	public DiffEntryItem AddProperty(PropertyIdentifier id, DiffState value)
	{
		// States recorded for the same property combine by bitwise OR, so flags added earlier are
		// kept.
		if (_properties.TryGetValue(id, out DiffState old))
		{
			value |= old;
		}

		// The struct is immutable; callers must keep the returned copy, since this instance is
		// left unchanged.
		return new DiffEntryItem(Branch, this.Element, this.DiffState, _properties.SetItem(id, value));
	}

	public DiffEntryItem WithDiffState(DiffState diffState)
	{
		// Returns this same value when the state already matches, so no new item is built.
		if (_diffState == diffState)
		{
			return this;
		}

		return new DiffEntryItem(_branch, _element, diffState, _properties);
	}

	/// <summary>
	/// Compares properties pair by pair in sequence, while Equals compares the dictionary
	/// references. The two can disagree for equal contents held in different dictionaries.
	/// </summary>
	public static bool operator ==(DiffEntryItem a, DiffEntryItem b)
	{
		return a.Branch == b.Branch && a.DiffState == b.DiffState && a.Element == b.Element
			&& (object.ReferenceEquals(a.Properties, b.Properties) || (a.Properties != null && b.Properties != null && a.Properties.SequenceEqual(b.Properties)));
	}

	public static bool operator !=(DiffEntryItem a, DiffEntryItem b)
	{
		return !(a == b);
	}

	public bool Equals(DiffEntryItem other)
	{
		return _branch == other._branch
			&& object.Equals(_element, other._element)
			&& _diffState == other._diffState
			&& object.Equals(_properties, other._properties);
	}

	public override bool Equals(object? obj)
	{
		if (obj is null)
			return false;

		return obj is DiffEntryItem other && Equals(other);
	}

	public override int GetHashCode()
	{
		// Mixes branch, element, diff state and the properties reference with the multiply-by-397
		// and XOR scheme. This matches Equals rather than ==.
		return ((((int)_branch * 397) ^ (_element?.GetHashCode() ?? 0)) * 397 ^ (int)_diffState) * 397 ^
					(_properties != null ? _properties.GetHashCode() : 0);
	}
}
