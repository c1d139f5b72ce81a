/*
 * Sets up how extend relationships are compared. ExtendedCase and Extension are registered as
 * single IModelObject references, and ExtensionLocations as a sequence.
 */
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.Uml2.UseCase;
using Microsoft.Extensions.Logging;

using System;

internal sealed class ExtendDiffRule : AbstractDiffRule<IMyExtend>
{
  public ExtendDiffRule(ILoggerFactory loggerFactory)
    : base(loggerFactory)
  {
    AddPropertyDiff("ExtendedCase", (System.Func<MelteBex.DataModels.MyUml.Uml2.UseCase.IMyExtend, MelteBex.DataModels.WeltaTro.MetaData.IModelObject>)(extend => extend.ExtendedCase));
    AddPropertyDiff("Extension", (System.Func<MelteBex.DataModels.MyUml.Uml2.UseCase.IMyExtend, MelteBex.DataModels.WeltaTro.MetaData.IModelObject>)(extend => extend.Extension));
    // ExtensionLocations is the only sequence in this rule and passes false as a trailing
    // argument, matching the other IEnumerable registrations.
    AddPropertyDiff("ExtensionLocations", (System.Func<MelteBex.DataModels.MyUml.Uml2.UseCase.IMyExtend, System.Collections.Generic.IEnumerable<MelteBex.DataModels.WeltaTro.MetaData.IModelObject>>)(extend => extend.ExtensionLocations), false);
  }
}
