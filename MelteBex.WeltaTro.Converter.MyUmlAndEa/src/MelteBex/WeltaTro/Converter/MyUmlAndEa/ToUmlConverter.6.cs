/*
 * Turns rows read from EA database tables into intermediate UML objects, with one handler per
 * table; each handler is tied to its table by the ConverterTypeRegistration attribute. Each
 * registered handler reads values from toConvert.Original, writes properties and tags onto
 * toConvert.New, and returns true. Some handlers also add references to
 * toConvert.ConvertedReferences, or extra objects through AddToReturn. Reference lookups go
 * through the shared SourceRepository, which walks owner, in- and out-references to find related
 * objects. The attribute handler also builds a type-link string, and how it does so depends on the
 * EA kind of the attribute's property type.
 */
using System.Collections.Generic;
using System.Linq;

using MelteBex.DataModels.EaDb;
using MelteBex.DataModels.MyUml;
using MelteBex.WeltaTro.Adapter.ReadEaDb;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Converter.MyUmlAndEa.Conversion;
using MelteBex.WeltaTro.Converter.MyUmlAndEa.Extensions;
using MelteBex.WeltaTro.Converters;
using MelteBex.WeltaTro.Extensions;

namespace MelteBex.WeltaTro.Converter.MyUmlAndEa
{
    /// <summary>
    /// Main profile conversion from EA to UML
    /// </summary>
    public partial class ToUmlConverter : UmlTypeConverter<ToUmlConversionData>
    {
        /// <summary>
        /// Connector rows become objects marked "AssociationClass". The GUID is always written as
        /// an empty string and the direction is fixed to "forward", so nothing from the row reaches
        /// either value. A missing name or description falls back to an empty string.
        /// </summary>
        [ConverterTypeRegistration(EaTable.t_connector)]
        private bool ConvertConnectorToIntermediateObject(ToUmlConversionData toConvert)
        {
            toConvert.New.SetProperty(MyUmlPropertyConstants.EaObjectType, "AssociationClass");
            
            // The name goes into the EA namespace through the three-argument SetProperty overload.
            // The source description below uses the two-argument form, which has no namespace.
            toConvert.New.SetProperty(MyUmlPropertyConstants.Name, MyUmlPropertyConstants.EaNamespace, toConvert.Original.GetProperty(EaDbPropertyConstants.Name, string.Empty));
            toConvert.New.SetProperty(MyUmlPropertyConstants.Guid, MyUmlPropertyConstants.EaNamespace, string.Empty);
            
            toConvert.New.SetProperty(MyUmlPropertyConstants.Direction, MyUmlPropertyConstants.EaNamespace, "forward");
            toConvert.New.SetProperty(MyUmlPropertyConstants.SourceDescription, toConvert.Original.GetProperty(EaDbPropertyConstants.Description, string.Empty));
            return true;
        }

        /// <summary>
        /// Object rows become "Class" objects with a fixed GUID literal and an empty direction, so
        /// every converted object row carries the same GUID value. Unlike the connector handler,
        /// the description is read without a default.
        /// </summary>
        [ConverterTypeRegistration(EaTable.t_object)]
        private bool ConvertObjectToIntermediateObject(ToUmlConversionData toConvert)
        {
            toConvert.New.SetProperty(MyUmlPropertyConstants.EaObjectType, "Class");

            toConvert.New.SetProperty(MyUmlPropertyConstants.Name, MyUmlPropertyConstants.EaNamespace, toConvert.Original.GetProperty(EaDbPropertyConstants.Name, string.Empty));
            toConvert.New.SetProperty(MyUmlPropertyConstants.SourceDescription, toConvert.Original.GetProperty(EaDbPropertyConstants.Description));
            toConvert.New.SetProperty(MyUmlPropertyConstants.Guid, MyUmlPropertyConstants.EaNamespace, "{6AEF5D5F-A659-49c6-8B51-AEF54FFAC305}");
            toConvert.New.SetProperty(MyUmlPropertyConstants.Direction, MyUmlPropertyConstants.EaNamespace, string.Empty);

            return true;
        }

