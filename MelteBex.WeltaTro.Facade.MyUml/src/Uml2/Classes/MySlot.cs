using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;
#if OTHER_VERSION // namespace exists nowhere
using MelteBex.DataModels.WeltaTro.ModelTyping.UmlMetaData;
#endif
using MelteBex.WeltaTro.Contracts;
using System.Collections.Generic;
using System.Linq;

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.Classes
{
    /// <summary>
    /// Wraps a stored slot record; its values are the value specifications it owns.
    /// </summary>
    class MySlot : MyNamedElement, IMySlot
    {
        public string ValueString
        {
            get
            {
                const string valueDelimiter = "|";
                // Values are joined in owned-element order; a slot with no values gives an empty
                // string, and a value containing the delimiter cannot be told apart when split.
                return string.Join(valueDelimiter, Values.Select(valueSpecification=>valueSpecification.ValueString));
            }
        }

        public MySlot(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade)
        {
        }

        public override AllUmlTypes UmlType => AllUmlTypes.Slot;

        public IMyStructuralFeature DefiningFeature
        {
            get => GetSingleReference<IMyStructuralFeature>(UmlMetaData2.UmlSlot.definingFeature);
            set => AddReference(UmlMetaData2.UmlSlot.definingFeature, value);
        }
        public IMyInstanceSpecification OwningInstance => Owner as IMyInstanceSpecification;
        public IEnumerable<IMyValueSpecification> Values => OwnedElements.OfType<IMyValueSpecification>();
    }
}
