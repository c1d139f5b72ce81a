/*
 * Converts EA database elements of several kinds into UML intermediate objects, with one override
 * per element kind. Each override reads from data.Original, data.MofProperties and related
 * collections and writes properties and tags to data.New. Some overrides replace the matching
 * entry in data.ConvertedReferences with one that carries a UML kind. The conditional-node
 * override builds new Clause objects and hands them back through data.AddToReturn. Some Pdata
 * fields on data are cleared before the shared helpers ConvertStructuredClassifier or
 * ConvertDcRoute run, and every override shown returns true.
 */
using System.Text.RegularExpressions;
using MelteBex.DataModels.EaDb;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Interactions;
using MelteBex.DataModels.MyUml.Uml2.UmlDataTypes;
using MelteBex.WeltaTro.Adapter.ReadEaDB;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.ErrorHandling;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.Converter.MyUmlAndEa.Conversion;
using MelteBex.WeltaTro.Converters;
using MelteBex.WeltaTro.ErrorHandling;
using MelteBex.WeltaTro.Extensions;
using MelteBex.WeltaTro.PluginCore;
using MelteBex.WeltaTro.Tools;


namespace MelteBex.WeltaTro.Converter.MyUmlAndEa;

public partial class ToUmlConverter : UmlTypeConverter<ToUmlConversionData>
{
    protected override bool Convert_CallBehaviorAction(ToUmlConversionData data)
    {
        // SingleOrDefault gives null when no reference has this element as its source, and throws
        // when more than one does. So at most one entry is retagged here.
        IntermediateReference? intermediateReference = data.ConvertedReferences.SingleOrDefault(value => value.Source == data.Original.Object.Identifier);
        if (intermediateReference != null)
        {
            // The entry is replaced rather than edited in place. The new reference keeps the same
            // source and target and only gains the kind "uml:CallBehaviorAction".
            data.ConvertedReferences.Remove(intermediateReference);
            data.ConvertedReferences.Add(new IntermediateReference(intermediateReference.Source, intermediateReference.Target, "uml:CallBehaviorAction"));
        }
        return true;
    }

    protected override bool Convert_CallOperationAction(ToUmlConversionData data)
    {
        // Same lookup and replacement as for call behavior actions, but the kind written is
        // "uml:CallOperationAction".
        IntermediateReference? intermediateReference = data.ConvertedReferences.SingleOrDefault(value => value.Source == data.Original.Object.Identifier);
        if (intermediateReference != null)
        {
            data.ConvertedReferences.Remove(intermediateReference);
            data.ConvertedReferences.Add(new IntermediateReference(intermediateReference.Source, intermediateReference.Target, "uml:CallOperationAction"));
        }
        return true;
    }

    protected override bool Convert_Class(ToUmlConversionData data)
    {
        // Pdata4 is cleared for every type. Pdata1 to Pdata3 are cleared only in the
        // structured-node branch, just before ConvertStructuredClassifier runs.
        data.Pdata4 = null;
        AllEaTypes type = data.Type;
        // Only StructuredNode and Class are converted here. Any other type leaves data.New
        // untouched and still reports success.
        if (type == AllEaTypes.StructuredNode)
        {
            data.New.SetTag("isActive", data.Original.GetMetaInfo("isActive"), null);
            data.Pdata1 = null;
            data.Pdata2 = null;
            data.Pdata3 = null;
            // A structured node becomes "uml:StructuredActivityNode". It gets a condition that
            // matches if any of its rules holds, and the only rule compares the element's
            // Stereotype property with "InformationFlow". Plain classes get no condition.
            ConvertStructuredClassifier(data, "uml:StructuredActivityNode", new StereotypeCondition(new StereotypeCondition.PropertyReader(data.Original.GetProperty), StereotypeCondition.MatchAny, new[] { new StereotypeRule("InformationFlow", () => data.Original.GetProperty("Stereotype", null, null), "") }));
        }
        else if (type == AllEaTypes.Class)
        {
            ConvertStructuredClassifier(data, "uml:Class", null);
        }
        return true;
    }

