using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.Interactions;
using MelteBex.WeltaTro;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Exceptions;
#if OTHER_VERSION // namespace exists nowhere
using MelteBex.WeltaTro.Contracts.UmlTypeExtensions;
#endif
using MelteBex.WeltaTro.Facade.MyUml.Uml2.Classes;


namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.Interactions
{
    #region Method IMyMessageOccurrenceSpecification

    /// <summary>
    /// Occurrence specification that also carries a nullable reference to its message.
    /// </summary>
    internal class MyMessageOccurrenceSpecification : MyOccurrenceSpecification, IMyMessageOccurrenceSpecification
    {
        #region Constructors

        public MyMessageOccurrenceSpecification(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade) { }

        #endregion

        #region IMyUmlElement Members
        public override AllUmlTypes UmlType => AllUmlTypes.MessageOccurrenceSpecification;
        #endregion

        #region IMyMessageOccurrenceSpecification Members

        /// <summary>
        /// Gets or sets the value of the Message reference property.
        /// </summary>
        public IMyMessage Message
        {
            // Uses the same "lmessage" key as the message end, so both resolve a message the same
            // way.
            get => GetNullableSingleReference<IMyMessage>("lmessage");
            set => AddReference("lmessage", value);
        }
        #endregion
    }

    #endregion
}
