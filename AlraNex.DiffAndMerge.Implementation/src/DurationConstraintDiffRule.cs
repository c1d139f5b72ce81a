/*
 * Sets up how duration constraints are compared by registering three properties with explicitly
 * typed selector delegates: two boolean flags and the Specification reference, typed as
 * IModelObject.
 */
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;
using Microsoft.Extensions.Logging;

using System;

internal class DurationConstraintDiffRule : AbstractDiffRule<IMyDurationConstraint>
{
  public DurationConstraintDiffRule(ILoggerFactory loggerFactory)
    : base(loggerFactory)
  {
    // Casting the lambda to a Func with a bool result fixes the delegate type it converts to,
    // rather than leaving that to inference.
    AddPropertyDiff("FirstEvent", (System.Func<MelteBex.DataModels.MyUml.Uml2.CommonBehaviors.IMyDurationConstraint, bool>)(constraint => constraint.FirstEvent));
    AddPropertyDiff("SecondEvent", (System.Func<MelteBex.DataModels.MyUml.Uml2.CommonBehaviors.IMyDurationConstraint, bool>)(constraint => constraint.SecondEvent));
    AddPropertyDiff("Specification", (System.Func<MelteBex.DataModels.MyUml.Uml2.CommonBehaviors.IMyDurationConstraint, MelteBex.DataModels.WeltaTro.MetaData.IModelObject>)(constraint => constraint.Specification));
  }
}
