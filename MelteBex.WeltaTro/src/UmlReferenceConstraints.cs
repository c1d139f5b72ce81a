/*
 * Supplies a table of default reference constraints for UML, keyed by the bare names of model
 * kinds, element members and property kinds. The single property builds this table from a
 * collection initializer each time it is read, pairing each name with one ReferenceConstraints
 * value. Most entries use NamespacePin, a few use LocalOnly or StandardReference, and several are
 * written as integers cast to the enum. Nothing is stored between calls: the class exposes only
 * this lookup table, through the IUmlReferenceConstraintProvider interface it implements.
 */
using System;
using System.Collections.Generic;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.IntermediateReference;
using MelteBex.DataModels.MyUml;

namespace MelteBex.WeltaTro
{
    /// <summary>
    /// Reference constraint defaults for UML.
    /// </summary>
    class UmlReferenceConstraints : IUmlReferenceConstraintProvider
    {
        /// <summary>
        /// Getter for the ConstraintDefaults.
        /// </summary>
        public Dictionary<string, ReferenceConstraints> ConstraintsDefaults
        {
            // No backing field exists, so each read allocates and fills a new dictionary with
            // every entry below. Callers therefore receive their own mutable copy. Adding,
            // removing or changing an entry affects only that copy and is gone on the next read,
            // and two reads never return the same instance. Reading the property once and keeping
            // the result avoids rebuilding the whole table for each lookup. Any exception raised
            // while the table is built, such as one from a duplicate key, surfaces on every read
            // rather than once.
            get
            {
                // nameof yields only the member identifier, not its enum or class, so
                // nameof(UMLClassifierElement.Attribute) produces the key "Attribute", and a
                // lookup for "UMLClassifierElement.Attribute" misses. Names from different types
                // therefore share one flat key space, compared with the default case-sensitive
                // string comparer. The collection initializer calls Add for each pair, so a new
                // entry whose member name equals an existing key throws ArgumentException when the
                // getter runs. C# accepts casts such as (ReferenceConstraints)17 even when no
                // named enum member has that value, so an entry can hold an unnamed value.
                return new Dictionary<string, ReferenceConstraints>
                {
                    {nameof(UMLModelKind.UmlClassDiagram), ReferenceConstraints.NamespacePin},
                    {nameof(UMLModelKind.UmlUseCaseModel), ReferenceConstraints.NamespacePin},
                    {nameof(UMLModelKind.UmlStateMachineDiagram), ReferenceConstraints.NamespacePin},
                    {nameof(UMLModelKind.UmlActivityDiagram), ReferenceConstraints.NamespacePin},
                    {nameof(UMLModelKind.UmlSequenceDiagram), ReferenceConstraints.NamespacePin},
                    {nameof(UMLModelKind.UmlObjectDiagram), ReferenceConstraints.NamespacePin},
                    {nameof(UMLModelKind.UmlCompositeStructureDiagram), ReferenceConstraints.NamespacePin},
                    {nameof(UMLModelKind.UmlCommunicationDiagram), ReferenceConstraints.NamespacePin},
                    {nameof(UMLModelKind.UmlTimingDiagram), ReferenceConstraints.NamespacePin},
                    {nameof(UMLArtefactElement.ArtefactAssociation), ReferenceConstraints.LocalOnly},
                    {nameof(UMLArtefactElement.ArtefactContainment), ReferenceConstraints.StandardReference},
                    {nameof(UMLModelRootElement.UmlPackage), ReferenceConstraints.NamespacePin},
                    {nameof(UMLModelElement.ModelImports), ReferenceConstraints.NamespacePin},
                    {nameof(UMLModelElement.ProfileApplication), ReferenceConstraints.LocalOnly},

                    {nameof(UMLProfileRootElement.Profile), ReferenceConstraints.NamespacePin},
                    {nameof(UMLProfileRootElement.Stereotype), ReferenceConstraints.NamespacePin},
                    {nameof(UMLProfileRootElement.MetaclassExtension), (ReferenceConstraints)17},
                    {nameof(UMLProfileElement.ProfileImport), (ReferenceConstraints)4},
                    {nameof(UMLProfileElement.PropertyValue), ReferenceConstraints.NamespacePin},

                    {nameof(UMLClassifierElement.Attribute), ReferenceConstraints.NamespacePin},
                    {nameof(UMLClassifierElement.Operation), ReferenceConstraints.NamespacePin},
                    {nameof(UMLClassifierElement.NestedClassifier), ReferenceConstraints.NamespacePin},
                    {nameof(UMLClassifierElement.OperationReceptionForInterface), ReferenceConstraints.StandardReference},
                    {nameof(UMLClassifierElement.Generalization), ReferenceConstraints.NamespacePin},
                    {nameof(UMLClassifierElement.InterfaceRealization), (ReferenceConstraints)1},
                    {nameof(UMLClassifierElement.InterfaceRealizationClient), ReferenceConstraints.NamespacePin},

                    {nameof(UMLGeneralizationElement.DefiningFeature), ReferenceConstraints.NamespacePin},

                    {nameof(UMLPropertyKind.UmlAttribute), (ReferenceConstraints)56},
                    {nameof(UMLPropertyKind.UmlAssociationEnd), ReferenceConstraints.NamespacePin},
                    {nameof(UMLPropertyKind.UmlTemplatableParameter), (ReferenceConstraints)70},
                    {nameof(UMLPropertyKind.UmlConnectorEnd), ReferenceConstraints.NamespacePin},

                    {nameof(UMLStructuralFeatureElement.Type), ReferenceConstraints.NamespacePin},
                    {nameof(UMLStructuralFeatureElement.DefaultValue), ReferenceConstraints.NamespacePin},
                    {nameof(UMLStructuralFeatureElement.Property), ReferenceConstraints.NamespacePin},
                    {nameof(UMLStructuralFeatureElement.Aggregation), ReferenceConstraints.NamespacePin},

                    {nameof(UMLAssociationElement.EndType), ReferenceConstraints.NamespacePin},
                    {nameof(UMLAssociationElement.MemberEnd), ReferenceConstraints.NamespacePin},
                    {nameof(UMLAssociationElement.NavigableOwnedEnd), ReferenceConstraints.NamespacePin},
                    {nameof(UMLAssociationElement.OwnedEnd), ReferenceConstraints.NamespacePin},
                    {nameof(UMLAssociationElement.AssociationClass), ReferenceConstraints.NamespacePin},

                    {nameof(UMLValueSpecificationElement.InstanceValue), ReferenceConstraints.NamespacePin},

                    {nameof(UMLSlotElement.Value), ReferenceConstraints.StandardReference},
                    {nameof(UMLInstanceElement.Slot), (ReferenceConstraints)149},
                    {nameof(UMLInstanceElement.Classifier), ReferenceConstraints.NamespacePin},

                    {nameof(UMLRedefinableTemplateSignatureElement.OwnedParameter), (ReferenceConstraints)57},
                    {nameof(UMLTemplateParameterElement.ParameteredElement), ReferenceConstraints.NamespacePin},

                    {nameof(UMLInterfaceRealizationElement.Implementingclassifier), ReferenceConstraints.NamespacePin},
                    {nameof(UMLInterfaceRealizationElement.InterfaceAddition), (ReferenceConstraints)0},

                    {nameof(UMLOperationElement.Parameter), ReferenceConstraints.NamespacePin},

                    {nameof(UMLBehavioredClassifierElement.Behavior), ReferenceConstraints.NamespacePin},
                    {nameof(UMLAttributeElement.InitialValue), ReferenceConstraints.NamespacePin},

                    {nameof(UMLGeneralOrderingElement.After), (ReferenceConstraints)0},

                    {nameof(UMLConnectorElement.End), (ReferenceConstraints)889},
                    {nameof(UMLConnectorEndElement.PartWithPort), ReferenceConstraints.NamespacePin},
                    {nameof(UMLConnectorEndElement.Role), ReferenceConstraints.NamespacePin},

                    {nameof(UMLNamedElement.ClientDependency), ReferenceConstraints.NamespacePin},
                    {nameof(UMLDependencyElement.Supplier), ReferenceConstraints.NamespacePin},
                    {nameof(UMLDependencyElement.Client), ReferenceConstraints.NamespacePin},


                    {nameof(UMLActivityGroupElement.Node), ReferenceConstraints.NamespacePin},
                    {nameof(UMLActivityGroupElement.SuperGroup), (ReferenceConstraints)17},
                    {nameof(UMLActivityGroupElement.Subgroup), ReferenceConstraints.NamespacePin},

                    {nameof(UMLActivityEdgeElement.Target), (ReferenceConstraints)72},
                    {nameof(UMLActivityEdgeElement.Source), ReferenceConstraints.NamespacePin},

                    {nameof(UMLActivityNodeElement.OutGoing), (ReferenceConstraints)0},
                    {nameof(UMLActivityNodeElement.InGoing), (ReferenceConstraints)17},

                    {nameof(UMLInteractionElement.Lifeline), ReferenceConstraints.NamespacePin},
                    {nameof(UMLInteractionElement.Message), ReferenceConstraints.NamespacePin},
                    {nameof(UMLLifelineElement.DecomposedAs), ReferenceConstraints.NamespacePin},
                    {nameof(UMLLifelineElement.Covered), ReferenceConstraints.NamespacePin},
                    {nameof(UMLMessageElement.MessageKind), (ReferenceConstraints)0},
                    {nameof(UMLMessageElement.Receiver), ReferenceConstraints.StandardReference},

                    {nameof(UMLStateMachineKind.UmlContainmentRegion), ReferenceConstraints.NamespacePin},
                    {nameof(UMLStateMachineKind.UmlContainmentNestedConnectionPoints), ReferenceConstraints.NamespacePin},
                    {nameof(UMLStateMachineKind.UmlState), ReferenceConstraints.NamespacePin},
                    {nameof(UMLStateMachineKind.UmlInternalTransition), ReferenceConstraints.NamespacePin},
                    {nameof(UMLStateMachineKind.UmlConstraint), ReferenceConstraints.NamespacePin},
                    {nameof(UMLStateMachineKind.UmlTransition), ReferenceConstraints.LocalOnly},
                    {nameof(UMLStateMachineKind.UmlRegion), ReferenceConstraints.NamespacePin},
                    {nameof(UMLStateMachineKind.UmlConnectionPointReference), ReferenceConstraints.NamespacePin},
                };
            }
        }
    }
}
