/*
 * Converts intermediate model objects into UML-side elements, with one public rule method per kind
 * of construct. Each rule takes an intermediate object and a collection of used objects and lazily
 * yields its results, so nothing runs until the caller enumerates the sequence. The usual path is:
 * get a conversion object builder for the object, read properties through the Metamodel
 * descriptors, resolve GUIDs through the shared referenceResolver, build new GUIDs with
 * GuidGenerator, and yield UML relationships and/or ExtendedIntermediateObject wrappers. The
 * wrappers list the property names the rule controls. Stereotype strings are split by the shared
 * static parseStereotype regex.
 */
#pragma warning disable 1591

using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using MelteBex.DataModels.MyUml;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.Converter.MyUmlAndEa.Conversion;
using MelteBex.WeltaTro.Converters;
using ModelElement = MelteBex.DataModels.MyUml.ModelElement;

namespace MelteBex.WeltaTro.Converter.MyUmlAndEa
{
    public partial class ToUmlConverter : UmlTypeConverter<ToUmlConversionData>
    {
        private enum ReferenceResolveOption
        {
            UseTargetResolver,
            UseSourceResolver,
        }

        /// <summary>
        /// Yields exactly two elements in this order: a UcDirectedRelationship linking the resolved
        /// source to the resolved target, then an ExtendedIntermediateObject that wraps the input
        /// with the three controlled properties and a UML identifier whose GUID is rebuilt from the
        /// resolved ends.
        /// </summary>
        public IEnumerable<IIntermediateElement> ConvertObjectUsesToDirectedRelationship(IIntermediateObject intermediateObject, ICollection<IIntermediateObject> usedIntermediateObjects)
        {
            // These property names go to the ExtendedIntermediateObject yielded last.
            var controlledProperties = new[] { Metamodel.ObjectUsesCurrentEltSourceProperty, Metamodel.ObjectUsesSupplierEltDestProperty, Metamodel.ObjectUsesSupplierEltVerProperty }
                .Select(p => p.RefName).ToArray();
            var conversionObjectBuilder = GetConversionObjectBuilder(intermediateObject);
            var symLinkSourceEltGuid = intermediateObject.GetPropertyValue(Metamodel.ObjectUsesCurrentEltSourceProperty);
            string targetGuid;
            // The source is resolved through the symlink source by default, and through the id
            // manager when the source GUID equals the NoLinkGuidUsedInMyUml value, compared
            // case-insensitively.
            var sourceResolveSource = ReferenceResolverSource.Symlink;
            if (symLinkSourceEltGuid.Equals(PropertyValue.NoLinkGuidUsedInMyUml, StringComparison.InvariantCultureIgnoreCase))
            {
                targetGuid = intermediateObject.GetPropertyValue(Metamodel.ObjectUsesSupplierEltDestProperty);
                sourceResolveSource = ReferenceResolverSource.IdManager;
            }
            else
            {
                targetGuid = intermediateObject.GetPropertyValue(Metamodel.ObjectUsesSupplierEltDestProperty);
            }
            var stereotype = intermediateObject.GetPropertyValue(Metamodel.UmlStereotypeBaseProperty);
            string relationshipTypePart = ParseRelationshipTypeFromStereotype(stereotype);
            // The file path stays empty unless the source is resolved through the symlink source,
            // in which case the path is read from the object's source-file properties.
            string sourceResolveSourceFilepath = "";
            if (sourceResolveSource == ReferenceResolverSource.Symlink)
            {
                sourceResolveSourceFilepath = GetRelativeEapFilePath(intermediateObject, conversionObjectBuilder);
            }
            // The source uses the chosen resolver source and path, while the target uses the
            // single-argument Resolve overload.
            var sourceInformation = referenceResolver.Resolve(symLinkSourceEltGuid, sourceResolveSource,
                sourceResolveSourceFilepath);
            var targetInformation = referenceResolver.Resolve(targetGuid);
            // A replacement GUID that is null, empty or whitespace leaves the source GUID
            // unchanged. For connector identifiers the new GUID comes from
            // ResolveReferenceToTargetIfAvailable, which is given the by-ref properties and both
            // resolutions; only the first tuple item is kept.
            if (!string.IsNullOrWhiteSpace(sourceInformation.replacementGuid))
            {
                if (sourceInformation.identifier is EaConnectorIdentifier)
                {
                    (symLinkSourceEltGuid, _) = ResolveReferenceToTargetIfAvailable(intermediateObject, Metamodel.ObjectUsesCurrentEltSourceByRefProperty, sourceInformation, Metamodel.ObjectUsesSupplierEltDestByRefProperty, targetInformation);
                }
                else
                {
                    symLinkSourceEltGuid = sourceInformation.replacementGuid;
                }
            }

            // The target follows the same rule: a non-blank replacement GUID overrides the GUID
            // read from the destination property.
            if (!string.IsNullOrWhiteSpace(targetInformation.replacementGuid))
            {
                targetGuid = targetInformation.replacementGuid;
            }

            // The target identifier takes its file url and element type from the target's
            // resolution.
            var target = new Identifier { Guid = targetGuid, OriginFileUrl = targetInformation.fileUrl, ElementType = targetInformation.elementType };
            // The source identifier takes its file url and element type from the source's
            // resolution.
            var source = new Identifier { Guid = symLinkSourceEltGuid, OriginFileUrl = sourceInformation.fileUrl, ElementType = sourceInformation.elementType };
            var umlIdentifier = (UmlIdentifier)conversionObjectBuilder.ConvertToUmlIdentifier(intermediateObject);
            // The GUID is built from both resolved external ids, the raw stereotype, the
            // relationship type and "1". For example, stereotype "trace;x" gives type "trace", and
            // a null or blank stereotype gives "Realize". Both resolutions must return an
            // identifier, because its ExternalId is read here.
            umlIdentifier.Guid = GuidGenerator.GetGuid(sourceInformation.identifier.ExternalId, targetInformation.identifier.ExternalId, stereotype, string.IsNullOrWhiteSpace(relationshipTypePart) ? "Realize" : relationshipTypePart, "1");
            umlIdentifier.TimeStamp = null;
            // The relationship's external identifier carries only the new GUID, which ties it to
            // the wrapper object yielded next.
            var ucs = new UcDirectedRelationship { External_Identifier = new Identifier { Guid = umlIdentifier.Guid }, Source = source, Target = target };
            yield return ucs;
            yield return new ExtendedIntermediateObject(intermediateObject, controlledProperties, umlIdentifier);
        }

