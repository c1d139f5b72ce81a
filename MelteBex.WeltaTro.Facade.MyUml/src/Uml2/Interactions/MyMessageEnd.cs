using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;
using MelteBex.DataModels.MyUml.Uml2.Interactions;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts;
#if OTHER_VERSION // namespace exists nowhere
using MelteBex.WeltaTro.Contracts.UmlTypeExtensions;
#endif
using MelteBex.WeltaTro.Facade.MyUml.Uml2.Classes;


namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.Interactions
{
    /// <summary>
    /// One end of a message, linked back through the "lmessage" reference.
    /// </summary>
    internal class MyMessageEnd : MyNamedElement, IMyMessageEnd
    {
        public MyMessageEnd(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade) { }

        #region IMyMessageEnd Members
        /// <summary>
        /// The setter writes "lmessage" only on this end, and nothing here updates the message's
        /// end1 or end2.
        /// </summary>
        public IMyMessage Message
        {
            get => GetNullableSingleReference<IMyMessage>("lmessage");
            set => AddReference("lmessage", value);
        }
        #endregion
    }
}
