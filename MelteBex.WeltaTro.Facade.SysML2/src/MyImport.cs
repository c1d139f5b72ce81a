/*
 * Represents an import relationship, whose owning namespace is the element that owns the
 * relationship, with three stored settings: visibility and the recursive and import-all flags.
 * ImportedElement is always null here, so ImportedNamespace, which casts it, is null as well.
 * ImportedMemberships ignores its exclusion list and returns an empty sequence.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelteBex.DataModels.MySysML2;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.Facade;

namespace MelteBex.WeltaTro.Facade.SysML2;


public class MyImport : MyRelationship, IMyImport
{
	///	<inheritdoc/>
	public MyImport(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
	{
	}

	///	<inheritdoc/>
	public IMyNamespace ImportedNamespace => this.ImportedElement as IMyNamespace;


	///	<inheritdoc/>
	public IMyNamespace ImportOwningNamespace => this.OwningRelatedElement as IMyNamespace;


	///	<inheritdoc/>
	public VisibilityKind Visibility
	{
		// Visibility is read without a default argument, unlike the two boolean flags below, which
		// both fall back to false.
		get => this.IntermediateObject.GetPropertyValue<VisibilityKind>("Visibility", "MelteBex.DataModels.MySysML2::VisibilityKind");
		// Each setter in this class keeps the updated object returned by AddOrUpdateProperty by
		// assigning it back to IntermediateObject.
		set => this.IntermediateObject = this.IntermediateObject.AddOrUpdateProperty("Visibility", "MelteBex.DataModels.MySysML2::VisibilityKind", value.ToInvariantString());
	}

	/// <summary>
	/// IsRecursive defaults to false when absent and is stored as an invariant string of the
	/// boolean.
	/// </summary>
	public bool IsRecursive
	{
		get => this.IntermediateObject.GetPropertyValue("IsRecursive", "System::Boolean", false);
		set => this.IntermediateObject = this.IntermediateObject.AddOrUpdateProperty("IsRecursive", "System::Boolean", value.ToInvariantString());
	}

	///	<inheritdoc/>
	public bool IsImportAll
	{
		// IsImportAll follows the same pattern: false when absent, written as an invariant string.
		get => this.IntermediateObject.GetPropertyValue("IsImportAll", "System::Boolean", false);
		set => this.IntermediateObject = this.IntermediateObject.AddOrUpdateProperty("IsImportAll", "System::Boolean", value.ToInvariantString());
	}

	///	<inheritdoc/>
	public IMySysMLElement ImportedElement => null;

	/// <summary>A plain import brings in nothing; namespace and membership imports say what they import.</summary>
	public IEnumerable<IMyMembership> ImportedMemberships(IEnumerable<IMyNamespace> Excluded) => Enumerable.Empty<IMyMembership>();


}
