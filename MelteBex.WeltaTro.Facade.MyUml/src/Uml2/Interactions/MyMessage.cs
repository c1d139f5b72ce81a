using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.CommonBehaviors;
using MelteBex.DataModels.MyUml.Uml2.Components;
using MelteBex.DataModels.MyUml.Uml2.Interactions;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Exceptions;
using MelteBex.WeltaTro.Contracts.Extensions;
#if OTHER_VERSION // namespace exists nowhere
using MelteBex.WeltaTro.Contracts.UmlTypeExtensions;
#endif
using MelteBex.WeltaTro.Facade.MyUml.Uml2.Classes;
using System.Collections.Generic;
using System.Linq;


namespace MelteBex.WeltaTro.Facade.MyUml.Uml2.Interactions
{
    /// <summary>
    /// Facade for a sequence-diagram message whose sort, signature and ends are stored on the
    /// wrapped intermediate object.
    /// </summary>
    internal class MyMessage : MyNamedElement, IMyMessage, IMyMessageExt
    {
        // Connector tags naming the message's operation or signal signature.
        private const string AA_MessageOperation = "MessageOperation";
        private const string AA_MessageSignal = "MessageSignal";

        public IMyConnector Connector
        {
            get
            {
                // An explicit "target" reference takes precedence over ownership by a connector.
                var myConnector = GetNullableSingleReference<IMyConnector>("target");
                if (myConnector == null)
                {
                    // Message is a direct owned element of a connector
                    myConnector = Owner as IMyConnector;
                }
                return myConnector;
            }
            set => AddReference("target", value);
        }

        public IMyNamedElement Signature
        {
            get => GetNullableSingleReference<IMyNamedElement>("lsignature");
            // Replacing the signature also moves the matching tagged value on the connector, so
            // the old tag has to be removed before the new reference is written.
            set
            {
                // Remove old tag
                IMyNamedElement old = Signature;
                if (old != null)
                {
                    // The key stays empty when the old signature is neither an operation nor a
                    // signal.
                    string resultingTaggedValue = string.Empty;
                    if (old is IMyOperation)
                    {
                        resultingTaggedValue += AA_MessageOperation;
                    }
                    else if (old is IMySignal)
                    {
                        resultingTaggedValue += AA_MessageSignal;
                    }

                    if (Connector is IMyUmlElement oldConnector) oldConnector.RemoveTaggedValue(resultingTaggedValue);
                }

                // The reference is written before the null check, so assigning null clears it
                // after the old tag is gone.
                AddReference("lsignature", value);

                if (value == null) { return; } 

                // The value is read back through the getter, so the name and the tags follow what
                // the store actually holds.
                IMyNamedElement namedElement = Signature;
                // The message name is always overwritten, for example "Start" becomes "Start
                // Event".
                Name = namedElement.Name + " Event";

                string resultingName = string.Empty;
                switch (namedElement)
                {
                    case IMyOperation _:
                        resultingName = AA_MessageOperation;

                        ((IMyUmlElement)namedElement).AddOrUpdateTaggedValue("structureChartFile", namedElement.Identifier);
                        break;

                    case IMySignal _:
                        resultingName = AA_MessageSignal;
                        break;
                }

                // Without a connector, only the reference and the name change.
                if (Connector is IMyUmlElement connector) connector.AddOrUpdateTaggedValue(resultingName, namedElement.Identifier);
            }
        }

        #region Constructors

        public MyMessage(IIntermediateObject intermediateObject, IWeltaTroFacade facade) : base(intermediateObject, facade) { }

        #endregion

        #region IMyUmlElement Members
        public override AllUmlTypes UmlType => AllUmlTypes.Message;
        #endregion

        #region IMyMessage Members
        /// <summary>
        /// Defaults to MT_SYNCH when the property is absent.
        /// </summary>
        public MessageSorts MessageSort
        {
            get => IntermediateObject.GetPropertyValue("msgType", "mtKind", MessageSorts.SynchCall);
            // The property setter returns an updated object, which must be stored back.
            set => IntermediateObject = IntermediateObject.AddOrUpdateProperty("msgType", "mtKind", value.ToInvariantString());
        }

        /// <summary>
        /// Arguments are owned value specifications, listed in owned-element order.
        /// </summary>
        public IEnumerable<IMyValueSpecification> Arguments => OwnedElements.OfType<IMyValueSpecification>();

        public IMyProperty PropertyAssignedToResult
        {
            get => GetNullableSingleReference<IMyProperty>("lPropertyAssignedToResult");
            set => AddReference("lPropertyAssignedToResult", value);
        }

        public IMyInteraction Interaction => Owner as IMyInteraction;

        public IMyMessageEnd ReceiveEvent
        {
            get => GetNullableSingleReference<IMyMessageEnd>("end2");
            set => AddReference("end2", value);
        }

        public IMyMessageEnd SendEvent
        {
            get => GetNullableSingleReference<IMyMessageEnd>("end1");
            set => AddReference("end1", value);
        }
        #endregion
    }
}