        /// <summary>
        /// Gives precedence to the source-file property, resolved through
        /// ResolveReferenceToOtherFile. Otherwise it reads the source-file-path property,
        /// defaulting to null, and lets the builder convert that value to a relative file url.
        /// </summary>
        private string GetRelativeEapFilePath(IIntermediateObject intermediateObject, IConversionObjectBuilder conversionObjectBuilder)
        {
            string relativeModelUrlFilePath;
            if (intermediateObject.HasPropertyValue(Metamodel.ObjectUsesCurrentEltSourceFileProperty))
            {
                relativeModelUrlFilePath = ResolveReferenceToOtherFile(intermediateObject, Metamodel.ObjectUsesCurrentEltSourceFileProperty);
            }
            else
            {
                var relativeModelUrl = ((IReadOnlyIntermediateObject)intermediateObject).GetPropertyValue(Metamodel.ObjectUsesCurrentEltSourceFilePathProperty, null);
                relativeModelUrlFilePath = conversionObjectBuilder.ConvertToRelativeFileUrl(relativeModelUrl);
            }
            return relativeModelUrlFilePath;
        }

        /// <summary>
        /// Returns the text before the first ';', or the whole string when there is no ';'. For
        /// example, "a;b;c" gives "a", "x" gives "x", and null gives null.
        /// </summary>
        private string ParseRelationshipTypeFromStereotype(string stereotypeFromIntermediateObject)
        {
            if (stereotypeFromIntermediateObject == null)
            {
                return null;
            }
            var semicolonIndex = stereotypeFromIntermediateObject.IndexOf(';');
            if (semicolonIndex == -1)
            {
                return stereotypeFromIntermediateObject;
            }
            return stereotypeFromIntermediateObject.Substring(0, semicolonIndex);
        }

