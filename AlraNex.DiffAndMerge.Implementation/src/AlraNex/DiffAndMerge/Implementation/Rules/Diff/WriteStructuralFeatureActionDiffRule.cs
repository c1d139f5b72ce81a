namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff
{
	using System.Collections.Generic;
	using global::AlraNex.DiffAndMerge.DataContracts.Model;
	using MelteBex.DataModels.MyUml.Uml2.Activity;
	using MelteBex.DataModels.MyUml.Uml2.Actions;
	using MelteBex.WeltaTro.Contracts;
	using Microsoft.Extensions.Logging;

	/// <summary>
	/// The diff rule for write structural feature action.
	/// </summary>
	internal class WriteStructuralFeatureActionDiffRule : AbstractDiffRule<IMyWriteStructuralFeatureAction>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="WriteStructuralFeatureActionDiffRule"/> class.
		/// </summary>
		/// <param name="loggerFactory">The logger factory to use logging.</param>
		public WriteStructuralFeatureActionDiffRule(ILoggerFactory loggerFactory)
			: base(loggerFactory)
		{
		}

		/// <inheritdoc/>
		public override DiffEntryItem Diff(
			DiffEntryItem diffEntryItem,
			IMyWriteStructuralFeatureAction left,
			IMyWriteStructuralFeatureAction right,
			ICollection<InformationEntry> informationEntries)
		{
			// Each check is given the item returned by the previous one, so differences for the
			// result pin and the value pin build up on the same entry. Calling a check on the
			// original item instead would lose the earlier result.
			diffEntryItem = this.CheckPropertySave<IMyOutputPin>(diffEntryItem, "Result", left, right, s => s.Result, informationEntries);
			// The value pin is compared after the result pin, using the item that already holds
			// any result difference.
			diffEntryItem = this.CheckPropertySave<IMyInputPin>(diffEntryItem, "Value", left, right, s => s.Value, informationEntries);
			return diffEntryItem;
		}
	}
}