        /// <summary>
        /// Operation rows follow the same pattern as object rows: a fixed GUID literal that differs
        /// from the one used for objects, an empty direction, and a name and description that
        /// default to empty strings.
        /// </summary>
        [ConverterTypeRegistration(EaTable.t_operation)]
        private bool ConvertOperationToIntermediateObject(ToUmlConversionData toConvert)
        {
            toConvert.New.SetProperty(MyUmlPropertyConstants.EaObjectType, "Operation");

            toConvert.New.SetProperty(MyUmlPropertyConstants.SourceDescription, toConvert.Original.GetProperty(EaDbPropertyConstants.Description, string.Empty));
            toConvert.New.SetProperty(MyUmlPropertyConstants.Name, MyUmlPropertyConstants.EaNamespace, toConvert.Original.GetProperty(EaDbPropertyConstants.Name, string.Empty));
            toConvert.New.SetProperty(MyUmlPropertyConstants.Direction, MyUmlPropertyConstants.EaNamespace, string.Empty);
            toConvert.New.SetProperty(MyUmlPropertyConstants.Guid, MyUmlPropertyConstants.EaNamespace, "{7F41EA25-A194-4516-91E0-B0C874E14DD2}");

            return true;
        }

        /// <summary>
        /// Diagram rows take their GUID from the row's StringId rather than from a constant. The
        /// author comes from CreatorName and falls back to the UnknownAuthor constant when it is
        /// absent.
        /// </summary>
        [ConverterTypeRegistration(EaTable.t_diagram)]
        private bool ConvertDiagramToIntermediateObject(ToUmlConversionData toConvert)
        {
            string priorName;
            toConvert.New.SetProperty(MyUmlPropertyConstants.EaObjectType, "Diagram");
            toConvert.New.SetProperty(MyUmlPropertyConstants.SourceDescription, toConvert.Original.GetProperty(EaDbPropertyConstants.Description));
            toConvert.New.SetProperty(MyUmlPropertyConstants.Author, MyUmlPropertyConstants.EaNamespace, toConvert.Original.GetProperty(EaDbPropertyConstants.CreatorName, MyUmlPropertyConstants.UnknownAuthor));
            toConvert.New.SetProperty(MyUmlPropertyConstants.Guid, MyUmlPropertyConstants.EaNamespace, toConvert.Original.GetProperty(EaDbPropertyConstants.StringId, string.Empty));
            toConvert.New.SetProperty(MyUmlPropertyConstants.Name, MyUmlPropertyConstants.EaNamespace, toConvert.Original.GetProperty(EaDbPropertyConstants.Name, string.Empty));
            // The name is read a second time through GetMetaInfo, which is a separate lookup from
            // GetProperty. WriteTags runs only when this lookup yields a non-empty string, so a
            // null or "" result skips tag writing entirely.
            priorName = toConvert.Original.GetMetaInfo(EaDbPropertyConstants.Name);

            if (!string.IsNullOrEmpty(priorName))
                WriteTags(toConvert, priorName);

            return true;
        }