        /// <summary>
        /// Yields a single ExtendedIntermediateObject. When the stereotype is null or empty it
        /// passes null as the controlled property list and sets the identifier in the initializer.
        /// Otherwise it hands over the three stereotype and classification property names together
        /// with the builder's UML identifier.
        /// </summary>
        public IEnumerable<IIntermediateElement> ConvertStereotypeToBaseClassification(IIntermediateObject intermediateObject, ICollection<IIntermediateObject> usedIntermediateObjects)
        {
            var controlledProperties = new[]
            {
                Metamodel.UmlStereotypeBaseProperty.RefName, Metamodel.UmlBaseClassificationProperty.RefName, Metamodel.UmlStereotypeNameProperty.RefName
            };
            var conversionObjectBuilder = GetConversionObjectBuilder(intermediateObject);
            var umlStereotype = intermediateObject.GetPropertyValue(Metamodel.UmlStereotypeBaseProperty);
            if (string.IsNullOrEmpty(umlStereotype))
            {
                yield return new ExtendedIntermediateObject(intermediateObject, null) { identifier = conversionObjectBuilder.ConvertToUmlIdentifier(intermediateObject) };
            }
            else
            {
                yield return new ExtendedIntermediateObject(intermediateObject, controlledProperties, conversionObjectBuilder.ConvertToUmlIdentifier(intermediateObject));
            }
        }

        /// <summary>
        /// Base is a run of characters other than '{' and ';'. An optional ";Name" follows, where
        /// Name runs up to a '{'. An optional Rest then spans from '{' to the last '}'. For
        /// example, "Block;Req{x=1}" gives Base "Block", Name "Req" and Rest "{x=1}". With no
        /// anchors, Matches can find several matches in one string.
        /// </summary>
        static readonly Regex parseStereotype = new Regex(@"(?<Base>[^{;]+)(;(?<Name>[^{]+)){0,1}(?<Rest>{.*}){0,1}");

        /// <summary>
        /// Yields one ExtendedIntermediateObject per regex match in the base classification
        /// property. A missing property is read as an empty string, which gives no matches and
        /// nothing yielded. The input is added to usedIntermediateObjects once per match.
        /// </summary>
        public IEnumerable<IIntermediateElement> ConvertBaseClassificationToStereotype(IIntermediateObject intermediateObject, ICollection<IIntermediateObject> usedIntermediateObjects)
        {
            var controlledProperties = new[]
            {
                Metamodel.UmlBaseClassificationProperty.RefName, Metamodel.UmlStereotypeBaseProperty.RefName, Metamodel.UmlStereotypeNameProperty.RefName
            };
            var conversionObjectBuilder = GetConversionObjectBuilder(intermediateObject);
            // This is the 1-based position of the match. It feeds the GUID and is stored as
            // cachedContext, so two matches with the same Base still get distinct GUIDs.
            int index = 1;
            foreach (Match m in parseStereotype.Matches(intermediateObject.GetPropertyValue(Metamodel.UmlBaseClassificationProperty, string.Empty)))
            {
                usedIntermediateObjects.Add(intermediateObject);

                var base_ = m.Groups["Base"].Value;
                var name = m.Groups["Name"].Value;
                var rest = m.Groups["Rest"].Value; //currently not resolved

                // there are metamodel specialities which require us to move some attribute type 
                // information to the UMLstereotype, expand this when needed.
                string guid = GuidGenerator.GetGuid("UMLstereotype", base_, index.ToInvariantString(), intermediateObject.Id);
                // The wrapper carries the parsed Base and Name. Rest is not passed on.
                yield return new ExtendedIntermediateObject(intermediateObject, controlledProperties)
                             {
                                 identifier = new UmlIdentifier(guid),
                                 base_ = base_,
                                 umlStereotypeName = name,
                                 cachedContext = index,
                             };
                index = index + 1;
            }
        }

        /// <summary>
        /// Uses the same regex and 1-based numbering as ConvertBaseClassificationToStereotype, but
        /// seeds the GUID with identifier.Id rather than the object's Id. It returns plain records
        /// and does not touch any used-object collection.
        /// </summary>
        private static IEnumerable<ParsedStereotype> ParseStereotypes(IIntermediateObject intermediateObject, Identifier identifier)
        {
            int index = 1;
            foreach (Match m in parseStereotype.Matches(((IReadOnlyIntermediateObject)intermediateObject).GetPropertyValue(Metamodel.UmlBaseClassificationProperty, string.Empty)))
            {
                var base_ = m.Groups["Base"].Value;
                var name = m.Groups["Name"].Value;
                var rest = m.Groups["Rest"].Value;
                string guid = GuidGenerator.GetGuid("UMLstereotype", base_, index.ToInvariantString(), identifier.Id);
                var extension = m.Groups["Extension"].Value;
                yield return new ParsedStereotype
                             {
                                 Base = base_,
                                 Name = name,
                                 Guid = guid,
                                 Rest = rest,
                                 Extension = extension,
                                 Index = index,
                             };
                index = index + 1;
            }
        }

