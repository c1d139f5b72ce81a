/*
 * Specializes the Enterprise Architect wrapper base for integer ids, passing the connection
 * string, tracker package GUID and settings through with three fixed names:
 * "CreatedByJamaConversion", "JamaType" and "jama_id".
 */
using AlraNex.Connect.Common.Connector.Contract;
using AlraNex.Connect.Common.Settings;


namespace AlraNex.Connect.Jama.WeltaTro.Connector;

public class EnterpriseArchitectWrapper: EnterpriseArchitectWrapperBase<int>
{
    public EnterpriseArchitectWrapper(string connectionString, string trackerPackageGuid, IFlagSetting apiSetting,
        IExtendedProgressBarScope? progressBar = null, CancellationToken cancellationToken = default)
        : base(connectionString, trackerPackageGuid, "CreatedByJamaConversion", "JamaType","jama_id", apiSetting,
               progressBar, cancellationToken)
    {
    }
}