        [ConverterTypeRegistration(EaTable.t_element)]
        private bool ConvertElementToIntermediateObject(ToUmlConversionData toConvert)
        {
            // The shared element properties are written first, before any of the element-specific
            // values below.
            ConvertCommonElementProperties(toConvert);
            toConvert.New.SetProperty(MyUmlPropertyConstants.EaObjectType, EaObjectTypes.Element);
            toConvert.New.SetTag(MyUmlPropertyConstants.Stereotype, toConvert.Original.GetProperty(EaDbPropertyConstants.Stereotype, ""));
            // Alias and status are placed in the EA tag namespace after passing through
            // EaValueConversion.ToTagValue, with empty-string defaults. Version, phase, complexity
            // and keywords are copied as plain tags, with no conversion and no default.
            toConvert.New.SetTagNs(EaDbPropertyConstants.Alias, MyUmlPropertyConstants.EaTagNamespace, EaValueConversion.ToTagValue(toConvert.Original.GetProperty(EaDbPropertyConstants.Alias, string.Empty)));
            toConvert.New.SetTagNs(EaDbPropertyConstants.Status, MyUmlPropertyConstants.EaTagNamespace, EaValueConversion.ToTagValue(toConvert.Original.GetProperty(EaDbPropertyConstants.Status, string.Empty)));
            toConvert.New.SetTag(EaDbPropertyConstants.Version, toConvert.Original.GetProperty(EaDbPropertyConstants.Version));
            toConvert.New.SetTag(EaDbPropertyConstants.Phase, toConvert.Original.GetProperty(EaDbPropertyConstants.Phase));
            toConvert.New.SetTag(EaDbPropertyConstants.Complexity, toConvert.Original.GetProperty(EaDbPropertyConstants.Complexity));
            toConvert.New.SetTag(EaDbPropertyConstants.Keywords, toConvert.Original.GetProperty(EaDbPropertyConstants.Keywords));
            // Unlike the connector, object, operation and diagram handlers, this handler writes
            // the GUID, author and name without a namespace, and none of them has a default.
            toConvert.New.SetProperty(MyUmlPropertyConstants.Guid, toConvert.Original.GetProperty(EaDbPropertyConstants.StringId));
            toConvert.New.SetProperty(MyUmlPropertyConstants.Author, toConvert.Original.GetProperty(EaDbPropertyConstants.CreatorName));
            toConvert.New.SetProperty(MyUmlPropertyConstants.Name, toConvert.Original.GetProperty(EaDbPropertyConstants.Name));
            // Visibility is mapped through ToUmlText, while each flag below is passed through
            // ToUmlValue before it is stored.
            toConvert.New.SetProperty(MyUmlPropertyConstants.Visibility, EaValueConversion.ToUmlText(toConvert.Original.GetProperty(EaDbPropertyConstants.Visibility)));
            toConvert.New.SetProperty(MyUmlPropertyConstants.IsAbstract, EaValueConversion.ToUmlValue(toConvert.Original.GetProperty(EaDbPropertyConstants.IsAbstract)));
            toConvert.New.SetProperty(MyUmlPropertyConstants.IsLeaf, EaValueConversion.ToUmlValue(toConvert.Original.GetProperty(EaDbPropertyConstants.IsLeaf)));
            toConvert.New.SetProperty(MyUmlPropertyConstants.IsRoot, EaValueConversion.ToUmlValue(toConvert.Original.GetProperty(EaDbPropertyConstants.IsRoot)));
            toConvert.New.SetProperty(MyUmlPropertyConstants.IsSpecification, EaValueConversion.ToUmlValue(toConvert.Original.GetProperty(EaDbPropertyConstants.IsSpecification)));
            toConvert.New.SetProperty(MyUmlPropertyConstants.IsActive, EaValueConversion.ToUmlValue(toConvert.Original.GetProperty(EaDbPropertyConstants.IsActive)));
            toConvert.New.SetProperty(MyUmlPropertyConstants.IsFinal, EaValueConversion.ToUmlValue(toConvert.Original.GetProperty(EaDbPropertyConstants.IsFinal)));
            toConvert.New.SetProperty(MyUmlPropertyConstants.IsEncapsulated, EaValueConversion.ToUmlValue(toConvert.Original.GetProperty(EaDbPropertyConstants.IsEncapsulated)));
            // Extra objects built from the original object are handed to AddToReturn, so they are
            // returned together with the converted element.
            toConvert.AddToReturn(CreateAdditionalObjects(toConvert.Original.Object));
            return true;
        }

