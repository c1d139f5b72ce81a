/*
 * Presents a join node over an intermediate object: the combine-duplicate flag is read and written
 * as a named stored property, and the join specification as a single named reference.
 */
namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.Activity
{
    using MelteBex.DataModels.MyUml.Uml2;
    using MelteBex.DataModels.MyUml.Uml2.Activity;
    using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;
    using MelteBex.WeltaTro.Contracts;
    using MelteBex.WeltaTro.Contracts.Extensions;

    internal class MyJoinNode : MyControlNode, IMyJoinNode
    {
        public MyJoinNode(IIntermediateObject intermediateObject, IWeltaTroFacade facade)
            : base(intermediateObject, facade)
        {
        }

        public override AllUmlTypes UmlType => AllUmlTypes.JoinNode;

        public bool IsCombineDuplicate
        {
            // Reads as true when no value is stored; the setter writes the flag as an invariant
            // string and keeps the object that AddOrUpdateProperty returns.
            get => IntermediateObject!.GetPropertyValue("IsCombineDuplicate", true);

            set => IntermediateObject = IntermediateObject!.AddOrUpdateProperty("IsCombineDuplicate", value.ToInvariantString());
        }

        public IMyValueSpecification JoinSpec
        {
            // Uses the non-nullable single-reference getter, so the join specification is treated
            // as required.
            get => GetSingleReference<IMyValueSpecification>("JoinSpec");

            set => AddReference("JoinSpec", value);
        }
    }
}
