/*
 * Wraps a state vertex stored in an intermediate object: behaviors, operations and the classifier
 * are read through named reference keys, while nested regions, states and the submachine are found
 * by filtering owned elements by type. CompositeDiagram and HasCompositeDiagram share the
 * "hasCompositeDiagram" property, and the SubMachine setter deletes a replaced submachine through
 * the facade.
 */
using MelteBex.DataModels.MyUml.DiagramInterchange;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;
using MelteBex.DataModels.MyUml.Uml2.StateMachines;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Common;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using System.Collections.Generic;
using System.Linq;

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.StateMachines
{
    internal class MyState : MyVertex, IMyState

    {

        public IMyDiagram CompositeDiagram
        {
            get { return GetNullableSingleReference<IMyDiagram>("compositeDiagramId"); }
            set
            {
                // The reference is written first; the flag then mirrors whether a diagram was
                // given, so setting null clears both.
                AddReference("compositeDiagramId", value);
                HasCompositeDiagram = value != null;
            }
        }

        public bool HasCompositeDiagram
        {
            get
            {
                // A referenced diagram always wins; the stored flag is consulted only when no
                // diagram is referenced, defaulting to false when absent.
                return CompositeDiagram != null ? true : this.IntermediateObject.GetPropertyValue("hasCompositeDiagram", false);
            }
            set
            {
                // Reads go through IntermediateObject, so the object returned by
                // AddOrUpdateProperty is assigned back to keep the new value visible.
                IntermediateObject = IntermediateObject.AddOrUpdateProperty("hasCompositeDiagram", value.ToInvariantString());
            }
        }
        public MyState(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade) { }
        
        public override AllUmlTypes UmlType
        {
            get { return AllUmlTypes.State; }
        }

        public IEnumerable<IMyDiagram> OwnedDiagrams { get { return OwnedElements.OfType<IMyDiagram>(); } }

        public IMyBehavior DoActivity { get { return GetNullableSingleReference<IMyBehavior>("doActivityBehaviorId"); } }

        public IMyBehavior Entry { get { return GetNullableSingleReference<IMyBehavior>("entryBehaviorId"); } }
        public IMyBehavior Exit { get { return GetNullableSingleReference<IMyBehavior>("exitBehaviorId"); } }
        public IMyNamedElement Classifier { get { return GetNullableSingleReference<IMyNamedElement>("classifierId"); } set { AddReference("classifierId", value); } }
        /// <summary>
        /// Operations are multi-valued out-references, unlike the single nullable Entry, Exit and
        /// DoActivity behaviors.
        /// </summary>
        public IEnumerable<IMyOperation> DoOperations { get { return GetOutReferences<IMyOperation>("doOperationId"); } }

        public IEnumerable<IMyOperation> EntryOperations { get { return GetOutReferences<IMyOperation>("entryOperationId"); } }
        public IEnumerable<IMyOperation> ExitOperations { get { return GetOutReferences<IMyOperation>("exitOperationId"); } }

        public IMyStateMachine SubMachine
        {
            // Uses the unordered owned elements and FirstOrDefault, so several owned state
            // machines do not throw; only the first found is returned.
            get { return OwnedElementsUnordered.OfType<IMyStateMachine>().FirstOrDefault(); }
            set
            {
                // Example: current submachine M1, new value M2 or null, so M1 is deleted;
                // assigning M1 again leaves it untouched.
                if (SubMachine?.Identifier is Identifier id && value?.Identifier != id)
                    OwningFacade.DeleteModelObjects(id);
                // Ownership, not a reference key, is what makes the new machine appear as
                // SubMachine.
                if (value != null) value.Owner = this;
            }
        }
        /// <summary>
        /// These filter the ordered owned elements each time they are enumerated.
        /// </summary>
        public IEnumerable<IMyRegion> SubRegions { get { return OwnedElements.OfType<IMyRegion>(); } }
        public IEnumerable<IMyPseudostate> SubPseudoStates { get { return OwnedElements.OfType<IMyPseudostate>(); } }
        public IEnumerable<IMyState> SubStates { get { return OwnedElements.OfType<IMyState>(); } }
        public IEnumerable<IMyVertex> SubVertexes { get { return OwnedElements.OfType<IMyVertex>(); } }
    }
}
