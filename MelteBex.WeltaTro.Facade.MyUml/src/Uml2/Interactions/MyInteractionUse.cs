/*
 * Presents a stored item as an interaction use, a fragment that refers to an interaction and can
 * carry a composite diagram, gates, arguments and a return value with its recipient. Most members
 * follow relation links on the wrapped object. The one stored property is a flag for whether a
 * composite diagram exists, which the CompositeDiagram setter keeps in step with the link. Owned
 * diagrams are the owned elements that are diagrams, filtered lazily on each enumeration.
 */
using System.Collections.Generic;
using System.Linq;
using MelteBex.DataModels.MyUml.DiagramInterchange;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;
using MelteBex.DataModels.MyUml.Uml2.Interactions;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.Contracts.BuiltInProperties;

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.Interactions
{
    internal class MyInteractionUse : MyInteractionFragment, IMyInteractionUse
    {
        #region Overrides of MyInteractionFragment

        public MyInteractionUse(IIntermediateObject intermediateObject, IWeltaTroFacade model) : base(intermediateObject, model) { }
        /// <summary>
        /// Die Property FacadeTypeName kapselt die einzelnen Facades und liefert den spezifischen UmlType
        /// </summary>
        public override MelteBex.DataModels.MyUml.Uml2.AllUmlTypes UmlType { get { return MelteBex.DataModels.MyUml.Uml2.AllUmlTypes.InteractionUse; } }
        public IMyDiagram CompositeDiagram
        {
            get
            {
                return GetNullableSingleReference<IMyDiagram>(Uml2.Interactions.InteractionsRelations.RED_COMPOSITEDIAGRAM);
            }
            set
            {
                AddReference(Uml2.Interactions.InteractionsRelations.RED_COMPOSITEDIAGRAM, value);
                // Runs after the link is written and stores the flag: assigning a diagram stores
                // true and assigning null stores false.
                HasCompositeDiagram = value != null;
            }
        }

        public bool HasCompositeDiagram
        {
            get
            {
                // A linked diagram takes precedence over the stored flag, so the getter returns
                // true whenever the link resolves, even if the flag says false.
                if (CompositeDiagram != null) return true;
                // With no link, the stored flag is read with false as its default, so an item that
                // was never marked reads as having no composite diagram.
                return IntermediateObject.GetPropertyValue(ClassificationPropertyNames.PropHasCompositeDiagram, ClassificationPropertyNames.PropNameFacadeClassification, false);
            }
            set
            {
                  // Setting the flag directly leaves the diagram link alone, and the updated
                  // object replaces IntermediateObject.
                  IntermediateObject = IntermediateObject.AddOrUpdateProperty(ClassificationPropertyNames.PropHasCompositeDiagram, ClassificationPropertyNames.PropFacadeClassification, value.ToInvariantString());
            }
        }

        #endregion

        #region Implementation of IMyDiagramOwner

        /// <summary>
        /// Gets or sets the OwnedDiagram
        /// </summary>
        public IEnumerable<IMyDiagram> OwnedDiagrams { get { return OwnedElements.OfType<IMyDiagram>(); } }

        #endregion

        public IEnumerable<IMyGate> ActualGates
        {
            get { return GetOutReferences<IMyGate>(Uml2.Interactions.InteractionsRelations.RED_ACTUALGATE); }
        }

        public IEnumerable<IMyArgument> Arguments
        {
            get { return GetOutReferences<IMyArgument>(Uml2.CommonBehaviors.BehaviorsRelations.RED_ARGUMENT); }
        }

        public IMyInteraction RefersTo
        {
            // Unlike the other single links here, this uses GetSingleReference instead of the
            // nullable lookup.
            get { return GetSingleReference<IMyInteraction>(Uml2.Interactions.InteractionsRelations.RED_REFERSTO); }
            set { AddReference(Uml2.Interactions.InteractionsRelations.RED_REFERSTO, value); }
        }

        /// <summary>
        /// Gets or sets the ReturnValue
        /// </summary>
        public IMyValueSpecification ReturnValue
        {
            get
            {
                return GetNullableSingleReference<IMyValueSpecification>(InteractionsRelations.RED_RETURNVALUE);
            }
            set { AddReference(InteractionsRelations.RED_RETURNVALUE, value); }
        }

        /// <summary>
        /// Gets or sets the ReturnValueRecipient
        /// </summary>
        public IMyProperty ReturnValueRecipient
        {
            get
            {
                return GetNullableSingleReference<IMyProperty>(InteractionsRelations.RED_RETURNVALUERECIPIENT);
            }
            set { AddReference(InteractionsRelations.RED_RETURNVALUERECIPIENT, value); }
        }
    }
}
