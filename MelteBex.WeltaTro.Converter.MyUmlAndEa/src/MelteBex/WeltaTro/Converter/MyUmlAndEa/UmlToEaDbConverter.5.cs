/*
 * Maps several UML element kinds onto Enterprise Architect database rows by filling one shared
 * ToEaDBConversionData per element. Each override sets the target table, type and object type,
 * copies tags into properties or pdata entries, records converted references, and returns true.
 * Extra objects made along the way go into the same result through data.AddToReturn. The
 * association converter does the most work. It gathers the connector-end objects, then either
 * keeps the association as a connector or turns it into an aggregation class. In the second case
 * it builds a connector for each end whose referenced connector is not yet in the source
 * repository.
 */
using System;
using System.Linq;
using MelteBex.DataModels.EaDb;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.Converter.MyUmlAndEa.Aspect.CallOperations;
using MelteBex.WeltaTro.Converter.MyUmlAndEa.Aspect.Combined;
using MelteBex.WeltaTro.Converter.MyUmlAndEa.Aspect.Common;
using MelteBex.WeltaTro.Converter.MyUmlAndEa.Aspect.Generalizations;
using MelteBex.WeltaTro.Converter.MyUmlAndEa.Aspect.Messages;
using MelteBex.WeltaTro.Converter.MyUmlAndEa.Aspect.Relationships;
using MelteBex.WeltaTro.Converter.MyUmlAndEa.Aspect.Stereotypes.Ea;
using MelteBex.WeltaTro.Converter.MyUmlAndEa.Conversion;
using MelteBex.WeltaTro.Converter.MyUmlAndEa.Extensions;
using MelteBex.WeltaTro.Converters;
using MelteBex.WeltaTro.Extensions;