        /// <summary>
        /// Holds the fields of one stereotype match. Index is the 1-based position of the match
        /// within the property value.
        /// </summary>
        private sealed class ParsedStereotype
        {
            public string Base;
            public string Name;
            public string Guid;
            public string Rest;
            public string Extension;
            public int Index;
        }

        /// <summary>
        /// Yields one wrapper that controls the UML attribute name and the MyUml datatype property
        /// name, identified by the builder's UML identifier. It is the mirror of
        /// ConvertMyUmlDatatypePropertyNameToUmlAttributeName.
        /// </summary>
        public IEnumerable<IIntermediateElement> ConvertUmlAttributeNameToMyUmlDatatypePropertyName(IIntermediateObject intermediateObject, ICollection<IIntermediateObject> usedIntermediateObjects)
        {
            var controlledProperties = new[] { Metamodel.UmlPropertyNameProperty.RefName, Metamodel.MyUmlDatatypePropertyNameProperty.RefName };
            var conversionObjectBuilder = GetConversionObjectBuilder(intermediateObject);
            yield return new ExtendedIntermediateObject(intermediateObject, controlledProperties) { identifier = conversionObjectBuilder.ConvertToUmlIdentifier(intermediateObject) };
        }

        /// <summary>
        /// Same as the method above with the two property names listed in reverse order.
        /// </summary>
        public IEnumerable<IIntermediateElement> ConvertMyUmlDatatypePropertyNameToUmlAttributeName(IIntermediateObject intermediateObject, ICollection<IIntermediateObject> usedIntermediateObjects)
        {
            var controlledProperties = new[] { Metamodel.MyUmlDatatypePropertyNameProperty.RefName, Metamodel.UmlPropertyNameProperty.RefName };
            var conversionObjectBuilder = GetConversionObjectBuilder(intermediateObject);
            yield return new ExtendedIntermediateObject(intermediateObject, controlledProperties) { identifier = conversionObjectBuilder.ConvertToUmlIdentifier(intermediateObject) };
        }

        enum RenamedNameTargetKind
        {
            MyUml,
            UmlAttribute
        }

        /// <summary>
        /// Shared body of the two renamed-link rules. It reads the link's name and target, derives
        /// a GUID from a fixed tag, both values and the object Id, and stores the name as base_ and
        /// the target as umlStereotypeName.
        /// </summary>
        IEnumerable<IIntermediateElement> ConvertRenamedNameExternalLink(IIntermediateObject intermediateObject, RenamedNameTargetKind target, ICollection<IIntermediateObject> usedIntermediateObjects)
        {
            var controlledProperties = new[] { Metamodel.UmlExternalLinkExternalRenamedAttributeLinkNameProperty.RefName, Metamodel.UmlExternalLinkExternalRenamedAttributeLinkTargetProperty.RefName };
            var conversionObjectBuilder = GetConversionObjectBuilder(intermediateObject);

            var par1 = intermediateObject.GetPropertyValue(Metamodel.UmlExternalLinkExternalRenamedAttributeLinkNameProperty);
            var par2 = intermediateObject.GetPropertyValue(Metamodel.UmlExternalLinkExternalRenamedAttributeLinkTargetProperty);
            // The context number distinguishes the two target kinds: 2 for MyUml and 3 for
            // UmlAttribute. Both kinds get the same fixed timestamp, and the final branch leaves
            // time at default and context at 0.
            long context;
            DateTime time = default;

            if (target == RenamedNameTargetKind.MyUml)
            {
                time = new DateTime(2015, 3, 2, 15, 12, 12);
                context = 2;
            }
            else if (target == RenamedNameTargetKind.UmlAttribute)
            {
                time = new DateTime(2015, 3, 2, 15, 12, 12);
                context = 3;
            }
            else
            {
                context = 0;
            }

            string guid = GuidGenerator.GetGuid("RenameExternalLink", par1, par2, intermediateObject.Id);
            yield return new ExtendedIntermediateObject(intermediateObject, controlledProperties)
                         {
                             identifier = new UmlIdentifier(guid, context, time),
                             base_ = par1,
                             umlStereotypeName = par2,
                         };
        }

