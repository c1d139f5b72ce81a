namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff
{
	using System.Collections.Generic;
	using global::AlraNex.DiffAndMerge.DataContracts.Model;
	using MelteBex.DataModels.MyUml.Uml2.Activity;
	using MelteBex.DataModels.MyUml.Uml2.Actions;
	using MelteBex.WeltaTro.Contracts;
	using Microsoft.Extensions.Logging;

	/// <summary>
	/// The diff rule for write variable action.
	/// </summary>
	internal class WriteVariableActionDiffRule : AbstractDiffRule<IMyWriteVariableAction>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="WriteVariableActionDiffRule"/> class.
		/// </summary>
		/// <param name="loggerFactory">The logger factory to use logging.</param>
		public WriteVariableActionDiffRule(ILoggerFactory loggerFactory)
			: base(loggerFactory)
		{
		}

		/// <inheritdoc/>
		public override DiffEntryItem Diff(
			DiffEntryItem diffEntryItem,
			IMyWriteVariableAction left,
			IMyWriteVariableAction right,
			ICollection<InformationEntry> informationEntries)
		{
			// Only the value pin is compared. The returned item replaces the incoming one, so the
			// difference that CheckPropertySave records reaches the caller through the return
			// value.
			diffEntryItem = this.CheckPropertySave<IMyInputPin>(diffEntryItem, "Value", left, right, w => w.Value, informationEntries);
			return diffEntryItem;
		}
	}
}
