using System.Collections.Generic;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2.Templates;
using Microsoft.Extensions.Logging;

/// <summary>
/// The TemplateParameterSubstitutionDiffRule class.
/// </summary>
internal class TemplateParameterSubstitutionDiffRule : AbstractDiffRule<IMyTemplateParameterSubstitution>
{
	/// <summary>
	/// Logger factory is forwarded to the base rule; this rule keeps no fields.
	/// </summary>
	public TemplateParameterSubstitutionDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
	{
	}
	/// <summary>
	/// Diff imytemplateparametersubstitution item.
	/// </summary>
	/// <param name="item">The diff entry item.</param>
	/// <param name="lhs">The left IMyTemplateParameterSubstitution.</param>
	/// <param name="rhs">The right IMyTemplateParameterSubstitution.</param>
	/// <param name="info">The information entry collection.</param>
	/// <returns>The DiffEntryItem.</returns>
	public override DiffEntryItem Diff(DiffEntryItem item, IMyTemplateParameterSubstitution lhs, IMyTemplateParameterSubstitution rhs, ICollection<InformationEntry> info)
	{
		// Actual, Formal and the owning TemplateBinding are each single references compared on
		// both sides; each check is chained through the returned item.
		item = CheckPropertySave(item, nameof(IMyTemplateParameterSubstitution.Actual), lhs, rhs, p => p.Actual, info);
		item = CheckPropertySave(item, nameof(IMyTemplateParameterSubstitution.Formal), lhs, rhs, p => p.Formal, info);
		// The item returned by this last call is the method's result, so any further check must be
		// inserted before the return and reassign item the same way.
		item = CheckPropertySave(item, nameof(IMyTemplateParameterSubstitution.TemplateBinding), lhs, rhs, p => p.TemplateBinding, info);
		return item;
	}
}