namespace MelteBex.WeltaTro.Converter.MyUmlAndEa
{
    public partial class UmlToEaDbConverter : UmlTypeConverter<ToEaDBConversionData>
    {
        /// <summary>
        /// The ends are the objects that point at this association through a Member in-reference
        /// and carry the EAConnectorEnd stereotype. Their count and tags decide whether the
        /// association becomes a t_object class or stays a connector.
        /// </summary>
        protected override bool Convert_Association(ToEaDBConversionData data)
        {
            // The type stays NaryAssociation in both branches below. Only the table and the object
            // or connector type differ.
            data.Type = AllEaTypes.NaryAssociation;

            // all association ends where this is the connector
            var ends = SourceRepository.GetInReferences(data.Original.Object, Relations.Member)
                .ToList()
                .Select(x => SourceRepository.GetObject(x))
                .Where(x => x.Stereotypes.HasName("EAConnectorEnd"))
                .ToList();

            // nary association has more than 2 ends, so create an aggregation class
            // the same applies if one of the ends carries connector end tags
            var isNaryAssociation = ends.Count > 2;
            // Every end is converted into t_connector feature elements whichever branch runs
            // later. One end with any tag under the namespaced EAConnectorEnd name is enough to
            // force the class form. So two ends, one of them tagged, still count as nary.
            foreach (IIntermediateObject end in ends)
            {
                data.AddToReturn(CreateFeatureElements(end, EaTable.t_connector));
                isNaryAssociation |=
                    end.GetTags(DelimitedStringExtensions.PrependWithDelimiter(PredefinedStereotypes.EaConnectorEnd,
                        UMLConstants.CmfNamespace, UMLConstants.NamespaceSeparator)).Any();
            }

            // Aggregation-class form: the association itself becomes a Class row in t_object, and
            // each end is linked to it by its own connector.
            if (isNaryAssociation)
            {
                data.Table = EaTable.t_object;
                data.ObjectType = "Class";

                // create aggregation class
                foreach (IIntermediateObject end in ends)
                {
                    // The end's ConnectorRef info tag holds the identifier of the connector that
                    // joins this end to the class. It is cast to Identifier again in every
                    // reference added below.
                    var tagValue = end.MetaInfo.GetInfoTag(Ea.ConnectorRef);
                    var endRef = SourceRepository.GetObject((Identifier)tagValue);
                    // A connector is built only when the repository has no object under that
                    // identifier. Ends whose connector already exists still get their Refine
                    // references further down.
                    if (endRef == null)
                    {
                        // The meta info marks the new connector as an NaryAssociation row in
                        // t_connector with an empty stereotype. Its direction comes from the end,
                        // or is "Unspecified" when the end has none.
                        var metainfo = new MetaInfoBuilder();
                        metainfo.AddOrUpdateInfoTag(ExtensibleObject.Metatag.ObjectType,
                            AllEaTypes.NaryAssociation.ToInvariantString());
                        metainfo.AddOrUpdateInfoTag(ExtensibleObject.Metatag.Table,
                            EaTable.t_connector.ToInvariantString());
                        metainfo.AddOrUpdateInfoTag(Ea.Direction, end.MetaInfo.GetInfoTag(Ea.Direction) ?? "Unspecified");
                        metainfo.AddOrUpdateInfoTag(ExtensibleObject.Metatag.Stereotype, string.Empty);

                        var intermediateConnector = new ConversionObjectBuilder((Identifier)tagValue, metainfo, Options);
                        intermediateConnector.SetProperty(Ea.Direction, metainfo.GetInfoTag(Ea.Direction));
                        intermediateConnector.SetProperty(ExtensibleObject.Metatag.Stereotype,
                            metainfo.GetInfoTag(ExtensibleObject.Metatag.Stereotype));
                        intermediateConnector.SetProperty(Ea.Name, string.Empty);
                        intermediateConnector.SetProperty(Ea.Alias, string.Empty);
                        intermediateConnector.SetProperty(Ea.Notes, string.Empty);
                        intermediateConnector.SetProperty(Ea.StyleEx, string.Empty);
                        intermediateConnector.SetProperty(ExtensibleObject.Metatag.Type, "Aggregation");
                        intermediateConnector.SetProperty(Ea.RoleTypeSource, "Aggregate");
                        if (end.GetTagValue(DelimitedStringExtensions.PrependWithDelimiter(Ea.Aggregation,
                                    UMLConstants.CmfNamespace, UMLConstants.NamespaceSeparator),
                                EaConstants.AGGREGATION_None) == "shared")
                        {
                            intermediateConnector.SetProperty(Ea.RoleTypeSource, string.Empty);
                        }

                        // The fallback "shared" does not parse as a bool, so a missing or
                        // unparsable navigable tag leaves navigable false. The flag picks the
                        // source-end prefix when true and the destination-end prefix when false.
                        bool.TryParse(end.GetTagValue(DelimitedStringExtensions.PrependWithDelimiter(Ea.Navigable,
                            UMLConstants.CmfNamespace, UMLConstants.NamespaceSeparator), "shared"), out var navigable);
                        var prefix = navigable ? Ea.SourceEnd : Ea.DestinationEnd;
                        // Only tags in the CmfNamespace plus EaConnectorEnd namespace are copied,
                        // and only when their simple name starts with the chosen prefix under
                        // ordinal comparison. Tags for the other end are skipped.
                        foreach (IIntermediateTag tag in end.Tags.Where(x =>
                                     x.Namespace == UMLConstants.CmfNamespace + PredefinedStereotypes.EaConnectorEnd))
                        {
                            if (!tag.SimpleName.StartsWith(prefix, StringComparison.Ordinal))
                            {
                                continue;
                            }

                            intermediateConnector.SetProperty(tag.SimpleName, tag.Value);
                        }

                        var navigability = end.GetTagValue(DelimitedStringExtensions.PrependWithDelimiter(Ea.Navigability,
                            UMLConstants.CmfNamespace, UMLConstants.NamespaceSeparator), string.Empty);
                        // For the three listed directions, Navigable and NonNavigable are swapped.
                        // For example, Navigable becomes NonNavigable. Any other navigability
                        // value, including empty, passes through unchanged.
                        if (intermediateConnector.GetMetaInfo(Ea.Direction) == EaConstants.DIRECTION_SrcToDest ||
                            intermediateConnector.GetMetaInfo(Ea.Direction) == EaConstants.DIRECTION_Bidirectional ||
                            intermediateConnector.GetMetaInfo(Ea.Direction) == EaConstants.DIRECTION_DestToSrc)
                        {
                            if (navigability == EaConstants.NAVIGATION_Navigable)
                            {
                                navigability = EaConstants.NAVIGATION_NonNavigable;
                            }
                            else if (navigability == EaConstants.NAVIGATION_NonNavigable)
                            {
                                navigability = EaConstants.NAVIGATION_Navigable;
                            }
                        }

                        intermediateConnector.SetProperty(Ea.RoleTypeSource, navigability);
                        intermediateConnector.SetProperty(Ea.SubType, EaConstants.SUBTYPE_Strong);
                        // The end's first Concrete out-reference is the element this end attaches
                        // to. FirstOrDefault yields the default when there is none.
                        var concreteEnd = SourceRepository.GetOutReferences(end, Relations.Concrete)
                            .FirstOrDefault();
                        // A navigable end makes the association the connector's member and source
                        // end, with the concrete element as target. Otherwise the two roles are
                        // reversed.
                        if (navigable)
                        {
                            data.ConvertedReferences.AddReference((Identifier)tagValue, data.Identifier, Relations.Member);
                            data.ConvertedReferences.AddReference((Identifier)tagValue, data.Identifier, Ea.SourceEnd);
                            data.ConvertedReferences.AddReference((Identifier)tagValue, concreteEnd, Relations.Target);
                        }
                        else
                        {
                            data.ConvertedReferences.AddReference((Identifier)tagValue, concreteEnd, Relations.Member);
                            data.ConvertedReferences.AddReference((Identifier)tagValue, concreteEnd, Ea.SourceEnd);
                            data.ConvertedReferences.AddReference((Identifier)tagValue, data.Identifier, Relations.Target);
                        }

                        var convertParent = false;
                        // The conversion mode follows the same navigable flag:
                        // SourceAssociationEnd for a navigable end, ReferenceEnd for any other.
                        // The produced connector object is returned alongside the class.
                        data.AddToReturn(CreateAssociationClassConnector(data, intermediateConnector, end,
                            navigable ? ConversionMode.SourceAssociationEnd : ConversionMode.ReferenceEnd, ref convertParent));
                        data.AddToReturn(intermediateConnector.Object);

                    }
                    
                    // reference to this association
                    foreach (IIntermediateObject ciConnector in SourceRepository.GetInReferences(end, Relations.Refine)
                                 .Select(x => SourceRepository.GetObject(x)))
                    {
                        // Each object that refines the end gets a Refine reference pointing at the
                        // connector identifier, whether that connector was just built or already
                        // existed.
                        data.ConvertedReferences.AddReference(ciConnector.Identifier, (Identifier)tagValue, Relations.Refine);
                    }
                }
            }
            else
            {
                // Binary form: the row goes to the table recorded on the original object. If no
                // table is set, so the value equals the enum default, t_connector is used.
                data.Table = data.Original.Object.GetEaTable();
                if (data.Table == default)
                {
                    data.Table = EaTable.t_connector;
                }

                data.ConnectorType = "Class";
            }

            return true;
        }

