using System.Collections.Generic;
using System.Linq;
using MelteBex.DataModels.MyUml.BuiltInQueries;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Activity;
using MelteBex.DataModels.MyUml.Uml2.Actions;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.DataModels.WeltaTro.MetaData.BuiltInQueries;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.Facade.MyUml.Uml2.Actions;
using MelteBex.WeltaTro.Facade.MyUml.Uml2.Classes;
using MelteBex.WeltaTro.Facade.MyUml.Uml2.CommonBehaviors;
#if OTHER_VERSION // namespace exists nowhere
using MelteBex.WeltaTro.Facade.MyUml.Uml2.Dependencies;
#endif
using MelteBex.WeltaTro.Facade.MyUml.Uml2.StateMachines;
#if OTHER_VERSION // namespaces exist nowhere
using MelteBex.WeltaTro.Facade.MyUml.Uml2.UseCases;
using MelteBex.WeltaTro.Facade.MyUml.Uml2.ValueSpecifications;
#endif

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.Activity
{
    /// <summary>
    /// Wraps a stored model object as a structured activity node; the owned nodes, subgroups and
    /// variables are read from the owned elements, not kept in separate lists.
    /// </summary>
    internal class MyStructuredActivityNode : MyAction, IMyStructuredActivityNode
    {
        public MyStructuredActivityNode(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
        {
        }

        public override AllUmlTypes UmlType => AllUmlTypes.StructuredActivityNode;

        public bool MustIsolate
        {
            get => IntermediateObject.GetPropertyValue<bool>("mustIsolate");
            // The setter replaces IntermediateObject with the result of AddOrUpdateProperty, so a
            // cached reference to the old object will not see the new flag.
            set => IntermediateObject = IntermediateObject.AddOrUpdateProperty("mustIsolate", value.ToInvariantString());
        }

        public IEnumerable<IMyActivityEdge> Edges
        {
            get { return this.GetActivityEdges(); }
        }

        public IEnumerable<IMyActivityNode> Nodes 
        { 
            // Any owned element that is an activity node counts, including pins owned by this
            // action.
            get { return this.OwnedElements.OfType<IMyActivityNode>(); }
        }

        public IMyActivity InActivity
        {
            // Walks up the ownership chain to the nearest activity, so nesting inside other
            // structured nodes is skipped.
            get { return this.GetFirstAncestorOfType<IMyActivity>(); }
        }

        public IEnumerable<IMyActivityGroup> SubGroups 
        { 
            get { return this.OwnedElements.OfType<IMyActivityGroup>(); }
        }

        public IMyActivityGroup SuperGroup
        {
            // Null when the owner is not an activity group, for example when the owner is the
            // activity itself.
            get { return this.Owner as IMyActivityGroup; }
        }
    }
}
