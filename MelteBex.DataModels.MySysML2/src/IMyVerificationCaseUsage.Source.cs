using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.DataModels.MyUml.MetaData.ReflectionAttributes;
using System.Collections.Generic;

namespace MelteBex.DataModels.MySysML2
{
	/// <summary>
	/// VerificationCaseDefinition is optional and is absent when the Usage is typed by anything
	/// other than a VerificationCaseDefinition. VerifiedRequirement holds the requirement Usages
	/// verified by this Usage.
	/// </summary>
	public interface IMyVerificationCaseUsage : IMyCaseUsage, IMyCalculationUsage, IMyExpression, IMyStep, IMyFeature, IMyType, IMyNamespace, IMySysMLElement, IModelObject, IMyActionUsage, IMyOccurrenceUsage, IMyUsage
	{
    #region Properties
    /// <summary>
    /// Gets the VerificationCaseDefinition of this VerificationCaseUsage if the type of the VerificationCaseUsage is a VerificationCaseDefinition.
    /// </summary>
	[Constraint(LowerBound = 0, UpperBound = 1, IsDerived = true)]
	public IMyVerificationCaseDefinition VerificationCaseDefinition { get; }

    /// <summary>
    /// Gets all the requirement Usages that are verified by this verification case Usage.
    /// </summary>
	[Constraint(LowerBound = 0, UpperBound = uint.MaxValue, IsDerived = true)]
	public IEnumerable<IMyRequirementUsage> VerifiedRequirement { get; }
    #endregion Properties
	}
}
