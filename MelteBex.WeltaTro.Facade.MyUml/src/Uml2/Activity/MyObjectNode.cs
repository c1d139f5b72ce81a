/*
 * Presents an object node over an intermediate object: IsControlType and Ordering are stored
 * properties with defaults, while in-states, selection behavior, upper bound and type are
 * references. MyPin derives from this class, so these members are shared by pins and, through
 * MyPin, by input pins.
 */
namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.Activity
{
    using System.Collections.Generic;
    using MelteBex.DataModels.MyUml.Uml2;
    using MelteBex.DataModels.MyUml.Uml2.Activity;
    using MelteBex.DataModels.MyUml.Uml2.Classes;
    using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;
    using MelteBex.DataModels.MyUml.Uml2.StateMachines;
    using MelteBex.WeltaTro.Contracts;
    using MelteBex.WeltaTro.Contracts.Extensions;

    internal class MyObjectNode : MyActivityNode, IMyObjectNode
    {
        public MyObjectNode(IIntermediateObject intermediateObject, IWeltaTroFacade facade)
            : base(intermediateObject, facade)
        {
        }

        public override AllUmlTypes UmlType => AllUmlTypes.ObjectNode;

        public bool IsControlType
        {
            get => IntermediateObject!.GetPropertyValue("IsControlType", false);

            set => IntermediateObject = IntermediateObject!.AddOrUpdateProperty("IsControlType", value.ToInvariantString());
        }

        public ObjectNodeOrderingKind Ordering
        {
            // Ordering reads as FIFO when unset, and the setter stores the enum through
            // ToInvariantString the same way the boolean flags are stored.
            get => IntermediateObject!.GetPropertyValue("Ordering", ObjectNodeOrderingKind.FIFO);

            set => IntermediateObject = IntermediateObject!.AddOrUpdateProperty("Ordering", value.ToInvariantString());
        }

        /// <summary>
        /// Read-only out-references under the singular key "InState".
        /// </summary>
        public IEnumerable<IMyState> InStates => GetOutReferences<IMyState>("InState");

        public IMyBehavior? Selection
        {
            // Selection and Type use the nullable getter and may be absent, while UpperBound uses
            // the non-nullable one; all three setters go through AddReference.
            get => GetNullableSingleReference<IMyBehavior>("Selection");

            set => AddReference("Selection", value);
        }

        public IMyValueSpecification UpperBound
        {
            get => GetSingleReference<IMyValueSpecification>("UpperBound");

            set => AddReference("UpperBound", value);
        }

        public IMyNamedElement? Type
        {
            get => GetNullableSingleReference<IMyNamedElement>("Type");

            set => AddReference("Type", value);
        }
    }
}
