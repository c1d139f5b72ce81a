/*
 * Sets up how duration observations are compared as two pairs, each a boolean flag registered next
 * to an event reference: First with FirstEvent, and Second with SecondEvent.
 */
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;
using Microsoft.Extensions.Logging;

using System;

internal sealed class DurationObservationDiffRule : AbstractDiffRule<IMyDurationObservation>
{
  public DurationObservationDiffRule(ILoggerFactory loggerFactory)
    : base(loggerFactory)
  {
    // The bool cast here and the IModelObject cast on the next line give different delegate result
    // types to properties registered side by side. Each cast must match the property's type for
    // the lambda to convert.
    AddPropertyDiff("First", (System.Func<MelteBex.DataModels.MyUml.Uml2.CommonBehaviors.IMyDurationObservation, bool>)(observation => observation.First));
    AddPropertyDiff("FirstEvent", (System.Func<MelteBex.DataModels.MyUml.Uml2.CommonBehaviors.IMyDurationObservation, MelteBex.DataModels.WeltaTro.MetaData.IModelObject>)(observation => observation.FirstEvent));
    AddPropertyDiff("Second", (System.Func<MelteBex.DataModels.MyUml.Uml2.CommonBehaviors.IMyDurationObservation, bool>)(observation => observation.Second));
    AddPropertyDiff("SecondEvent", (System.Func<MelteBex.DataModels.MyUml.Uml2.CommonBehaviors.IMyDurationObservation, MelteBex.DataModels.WeltaTro.MetaData.IModelObject>)(observation => observation.SecondEvent));
  }
}
