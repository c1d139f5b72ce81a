using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
using System.Collections.Generic;

namespace MelteBex.DataModels.MySysML2
{
	/// <summary>
	/// Use case Definition. It adds only IncludedUseCase, an unbounded derived collection of use
	/// case Usages. It names no stored attribute, so the value must be computed rather than read.
	/// </summary>
	public interface IMyUseCaseDefinition : IMyCaseDefinition, IMyCalculationDefinition, IMyFunction, IMyBehavior, IMyClass, IMyClassifier, IMyType, IMyNamespace, IMySysMLElement, IModelObject, IMyActionDefinition, IMyOccurrenceDefinition, IMyDefinition
	{
    #region Properties
    /// <summary>
    /// Gets all the use case Usages in the body of this use case Definition. This definition is the type of one of the use case Usages.
    /// </summary>
	[Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsDerived = true)]
	public IEnumerable<IMyUseCaseUsage> IncludedUseCase { get; }
    #endregion Properties
	}
}
