/*
 * Presents a sequence node over an intermediate object, exposing the executable subset of the
 * nodes it inherits from MyStructuredActivityNode.
 */
namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.Activity
{
    using System.Collections.Generic;
    using System.Linq;
    using MelteBex.DataModels.MyUml.Uml2;
    using MelteBex.DataModels.MyUml.Uml2.Activity;
    using MelteBex.WeltaTro.Contracts;

    internal class MySequenceNode : MyStructuredActivityNode, IMySequenceNode
    {
        public MySequenceNode(IIntermediateObject intermediateObject, IWeltaTroFacade facade)
            : base(intermediateObject, facade)
        {
        }

        public override AllUmlTypes UmlType => AllUmlTypes.SequenceNode;

        /// <summary>
        /// Filters Nodes by type, skipping any node that is not executable; OfType is lazy, so the
        /// filter runs again on each enumeration.
        /// </summary>
        public IEnumerable<IMyExecutableNode> ExecutableNodes => Nodes.OfType<IMyExecutableNode>();
    }
}
