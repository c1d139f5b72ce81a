/*
 * Configures diffing for IMyStructuralFeatureAction: the constructor forwards the logger factory
 * to the base, then registers named getters for Object and StructuralFeature with AddPropertyDiff.
 */
using System;
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using Microsoft.Extensions.Logging;
using MelteBex.DataModels.MyUml.Uml2.Actions;

internal class StructuralFeatureActionDiffRule : AbstractDiffRule<IMyStructuralFeatureAction>
{
    public StructuralFeatureActionDiffRule(ILoggerFactory loggerFactory)
        : base(loggerFactory)
    {
        AddPropertyDiff("Object", obj => obj.Object);
        AddPropertyDiff("StructuralFeature", obj => obj.StructuralFeature);
    }
}