        /// <summary>
        /// Delegates with the MyUml target kind, so the identifier context is 2.
        /// </summary>
        public IEnumerable<IIntermediateElement> ConvertRenamedMyUmlDatatypePropertiesToExternalLink(IIntermediateObject intermediateObject, ICollection<IIntermediateObject> usedIntermediateObjects)
        {
            return ConvertRenamedNameExternalLink(intermediateObject, RenamedNameTargetKind.MyUml, usedIntermediateObjects);
        }

        /// <summary>
        /// Delegates with the UmlAttribute target kind, so the identifier context is 3.
        /// </summary>
        public IEnumerable<IIntermediateElement> ConvertRenamedAttributesToExternalLink(IIntermediateObject intermediateObject, ICollection<IIntermediateObject> usedIntermediateObjects)
        {
            return ConvertRenamedNameExternalLink(intermediateObject, RenamedNameTargetKind.UmlAttribute, usedIntermediateObjects);
        }

        /// <summary>
        /// When the packageable-element GUID property is set, the wrapper gets a GUID derived from
        /// that value, context 2 and the current time, so the timestamp differs between runs. It
        /// also gets the resolver's replacement GUID, and both class names are cleared. Otherwise
        /// the builder's identifier is used unchanged.
        /// </summary>
        public IEnumerable<IIntermediateElement> ConvertClassNameOnGuid(IIntermediateObject intermediateObject, ICollection<IIntermediateObject> usedIntermediateObjects)
        {
            var controlledProperties = new[]
            {
                Metamodel.PackagableElementGuidProperty.RefName,
                Metamodel.ClassNameProperty.RefName,
                Metamodel.MyUmlClassNameProperty.RefName
            };

            var conversionObjectBuilder = GetConversionObjectBuilder(intermediateObject);

            if (intermediateObject.HasPropertyValue(Metamodel.PackagableElementGuidProperty))
            {
                var par1 = intermediateObject.GetPropertyValue(Metamodel.PackagableElementGuidProperty);

                string guid = GuidGenerator.GetGuid("ObjectInClass", par1);
                long context = 2;
                var time = DateTime.Now;

                var sourceId = intermediateObject.GetPropertyValue(Metamodel.PackagableElementGuidProperty, null);
                var sourceResolveSource = ReferenceResolverSource.IdManager;
                // The value is resolved through the id manager, and only its replacementGuid is
                // kept on the wrapper.
                var sourceInformation = referenceResolver.Resolve(sourceId, sourceResolveSource);

                yield return new ExtendedIntermediateObject(intermediateObject, controlledProperties) { identifier = new UmlIdentifier(guid, context, time), PackagableElementGuid = sourceInformation.replacementGuid, ClassName = null, MyUmlClassName = null };
            }
            else
            {
                yield return new ExtendedIntermediateObject(intermediateObject, controlledProperties) { identifier = conversionObjectBuilder.ConvertToUmlIdentifier(intermediateObject) };
            }
        }

        /// <summary>
        /// First yields an extended object created from an identifier that combines the
        /// external-link URL (empty when absent) with the builder's identifier. It then yields the
        /// single element that ConvertExternalLinkToObjectUsesTo builds from that same object.
        /// </summary>
        public IEnumerable<IIntermediateElement> ConvertExternalLinkToMyUmlObjectUsesTo(IIntermediateObject intermediateObject, ICollection<IIntermediateObject> usedIntermediateObjects)
        {
            var conversionObjectBuilder = GetConversionObjectBuilder(intermediateObject);
            var additionalIdentifierInformation = intermediateObject.GetPropertyValue(Metamodel.UmlExternalLinkURLProperty, "");
            var identifier = new UmlIdentifier(additionalIdentifierInformation, conversionObjectBuilder.ConvertToUmlIdentifier(intermediateObject));

            IIntermediateObject importPackageIntermediateObject = identifier.CreateExtendedObject();
            yield return importPackageIntermediateObject;

            yield return ConvertExternalLinkToObjectUsesTo(intermediateObject, importPackageIntermediateObject, usedIntermediateObjects);
        }