        /// <summary>
        /// Links the converted object to diagrams that share its container. It takes only the first
        /// out-reference of propertyOwnerReferenceSource named by containerReference, then scans
        /// the Container in-references of that reference's target. For each one whose source is
        /// owned by containerObjectReference, it adds an OwnedDiagram reference from
        /// toConvert.Identifier to that source. If no out-reference exists, it returns without
        /// changes.
        /// </summary>
        private void AddDiagramPackageReference(ToUmlConversionData toConvert, Identifier propertyOwnerReferenceSource, Identifier containerObjectReference, string containerReference)
        {
            IntermediateReference diagramPackageReference = SourceRepository.GetOutReferences(propertyOwnerReferenceSource, containerReference).FirstOrDefault();
            if (null == diagramPackageReference) return;
            
                
            // Example: if three sources point at the target through Container and the owner of
            // only one of them equals containerObjectReference, exactly one OwnedDiagram reference
            // is added.
            foreach (IntermediateReference reference in SourceRepository.GetInReferences(diagramPackageReference.Target, MyUmlReferenceNamePropertyContants.Container))
            {
                Identifier containerObjectReferenceSource = SourceRepository.GetOwner(reference.Source);
                    
                if (containerObjectReferenceSource == containerObjectReference)
                    toConvert.ConvertedReferences.Add(new IntermediateReference(toConvert.Identifier, reference.Source, MyUmlReferenceNamePropertyContants.OwnedDiagram));
            }
        }

