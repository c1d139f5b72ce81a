/*
 * Sets up how durations are compared: Observations is registered as a sequence of model objects,
 * and Expression as a single model-object reference.
 */
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;
using Microsoft.Extensions.Logging;

using System;

internal sealed class DurationDiffRule : AbstractDiffRule<IMyDuration>
{
  public DurationDiffRule(ILoggerFactory loggerFactory)
    : base(loggerFactory)
  {
    // Observations is the only sequence registered here, and it passes false as a trailing
    // argument, like the other IEnumerable registrations.
    AddPropertyDiff("Observations", (System.Func<MelteBex.DataModels.MyUml.Uml2.CommonBehaviors.IMyDuration, System.Collections.Generic.IEnumerable<MelteBex.DataModels.WeltaTro.MetaData.IModelObject>>)(duration => duration.Observations), false);
    AddPropertyDiff("Expression", (System.Func<MelteBex.DataModels.MyUml.Uml2.CommonBehaviors.IMyDuration, MelteBex.DataModels.WeltaTro.MetaData.IModelObject>)(duration => duration.Expression));
  }
}
