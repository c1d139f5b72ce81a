using System.Collections.Generic;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2.UseCase;
using Microsoft.Extensions.Logging;

/// <summary>
/// The UseCaseDiffRule class.
/// </summary>
internal class UseCaseDiffRule : AbstractDiffRule<IMyUseCase>
{
	/// <summary>
	/// Logger factory is forwarded to the base rule unchanged.
	/// </summary>
	public UseCaseDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
	{
	}
	/// <summary>
	/// Diff imyusecase item.
	/// </summary>
	/// <param name="item">The diff entry item.</param>
	/// <param name="lhs">The left IMyUseCase.</param>
	/// <param name="rhs">The right IMyUseCase.</param>
	/// <param name="info">The information entry collection.</param>
	/// <returns>The DiffEntryItem.</returns>
	public override DiffEntryItem Diff(DiffEntryItem item, IMyUseCase lhs, IMyUseCase rhs, ICollection<InformationEntry> info)
	{
		// Both relationship lists are collections, so they use the named-element enumerable check;
		// each call takes the item returned by the one before.
		item = CheckPropertySaveEnumerableIMyNamedElement(item, nameof(IMyUseCase.ExtendRelationships), lhs, rhs, p => p.ExtendRelationships, info);
		// The item returned after this call is what the method hands back.
		item = CheckPropertySaveEnumerableIMyNamedElement(item, nameof(IMyUseCase.IncludeRelationships), lhs, rhs, p => p.IncludeRelationships, info);
		return item;
	}
}
