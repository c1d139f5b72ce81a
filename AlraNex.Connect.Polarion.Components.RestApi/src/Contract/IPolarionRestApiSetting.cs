using NLog;

using AlraNex.Connect.Common.Settings;

namespace AlraNex.Connect.Polarion.Components.RestApi.Contract;

/// <summary>
/// Polarion REST-API specific settings
/// </summary>
public interface IPolarionRestApiSetting : IPolarionCommonApiSetting, IRateLimitSettings, IFlagSetting
{
    /// <summary>
    /// If ture this will enable work item versioning in Polarion (unsupported)
    /// </summary>
    bool EnableBranching { get; set; }
}