        /// <summary>
        /// Yields three elements: an import object whose package-import URL comes from the
        /// destination-file property, the original object flagged ToBeRemovedAfterConversion, and a
        /// UcDirectedRelationship from the container element to the target element.
        /// </summary>
        public IEnumerable<IIntermediateElement> ConvertMyUmlObjectUsesTo(IIntermediateObject intermediateObject, ICollection<IIntermediateObject> usedIntermediateObjects)
        {
            var controlledProperties = new[]
            {
                Metamodel.ObjectUsesCurrentEltSourceProperty.RefName,
                Metamodel.ObjectUsesSupplierEltDestProperty.RefName,
                Metamodel.ObjectUsesSupplierEltVerProperty.RefName
            };
            var conversionObjectBuilder = GetConversionObjectBuilder(intermediateObject);
            var target = (UmlIdentifier)conversionObjectBuilder.ConvertToUmlIdentifier(intermediateObject);
            // The element type is set before CreateExtendedObject is called on this identifier.
            target.ElementType = "UMLImport";

            IIntermediateObject targetObject = target.CreateExtendedObject();
            var filePath = intermediateObject.GetPropertyValue(Metamodel.ObjectUsesSupplierEltDestFileProperty, "");
            yield return new ExtendedIntermediateObject(targetObject, new[] { Metamodel.PackageImportUrlProperty.RefName }, new UmlIdentifier(filePath, conversionObjectBuilder.ConvertToUmlIdentifier(intermediateObject)));

            yield return new ExtendedIntermediateObject(intermediateObject, controlledProperties) { ToBeRemovedAfterConversion = true };
            var connectorEltContainerElementID = intermediateObject.GetPropertyValue(Metamodel.ObjectUsesCurrentEltSourceProperty);
            var connectorEltTargetElementID = intermediateObject.GetPropertyValue(Metamodel.ObjectUsesSupplierEltDestProperty);
            var connectorEltTargetElementType = intermediateObject.GetPropertyValue(Metamodel.ObjectUsesSupplierEltVerProperty);
            // The by-ref lookups take part in choosing the relationship ends below. For the
            // target, a non-null by-ref value overrides the raw destination GUID.
            var connectorEltContainerElementIDByRef = ResolveReference(intermediateObject, Metamodel.ObjectUsesCurrentEltSourceProperty);
            var connectorEltTargetElementIDByRef = ResolveReference(intermediateObject, Metamodel.ObjectUsesSupplierEltDestProperty);

            // The target url is "import:" followed by the relative file path, so the path
            // "sub/m.eap" gives "import:sub/m.eap".
            var ucs = new UcDirectedRelationship
            {
                External_Identifier =
                    (Identifier)conversionObjectBuilder.ConvertToUmlIdentifier(intermediateObject),
                Source =
                    GetSourceIdentifierForObjectUsesConversion(conversionObjectBuilder, connectorEltContainerElementID, connectorEltContainerElementIDByRef),
                Target = new Identifier
                         {
                             Guid = connectorEltTargetElementIDByRef ?? connectorEltTargetElementID,
                             OriginFileUrl = $"import:{GetRelativeEapFilePath(intermediateObject, conversionObjectBuilder)}",
                             ElementType = connectorEltTargetElementType
                         },
            };

            yield return ucs;
        }

        /// <summary>
        /// Returns null when the by-ref value is null and the raw container ID is null or empty, or
        /// when the by-ref value is "0" or the all-zero GUID string. In every other case, including
        /// a null by-ref value with a non-empty raw ID, it builds the identifier from the raw
        /// container ID. The by-ref value is used only to decide between these outcomes.
        /// </summary>
        private Identifier GetSourceIdentifierForObjectUsesConversion(IConversionObjectBuilder conversionObjectBuilder, string connectorEltContainerElementID,
            string referencedByRefContainerElementGuid)
        {
            return referencedByRefContainerElementGuid switch
            {
                null when string.IsNullOrEmpty(connectorEltContainerElementID) => null,
                "0" => null,
                "{00000000-0000-0000-0000-000000000000}" => null,
                _ => (Identifier)conversionObjectBuilder
                    .ConvertToUmlIdentifier(connectorEltContainerElementID)
            };
        }

