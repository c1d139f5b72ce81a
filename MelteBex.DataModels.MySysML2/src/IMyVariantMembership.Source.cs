using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
using System;

namespace MelteBex.DataModels.MySysML2
{
	/// <summary>
	/// OwnedVariantUsage has bounds 1..1, so every variant membership must own exactly one Usage.
	/// The property is read through the stored "OwnedMemberElement" attribute.
	/// </summary>
	public interface IMyVariantMembership : IMyOwningMembership, IMyMembership, IMyRelationship, IMySysMLElement, IModelObject
	{
    #region Properties
    /// <summary>
    /// Returns the Usage of the VariantMembership within the nearest enclosing variation Usage of the owning membership of this Usage.
    /// </summary>
	[Constraint(LowerBound = 1, UpperBound = 1, IsDerived = true)]
    [Implementation(ImplementationType.Attribute, "OwnedMemberElement")]
	public IMyUsage OwnedVariantUsage { get; }
    #endregion Properties
	}
}
