/*
 * Represents a UML operation on top of the behavioral-feature base, storing its code text and
 * query flag as intermediate-object properties. Redefined operations are gathered from two
 * sources. Each tagged value named for a redefined operation is resolved by the facade to a model
 * object, and anything that is not an operation is dropped. Union then merges these with the
 * outgoing redefinition references, so an operation reached both ways appears once. The owning
 * class or interface is found through the ownership ancestry.
 */
using System.Collections.Generic;
using System.Linq;
using MelteBex.DataModels.MyUml.ProfilesApplication;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.WeltaTro.MetaData.BuiltInQueries;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using IMyUmlElement = MelteBex.DataModels.MyUml.Uml2.IMyUmlElement;

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.Classes
{
    internal class MyOperation : MyBehavioralFeature, IMyOperation
    {
        public MyOperation(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade) { }

        #region Implementation of IMyOperation

        /// <inheritdoc />
        public IEnumerable<IMyOperation> RedefinedOperations =>
            GetTaggedValueByName("MyUml_TaggedValue_RedefinedOperation")
                .Select(taggedValue => OwningFacade.GetModelObject(taggedValue.Value))
                .OfType<IMyOperation>()
                .Union(GetOutReferences<IMyOperation>("MyUml_Operation_RedefinedOperation"));
        
        #endregion
        
        #region Implementation of IMyUmlElement

        /// <inheritdoc />
        public override AllUmlTypes UmlType => AllUmlTypes.Operation;
        #endregion

        #region Properties

        #region Code

        public string Code
        {
            // An unset Code reads as the empty string.
            get => IntermediateObject.GetPropertyValue(nameof(Code), "");
            set => IntermediateObject = IntermediateObject.AddOrUpdateProperty(nameof(Code), value.ToInvariantString());
        }

        #endregion

        #region IsQuery

        public bool IsQuery
        {
            // An unset IsQuery reads as false.
            get => IntermediateObject.GetPropertyValue(nameof(IsQuery), false);
            set => IntermediateObject = IntermediateObject.AddOrUpdateProperty(nameof(IsQuery), value.ToInvariantString());
        }

        #endregion

        #region CustomProperties

        #region Class

        /// <summary>
        /// Takes the first ancestor of type IMyClass that OwnershipQueries finds, not just the
        /// direct owner; Interface does the same for IMyInterface.
        /// </summary>
        public IMyClass Class => OwnershipQueries.GetFirstAncestorOfType<IMyClass>(this);

        public IMyInterface Interface => OwnershipQueries.GetFirstAncestorOfType<IMyInterface>(this);

        #endregion
        #endregion

        #endregion
    }
}
