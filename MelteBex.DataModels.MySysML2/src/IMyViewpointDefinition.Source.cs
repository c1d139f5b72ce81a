using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
using System.Collections.Generic;

namespace MelteBex.DataModels.MySysML2
{
	/// <summary>
	/// ViewpointStakeholder is an unbounded derived collection of part Usages. An empty result
	/// means no stakeholders are identified for this viewpoint Definition.
	/// </summary>
	public interface IMyViewpointDefinition : IMyRequirementDefinition, IMyConstraintDefinition, IMyOccurrenceDefinition, IMyDefinition, IMyClassifier, IMyType, IMyNamespace, IMySysMLElement, IModelObject, IMyClass, IMyPredicate, IMyFunction, IMyBehavior
	{
    #region Properties
    /// <summary>
    /// Gets all the part Usages that are the stakeholders of this viewpoint Definition.
    /// </summary>
	[Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsDerived = true)]
	public IEnumerable<IMyPartUsage> ViewpointStakeholder { get; }
    #endregion Properties
	}
}
