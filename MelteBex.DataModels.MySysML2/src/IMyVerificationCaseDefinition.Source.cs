using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
using System.Collections.Generic;

namespace MelteBex.DataModels.MySysML2
{
	/// <summary>
	/// VerifiedRequirement is an unbounded derived collection with no stored attribute named. An
	/// empty result means no requirement Usages are verified.
	/// </summary>
	public interface IMyVerificationCaseDefinition : IMyCaseDefinition, IMyCalculationDefinition, IMyFunction, IMyBehavior, IMyClass, IMyClassifier, IMyType, IMyNamespace, IMySysMLElement, IModelObject, IMyActionDefinition, IMyOccurrenceDefinition, IMyDefinition
	{
    #region Properties
    /// <summary>
    /// Gets all the requirement Usages that are verified by this verification case Definition.
    /// </summary>
	[Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsDerived = true)]
	public IEnumerable<IMyRequirementUsage> VerifiedRequirement { get; }
    #endregion Properties
	}
}
