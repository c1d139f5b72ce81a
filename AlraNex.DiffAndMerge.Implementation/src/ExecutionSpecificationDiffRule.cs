/*
 * Sets up how execution specifications are compared by registering their Start and Finish
 * references, each typed as IModelObject.
 */
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2.Interactions;
using Microsoft.Extensions.Logging;

using System;

internal sealed class ExecutionSpecificationDiffRule : AbstractDiffRule<IMyExecutionSpecification>
{
  public ExecutionSpecificationDiffRule(ILoggerFactory loggerFactory)
    : base(loggerFactory)
  {
    // Start and Finish are registered as separate properties, so each end is compared under its
    // own name and independently of the other.
    AddPropertyDiff("Start", (System.Func<MelteBex.DataModels.MyUml.Uml2.Interactions.IMyExecutionSpecification, MelteBex.DataModels.WeltaTro.MetaData.IModelObject>)(specification => specification.Start));
    AddPropertyDiff("Finish", (System.Func<MelteBex.DataModels.MyUml.Uml2.Interactions.IMyExecutionSpecification, MelteBex.DataModels.WeltaTro.MetaData.IModelObject>)(specification => specification.Finish));
  }
}
