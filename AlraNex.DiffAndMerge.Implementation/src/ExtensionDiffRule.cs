/*
 * Sets up how extensions are compared: OwnedEnd is ignored with a reason string, and MetaClass is
 * registered as an IModelObject reference through an explicitly cast Func delegate.
 */
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2.Profiles;
using Microsoft.Extensions.Logging;

using System;

internal sealed class ExtensionDiffRule : AbstractDiffRule<IMyExtension>
{
  public ExtensionDiffRule(ILoggerFactory loggerFactory)
    : base(loggerFactory)
  {
    IgnoreProperty("OwnedEnd", "Handled by structure");
    AddPropertyDiff("MetaClass", (System.Func<MelteBex.DataModels.MyUml.Uml2.Profiles.IMyExtension, MelteBex.DataModels.WeltaTro.MetaData.IModelObject>)(extension => extension.MetaClass));
  }
}
