/*
 * Presents one stored object as both an association and a class: it inherits the association
 * members and repeats the class-side members, such as behaviours, operations, triggers, diagrams
 * and IsActive, because its base is MyAssociation and not MyClass. CompositeDiagram and
 * HasCompositeDiagram are linked: setting the diagram also writes the flag. TemplateBindings
 * merges two kinds of outgoing connections into one list of named elements.
 */
using MelteBex.DataModels.MyUml.DiagramInterchange;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;
using MelteBex.DataModels.MyUml.Uml2.ICommonalities;
using MelteBex.DataModels.MyUml.Uml2.Templates;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using System.Collections.Generic;
using System.Linq;

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.Classes
{
    internal class MyAssociationClass : MyAssociation, IMyAssociationClass, IMyAssociation, IMyRelationship, IMyNamedConnectorBase, IMyNamedElement, IMyNamedElementExt, IMyUmlElement, IConnectable, IModelObject, IConnection, ITemplateBindingConnection, IMyClassifierPure, IMyClass, IMyBehavioredClassifier, IMyClassifier, IMyTemplateableElement, IDiagramOwner, IBehaviorOwner, ITriggerOwner, IOperationOwner          // All WeltaTro-interface implementations
    {
        public IMyDiagram CompositeDiagram
        {
            get { return GetNullableSingleReference<IMyDiagram>("uml.DiagramInterchange.DiagramElement.compositeDiagram"); }
            // The flag follows the assigned value, so assigning null clears HasCompositeDiagram
            // while the null is still passed to AddReference.
            set { AddReference("uml.DiagramInterchange.DiagramElement.compositeDiagram", value); 
                  HasCompositeDiagram = value != null; }
        }

        public  bool HasCompositeDiagram
        {
            get { return IntermediateObject.GetPropertyValue("hasCompositeDiagram", "valueKind", false); }
            set { IntermediateObject = IntermediateObject.AddOrUpdateProperty("hasCompositeDiagram", "valueKind", value.ToInvariantString()); }
        }

        /// <summary>
        /// Plain template bindings are always included, but other binding connections count only if
        /// they have at least one parameter substitution. Union drops duplicates, so an element
        /// matching both filters appears once. Example: outgoing binding X with no substitutions,
        /// connection Y with two and connection Z with none gives X, Y.
        /// </summary>
        public IEnumerable<IMyNamedElement> TemplateBindings => 
            Outgoings
            .OfType<IMyTemplateBinding>()
            .Union<ITemplateBindingConnection>(Outgoings
                    .OfType<ITemplateBindingConnection>()
                    .Where(binding => binding.ParameterSubstitutions.Any()))
            .Cast<IMyNamedElement>();

        public MyAssociationClass(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade) { }

        public override AllUmlTypes UmlType => AllUmlTypes.AssociationClass;

        /// <summary>
        /// This is stored under the same "isActive"/"valueKind" key as MyClass.IsActive, so both
        /// wrappers read the same stored flag.
        /// </summary>
        public bool IsActive
        {
            get { return IntermediateObject.GetPropertyValue("isActive", "valueKind", false); }
            set { IntermediateObject = IntermediateObject.AddOrUpdateProperty("isActive", "valueKind", value.ToInvariantString()); }
        }

        /// <summary>
        /// Like the other owned collections below, this filters OwnedElements by type on each read
        /// and keeps their order.
        /// </summary>
        public IEnumerable<IMyBehavior> OwnedBehaviors => OwnedElements.OfType<IMyBehavior>();

        public IEnumerable<IMyDiagram> OwnedDiagrams => OwnedElements.OfType<IMyDiagram>();

        public IMyBehavior ClassifierBehavior
        {
            get { return GetNullableSingleReference<IMyBehavior>("uml.CommonBehaviors.BehavioredClassifier.classifierBehavior"); }
            set { AddReference("uml.CommonBehaviors.BehavioredClassifier.classifierBehavior", value); }
        }

        public IEnumerable<IMyOperation> OwnedOperations => OwnedElements.OfType<IMyOperation>();

        public IEnumerable<IMyTrigger> OwnedTriggers => OwnedElements.OfType<IMyTrigger>();
    }
}