    protected override bool Convert_Classifier(ToUmlConversionData data)
    {
        // Flagged virtual objects return at once, so they receive none of the properties or tags
        // set below.
        if (VirtualObjects.IsFlagged(data.Original.Object.MetaInfo))
        {
            return true;
        }
        // A missing Abstract property falls back to "false" before normalization, whereas IsLeaf
        // is normalized from whatever MofProperties holds, including a null.
        data.New.SetProperty("isAbstract", ValueNormalizer.Normalize(data.Original.GetProperty("Abstract", "false", null)));
        data.New.SetProperty("isLeaf", ValueNormalizer.Normalize(data.MofProperties.GetValue("IsLeaf", null)));
        string code = data.Original.GetProperty("Code", null, null);
        if (!string.IsNullOrEmpty(code))
        {
            // Each of the three patterns works the same way. All matches in the Code text are
            // joined in order with no separator, and the tag is written only when at least one
            // match exists. For example, matches "x" and "y" give the tag value "xy".
            if (fss.Matches(code).Count > 0)
            {
                string acceptVariableSource = string.Concat(from Match m in fss.Matches(code)
                                                            select m.Value);
                data.New.SetTag("acceptVariableSourceProgCode", acceptVariableSource, null);
            }
            if (fsu.Matches(code).Count > 0)
            {
                string checkSourceExistence = string.Concat(from Match m in fsu.Matches(code)
                                                            select m.Value);
                data.New.SetTag("checkSourceExistenceProgCode", checkSourceExistence, null);
            }
            if (fst.Matches(code).Count > 0)
            {
                string ensureSourceException = string.Concat(from Match m in fst.Matches(code)
                                                             select m.Value);
                data.New.SetTag("ensureSourceExceptionProgCode", ensureSourceException, null);
            }
        }
        // Alias and t_classifier are both read with "false" as the fallback and normalized before
        // being set as tags.
        string alias = ValueNormalizer.Normalize(data.Original.GetProperty("alias", "false", null));
        data.New.SetTag("alias", alias, "false");
        string classifier = ValueNormalizer.Normalize(data.Original.GetProperty("t_classifier", "false", null));
        data.New.SetTag("classifier", classifier, "false");
        return true;
    }

    protected override bool Convert_CombinedFragment(ToUmlConversionData data)
    {
        // The meta-info text is converted with ToEnum, with StrictSequencingKind passed as the
        // default, and stored in its invariant string form.
        data.New.SetProperty("interactionOperator", data.Original.GetMetaInfo("interactionOperator").ToEnum(InteractionOperatorKind.StrictSequencingKind)
            .ToInvariantString());
        return true;
    }

    protected override bool Convert_ConditionalNode(ToUmlConversionData data)
    {
        // Both flags fall back to "false" when the MOF property is absent.
        data.New.SetProperty("isDeterminate", ValueNormalizer.Normalize(data.MofProperties.GetValue("isDeterminate", "false")));
        data.New.SetProperty("isAssured", ValueNormalizer.Normalize(data.MofProperties.GetValue("isAssured", "false")));
        foreach (IIntermediateObject ownedClause in data.OwnedClauses)
        {
            string clauseGuid = ((IReadOnlyIntermediateObject)ownedClause).GetPropertyValueEx("ea_guid", "Clause", string.Empty);
            // A clause guid that already maps to an object means the clause is claimed a second
            // time. An error is recorded against this node and the clause is skipped, so no second
            // Clause object is built for it.
            IIntermediateObject existing = GetObject((Identifier)clauseGuid);
            if (existing != null)
            {
                AddError(data.Identifier, new ClauseReferencedMultipleTimesErrorInfo(((IReadOnlyIntermediateObject)ownedClause).Identifier.Id, ErrorCode.Converter | ErrorCode.EaDb));
                continue;
            }
            ConversionObjectBuilder clause = GetNewConversionObject((Identifier)clauseGuid, AllUmlTypes.Clause);
            // The new clause is linked to the conditional node with the kind "uml:Clause".
            data.ConvertedReferences.AddReference(clause.Identifier, data.Identifier, "uml:Clause");
            XrefMatchDictionary xref = XrefHelper.ParseClauseProperty(((IReadOnlyIntermediateObject)ownedClause).GetPropertyValue("pdata", "Clause", ""));
            clause.SetProperty("name", xref.ValueByKey("name", ""));
            // Only MOF property entries whose ClauseIdMap guid equals this clause's guid are used
            // to resolve its predecessor, bodyOutput and decider links.
            List<IIntermediateObject> list = data.MofPropEntries.Where((val) => ((IReadOnlyIntermediateObject)val).GetPropertyValueEx("ea_guid", "ClauseIdMap", "") == clauseGuid).ToList();
            string predecessor = ((IReadOnlyIntermediateObject)list.FirstOrDefault((val) => ((IReadOnlyIntermediateObject)val).GetPropertyValueEx("name") == "predecessorClause")).GetPropertyValueEx("pdata", "Clause", string.Empty);
            // A predecessor reference is added only when the parsed guid is not empty.
            if ((Identifier)predecessor != Identifier.Empty)
            {
                data.ConvertedReferences.AddReference(clause.Identifier, (Identifier)predecessor, "predecessorClause");
            }
            // Each loop reads the guids of its entry and skips empty identifiers. The first three
            // loops read the "bodyOutput" entry and give its targets under the kinds bodyOutput,
            // clauseBody and test; the fourth reads the "decider" entry under the kind decider.
            foreach (Identifier target in XrefHelper.XRefDescription2Guids(((IReadOnlyIntermediateObject)list.FirstOrDefault((val) => ((IReadOnlyIntermediateObject)val).GetPropertyValueEx("name") == "bodyOutput")).GetPropertyValueEx("pdata", "Clause", string.Empty)).Where((id) => id != Identifier.Empty))
            {
                data.ConvertedReferences.AddReference(clause.Identifier, target, "bodyOutput");
            }
            foreach (Identifier target in XrefHelper.XRefDescription2Guids(((IReadOnlyIntermediateObject)list.FirstOrDefault((val) => ((IReadOnlyIntermediateObject)val).GetPropertyValueEx("name") == "bodyOutput")).GetPropertyValueEx("pdata", "Clause", string.Empty)).Where((id) => id != Identifier.Empty))
            {
                data.ConvertedReferences.AddReference(clause.Identifier, target, "clauseBody");
            }
            foreach (Identifier target in XrefHelper.XRefDescription2Guids(((IReadOnlyIntermediateObject)list.FirstOrDefault((val) => ((IReadOnlyIntermediateObject)val).GetPropertyValueEx("name") == "bodyOutput")).GetPropertyValueEx("pdata", "Clause", string.Empty)).Where((id) => id != Identifier.Empty))
            {
                data.ConvertedReferences.AddReference(clause.Identifier, target, "test");
            }
            foreach (Identifier target in XrefHelper.XRefDescription2Guids(((IReadOnlyIntermediateObject)list.FirstOrDefault((val) => ((IReadOnlyIntermediateObject)val).GetPropertyValueEx("name") == "decider")).GetPropertyValueEx("pdata", "Clause", string.Empty)).Where((id) => id != Identifier.Empty))
            {
                data.ConvertedReferences.AddReference(clause.Identifier, target, "decider");
            }
            // The finished clause object is handed back through the return set, together with the
            // node being converted.
            data.AddToReturn(clause.Object);
        }
        return true;
    }