        /// <summary>
        /// The behavior stereotype is stored as a pdata entry after passing through
        /// NullIfContainedIn with the single entry "#".
        /// </summary>
        protected override bool Convert_CallAction(ToEaDBConversionData data)
        {
            data.SetPdataEntry(Ea.BehaviorStereotype,
                StringExtensions2.NullIfContainedIn(data.Original.GetProperty(Ea.BehaviorStereotype), new[] { "#" }));
            return true;
        }

        protected override bool Convert_CallBehaviorAction(ToEaDBConversionData data)
        {
            // SingleOrDefault yields null when there is no Behavior out-reference, and throws when
            // there is more than one. A found reference is re-added with the same source and
            // target under the namespaced SourceNote role.
            var behavior = data.OutReferences.SingleOrDefault(x => x.Role == Relations.Behavior);
            if (behavior != null)
            {
                data.ConvertedReferences.Add(new IntermediateReference(behavior.Source, behavior.Target,
                    UMLConstants.CmfNamespace + Relations.SourceNote));
            }

            return true;
        }

        protected override bool Convert_CallOperationAction(ToEaDBConversionData data)
        {
            // Same handling as the call behavior action, but for the Operation reference, which is
            // re-added under the namespaced OperationNote role. After that, the sorted reference
            // names for the operation message stereotype and parameters are added.
            var behavior = data.OutReferences.SingleOrDefault(x => x.Role == Relations.Operation);
            if (behavior != null)
            {
                data.ConvertedReferences.Add(new IntermediateReference(behavior.Source, behavior.Target,
                    UMLConstants.CmfNamespace + Relations.OperationNote));
            }

            AddSortedReferenceNames(data, Ea.OpMsgStereo, Ea.OpMsgParam);

            return true;
        }