        /// <summary>
        /// Attribute rows become attribute objects. The handler copies selected columns and every
        /// tag, passes on the PropertyOwner out-references, adds Owner and DeclaringContainer
        /// references, and finally writes a type-link string derived from the property type.
        /// </summary>
        [ConverterTypeRegistration(EaTable.t_attribute)]
        private bool ConvertAttributeToIntermediateProperty(ToUmlConversionData toConvert)
        {
            Identifier typeLink = null;
            toConvert.ConvertedReferences.Add(new IntermediateReference(toConvert.OwnerReference.Source, toConvert.OwnerReference.Target, MyUmlReferenceNamePropertyContants.Owner));
            toConvert.New.SetProperty(MyUmlPropertyConstants.EaObjectType, EaObjectTypes.Attribute);
            // Stereotype, visibility and containment are stored under the EA database property
            // keys instead of the MyUml constants, each with an empty-string default.
            toConvert.New.SetProperty(EaDbPropertyConstants.Stereotype, toConvert.Original.GetProperty(EaDbPropertyConstants.Stereotype, string.Empty));
            toConvert.New.SetProperty(EaDbPropertyConstants.Visibility, toConvert.Original.GetProperty(EaDbPropertyConstants.Visibility, string.Empty));
            toConvert.New.SetProperty(MyUmlPropertyConstants.Name, toConvert.Original.GetProperty(EaDbPropertyConstants.Name, string.Empty));
            toConvert.New.SetProperty(EaDbPropertyConstants.Containment, toConvert.Original.GetProperty(EaDbPropertyConstants.Containment, string.Empty));
            toConvert.New.SetProperty(MyUmlPropertyConstants.Guid, toConvert.Original.GetProperty(EaDbPropertyConstants.StringId, string.Empty));

            // Every bag entry marked IsTag is copied under its own name, and its value is read
            // back from the original through GetProperty.
            foreach (var tagItem in toConvert.Original.Object.PropertyBag.Where(m => m.IsTag).Select(m => m.Name))
            {
                toConvert.New.SetTag(tagItem, toConvert.Original.GetProperty(tagItem));
            }
            
            // Only out-references of type PropertyOwner are passed through; all other
            // out-references of the attribute are dropped here.
            toConvert.ConvertedReferences.AddRange(toConvert.OutReferences.Where(m => m.Type == MyUmlReferenceNamePropertyContants.PropertyOwner));
            
            if (toConvert.OwnerReference != null)
            {
                toConvert.ConvertedReferences.Add(new IntermediateReference(toConvert.Identifier, toConvert.OwnerReference.Target, MyUmlReferenceNamePropertyContants.DeclaringContainer));
            }

            string typeLinkPrefix = MyUmlPropertyConstants.TypeLinkPrefix;
            // Only the first PropertyType target is used. When there is none, or its object cannot
            // be found, typeLink stays null and an empty link is written.
            Identifier propertyTypeReference = toConvert.OutReferences.GetTargets(MyUmlReferenceNamePropertyContants.PropertyType).FirstOrDefault();

            if (propertyTypeReference != null)
            {
                IIntermediateObject propertyType = SourceRepository.GetObject(propertyTypeReference);

                if (propertyType != null)
                {
                    // Classifier-like types never set typeLink; they may add a TypeReference
                    // instead. Object, Part and Port types, and interaction occurrences, set
                    // typeLink. Any other EA type leaves it null.
                    switch (propertyType.GetEaType())
                    {
                        case AllEaTypes.Class:
                        case AllEaTypes.Interface:
                        case AllEaTypes.DataType:
                        case AllEaTypes.Enumeration:
                        case AllEaTypes.PrimitiveType:
                        case AllEaTypes.Signal:
                        case AllEaTypes.Block:
                        case AllEaTypes.ValueType:
                            // Both owners are needed here: the owner of the property type, and the
                            // object that owns the attribute. Without an attribute owner, no
                            // TypeReference is added.
                            Identifier typeOwner = SourceRepository.GetOwner(propertyTypeReference);
                            Identifier attributeOwner = toConvert.OwnerReference?.Target;
                            if (attributeOwner == null)
                                break;

                            IEnumerable<Identifier> ownedByAttributeOwner = SourceRepository.GetOwned(attributeOwner);
                            // Among the objects owned by the attribute's owner, the code collects
                            // their owned references and picks the first one whose target is the
                            // type's owner. Example: if owner A owns X, and one of X's owned
                            // references targets type owner P, the attribute gets a TypeReference
                            // to that reference's source.
                            IntermediateReference ownedTypeReference = ownedByAttributeOwner.SelectMany(GetOwnedReferences).Where(m => m.Target == typeOwner).FirstOrDefault();
                            if (ownedTypeReference != null)
                                toConvert.ConvertedReferences.Add(new IntermediateReference(toConvert.Identifier, ownedTypeReference.Source, MyUmlReferenceNamePropertyContants.TypeReference));
                            break;

                        case AllEaTypes.Object:
                        case AllEaTypes.Part:
                        case AllEaTypes.Port:
                            // For instance-like types, the link points at the first Classifier
                            // out-reference of the type object, if there is one.
                            Identifier classifierReference = SourceRepository.GetOutReferences(propertyType, MyUmlReferenceNamePropertyContants.Classifier).FirstOrDefault();
                            if (classifierReference != null)
                                typeLink = classifierReference;
                            break;

                        case AllEaTypes.InteractionOccurrence:
                            // An interaction occurrence follows its first Classifier reference to
                            // the behavior object and links to that behavior's first owned
                            // diagram. A missing reference, behavior or diagram at any step leaves
                            // typeLink null.
                            Identifier behaviorReference = SourceRepository.GetOutReferences(propertyType, MyUmlReferenceNamePropertyContants.Classifier).FirstOrDefault();
                            if (behaviorReference == null)
                                break;

                            IIntermediateObject behavior = SourceRepository.GetObject(behaviorReference);
                            if (behavior == null)
                                break;

                            IIntermediateObject diagram = behavior.GetFirstOwnedDiagram(SourceRepository);
                            if (diagram != null)
                                typeLink = diagram.Identifier;
                            break;
                    }
                }
            }

            // When no link was found, an empty string is written, so the TypeLink property is set
            // in the EA namespace for every attribute.
            string typeLinkValue = string.Empty;
            if (typeLink != null)
                typeLinkValue = string.Format(MyUmlPropertyConstants.TypeLinkFormat, typeLinkPrefix, typeLink);

            toConvert.New.SetProperty(MyUmlPropertyConstants.TypeLink, MyUmlPropertyConstants.EaNamespace, typeLinkValue);

            return true;
        }
    }
}
