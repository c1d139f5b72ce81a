/*
 * Maps UML intermediate objects of several kinds onto EaTable rows. Each Convert_ method fills in
 * the ToEaDBConversionData it is given: it picks the target Table and Type, sometimes also
 * ObjectType, ConnectorType or SubType, and writes properties and meta info onto data.New. Most
 * methods only set these fields, but Convert_Connector and Convert_Constraint read related objects
 * through SourceRepository. Convert_Connector also adds extra results through AddToReturn, and
 * Convert_Constraint picks its table from the owner's table given by ResolveEaTable.
 * Convert_Dependency inspects the source and target objects behind its outgoing references. Every
 * method shown returns true, even when a case is not matched.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelteBex.DataModels.EaDb;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.Converter.MyUmlAndEa.Conversion;
using MelteBex.WeltaTro.Converters;
using MelteBex.WeltaTro.Extensions;
using Microsoft.Extensions.Logging;
using MyUmlConstants = MelteBex.DataModels.MyUml.Constants;

namespace MelteBex.WeltaTro.Converter.MyUmlAndEa
{
    public partial class UmlToEaDbConverter : UmlTypeConverter<ToEaDBConversionData>
    {
        /// <summary>
        /// Starts as an InformationFlow on t_connector. Each owned object whose UML type is
        /// InformationFlow turns the connector into a Realisation and writes its properties onto
        /// data.New. With several such children, later ones overwrite what earlier ones set. The
        /// link-kind meta info after the loop is set whether or not any child matched.
        /// </summary>
        protected override bool Convert_Connector(ToEaDBConversionData data)
        {
            // Only assigned inside the loop, so after it this holds the id from the last matching
            // child, or null if none matched.
            string externalId = null;

            data.Table = EaTable.t_connector;
            data.Type = AllEaTypes.InformationFlow;
            
            // Ids that are null, or that SourceRepository cannot resolve to an object, are skipped
            // rather than failing the conversion.
            foreach (Identifier id in SourceRepository.GetOwned(data.Identifier))
            {
                if (id is null)
                {
                    continue;
                }

                IIntermediateObject owned = SourceRepository.GetObject(id);
                if (owned is null)
                {
                    continue;
                }

                if (owned.GetUmlType() == AllUmlTypes.InformationFlow)
                {
                    data.Type = AllEaTypes.Realisation;
                    data.ConnectorType = AllEaTypes.Realisation.ToString();
                    // The id is derived from this connector's identifier and the fixed key
                    // "realizedClassifier[0]". The next line stores it in an xref entry under the
                    // owned flow's id with the same key.
                    externalId = GuidGenerator.GetGuid(data.Identifier.Id, "realizedClassifier[0]");
                    StoreExternalIdInXrefEntry(data, owned.Identifier.Id, externalId, "realizedClassifier[0]");

                    // Collects the "self" usable reference of each owned InformationItem. For
                    // example, items "A" and "B" give "A;B". If there are no items,
                    // realizedClassifierList is not written at all.
                    List<string> realizedClassifiers = new();
                    foreach (IIntermediateObject realizedClassifier in GetOwnedObjectsOfType(owned.Identifier, AllUmlTypes.InformationItem))
                    {
                        realizedClassifiers.Add(realizedClassifier.GetPropertyValue("self", Constants.MyUmlReference.USABLE_REFERENCE, ""));
                    }
                
                    if (realizedClassifiers.Any())
                    {
                        data.New.SetProperty("realizedClassifierList", string.Join(";", realizedClassifiers));
                    }

                    // Written whether or not the tag exists, with whatever GetTagFrom returns for
                    // the owned flow.
                    data.New.SetProperty("realizingClassifier",
                        data.GetTagFrom(owned, "realizingClassifier"));
            
                    data.New.SetProperty("originalExternalId",
                        data.GetTagFrom(owned, "originalExternalId"));
            
                    // Name, direction and informationSource are only written when the found value
                    // is non-empty, so an empty tag does not clear an earlier value.
                    string name = FindTagValueBySuffix(owned, Constants.MyUmlProperty.NAME, "");
                    if (!string.IsNullOrEmpty(name))
                    {
                        data.New.SetProperty("name", name);
                    }

                    string direction = FindTagValueBySuffix(owned, "conveyed:InformationType.isDirectionReversed", "");
                    if (!string.IsNullOrEmpty(direction))
                    {
                        data.New.SetProperty("direction", direction);
                    }
                    string informationSource = FindTagValueBySuffix(owned, "informationSource", "");
                    if (!string.IsNullOrEmpty(informationSource))
                    {
                        data.New.SetProperty("informationSource", informationSource);
                    }
            
                    // Compared with six resolved string-table entries. Each branch sets SubType,
                    // connector_type and two properties whose names also come from the string
                    // table. Some branches write empty values and others write string-table
                    // values. An unmatched sourceElementType leaves all four untouched.
                    string sourceElementType = owned.GetPropertyValueEx("sourceElementType", Constants.MyUmlReference.USABLE_REFERENCE, "");
                    if (sourceElementType == StringTable.ResolveString(13609))
                    {
                        data.SubType = "";
                        data.New.SetProperty("connector_type",
                            StringTable.ResolveString(13425));
                        data.New.SetProperty(StringTable.ResolveString(13340),
                            "");
                        data.New.SetProperty(StringTable.ResolveString(13401),
                            "");
                    }
                    else if (sourceElementType == StringTable.ResolveString(13786))
                    {
                        data.SubType = StringTable.ResolveString(13360);
                        data.New.SetProperty("connector_type",
                            StringTable.ResolveString(13355));
                        data.New.SetProperty(StringTable.ResolveString(13340),
                            "");
                        data.New.SetProperty(StringTable.ResolveString(13401),
                            "");
                    }
                    else if (sourceElementType == StringTable.ResolveString(13766))
                    {
                        data.SubType = StringTable.ResolveString(13344);
                        data.New.SetProperty("connector_type",
                            StringTable.ResolveString(13355));
                        data.New.SetProperty(StringTable.ResolveString(13340),
                            "");
                        data.New.SetProperty(StringTable.ResolveString(13401),
                            "");
                    }
                    else if (sourceElementType == StringTable.ResolveString(13807))
                    {
                        data.SubType = "";
                        data.New.SetProperty("connector_type",
                            StringTable.ResolveString(13355));
                        data.New.SetProperty(StringTable.ResolveString(13340),
                            StringTable.ResolveString(13526));
                        data.New.SetProperty(StringTable.ResolveString(13401),
                            StringTable.ResolveString(13506));
                    }
                    else if (sourceElementType == StringTable.ResolveString(13718))
                    {
                        data.SubType = "";
                        data.New.SetProperty("connector_type",
                            StringTable.ResolveString(13355));
                        data.New.SetProperty(StringTable.ResolveString(13340),
                            StringTable.ResolveString(13561));
                        data.New.SetProperty(StringTable.ResolveString(13401),
                            StringTable.ResolveString(13506));
                    }
                    else if (sourceElementType == StringTable.ResolveString(13756))
                    {
                        data.SubType = "";
                        data.New.SetProperty("connector_type",
                            StringTable.ResolveString(13355));
                        data.New.SetProperty(StringTable.ResolveString(13340),
                            StringTable.ResolveString(13561));
                        data.New.SetProperty(StringTable.ResolveString(13401),
                            StringTable.ResolveString(13556));
                    }

                    // Only the first part of the owner's split tag is used; the out value is
                    // discarded.
                    var assocType = SplitHyphenatedTag(GetOwnerObject(data.Original.Object), out _);

                    // When no branch above produced a SubType and the owner's type is Connector,
                    // the subtype becomes "Usage" and connector_type is cleared.
                    if (data.SubType == "")
                    {
                        if (assocType == AllEaTypes.Connector.ToInvariantString())
                        {
                            data.SubType = "Usage";
                            data.New.SetProperty("connector_type", "");
                        }
                    }

                    // The xrefs meta info is rewritten with the SubType when a SubType exists, or
                    // when xrefs already holds a value. So an existing xrefs value is replaced
                    // even by an empty SubType.
                    if (data.SubType != "" || data.New.GetMetaInfo("xrefs") != "")
                    {
                        data.New.SetMetaInfo("xrefs", data.SubType);
                    }

                    // Builds one marker-delimited string. For example, the tag "NOTES.EA.Author"
                    // with value "X" adds "#KEY#Author#VALUE#X#ENDVALUE#". Tags are appended in
                    // the order Tags yields them.
                    string notes = String.Empty;
                    foreach (var tag in owned.Tags.Where(tag => tag.Name.StartsWith("NOTES.EA.")))
                    {
                        notes += string.Format("#KEY#{0}#VALUE#{1}#ENDVALUE#", tag.Name.Substring("NOTES.EA.".Length), tag.Value);
                    }

                    // A null default is used here, unlike the checks above, so a present but empty
                    // keywords or taggedValues tag still adds its empty marker pair.
                    string keywords = FindTagValueBySuffix(owned, "keywords", null);
                    if (keywords != null)
                    {
                        notes += string.Format("#KEYWORDS#{0}#ENDKEYWORDS#", keywords);
                    }
                    string tgv = FindTagValueBySuffix(owned, "taggedValues", null);
                    if (tgv != null)
                    {
                        notes += string.Format("#TAGGEDVALUES#{0}#ENDTAGGEDVALUES#", tgv);
                    }
            
                    // The cut counts characters only. A 300-character notes string keeps its first
                    // 255 characters, and a warning naming the identifier is logged.
                    if (notes.Length > 255)
                    {
                        Logger2.LogWarning("Dropping Tags as they are too long in the destination representation for element: {element}", data.Identifier);
                
                        notes = notes.Substring(0, 255);
                    }

                    data.New.SetProperty("notes", notes);
                    // The owned flow is converted as its own t_connector row, with data.Original
                    // as context, and added to the results beside this connector.
                    data.AddToReturn(ConvertToEaTable(owned, EaTable.t_connector, null, null, data.Original));
                }
            }

            // A link kind equal to the first string-table entry is copied into the meta info as
            // is. The second entry maps to a different value. Any other value, including empty,
            // sets nothing.
            string linkKind = data.Original.GetProperty(StringTable.ResolveString(14102), string.Empty, null);
            if (linkKind == StringTable.ResolveString(14093))
            {
                data.New.SetMetaInfo(StringTable.ResolveString(14129), StringTable.ResolveString(14093));
            }
            else if (linkKind == StringTable.ResolveString(14084))
            {
                data.New.SetMetaInfo(StringTable.ResolveString(14129), StringTable.ResolveString(14126));
            }

            return true;
        }

        /// <summary>
        /// Connector ends only get their table and Navigable type; no properties are copied here.
        /// </summary>
        protected override bool Convert_ConnectorEnd(ToEaDBConversionData data)
        {
            data.Table = EaTable.t_connectorend;
            data.Type = AllEaTypes.Navigable;
            return true;
        }

        /// <summary>
        /// The owned value specification's text is the constraint. With the AssociationEnd meta
        /// info "AssociationClass", the constraint becomes a standalone Constraint object in
        /// t_object. Otherwise it becomes a row in the constraint table that matches its owner's
        /// table.
        /// </summary>
        protected override bool Convert_Constraint(ToEaDBConversionData data)
        {
            string constraint = data.Identifier.GetOwnedValueSpecificationValue(SourceRepository);
            string umlAssocType = data.Original.GetMetaInfo("AssociationEnd");
            if (!string.IsNullOrEmpty(umlAssocType) && umlAssocType == "AssociationClass")
            {
                data.New.SetProperty("propertyConstraint", constraint);
                bool hasUsers = false;

                data.Type = AllEaTypes.Constraint;
                data.Table = EaTable.t_object;

                string value = data.Original.GetProperty(Constants.MyUmlProperty.VALUE, string.Empty, "value");
                data.New.SetProperty("value", value);

                hasUsers = false;
                // Each "user.reference." tag with a non-empty value becomes a "dependent"
                // reference from this constraint to the identifier built from that value. Empty
                // values are ignored.
                foreach (var tag in data.Original.Object.GetTags("user.reference."))
                {
                    if (!string.IsNullOrEmpty(tag.Value))
                    {
                        hasUsers = true;
                        data.AddToReturn(new IntermediateReference(
                            data.Identifier,
                            (Identifier)tag.Value,
                            "dependent"));
                    }
                }

                // SkipPdata4 is set once at least one dependent reference has been added.
                if (hasUsers)
                {
                    data.SkipPdata4 = true;
                }
            }
            else
            {
                // In every branch below the text is stored under "Constraint". The switch only
                // picks the table, the type and the extra columns.
                data.New.SetProperty("Constraint", constraint);
                EaTable? pdataKind = ResolveEaTable(data.Identifier);
                switch (pdataKind)
                {
                    case EaTable.t_operation:
                        {
                            data.Type = AllEaTypes.Element;
                            data.Table = EaTable.t_operationconstraint;
                            data.New.SetProperty("Body",
                                data.Original.GetProperty(Constants.MyUmlProperty.VALUE, string.Empty, "value"));
                            data.New.SetProperty(StringTable.ResolveString(15931),
                                data.Original.GetProperty(Constants.MyUmlProperty.NAME, string.Empty, null));
                            break;
                        }
                    case EaTable.t_object:
                        {
                            data.Table = EaTable.t_objectconstraint;
                            data.Type = AllEaTypes.Constraint;
                            data.New.SetProperty(StringTable.ResolveString(15931),
                                data.Original.GetProperty(Constants.MyUmlProperty.NAME, string.Empty, null));
                            data.New.SetProperty(StringTable.ResolveString(16071),
                                data.Original.GetProperty(Constants.MyUmlProperty.VALUE, string.Empty, "value"));
                            // Weight falls back to "-1" when the original has no WEIGHT property.
                            data.New.SetProperty("Weight",
                                data.Original.GetProperty(Constants.MyUmlProperty.WEIGHT, "-1", "value"));
                            data.New.SetProperty(StringTable.ResolveString(16031),
                                data.Original.GetProperty(StringTable.ResolveString(16012), string.Empty, "value"));
                            break;
                        }
                    case EaTable.t_connector:
                        {
                            data.Type = AllEaTypes.ConnectorConstraint;
                            data.Table = EaTable.t_connectorconstraint;
                            data.New.SetProperty(StringTable.ResolveString(15931),
                                data.Original.GetProperty(Constants.MyUmlProperty.NAME, string.Empty, null));
                            data.New.SetProperty(StringTable.ResolveString(16071),
                                data.Original.GetProperty(Constants.MyUmlProperty.VALUE, string.Empty, "value"));
                            break;
                        }
                    case EaTable.t_attribute:
                        {
                            data.Type = AllEaTypes.Attribute;
                            data.Table = EaTable.t_attributeconstraints;
                            // Unlike the other branches, Notes gets a null default when NAME is
                            // absent.
                            data.New.SetProperty("Notes",
                                data.Original.GetProperty(Constants.MyUmlProperty.NAME, null, null));
                            data.New.SetProperty("Body",
                                data.Original.GetProperty(Constants.MyUmlProperty.VALUE, string.Empty, "value"));
                            break;
                        }
                    // This also covers a null pdataKind. The error is logged, Table and Type keep
                    // their earlier values, and the method still returns true.
                    default:
                        Logger2.LogError("No Pdata table provided for {identifier} in {eaTableName}", data.Identifier, pdataKind);
                        break;
                }
            }
            return true;
        }
        /// <summary>
        /// ObjectType is set both on data and as meta info. The meta info key here is the literal
        /// "ObjectType", while Convert_DataStoreNode uses the METAINFO_OBJECT_TYPE constant.
        /// </summary>
        protected override bool Convert_Continuation(ToEaDBConversionData data)
        {
            data.Table = EaTable.t_object;
            data.Type = AllEaTypes.InteractionState;
            data.ObjectType = AllEaTypes.InteractionState.ToInvariantString();
            data.New.SetMetaInfo("ObjectType", AllEaTypes.InteractionState.ToInvariantString());
            return true;
        }

        /// <summary>
        /// Control flows become ControlFlow rows in t_connector, with ConnectorType taken from the
        /// enum name via ToString.
        /// </summary>
        protected override bool Convert_ControlFlow(ToEaDBConversionData data)
        {
            data.Table = EaTable.t_connector;
            data.Type = AllEaTypes.ControlFlow;
            data.ConnectorType = AllEaTypes.ControlFlow.ToString();

            // The guard's value-specification text is written to the guard property.
            var guard = data.Identifier.GetReferencedValueSpecificationValue(SourceRepository, MyUmlConstants.MyUmlReference.CONTROL_FLOW_GUARD_REFERENCE);
            data.New.SetProperty("guard", guard);
            return true;
        }

        /// <summary>
        /// All the work is done by AddSortedReferenceNames, passed the CreateLink and Action type
        /// names. The next method differs only in its first argument.
        /// </summary>
        protected override bool Convert_CreateLinkObjectAction(ToEaDBConversionData data)
        {
            AddSortedReferenceNames(data, AllEaTypes.CreateLink.ToInvariantString(), AllEaTypes.Action.ToInvariantString());
            return true;
        }

        protected override bool Convert_CreateObjectAction(ToEaDBConversionData data)
        {
            AddSortedReferenceNames(data, AllEaTypes.CreateObjectAction.ToInvariantString(), AllEaTypes.Action.ToInvariantString());
            return true;
        }
        
        /// <summary>
        /// Same shape as Convert_Continuation, but for DataStore; the meta info and ObjectType hold
        /// the same invariant string.
        /// </summary>
        protected override bool Convert_DataStoreNode(ToEaDBConversionData data)
        {
            data.Table = EaTable.t_object;
            data.Type = AllEaTypes.DataStore;
            data.New.SetMetaInfo(Constants.MyUmlProperty.METAINFO_OBJECT_TYPE, AllEaTypes.DataStore.ToInvariantString());
            data.ObjectType = AllEaTypes.DataStore.ToInvariantString();
            return true;
        }

        /// <summary>
        /// Plain classifiers go to t_object with DataType as both Type and ObjectType.
        /// </summary>
        protected override bool Convert_DataType(ToEaDBConversionData data)
        {
            data.Table = EaTable.t_object;
            data.Type = AllEaTypes.DataType;
            data.ObjectType = AllEaTypes.DataType.ToInvariantString();
            return true;
        }

        protected override bool Convert_DecisionNode(ToEaDBConversionData data)
        {
            data.Table = EaTable.t_object;
            data.Type = AllEaTypes.Decision;
            data.ObjectType = AllEaTypes.Decision.ToInvariantString();
            return true;
        }

        /// <summary>
        /// Checked in order: the constraint-reference stereotype gives ActorRealization and wins
        /// over everything else. Then a "manifestation" dependency becomes Manifest only when its
        /// source or target is an Artifact. All other dependencies stay a plain Dependency.
        /// </summary>
        protected override bool Convert_Dependency(ToEaDBConversionData data)
        {
            data.Table = EaTable.t_connector;
            data.Type = AllEaTypes.Dependency;
            if (data.Original.Object.HasStereotype(SourceRepository, ConstraintReferenceStereotypeId))
            {
                data.Type = AllEaTypes.ActorRealization;
                data.ConnectorType = "ActorRealization";
            }
            else if (data.Original.GetMetaInfo(Constants.MyUmlProperty.DEPENDENCY_TYPE) == "manifestation")
            {
                bool isConverted = false;

                // SingleOrDefault yields the default when there is no such reference, and throws
                // when there is more than one.
                var sourceId = MetaInfoExtensions.GetTargetIdentifiers(data.OutReferences, Constants.MyUmlReference.DEPENDENCY_SOURCE).SingleOrDefault();
                var targetId = MetaInfoExtensions.GetTargetIdentifiers(data.OutReferences, Constants.MyUmlReference.DEPENDENCY_TARGET).SingleOrDefault();

                var source = SourceRepository.GetObject(sourceId);
                var target = SourceRepository.GetObject(targetId);

                // If either end cannot be resolved, or neither end is an Artifact, isConverted
                // stays false and the fallback below applies.
                if (source is not null && target is not null)
                {
                    if (source.GetUmlType() == AllUmlTypes.Artifact
                        || target.GetUmlType() == AllUmlTypes.Artifact)
                    {
                        data.Type = AllEaTypes.Manifest;
                        data.ConnectorType = AllEaTypes.Manifest.ToInvariantString();
                        // The Manifest type name is written both as the xrefs property and as the
                        // xrefs meta info, and prefer_dependent is set to empty.
                        data.New.SetProperty(Constants.MyUmlProperty.METAINFO_XREFS, data.ConnectorType);
                        data.New.SetProperty("prefer_dependent", string.Empty);
                        data.New.SetMetaInfo(Constants.MyUmlProperty.METAINFO_XREFS, data.ConnectorType);
                        isConverted = true;
                    }
                }

                // The fallback keeps the Dependency type but records "manifestation" as the
                // connector type.
                if (!isConverted)
                {
                    data.Type = AllEaTypes.Dependency;
                    data.ConnectorType = "manifestation";
                }
            }
            return true;
        }
    }
}
