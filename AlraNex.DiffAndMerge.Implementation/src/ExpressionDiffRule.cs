/*
 * Sets up how expressions are compared by registering the Symbol string and the Operands sequence
 * of model objects.
 */
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;
using Microsoft.Extensions.Logging;

using System;

internal class ExpressionDiffRule : AbstractDiffRule<IMyExpression>
{
  public ExpressionDiffRule(ILoggerFactory loggerFactory)
    : base(loggerFactory)
  {
    AddPropertyDiff("Symbol", (System.Func<MelteBex.DataModels.MyUml.Uml2.CommonBehaviors.IMyExpression, string>)(expression => expression.Symbol));
    // Operands is registered as an IEnumerable with the trailing false argument, as are the other
    // sequence registrations in these rules.
    AddPropertyDiff("Operands", (System.Func<MelteBex.DataModels.MyUml.Uml2.CommonBehaviors.IMyExpression, System.Collections.Generic.IEnumerable<MelteBex.DataModels.WeltaTro.MetaData.IModelObject>>)(expression => expression.Operands), false);
  }
}
