using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
using System.Collections.Generic;
using System;

namespace MelteBex.DataModels.MySysML2
{
	/// <summary>
	/// ViewDefinition and ViewRendering are optional single values. ExposedElement is typed as the
	/// broad IMySysMLElement, so it may hold any element kind. IncludeAsExposed decides membership
	/// for one element, and ViewCondition supplies the selecting expressions.
	/// </summary>
	public interface IMyViewUsage : IMyPartUsage, IMyItemUsage, IMyOccurrenceUsage, IMyUsage, IMyFeature, IMyType, IMyNamespace, IMySysMLElement, IModelObject
	{
    #region Properties
    /// <summary>
    /// Gets the ViewDefinition of this ViewUsage if the type of the ViewUsage is a ViewDefinition.
    /// </summary>
	[Constraint(LowerBound = 0, UpperBound = 1, IsDerived = true)]
	public IMyViewDefinition ViewDefinition { get; }

    /// <summary>
    /// Gets all the viewpoints satisfied in the body of this view Usage.
    /// </summary>
	[Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsDerived = true)]
	public IEnumerable<IMyViewpointUsage> SatisfiedViewpoint { get; }

    /// <summary>
    /// Gets all the elements that are exposed to the view by queries in any enclosed view Usages.
    /// </summary>
	[Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsDerived = true)]
	public IEnumerable<IMySysMLElement> ExposedElement { get; }

    /// <summary>
    /// Gets a rendering for this view Usage if one is specified (and inherited).
    /// </summary>
	[Constraint(LowerBound = 0, UpperBound = 1, IsDerived = true)]
	public IMyRenderingUsage ViewRendering { get; }

    /// <summary>
    /// Gets all the Boolean expressions that select the elements to be exposed by this view Usage.
    /// </summary>
	[Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsDerived = true)]
	public IEnumerable<IMyExpression> ViewCondition { get; }

    /// <summary>
    /// Determines whether the given element should be included as exposed in this view.
    /// </summary>
	public bool IncludeAsExposed(IMySysMLElement Element);
    #endregion Properties
	}
}
