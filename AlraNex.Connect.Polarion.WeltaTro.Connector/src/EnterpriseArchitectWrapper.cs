/*
 * Ties the generic base Enterprise Architect wrapper to string item ids, giving it three fixed
 * Polarion names along with the caller's connection string, tracker package, flag setting,
 * progress bar and cancellation token.
 */
using System.Threading;
using AlraNex.Connect.Common.Connector.Contract;
using AlraNex.Connect.Common.Settings;

namespace AlraNex.Connect.Polarion.WeltaTro.Connector;

public class EnterpriseArchitectWrapper(
    string connectionString,
    string trackerPackageGuid,
    IFlagSetting flagSetting,
    IExtendedProgressBarScope? progressBar = null,
    CancellationToken cancellationToken = default)
    : EnterpriseArchitectWrapperBase<string>(connectionString, trackerPackageGuid, "CreatedByPolarionConversion",
        "PolarionType", "polarion_id", flagSetting, progressBar, cancellationToken);
