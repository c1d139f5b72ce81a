using System.Collections.Generic;

namespace AlraNex.Connect.Polarion.Addin.Settings;

/// <summary>
/// The layout of the user settings file of Polarion Connect 1.5, read only to migrate it: the
/// credential type of each server and the work item URL template.
/// </summary>
public static class MigrateV15
{
    public enum PolarionCredentialType
    {
        Username,
        AccessToken,
    }

    public class ServerSettingV15
    {
        public string Id { get; set; } = string.Empty;
        public string? ServerUrl { get; set; }
        public PolarionCredentialType CredentialType { get; set; }
    }

    public class UserSettingsV15
    {
        public List<ServerSettingV15> ServerList { get; set; } = new();
        public string? PolarionItemUrlTemplate { get; set; }
    }
}