        /// <summary>
        /// The numeric values match the numeric strings accepted in
        /// ConvertMyUmlSymLinkUsesToDirectedRelations.
        /// </summary>
        public enum SyLinkType : int
        {
            tStructural = 0,
            tIsA = 1,
        }

        /// <summary>
        /// Accepts either the member name or its number as a string, so "tIsA" and "1" are handled
        /// the same way. Any other value, including null, throws InvalidOperationException with the
        /// value in the message.
        /// </summary>
        public IEnumerable<IIntermediateElement> ConvertMyUmlSymLinkUsesToDirectedRelations(IIntermediateObject intermediateObject, ICollection<IIntermediateObject> usedIntermediateObjects)
        {
            var myUmlType = intermediateObject.GetPropertyValue(Metamodel.ClassificationMyUmlTypeProperty);
            switch (myUmlType)
            {
                case "tStructural":
                case "0":
                    return ConvertToGeneralizationFromMyUmlSymLink(intermediateObject, SyLinkType.tStructural, usedIntermediateObjects);

                case "tIsA":
                case "1":
                    return ConvertToGeneralizationFromMyUmlSymLink(intermediateObject, SyLinkType.tIsA, usedIntermediateObjects);
            }
            throw new InvalidOperationException("Unexpected type: " + myUmlType);
        }

        /// <summary>
        /// Yields the relationship first, then the input wrapped and flagged for removal. The
        /// wrapper's identifier is the relationship's GUID with "Wrapper" appended, so "abc" gives
        /// "abcWrapper".
        /// </summary>
        private IEnumerable<IIntermediateElement> ConvertToGeneralizationFromMyUmlSymLink(IIntermediateObject intermediateObject, SyLinkType mytype, ICollection<IIntermediateObject> usedIntermediateObjects)
        {
            var controlledProperties = new[] { Metamodel.ClassificationDestIdProperty, Metamodel.ClassificationMyUmlTypeProperty, Metamodel.ClassificationSrcIdProperty };
            var sourceGuid = intermediateObject.GetPropertyValue(Metamodel.ClassificationSrcIdProperty);
            object targetGuid = intermediateObject.GetPropertyValue(Metamodel.ClassificationDestIdProperty);
            var conversionObjectBuilder = GetConversionObjectBuilder(intermediateObject);
            // These resolved identifiers are used only for the structural case. The tIsA case uses
            // the builder identifiers of the raw GUIDs instead.
            var source = referenceResolver.Resolve(sourceGuid).CreateIdentifier();
            var target = referenceResolver.Resolve((string)targetGuid).CreateIdentifier();
            Identifier umlSource = (Identifier)conversionObjectBuilder.ConvertToUmlIdentifier(sourceGuid), umlTarget = (Identifier)conversionObjectBuilder.ConvertToUmlIdentifier((string)targetGuid);
            string external_identifier = ((UmlIdentifier)conversionObjectBuilder.ConvertToUmlIdentifier(intermediateObject)).Guid;
            UcEaFormatRelationship result;
            switch (mytype)
            {
                case SyLinkType.tStructural:
                    // The association's GUID comes from the Association element type name and the
                    // resolved source and target GUIDs. The member ends are ordered target then
                    // source, and only the target is navigable.
                    result = new UcEaFormatRelationship
                             {
                                 External_Identifier = new Identifier { Guid = GuidGenerator.GetGuid(ElementType.Association.ToString(), source.Guid, target.Guid) },
                                 Member_End = new[] { target, source },
                                 Navigable_Member_End = new[] { target },
                             };
                    break;
                case SyLinkType.tIsA:
                    // The generalization reuses the GUID of the builder's identifier for the
                    // intermediate object, with the source as Child and the target as Parent.
                    result = new UcEaFormatRelationship
                             {
                                 External_Identifier = new Identifier { Guid = external_identifier },
                                 Child = umlSource,
                                 Parent = umlTarget,
                             };
                    break;
                // Reached only for a value outside the two enum members, such as an integer cast
                // to SyLinkType.
                default:
                    throw new InvalidOperationException("Unexpected type: " + mytype);
            }
            yield return result;
            yield return new ExtendedIntermediateObject(intermediateObject, controlledProperties) { ToBeRemovedAfterConversion = true, identifier = new UmlIdentifier(result.External_Identifier.Guid + "Wrapper") };
        }
    }
}

#pragma warning restore 1591