        /// <summary>
        /// A central buffer node becomes an Object-typed t_object row whose object type is
        /// "ObjectNode".
        /// </summary>
        protected override bool Convert_CentralBufferNode(ToEaDBConversionData data)
        {
            data.Table = EaTable.t_object;
            data.Type = AllEaTypes.Object;
            data.ObjectType = "ObjectNode";

            return true;
        }

        protected override bool Convert_Class(ToEaDBConversionData data)
        {
            data.Table = EaTable.t_object;
            data.ObjectType = EaConstants.EaElementType_Class;
            data.Type = AllEaTypes.Class;

            // Package2 is copied from the tag and falls back to the zero default value when the
            // tag is absent.
            data.New.SetProperty(Ea.Package2, data.Original.GetTag(Ea.Package2, UmlTagDefaultValues.ZeroValue));

            // Parents that cannot be resolved are skipped. The first parent stereotyped as item
            // flow or no information flow switches the element type and returns at once. That
            // early return also skips SkipPdata4 and the TrackedElement references below.
            foreach (var parent in MetaInfoExtensions.GetTargetIdentifiers(data.OutReferences, Relations.Parent)
                         .Select(x => SourceRepository.GetObject(x))
                         .Where(x => x != null))
            {
                var stereotype = data.GetPropertyFrom(parent, Ea.Stereotype, string.Empty, Ea.StereotypeNamespace);
                switch (stereotype)
                {
                    case PredefinedStereotypes.ItemFlowStereotype:
                        data.Type = AllEaTypes.TaggedItemFlow;
                        data.ObjectType = EaConstants.EaElementType_ItemFlow;
                        return true;
                    case PredefinedStereotypes.NoInformationFlowStereotype:
                        data.Type = AllEaTypes.NoInformationFlow;
                        data.ObjectType = EaConstants.EaElementType_InformationFlow;
                        // The start object comes from the information source tag. Both the end
                        // object and the destination element come from the information target tag.
                        data.New.SetProperty(Ea.StartObject, data.Original.GetTag(Ea.InformationSource, string.Empty));
                        data.New.SetProperty(Ea.EndObject, data.Original.GetTag(Ea.InformationTarget, string.Empty));
                        data.New.SetProperty(Ea.DestinationElement, data.Original.GetTag(Ea.InformationTarget, string.Empty));
                        data.New.SetProperty(Ea.ConveyedItems, data.Original.GetTag(Ea.Conveyed, string.Empty));
                        return true;
                }
            }

            // Reached only when no parent had one of the two flow stereotypes.
            data.SkipPdata4 = true;
            data.ConvertedReferences.AddRange(data.OutReferences.Where(x => x.Role == Relations.TrackedElement));

            return true;
        }

