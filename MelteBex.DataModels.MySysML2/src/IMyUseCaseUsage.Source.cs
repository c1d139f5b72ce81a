using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
using System.Collections.Generic;

namespace MelteBex.DataModels.MySysML2
{
	/// <summary>
	/// UseCaseDefinition narrows the inherited Usage typing to a UseCaseDefinition and is optional,
	/// so it is absent when the type is of another kind. IncludedUseCase comes from the defining
	/// use case Definition.
	/// </summary>
	public interface IMyUseCaseUsage : IMyCaseUsage, IMyCalculationUsage, IMyExpression, IMyStep, IMyFeature, IMyType, IMyNamespace, IMySysMLElement, IModelObject, IMyActionUsage, IMyOccurrenceUsage, IMyUsage
	{
    #region Properties
    /// <summary>
    /// Gets the UseCaseDefinition of this UseCaseUsage if the type of the UseCaseUsage is a UseCaseDefinition.
    /// </summary>
	[Constraint(LowerBound = 0, UpperBound = 1, IsDerived = true)]
	public IMyUseCaseDefinition UseCaseDefinition { get; }

    /// <summary>
    /// Gets the case Usages in the body of the use case Definition under which this use case Usage has been defined.
    /// </summary>
	[Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsDerived = true)]
	public IEnumerable<IMyUseCaseUsage> IncludedUseCase { get; }
    #endregion Properties
	}
}
