using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Interactions;
using MelteBex.WeltaTro;
using MelteBex.WeltaTro.Contracts;
#if OTHER_VERSION // namespace exists nowhere
using MelteBex.WeltaTro.Contracts.UmlTypeExtensions;
#endif
using System.Collections.Generic;


namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.Interactions
{
    /// <summary>
    /// Occurrence on a lifeline, with general orderings in both directions.
    /// </summary>
    internal class MyOccurrenceSpecification : MyInteractionFragment, IMyOccurrenceSpecification
    {
        public MyOccurrenceSpecification(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade) { }

        #region IMyUmlElement Members
        public override AllUmlTypes UmlType => AllUmlTypes.OccurrenceSpecification;
        #endregion

        #region IMyOccurrenceSpecification Members
        public IMyLifeline Covered
        {
            // The getter reads "EN_LIFELINE" while the setter writes "ownedEndRel", so a value set
            // here is not necessarily the one read back.
            get => GetSingleReference<IMyLifeline>("EN_LIFELINE");
            // The reference is added, not replaced.
            set => AddReference("ownedEndRel", value);
        }

        public IEnumerable<IMyGeneralOrdering> ToAfters => GetOutReferences<IMyGeneralOrdering>("toAfters");

        public IEnumerable<IMyGeneralOrdering> ToBefores => GetOutReferences<IMyGeneralOrdering>("toBefores");
        #endregion
    }
}
