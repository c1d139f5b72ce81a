/*
 * Presents a loop node over an intermediate object: IsTestedFirst is a stored property that reads
 * as false when unset, Decider is a single reference, and the body, setup, test, loop-variable and
 * result collections are read-only out-references looked up by key.
 */
namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.Activity
{
    using System.Collections.Generic;
    using MelteBex.DataModels.MyUml.Uml2;
    using MelteBex.DataModels.MyUml.Uml2.Activity;
    using MelteBex.WeltaTro.Contracts;
    using MelteBex.WeltaTro.Contracts.Extensions;

    internal class MyLoopNode : MyStructuredActivityNode, IMyLoopNode
    {
        public MyLoopNode(IIntermediateObject intermediateObject, IWeltaTroFacade facade)
            : base(intermediateObject, facade)
        {
        }

        public override AllUmlTypes UmlType => AllUmlTypes.LoopNode;

        public bool IsTestedFirst
        {
            get => IntermediateObject!.GetPropertyValue("IsTestedFirst", false);

            set => IntermediateObject = IntermediateObject!.AddOrUpdateProperty("IsTestedFirst", value.ToInvariantString());
        }

        /// <summary>
        /// Each collection reads out-references under a singular key, for example BodyOutputs uses
        /// "BodyOutput"; the key string, not the property name, decides which references are found.
        /// </summary>
        public IEnumerable<IMyOutputPin> BodyOutputs => GetOutReferences<IMyOutputPin>("BodyOutput");

        public IEnumerable<IMyExecutableNode> BodyParts => GetOutReferences<IMyExecutableNode>("BodyPart");

        public IMyOutputPin Decider
        {
            // Read through the non-nullable getter, unlike optional references such as Selection
            // on object nodes.
            get => GetSingleReference<IMyOutputPin>("Decider");

            set => AddReference("Decider", value);
        }

        public IEnumerable<IMyInputPin> LoopVariableInputs => GetOutReferences<IMyInputPin>("LoopVariableInput");

        public IEnumerable<IMyOutputPin> LoopVariables => GetOutReferences<IMyOutputPin>("LoopVariable");

        public IEnumerable<IMyOutputPin> Results => GetOutReferences<IMyOutputPin>("Result");

        public IEnumerable<IMyExecutableNode> SetupParts => GetOutReferences<IMyExecutableNode>("SetupPart");

        public IEnumerable<IMyExecutableNode> Tests => GetOutReferences<IMyExecutableNode>("Test");
    }
}
