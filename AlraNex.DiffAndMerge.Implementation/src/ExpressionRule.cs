/*
 * Compares two expressions on Symbol, a string, and on Operands, both through CheckPropertySave.
 * The entry from the first check is passed into the second.
 */
using System.Collections.Generic;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using Microsoft.Extensions.Logging;
using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;

class ExpressionRule : AbstractDiffRule<IMyExpression>
{
    public ExpressionRule(ILoggerFactory loggerFactory) : base(loggerFactory)
    {
    }

    public override DiffEntryItem Diff(DiffEntryItem diffEntry, IMyExpression baseVal, IMyExpression changedVal, ICollection<InformationEntry> messages)
	{
		diffEntry = CheckPropertySave<string>(diffEntry, "Symbol", baseVal, changedVal, x => x.Symbol, messages);

		// The explicit type argument makes this check read Operands from each side as an
		// IMyValueSpecification.
		diffEntry = CheckPropertySave<IMyValueSpecification>(diffEntry, "Operands", baseVal, changedVal, x => x.Operands, messages);
		return diffEntry;
	}

}
