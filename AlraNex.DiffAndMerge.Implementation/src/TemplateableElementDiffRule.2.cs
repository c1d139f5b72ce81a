using System.Collections.Generic;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2.Templates;
using Microsoft.Extensions.Logging;

/// <summary>
/// The TemplateableElementDiffRule class.
/// </summary>
internal class TemplateableElementDiffRule : AbstractDiffRule<IMyTemplateableElement>
{
	/// <summary>
	/// Logger factory is forwarded to the base rule; no other state is held.
	/// </summary>
	public TemplateableElementDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
	{
	}
	/// <summary>
	/// Diff imytemplateableelement item.
	/// </summary>
	/// <param name="item">The diff entry item.</param>
	/// <param name="lhs">The left IMyTemplateableElement.</param>
	/// <param name="rhs">The right IMyTemplateableElement.</param>
	/// <param name="info">The information entry collection.</param>
	/// <returns>The DiffEntryItem.</returns>
	public override DiffEntryItem Diff(DiffEntryItem item, IMyTemplateableElement lhs, IMyTemplateableElement rhs, ICollection<InformationEntry> info)
	{
		// TemplateBindings is a collection and uses the enumerable check, while TemplateSignature
		// below is a single reference and uses the single-property check.
		item = CheckPropertySaveEnumerableIMyNamedElement(item, nameof(IMyTemplateableElement.TemplateBindings), lhs, rhs, p => p.TemplateBindings, info);
		// Takes the item returned by the bindings check, so the result reflects both comparisons.
		item = CheckPropertySave(item, nameof(IMyTemplateableElement.TemplateSignature), lhs, rhs, p => p.TemplateSignature, info);
		return item;
	}
}