    protected override bool Convert_Constraint(ToUmlConversionData data)
    {
        // Only rows from t_constraint are reshaped. The name is taken from the PropertyType
        // property, PropertyType is emptied, and type is set to "Invariant" under the "Constraint"
        // key.
        if (data.Table == EaTable.t_constraint)
        {
            data.New.SetProperty("name", "Constraint", data.Original.GetProperty("PropertyType", string.Empty, null));
            data.New.SetProperty("PropertyType", "Constraint", string.Empty);
            data.New.SetProperty("type", "Constraint", "Invariant");
        }
        // The detail value is read before the property is cleared; reversing these steps would
        // lose it. The value then moves into a visible tagged value named "detail(Obsolete)", and
        // createEmpty is false.
        string detail = data.New.GetProperty("detail", string.Empty, null);
        data.New.SetProperty("detail", string.Empty);
        data.AddToReturn(CreateTaggedValueFromProperty(data.Identifier, detail, new TagName("detail(Obsolete)", hidden: false), createEmpty: false));
        return true;
    }

    protected override bool Convert_ControlFlow(ToUmlConversionData data)
    {
        // Pdata2 is cleared before the route conversion. Control flows use strict mode, unlike
        // enumeration literals below.
        data.Pdata2 = null;
        ConvertDcRoute(data, "Controlflow", "uml:ControlFlow", strict: true);
        return true;
    }

    protected override bool Convert_DeploymentSpecification(ToUmlConversionData data)
    {
        // Both locations are copied as raw MOF values, without the normalization applied to the
        // flags elsewhere.
        data.New.SetProperty("deploymentLocation", data.MofProperties.GetValue("deploymentLocation", null));
        data.New.SetProperty("executionLocation", data.MofProperties.GetValue("executionLocation", null));
        return true;
    }

    protected override bool Convert_DestroyObjectAction(ToUmlConversionData data)
    {
        // Both destroy flags are normalized from MOF values that may be absent, since no fallback
        // is given.
        data.New.SetProperty("isDestroyLinks", ValueNormalizer.Normalize(data.MofProperties.GetValue("isDestroyLinks", null)));
        data.New.SetProperty("isDestroyOwnedObjects", ValueNormalizer.Normalize(data.MofProperties.GetValue("isDestroyOwnedObjects", null)));
        return true;
    }

    protected override bool Convert_EnumerationLiteral(ToUmlConversionData data)
    {
        data.New.SetProperty("expression", ValueNormalizer.Normalize(data.MofProperties.GetValue("expression", null)));
        // Here the route conversion runs in non-strict mode, after the expression has been set.
        ConvertDcRoute(data, "EnumerationLiteral", "uml:EnumerationLiteral", strict: false);
        // IN and OUT are copied from element properties to tags, with null passed wherever a
        // default is accepted.
        data.New.SetTag("IN", data.Original.GetProperty("IN", null, null), null);
        data.New.SetTag("OUT", data.Original.GetProperty("OUT", null, null), null);
        return true;
    }
}
