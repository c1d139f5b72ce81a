namespace AlraNex.DiffAndMerge.Implementation.Rules.Diff
{
	using System.Collections.Generic;
	using global::AlraNex.DiffAndMerge.DataContracts.Model;
	using MelteBex.DataModels.MyUml.Uml2.Activity;
	using MelteBex.DataModels.MyUml.Uml2.Actions;
	using MelteBex.WeltaTro.Contracts;
	using Microsoft.Extensions.Logging;

	/// <summary>
	/// The diff rule for a variable action.
	/// </summary>
	internal class VariableActionDiffRule : AbstractDiffRule<IMyVariableAction>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="VariableActionDiffRule"/> class.
		/// </summary>
		/// <param name="loggerFactory">The logger factory to use logging.</param>
		public VariableActionDiffRule(ILoggerFactory loggerFactory)
			: base(loggerFactory)
		{
		}

		/// <inheritdoc/>
		public override DiffEntryItem Diff(
			DiffEntryItem diffEntryItem,
			IMyVariableAction left,
			IMyVariableAction right,
			ICollection<InformationEntry> informationEntries)
		{
			// Only the referenced variable is compared here; CheckPropertySave is shown with no
			// other property of the action. The item it returns is assigned back so that any
			// difference it records is carried out to the caller.
			diffEntryItem = this.CheckPropertySave<IMyVariable>(diffEntryItem, "Variable", left, right, v => v.Variable, informationEntries);
			return diffEntryItem;
		}
	}
}
