using System.Diagnostics.CodeAnalysis;

namespace AlraNex.DiffAndMerge.DataContracts.Model;

public class Edge
{
	private MergeEntry _source;
	public MergeEntry Source
	{
		get => _source;
		set
		{
			_source = value;
		}
	}
	private MergeEntry _target;
	public MergeEntry Target
	{
		get => _target;
		set
		{
			_target = value;
		}
	}

	public Edge(MergeEntry source, MergeEntry target)
	{
		Source = source;
		Target = target;
	}

	/// <summary>
	/// Determines whether the specified object is equal to the current object.
	/// </summary>
	/// <returns>
	/// true if the specified object  is equal to the current object; otherwise, false.
	/// </returns>
	/// <param name="obj">The object to compare with the current object. </param><filterpriority>2</filterpriority>
	public override bool Equals(object? obj)
	{
		Edge? other = obj as Edge;
		if (other == null)
		{
			return false;
		}
		// MergeEntry equality is by reference, so two edges match only when they join the same
		// entry objects in the same direction. Neither endpoint may be null.
		return Source.Equals(other.Source) && Target.Equals(other.Target);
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
		// Source and Target get the same weight, so an edge and its reverse hash alike but are
		// still unequal.
		int hash = 13;
		hash = (Source.GetHashCode() * 7) + hash;
		hash = (Target.GetHashCode() * 7) + hash;
		return hash;
	}
}
