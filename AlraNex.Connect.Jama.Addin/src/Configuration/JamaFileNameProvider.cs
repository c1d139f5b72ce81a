/*
 * Sets the export and import mapping file names to two fixed XML names on top of the shared local
 * file name provider.
 */
using AlraNex.Connect.Common.Addin.Services;
using AlraNex.Connect.Common.Addin.Services.Contracts;

namespace AlraNex.Connect.Jama.Addin.Configuration;

public sealed class JamaFileNameProvider : LocalFileNameProvider
{
    public JamaFileNameProvider(INameAndLinkService nameAndLinkService)
        :base(nameAndLinkService)
    {
        ExportMapping = "JamaConnectExport.xml";
        ImportMapping = "JamaConnectImport.xml";
    }
}
