/*
 * Sets up how expansion regions are compared: Mode is registered through a lambda without an
 * explicit Func cast, while InputElements and OutputElements are ignored.
 */
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2.Activity;
using Microsoft.Extensions.Logging;

using System;

internal class ExpansionRegionDiffRule : AbstractDiffRule<IMyExpansionRegion>
{
  public ExpansionRegionDiffRule(ILoggerFactory loggerFactory)
    : base(loggerFactory)
  {
    AddPropertyDiff("Mode", region => region.Mode);
    IgnoreProperty("InputElements", "Handled by structure");
    IgnoreProperty("OutputElements", "Handled by structure");
  }
}
