/*
 * Helpers for the conversion into UML: they resolve references and qualified names, normalise
 * ordering and diagram type values, and parse a connector property string into two numeric ids.
 * They also build synthetic elements, such as template-binding attributes, association-class
 * elements and faux connectors, each under an id made by GuidGenerator. Most helpers either push
 * what they build into the ToUmlConversionData through AddToReturn or return a list of
 * intermediate elements for the caller to add. Every AddReference overload ends in the guid-based
 * one, which creates a connector plus its references. The repository, options and error reporting
 * come from the rest of the converter class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using JetBrains.Annotations;
using MelteBex.DataModels.EaDb;
using MelteBex.DataModels.MyUml.DiagramInterchange;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Activity;
using MelteBex.WeltaTro.Adapter.ReadEaDB;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.ErrorHandling;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.Converter.MyUmlAndEa.Conversion;
using MelteBex.WeltaTro.Converter.MyUmlAndEa.Extensions;
using MelteBex.WeltaTro.Converters;
using MelteBex.WeltaTro.ErrorHandling;
using MelteBex.WeltaTro.Extensions;
using NLog;

namespace MelteBex.WeltaTro.Converter.MyUmlAndEa;

public partial class ToUmlConverter : UmlTypeConverter<ToUmlConversionData>
{
    /// <summary>
    /// Asks the repository for resolved in-references to the relation and takes the source GUID of
    /// the first one. If there is no such reference, or its source is Identifier.Empty, the
    /// relation GUID itself is returned.
    /// </summary>
    [CanBeNull]
    private string GetFirstOpenReference([NotNull] string erelationGuid)
    {
        var refs = SourceRepository.GetInReferences(erelationGuid, IntermediateReference.RESOLVED);

        // First try to resolve. A parameter-substitution might have taken place or not.
        var firstRef = refs.Select(reference => reference.SourceGuid).FirstOrDefault();
        if (firstRef != null && firstRef != Identifier.Empty)
        {
            return firstRef.Id;
        }

        return erelationGuid;
    }

    /// <summary>
    /// Only the first 19 characters of the id are used as the lookup key in TaggedValueMap, so ids
    /// that differ after that point map to the same qualified name. Ids shorter than 19 characters
    /// yield null without any lookup.
    /// </summary>
    [CanBeNull]
    private string GetUmlQualifiedName(Identifier intermediateObjectGuid)
    {
        var umlQualifiedName = intermediateObjectGuid.Id.Length >= 19
            ? TaggedValueMap.QualifiedName(intermediateObjectGuid.Id.Substring(0, 19))
            : null;
        return umlQualifiedName;
    }

    /// <summary>
    /// Returns true only when activityId is non-empty and the repository's GetOwned list for the
    /// action contains an element with exactly that id.
    /// </summary>
    private bool HasActivityAsOwner(Identifier actionGuid, string activityId)
    {
        return !string.IsNullOrEmpty(activityId) && SourceRepository.GetOwned(actionGuid).Any(i => i.Id == activityId);
    }

    /// <summary>
    /// Each substitution string is parsed as a PropertyString, and entries whose objtype is not
    /// TemplateBinding are skipped. Every remaining entry becomes a new class-attribute object, is
    /// linked back to the current element as its TypeDefiningFeature, and is added to the return
    /// set. The method always returns true.
    /// </summary>
    private bool AddTemplateBindings(ToUmlConversionData data)
    {
        foreach (var templateParameterSubstitution in data.TemplateParameterSubstitutions)
        {
            PropertyString mappedObjects = new PropertyString(templateParameterSubstitution);
            if (mappedObjects.Get("objtype", "") != "TemplateBinding")
            {
                continue;
            }

            // this is a TemplateBinding tag. It signifies, there is a binding from our uml element to a
            // template parameter that we have to find.

            // First try to match by type in convention: nameValue@Value_type
            var parameterType = mappedObjects.Get("@Value_type", ""); // name of a parameter type (from an extension!), e.g. ActivityEdge

            // The parameter name comes from Value, and edenObjGuid and edenGuid supply the primary
            // and fallback ids; missing keys read as empty strings.
            var parameterName = mappedObjects.Get("Value", "");
            var elementIdPrefixPrimaryTemplateBinding = mappedObjects.Get("edenObjGuid", "");
            var elementIdPrefixFallbackTemplateBinding = mappedObjects.Get("edenGuid", "");

            // Without an explicit edenObjGuid, the id is generated from the parameter type, name,
            // fallback guid and the current element id. This id also serves as the key for the
            // formal and actual binding lookups further down.
            if (elementIdPrefixPrimaryTemplateBinding == "")
            {
                // derive an id for the uml element.
                elementIdPrefixPrimaryTemplateBinding = GuidGenerator.GetGuid("temp", parameterType, parameterName, elementIdPrefixFallbackTemplateBinding, data.Identifier.Id);
            }

            // create empty uml data element with guid
            var factTemplateParameterSubstitutionElementBuilder = new MetaInfoBuilder();
            var currentTemplateParameterSubstitutionElementBuilder =
                new ConversionObjectBuilder(elementIdPrefixPrimaryTemplateBinding, factTemplateParameterSubstitutionElementBuilder, Options);

            #region Fill in known guids from the database

            // now we can reference the new concrete uml attribute to the template binding again
            // and now we know the type of the element, we can call it "type defining feature".
            data.ConvertedReferences.AddReference(currentTemplateParameterSubstitutionElementBuilder.Identifier, data.Identifier, "TypeDefiningFeature");

            // Set some fact data.
            factTemplateParameterSubstitutionElementBuilder.SetUmlType(AllUmlTypes.ClassAttribute);
            factTemplateParameterSubstitutionElementBuilder.SetEaXmlTag(EaTable.t_attribute);
            factTemplateParameterSubstitutionElementBuilder.AddOrUpdateInfoTag("introduced", AllEaTypes.ATTRIBUTE.ToInvariantString());

            // Marks the attribute with the TemplateBinding flag through VirtualObjects, on the
            // same meta info builder that already carries the UML type and EA table.
            VirtualObjects.SetFlag(factTemplateParameterSubstitutionElementBuilder, "TemplateBinding");

            currentTemplateParameterSubstitutionElementBuilder.SetProperty("UmlName", string.Empty);

            currentTemplateParameterSubstitutionElementBuilder.SetProperty("Owner", "");

            currentTemplateParameterSubstitutionElementBuilder.SetProperty("UmlModelType", AllEaTypes.ATTRIBUTE.ToInvariantString());

            // The fallback guid is stored even when it is empty, so the tag is always present on
            // the attribute.
            currentTemplateParameterSubstitutionElementBuilder.SetTag("edenGuid", elementIdPrefixFallbackTemplateBinding, null);

            // Find _some_ guid for the binding - take the first one.
            var formalElementGuid = data.FormalTemplateParameterBindingGuid
                .FirstOrDefault(kv => kv.Key == elementIdPrefixPrimaryTemplateBinding).Value;

            // set the return type to formal, if we found it/it is given
            if (!string.IsNullOrEmpty(formalElementGuid))
            {
                // A missing key in FormalTemplateParameterBindingGuid yields a default pair whose
                // Value is null, so the reference is only added when a real entry exists.
                data.ConvertedReferences.AddReference(currentTemplateParameterSubstitutionElementBuilder.Identifier, formalElementGuid, "edenObjGuid");
            }

            // assign the name, if we can
            if (!string.IsNullOrEmpty(parameterName))
            {
                currentTemplateParameterSubstitutionElementBuilder.SetTag("Name", parameterName, null);
            }

            // Same lookup against the actual bindings; a match is linked under the reference name
            // edenObject rather than edenObjGuid.
            var actualElementGuid = data.ActualTemplateParameterBindingGuid
                .FirstOrDefault(kv => kv.Key == elementIdPrefixPrimaryTemplateBinding).Value;
            if (!string.IsNullOrEmpty(actualElementGuid))
            {
                data.ConvertedReferences.AddReference(currentTemplateParameterSubstitutionElementBuilder.Identifier, actualElementGuid, "edenObject");
            }

            #endregion Fill in known guids from the database

            // set a tag that signifies the PARAMETER TYPE as found by the UML profile
            // we will need this to later bind this uml build in ToEaConverter
            if (!string.IsNullOrEmpty(parameterType))
            {
                currentTemplateParameterSubstitutionElementBuilder.SetTag("parameterType", parameterType, null);
            }

            // Added only after every tag and reference above has been set on the builder.
            data.AddToReturn(currentTemplateParameterSubstitutionElementBuilder.Object);
        }

        return true;
    }

    /// <summary>
    /// Parses the ordering case-insensitively into ExpansionKind. For example, "list" gives List. A
    /// null or unknown value is reported as an UnexpectedPropertyValueErrorInfo against
    /// Original.ordering and then falls back to List, so a string is still returned.
    /// </summary>
    [CanBeNull]
    private string UmlfyActivityParameterOrdering(Identifier templateGuid, [CanBeNull] string ordering)
    {
        if (!Enum.TryParse(ordering, true, out ExpansionKind result))
        {
            AddError(templateGuid, new UnexpectedPropertyValueErrorInfo(string.Concat(nameof(ToUmlConversionData.Original), ".", "ordering"), ordering));
            result = ExpansionKind.List;
        }

        return result.ToInvariantString();
    }

    /// <summary>
    /// Strips PrefixToDiagramId from objectType and parses the rest case-insensitively into
    /// DiagramTypes; when parsing fails, the new object is left untouched. A value equal to
    /// UnknownStereotypeName becomes Unknown. Any other parsed value becomes Diagram, and the
    /// unstripped string is kept as the diagram stereotype tag.
    /// </summary>
    private void UmlfyDiagram(ToUmlConversionData data)
    {
        var diagramStringValue = data.Original.GetMetaInfo("objectType") ?? string.Empty;
        if (Enum.TryParse(diagramStringValue.Replace(Constants.PrefixToDiagramId, ""), true, out DiagramTypes foundDiagramType))
        {
            var isUnknown = diagramStringValue == Constants.UnknownStereotypeName;
            data.New.SetMetaInfo("objectType", isUnknown
                ? DiagramTypes.Unknown.ToInvariantString()
                : DiagramTypes.Diagram.ToInvariantString());
            if (!isUnknown)
            {
                data.New.SetTag("PropertyBag:Tag:Diagram.Stereotype", diagramStringValue, null);
            }
        }
    }

    /// <summary>
    /// Clone an existing UML element with the same GUID. Effectively creates a clone in the compare. THis is most useful,
    /// when you have a UML element with more than one realization.
    /// </summary>
    [ItemNotNull]
    [NotNull]
    private IEnumerable<IIntermediateElement> CloneWithIdentifier(IIntermediateObject sourceObject)
    {
        // Only Type, Id and the meta infos are copied into the new object. Because this is an
        // iterator, the copy is made when the result is enumerated, not when the method is called.
        var realization = new IntermediateObject
        {
            Type = sourceObject.Type,
            Id = sourceObject.Id
        };
        foreach (var metaInfo in sourceObject.GetMetaInfos())
        {
            realization.Add(new IntermediateMetaInfo(metaInfo.Key, metaInfo.Value));
        }

        yield return realization;
    }

    /// <summary>
    /// Builds an association-class element on t_object that is marked as created by conversion. Its
    /// id is generated from "related", the base id and the copy-from id, and all its properties and
    /// tags are empty strings. copyFromGuid is used only for that id and for the trace line.
    /// </summary>
    private IConversionObject CreateRelatedElement(Identifier copyFromGuid, Identifier baseGuid)
    {
        var factDataRelatedElementBuilder = new MetaInfoBuilder();
        factDataRelatedElementBuilder.SetUmlType(AllUmlTypes.AssociationClass);
        factDataRelatedElementBuilder.SetEaXmlTag(EaTable.t_object);
        factDataRelatedElementBuilder.SetCreatedByConversion();
        factDataRelatedElementBuilder.AddOrUpdateInfoTag("introduced", AllEaTypes.ELEMENT.ToInvariantString());

        string guid = GuidGenerator.GetGuid("related", baseGuid.Id, copyFromGuid.Id);
        var conversionData = new ConversionObjectBuilder(guid, factDataRelatedElementBuilder, Options);

        conversionData.SetProperty("Rules", string.Empty);
        conversionData.SetProperty("UmlName", string.Empty);
        conversionData.SetProperty("AutoDelete", String.Empty);
        conversionData.SetProperty("UmlModelType", AllEaTypes.ELEMENT.ToInvariantString(), "EaObjectType");
        conversionData.SetTag("Description", string.Empty, null);
        conversionData.SetTag("CardMax", string.Empty, null);
        conversionData.SetTag("Completed", String.Empty, null);

        fsm.Trace("in: {IdenficationOfObject} -- {Table} -- {Type}", baseGuid, copyFromGuid, guid);

        return conversionData;
    }

    /// <summary>
    /// Both out values start at 0, so any early false leaves them at zero. The flow is: look up the
    /// object, read its connector string, take group 2 of the first fsw match whose group 1 equals
    /// localType, then find the fsx match whose group 1 equals remoteType.
    /// </summary>
    private bool ObtainReferencedElementId(Identifier identifier, Identifier remoteType, Identifier localType, out long idref1, out long idref0)
    {
        idref1 = 0;
        idref0 = 0;
        IIntermediateObject resultIntermediateObject = SourceRepository.GetObject(identifier);

        // A missing object gives a null string, which ends the method with false just like an
        // empty property.
        string connectorString = resultIntermediateObject != null
            ? ((IReadOnlyIntermediateObject)resultIntermediateObject).GetPropertyValue(Constants.PropertyKey00, Constants.PropertyNamesold, "")
            : null;
        if (string.IsNullOrEmpty(connectorString))
        {
            return false;
        }

        IEnumerable<Match> matches = fsw.Matches(connectorString).OfType<Match>();
        string localResult = matches.FirstOrDefault(m => m.Groups[1].Value == localType.Id)?.Groups[2].Value;
        if (string.IsNullOrEmpty(localResult))
        {
            return false;
        }

        IEnumerable<Match> remoteMatches = fsx.Matches(localResult).OfType<Match>();
        // Each capture of group 2 is split into its first character as key and the remainder as
        // value. For example, the captures "A12" and "B7" become ('A', "12") and ('B', "7").
        List<KeyValuePair<char, string>> associations = remoteMatches.FirstOrDefault(m => m.Groups[1].Value == remoteType.Id)?.Groups[2].Captures.OfType<Capture>()
            .Select(c => new KeyValuePair<char, string>(c.Value[0], c.Value.Substring(1))).ToList();

        if (associations == null)
        {
            return false;
        }

        // Without an 'A' entry, the default pair's null Value becomes "", parsing fails and the
        // method returns false with idref1 at 0.
        string id1 = associations.FirstOrDefault(kv => kv.Key == 'A').Value ?? "";
        if (!long.TryParse(id1, out idref1))
        {
            return false;
        }

        string id2 = associations.FirstOrDefault(kv => kv.Key == 'B').Value ?? "";
        // The result depends only on parsing the 'B' value. If that parse fails, the method
        // returns false but idref1 keeps its parsed value. With the example pairs above, idref1 is
        // 12 and idref0 is 7.
        return long.TryParse(id2, out idref0);
    }

    /// <summary>
    /// Stores the transformed Return property on the new object. If the element also has a tagged
    /// value named Return, a reference named Return from this element to that GUID is added as
    /// well. The same data instance is returned for chaining.
    /// </summary>
    private ToUmlConversionData ConvertReturnPartsOfReturnsProperty(ToUmlConversionData data)
    {
        data.New.SetProperty("Return", Constants.ActivityReturnTransformer.Transform(data.Original.GetProperty("Return", null, null)));

        string guidReturn = data.Identifier.GetTaggedValueByUnqualifiedName(SourceRepository, "Return", StringComparison.Ordinal);
        if (!string.IsNullOrEmpty(guidReturn))
        {
            data.AddToReturn(new IntermediateReference(data.Identifier, guidReturn, "Return"));
        }

        return data;
    }

    /// <summary>
    /// Reads the sequence number property and splits it into sending and receiving ends. Each end
    /// becomes its own connector with an inverse reference from the host. An empty part produces
    /// nothing, because the guid-based AddReference skips empty guids.
    /// </summary>
    private IEnumerable<IIntermediateElement> PrepareUpdateOfEndRoles(IIntermediateObject pSourceMessage, string pPropertyName, Identifier hostGuid)
    {
        string sequenceNumber = ((IReadOnlyIntermediateObject)pSourceMessage).GetPropertyValue(pPropertyName, Constants.PropertyNamesold, string.Empty);
        var returnList = new List<IIntermediateElement>();

        SplitSequenceNumber(sequenceNumber, out string sendingEnd, out string receivingEnd);
        returnList.AddRange(AddReference(hostGuid, sendingEnd, new ReferenceTagDescriptor(NamingProfileConstants.SequenceNr.SendingEnd, 0), true));
        returnList.AddRange(AddReference(hostGuid, receivingEnd, new ReferenceTagDescriptor(NamingProfileConstants.SequenceNr.ReceivingEnd, 0), true));

        return returnList;
    }

    /// <summary>
    /// Reads the source property (empty if absent) as the target guid and hands it to the
    /// guid-based overload under the given prefix.
    /// </summary>
    private ToUmlConversionData AddReference(ToUmlConversionData data, string sourceProperty, string destinationPrefix, bool createInversedReference = true)
    {
        string tempGuid = data.Original.GetProperty(sourceProperty, "", null);
        data.AddToReturn(AddReference(data.Identifier, tempGuid, new ReferenceTagDescriptor(destinationPrefix, 0), createInversedReference));
        return data;
    }

    /// <summary>
    /// Returns an empty list for an empty guid. Otherwise the connector id comes from the host id
    /// and the descriptor's guid part, and the connector stores the target in its Value property.
    /// The result holds the connector, a reference from it to the host, and optionally the host's
    /// reference to it under the descriptor's ReferenceName, in that order.
    /// </summary>
    private IEnumerable<IIntermediateElement> AddReference(Identifier hostGuid, string guid, ReferenceTagDescriptor tagsDescriptor, bool createInversedReference = true)
    {
        var returnedElements = new List<IIntermediateElement>();

        // create synthetic reference
        if (!string.IsNullOrEmpty(guid))
        {
            string elementGuid = GuidGenerator.GetGuid(hostGuid.Id, tagsDescriptor.GetGuidPart());

            ConversionObjectBuilder stateConnectorBuild = CreateFauxConnectorWithGuid(elementGuid, AllUmlTypes.Connector);
            stateConnectorBuild.SetProperty("Value", guid);

            if (tagsDescriptor.HasAlias)
            {
                stateConnectorBuild.SetTag("Alias", tagsDescriptor.Alias, null);
            }

            returnedElements.Add(stateConnectorBuild.Object);
            returnedElements.Add(new IntermediateReference(elementGuid, hostGuid, Constants.PropertyKeyReferenceFromElementKey));

            if (createInversedReference)
            {
                returnedElements.Add(new IntermediateReference(hostGuid, elementGuid, tagsDescriptor.ReferenceName));
            }
        }

        return returnedElements;
    }

    /// <summary>
    /// The connector id comes from the source id and referenceName. The connector points back to
    /// the source as Client and, optionally, the source points to it under referenceName.
    /// </summary>
    private IEnumerable<IIntermediateElement> AddReference(Identifier sourceGuid, string destinationPrefix, AllUmlTypes type, string referenceName, bool createInversedReference = true)
    {
        var result = new List<IIntermediateElement>();

        // create a synthetic uml connector for the relation.
        if (!string.IsNullOrEmpty(destinationPrefix))
        {
            string newRefGuid = GuidGenerator.GetGuid(sourceGuid.Id, referenceName);

            ConversionObjectBuilder stateConnectorBuild = CreateFauxConnectorWithGuid(newRefGuid, type);

            result.Add(stateConnectorBuild.Object);
            result.Add(new IntermediateReference(newRefGuid, sourceGuid, "Client"));

            if (createInversedReference)
            {
                result.Add(new IntermediateReference(sourceGuid, newRefGuid, referenceName));
            }

            // The destination is attached through a second connector owned by the first one,
            // linked as Supplier. No inverse reference is created here, so the first connector
            // does not point to it.
            result.AddRange(AddReference(stateConnectorBuild.Identifier, destinationPrefix, new ReferenceTagDescriptor("Supplier", 0), false));
        }

        return result;
    }
}
