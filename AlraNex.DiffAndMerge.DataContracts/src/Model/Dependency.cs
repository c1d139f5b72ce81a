/*
 * Holds one dependency: the identifier, reference constraints and group name are fixed by the
 * constructor, while Resolution can be set later.
 */
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts;

#nullable enable
namespace AlraNex.DiffAndMerge.DataContracts.Model;

/// <summary>
/// The debugger shows the identifier, then the constraints in parentheses, then the group name.
/// </summary>
[System.Diagnostics.DebuggerDisplay("{Identifier,nq} ({Constraints,nq}), {GroupName,nq}")]
public class Dependency
{
	private readonly Identifier _id;

	/// <summary>
	/// This is the only mutable member, and it stays null until a caller assigns it.
	/// </summary>
	public ResolutionEntry? Resolution { get; set; }

	public Identifier Identifier => _id;

	private readonly ReferenceConstraints _constraints;
	public ReferenceConstraints Constraints => _constraints;

	private readonly string _groupName;
	public string GroupName => _groupName;

	public Dependency(Identifier id, ReferenceConstraints constraints, string groupName)
	{
		_id = id;
		_constraints = constraints;
		_groupName = groupName;
	}
}
