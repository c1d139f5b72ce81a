/*
 * Exposes a UML pseudostate over an intermediate object. The pseudostate kind is not a field; it
 * is read from and written to a property named KIND in the BEHAVIOR property group of the wrapped
 * object.
 */
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.StateMachines;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.Contracts;

namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.StateMachines {
    class MyPseudostate : MyVertex, IMyPseudostate {
        #region Constructor
        public MyPseudostate(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade) { }
        #endregion

        #region Basic
        /// <see cref="IMyUmlElement.UmlType"/>
        public override AllUmlTypes UmlType {
            get {
                return AllUmlTypes.Pseudostate;
            }
        }
        #endregion

        #region Attributes
        /// <summary>
        /// A missing KIND property reads as default(PseudoStateKinds). Writes store the enum as an
        /// invariant-culture string.
        /// </summary>
        public PseudoStateKinds Kind {
            get {
                return base.IntermediateObject.GetPropertyValue<PseudoStateKinds>(
                    WeltaTro.MetaData.DefaultPropertyNames.Properties.KIND.ToString(),
                    WeltaTro.MetaData.DefaultPropertyNames.PropertyGroups.BEHAVIOR.ToString(),
                    default(PseudoStateKinds));
            }
            set {
                // The object returned by AddOrUpdateProperty is assigned back to
                // IntermediateObject, so later reads go to what the update returned.
                base.IntermediateObject = base.IntermediateObject.AddOrUpdateProperty(
                    WeltaTro.MetaData.DefaultPropertyNames.Properties.KIND.ToString(),
                    WeltaTro.MetaData.DefaultPropertyNames.PropertyGroups.BEHAVIOR.ToString(),
                    value.ToInvariantString());
            }
        }
        #endregion Attributes
    }
}
