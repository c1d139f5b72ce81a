using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
using System;

namespace MelteBex.DataModels.MySysML2
{
	/// <summary>
	/// Both renderings are required with bounds 1..1. OwnedRendering reads the stored
	/// "OwnedMemberFeature" attribute. ReferencedRendering names no attribute, so it must be
	/// derived.
	/// </summary>
	public interface IMyViewRenderingMembership : IMyFeatureMembership, IMyOwningMembership, IMyMembership, IMyRelationship, IMySysMLElement, IModelObject
	{
    #region Properties
    /// <summary>
    /// Gets the RenderingUsage that is the rendering of a view Usage.
    /// </summary>
	[Constraint(LowerBound = 1, UpperBound = 1, IsDerived = true)]
    [Implementation(ImplementationType.Attribute, "OwnedMemberFeature")]
	public IMyRenderingUsage OwnedRendering { get; }

    /// <summary>
    /// Gets the RenderingUsage that is the rendering of a view Definition.
    /// </summary>
	[Constraint(LowerBound = 1, UpperBound = 1, IsDerived = true)]
	public IMyRenderingUsage ReferencedRendering { get; }
    #endregion Properties
	}
}
