using AlraNex.Connect.Common.ApiConnector;
using AlraNex.Connect.Polarion.Components.Documents;
using AlraNex.Connect.Polarion.WeltaTro.Adapter.Properties;
using MelteBex.WeltaTro.Contracts;
#if OTHER_VERSION // namespace exists nowhere
using MelteBex.WeltaTro.Contracts.Protocol;
#endif

namespace AlraNex.Connect.Polarion.WeltaTro.Adapter.ApiConnector
{
    public class BranchingNotSupportedException : ExportException
    {
        private DocumentConfiguration _docConfiguration;

        public DocumentConfiguration DocConfiguration
        {
            get => _docConfiguration;
            set => _docConfiguration = value;
        }

        /// <summary>
        /// The format places LocationDocument into the message. documentConfiguration must not be
        /// null, or building the message throws before the exception exists.
        /// </summary>
        public BranchingNotSupportedException(DocumentConfiguration documentConfiguration)
            : base(string.Format(Resources.ErrMsg_ExportBranchingNotSupported,
                documentConfiguration.LocationDocument))
        {
            DocConfiguration = documentConfiguration;
        }
    }
}
