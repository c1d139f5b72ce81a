using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
using System.Collections.Generic;

namespace MelteBex.DataModels.MySysML2
{
	/// <summary>
	/// ViewpointDefinition is optional and present only when the Usage is typed by a
	/// ViewpointDefinition. ViewpointStakeholder is unbounded and names no stored attribute.
	/// </summary>
	public interface IMyViewpointUsage : IMyRequirementUsage, IMyConstraintUsage, IMyBooleanExpression, IMyExpression, IMyStep, IMyFeature, IMyType, IMyNamespace, IMySysMLElement, IModelObject, IMyOccurrenceUsage, IMyUsage
	{
    #region Properties
    /// <summary>
    /// Gets the ViewpointDefinition of this ViewpointUsage if the type of the ViewpointUsage is a ViewpointDefinition.
    /// </summary>
	[Constraint(LowerBound = 0, UpperBound = 1, IsDerived = true)]
	public IMyViewpointDefinition ViewpointDefinition { get; }

    /// <summary>
    /// Gets all the part Usages that are the stakeholders for this viewpoint Usage.
    /// </summary>
	[Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsDerived = true)]
	public IEnumerable<IMyPartUsage> ViewpointStakeholder { get; }
    #endregion Properties
	}
}
