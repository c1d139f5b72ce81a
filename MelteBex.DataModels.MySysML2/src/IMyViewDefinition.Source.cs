using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
using System.Collections.Generic;
using System;

namespace MelteBex.DataModels.MySysML2
{
	/// <summary>
	/// All four members are derived and name no stored attribute. ViewRendering is optional,
	/// allowing at most one rendering, and may be absent. View, SatisfiedViewpoint and
	/// ViewCondition are unbounded and may be empty. ViewCondition expressions also select what
	/// nested view Usages expose.
	/// </summary>
	public interface IMyViewDefinition : IMyPartDefinition, IMyItemDefinition, IMyStructure, IMyClass, IMyClassifier, IMyType, IMyNamespace, IMySysMLElement, IModelObject, IMyOccurrenceDefinition, IMyDefinition
	{
    #region Properties
    /// <summary>
    /// Gets all the view Usages in the body of this view Definition. This definition is the type of one of the view Usages.
    /// </summary>
	[Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsDerived = true)]
	public IEnumerable<IMyViewUsage> View { get; }

    /// <summary>
    /// Gets all the viewpoints satisfied in the body of this view Definition. This definition is the type of all the satisfied viewpoint Usages.
    /// </summary>
	[Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsDerived = true)]
	public IEnumerable<IMyViewpointUsage> SatisfiedViewpoint { get; }

    /// <summary>
    /// Gets a rendering for this view Definition if one is specified (and inherited).
    /// </summary>
	[Constraint(LowerBound = 0, UpperBound = 1, IsDerived = true)]
	public IMyRenderingUsage ViewRendering { get; }

    /// <summary>
    /// Gets all the Boolean expressions defined within this view Definition that select the elements to be exposed by any Usage of the view, including nested View Usages.
    /// </summary>
	[Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsDerived = true)]
	public IEnumerable<IMyExpression> ViewCondition { get; }
    #endregion Properties
	}
}
