/*
 * Sets up how duration intervals are compared by registering the Min and Max bounds as two
 * separate properties. Each bound is selected as an IModelObject reference through an explicitly
 * cast Func, so each is compared under its own name.
 */
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;
using Microsoft.Extensions.Logging;

using System;

internal sealed class DurationIntervalDiffRule : AbstractDiffRule<IMyDurationInterval>
{
  public DurationIntervalDiffRule(ILoggerFactory loggerFactory)
    : base(loggerFactory)
  {
    AddPropertyDiff("Min", (System.Func<MelteBex.DataModels.MyUml.Uml2.CommonBehaviors.IMyDurationInterval, MelteBex.DataModels.WeltaTro.MetaData.IModelObject>)(interval => interval.Min));
    AddPropertyDiff("Max", (System.Func<MelteBex.DataModels.MyUml.Uml2.CommonBehaviors.IMyDurationInterval, MelteBex.DataModels.WeltaTro.MetaData.IModelObject>)(interval => interval.Max));
  }
}
