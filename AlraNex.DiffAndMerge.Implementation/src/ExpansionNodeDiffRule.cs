/*
 * Sets up how expansion nodes are compared by registering the two region references, RegionAsInput
 * and RegionAsOutput, as separate IModelObject-typed properties.
 */
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2.Activity;
using Microsoft.Extensions.Logging;

using System;

internal class ExpansionNodeDiffRule : AbstractDiffRule<IMyExpansionNode>
{
  public ExpansionNodeDiffRule(ILoggerFactory loggerFactory)
    : base(loggerFactory)
  {
    // Each region reference is its own registration, so input and output regions are compared
    // independently.
    AddPropertyDiff("RegionAsInput", (System.Func<MelteBex.DataModels.MyUml.Uml2.Activity.IMyExpansionNode, MelteBex.DataModels.WeltaTro.MetaData.IModelObject>)(node => node.RegionAsInput));
    AddPropertyDiff("RegionAsOutput", (System.Func<MelteBex.DataModels.MyUml.Uml2.Activity.IMyExpansionNode, MelteBex.DataModels.WeltaTro.MetaData.IModelObject>)(node => node.RegionAsOutput));
  }
}