        protected override bool Convert_Classifier(ToEaDBConversionData data)
        {
            // Signals return before any classifier property is set.
            if (data.ModelObjectType == AllUmlTypes.Signal)
            {
                return true;
            }

            // IsLeaf is taken from IsFinalSpecialization, defaulting to EA_FALSE, and passed
            // through NormalizeTypeAlias.
            data.New.SetProperty(Ea.IsLeaf, UmlTextMapper.NormalizeTypeAlias(data.Original.GetProperty(Ea.IsFinalSpecialization, EaConstants.EA_FALSE)));
            data.SetPdataEntry(Ea.Pdata1,
                StringExtensions2.NullIfContainedIn(data.Original.GetProperty(Ea.Pdata1), new[] { EaConstants.EA_NONE }));

            // The genericity string joins each template parameter, then each default, then the
            // optional aspects, each with its own prefix and a trailing ";;;". For example, "T;U;"
            // gives the parameter prefix + "T;;;" followed by the parameter prefix + "U;;;".
            string genericTypesWithDefaults = string.Empty;
            string templateParametersString = data.Original.GetTag(Ea.TemplateParameters, string.Empty);
            // Trimming trailing semicolons stops Split from yielding a trailing empty entry. Empty
            // entries elsewhere are skipped by the IsNullOrEmpty check. An empty tag therefore
            // adds nothing.
            var templateParameters = templateParametersString.TrimEnd(';').Split(';');
            for (var i = 0; i < templateParameters.Length; i++)
            {
                var parameter = templateParameters[i];
                if (!string.IsNullOrEmpty(parameter))
                {
                    genericTypesWithDefaults += EaConstants.TemplateParameterPrefix + parameter + ";;;";
                }
            }

            var templateParameterDefaultsString = data.Original.GetTag(Ea.TemplateParameterDefaults, string.Empty);
            var templateParameterDefaults = templateParameterDefaultsString.TrimEnd(';').Split(';');
            for (var i = 0; i < templateParameterDefaults.Length; i++)
            {
                var parameter = templateParameterDefaults[i];
                if (string.IsNullOrEmpty(parameter))
                {
                    continue;
                }

                genericTypesWithDefaults += EaConstants.TemplateParameterDefaultPrefix + parameter + ";;;";
            }

            // A null default tells a missing tag apart from an empty one. An empty
            // optional-aspects tag still appends the prefix and ";;;".
            var optionalAspects = data.Original.GetTag(Ea.OptionalAspects, null);
            if (optionalAspects != null)
            {
                genericTypesWithDefaults += EaConstants.OptionalAspectsPrefix + optionalAspects + ";;;";
            }
            
            data.New.SetProperty(Ea.Genericity, genericTypesWithDefaults);

            var abstractPropertyValue = data.Original.GetTag(Ea.Abstract, string.Empty);
            // An empty or missing Abstract tag becomes EA_FALSE. Any other value is normalized.
            // The IsAbstract tag below is handled the same way and written to ObjectIsAbstract.
            abstractPropertyValue = string.IsNullOrEmpty(abstractPropertyValue)
                ? EaConstants.EA_FALSE
                : UmlTextMapper.NormalizeTypeAlias(abstractPropertyValue);
            data.New.SetProperty(Ea.Abstract, abstractPropertyValue);

            var isAbstractValue = data.Original.GetTag(Ea.IsAbstract, string.Empty);
            isAbstractValue = string.IsNullOrEmpty(isAbstractValue)
                ? EaConstants.EA_FALSE
                : UmlTextMapper.NormalizeTypeAlias(isAbstractValue);
            data.New.SetProperty(Ea.ObjectIsAbstract, isAbstractValue);
            
            return true;
        }

        /// <summary>
        /// This delegates to Convert_Action and ignores its result, so the method returns true
        /// whatever Convert_Action reports.
        /// </summary>
        protected override bool Convert_ClearAssociationAction(ToEaDBConversionData data)
        {
            Convert_Action(data);
            return true;
        }
    }
}
