/*
 * Sets up how enumeration literals are compared by registering two references, Enumeration and
 * Classifier. Both are selected as IModelObject values through explicitly cast Func delegates and
 * registered as separate named properties.
 */
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using Microsoft.Extensions.Logging;

using System;

internal class EnumerationLiteralDiffRule : AbstractDiffRule<IMyEnumerationLiteral>
{
  public EnumerationLiteralDiffRule(ILoggerFactory loggerFactory)
    : base(loggerFactory)
  {
    AddPropertyDiff("Enumeration", (System.Func<MelteBex.DataModels.MyUml.Uml2.Classes.IMyEnumerationLiteral, MelteBex.DataModels.WeltaTro.MetaData.IModelObject>)(literal => literal.Enumeration));
    AddPropertyDiff("Classifier", (System.Func<MelteBex.DataModels.MyUml.Uml2.Classes.IMyEnumerationLiteral, MelteBex.DataModels.WeltaTro.MetaData.IModelObject>)(literal => literal.Classifier));
  }
}
