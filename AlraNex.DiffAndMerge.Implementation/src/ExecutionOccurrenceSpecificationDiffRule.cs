/*
 * Sets up how execution occurrence specifications are compared. It registers a single property,
 * the Execution reference, selected as an IModelObject through an explicitly cast Func delegate,
 * and ignores no properties.
 */
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2.Interactions;
using Microsoft.Extensions.Logging;

using System;

internal sealed class ExecutionOccurrenceSpecificationDiffRule : AbstractDiffRule<IMyExecutionOccurrenceSpecification>
{
  public ExecutionOccurrenceSpecificationDiffRule(ILoggerFactory loggerFactory)
    : base(loggerFactory)
  {
    AddPropertyDiff("Execution", (System.Func<MelteBex.DataModels.MyUml.Uml2.Interactions.IMyExecutionOccurrenceSpecification, MelteBex.DataModels.WeltaTro.MetaData.IModelObject>)(specification => specification.Execution));
  }
}
