/*
 * Holds the settings the add-in is launched with and packs them into a single quoted JSON
 * command-line argument. A constructor sets the mode, the connection string and an escaped query
 * string. The With methods then set the window provider and theme in chaining style, before
 * ProcessArguments is read.
 */
using AlraNex.Configuration;
using AlraNex.EAAddin.Commons.Models;
using System;
using System.Linq;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace AlraNex.EAAddin.Commons;

[DataContract]
public class AddinStartupConfiguration
{
    [DataMember(Name = "mode")]
    public AddinStartupMode Mode { get; private set; }

    /// <summary>
    /// Index yields an empty path; otherwise both parts are lower-cased, e.g. Revisions with
    /// Publish gives "/revisions/publish", and a null ContextType leaves "/revisions/".
    /// </summary>
    [IgnoreDataMember] public string Url => Mode == AddinStartupMode.Index ? "" : $"/{Mode.ToString().ToLower()}/{ContextType?.ToString().ToLower()}";

    [DataMember(Name = "query")] public string Query = "?";

    [DataMember(Name = "connectionString")]
    public string? ConnectionString { get; set; }

    [DataMember(Name = "isQeaFile")]
    public bool IsQeaFile { get; set; }

    /// <summary>
    /// Inner quotes are backslash-escaped and the whole JSON is wrapped in quotes, so it stays one
    /// argument.
    /// </summary>
    [IgnoreDataMember] public string ProcessArguments => $"\"{JsonConvert.SerializeObject(this).Replace("\"", "\\\"")}\"";

    [DataMember(Name = "userData")] public string? UserData { get; set; }
    
    public ContextType? ContextType { get; set; }

    public AddinStartupConfiguration()
    {
    }

    public AddinStartupConfiguration(AddinStartupMode mode, string? connectionString, params Tuple<string, string>[]? queryParameters)
    {
        Mode = mode;
        ConnectionString = connectionString;
        // Without parameters Query stays "?"; otherwise the OS user name is appended and only the
        // values are escaped, e.g. ("id","a b") gives "?id=a%20b&userName=...".
        if (queryParameters != null && queryParameters.Any())
        {
            var queryParameterList = queryParameters.ToList();
            queryParameterList.Add(Tuple.Create("userName", Environment.UserName));
            Query = "?" + string.Join("&", queryParameterList.Select(a => a.Item1 + "=" + Uri.EscapeDataString(a.Item2)));
        }
    }

    [DataMember(Name = "windowProvider")]
    public IWindowProvider WindowProvider { get; private set; }

    public AddinStartupConfiguration WithWindowProvider(IWindowProvider provider)
    {
        WindowProvider = provider;

        return this;
    }

    [DataMember(Name = "theme")]
    public AlraNexConstants.Theme Theme { get; private set; }

    public AddinStartupConfiguration WithTheme(AlraNexConstants.Theme theme)
    {
        Theme = theme;

        return this;
    }
}

/// <summary>Export (the add-in frontend's name) is the packager's Publish.</summary>
public enum ContextType { Publish, Import, Revert, Export = Publish }

public enum AddinStartupMode { Index, Configuration, Packages, Specifications, Revisions, Violations, ExportManifest, IsQeaFile }
