/*
 * Compares two graph nodes of a diagram on eight properties: the four bounds Bottom, Left, Right
 * and Top, the hyperlink text, the hyperlinked element, the image and the z-order. All of them go
 * through the generic single-value helper. The DiffEntryItem is threaded from each check into the
 * next, and the last one is returned. DiagramDiffRule creates this rule for its GraphNodes
 * collection.
 */
using System;
using System.Collections.Generic;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.Implementation.Rules.Diff;
using MelteBex.DataModels.MyUml.DiagramInterchange;
using MelteBex.WeltaTro.Common.Contracts.Diagnostics.BuildingBlocks;
using MelteBex.WeltaTro.Contracts;
using Microsoft.Extensions.Logging;

internal class GraphNodeDiffRule : AbstractDiffRule<IMyGraphNode>
{
    public GraphNodeDiffRule(ILoggerFactory loggerFactory) : base(loggerFactory)
    {
    }

    public override DiffEntryItem Diff(DiffEntryItem matchResult, IMyGraphNode baseInstance, IMyGraphNode compareInstance, ICollection<InformationEntry> infoEntries)
    {
        #region CodePatterns.ml::RuleMapping_CheckProperty_Paste(Property=Bottom, ValueType=long)

        // Each bound is checked on its own. A node shifted right by 10 with unchanged size, for
        // example Left 20 to 30 and Right 120 to 130, differs in both Left and Right, while Bottom
        // and Top stay equal.
        matchResult = CheckPropertySave<long>(matchResult, "Bottom", baseInstance, compareInstance, i => i.Bottom, infoEntries);

        #endregion CodePatterns.ml::RuleMapping_CheckProperty_Paste(Property=Bottom, ValueType=long)
        #region CodePatterns.ml::RuleMapping_CheckProperty_Paste(Property=Left, ValueType=long)

        matchResult = CheckPropertySave<long>(matchResult, "Left", baseInstance, compareInstance, i => i.Left, infoEntries);

        #endregion CodePatterns.ml::RuleMapping_CheckProperty_Paste(Property=Left, ValueType=long)
        #region CodePatterns.ml::RuleMapping_CheckProperty_Paste(Property=Right, ValueType=long)

        matchResult = CheckPropertySave<long>(matchResult, "Right", baseInstance, compareInstance, i => i.Right, infoEntries);

        #endregion CodePatterns.ml::RuleMapping_CheckProperty_Paste(Property=Right, ValueType=long)
        #region CodePatterns.ml::RuleMapping_CheckProperty_Paste(Property=Top, ValueType=long)

        matchResult = CheckPropertySave<long>(matchResult, "Top", baseInstance, compareInstance, i => i.Top, infoEntries);

        #endregion CodePatterns.ml::RuleMapping_CheckProperty_Paste(Property=Top, ValueType=long)
        #region CodePatterns.ml::RuleMapping_CheckProperty_Paste(Property=Hyperlink, ValueType=string)

        // Hyperlink as text and HyperlinkedElement as a model reference are two separate checks,
        // so a node can differ in one while the other stays equal.
        matchResult = CheckPropertySave<string>(matchResult, "Hyperlink", baseInstance, compareInstance, i => i.Hyperlink, infoEntries);

        #endregion CodePatterns.ml::RuleMapping_CheckProperty_Paste(Property=Hyperlink, ValueType=string)
        #region CodePatterns.ml::RuleMapping_CheckProperty_Paste(Property=HyperlinkedElement, ValueType=IMyNamedElement)

        matchResult = CheckPropertySave<MelteBex.DataModels.MyUml.Uml2.Classes.IMyNamedElement>(matchResult, "HyperlinkedElement", baseInstance, compareInstance, i => i.HyperlinkedElement, infoEntries);

        #endregion CodePatterns.ml::RuleMapping_CheckProperty_Paste(Property=HyperlinkedElement, ValueType=IMyNamedElement)
        #region CodePatterns.ml::RuleMapping_CheckProperty_Paste(Property=Image, ValueType=IMyClass)

        // Image is typed as IMyClass and, like IMyNamedElement above, is written with its full
        // namespace because that namespace is not imported here.
        matchResult = CheckPropertySave<MelteBex.DataModels.MyUml.Uml2.Classes.IMyClass>(matchResult, "Image", baseInstance, compareInstance, i => i.Image, infoEntries);

        #endregion CodePatterns.ml::RuleMapping_CheckProperty_Paste(Property=Image, ValueType=IMyClass)
        #region CodePatterns.ml::RuleMapping_CheckProperty_Paste(Property=ZOrder, ValueType=long)

        // ZOrder is the last check, so the item it returns is the rule's result.
        matchResult = CheckPropertySave<long>(matchResult, "ZOrder", baseInstance, compareInstance, i => i.ZOrder, infoEntries);

        #endregion CodePatterns.ml::RuleMapping_CheckProperty_Paste(Property=ZOrder, ValueType=long)

        return matchResult;
    }
}
