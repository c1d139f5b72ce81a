using System.Collections.Generic;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2.Templates;
using Microsoft.Extensions.Logging;

/// <summary>
/// The TemplateSignatureDiffRule class.
/// </summary>
internal class TemplateSignatureDiffRule : AbstractDiffRule<IMyTemplateSignature>
{
	/// <summary>
	/// Logger factory is forwarded to the base rule unchanged.
	/// </summary>
	public TemplateSignatureDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
	{
	}
	/// <summary>
	/// Diff imytemplatesignature item.
	/// </summary>
	/// <param name="item">The diff entry item.</param>
	/// <param name="lhs">The left IMyTemplateSignature.</param>
	/// <param name="rhs">The right IMyTemplateSignature.</param>
	/// <param name="info">The information entry collection.</param>
	/// <returns>The DiffEntryItem.</returns>
	public override DiffEntryItem Diff(DiffEntryItem item, IMyTemplateSignature lhs, IMyTemplateSignature rhs, ICollection<InformationEntry> info)
	{
		// Only the TemplatableElement reference is compared; the other signature members are not
		// checked by this rule, and the reassigned item is what gets returned.
		item = CheckPropertySave(item, nameof(IMyTemplateSignature.TemplatableElement), lhs, rhs, p => p.TemplatableElement, info);
		return item;
	}
}
