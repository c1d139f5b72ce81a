namespace AlraNex.Connect.Polarion.Components.RestApi.Model;

/// <summary>
///     Metadata kind
/// </summary>
public enum MetadataDefinitionLevel
{
    /// <summary>
    ///     The definition is valid globally
    /// </summary>
    Global,

    /// <summary>
    ///     The definition is valid globally for the particular work item type
    /// </summary>
    GlobalType,

    /// <summary>
    ///     The definition is valid in the project
    /// </summary>
    Project,

    /// <summary>
    ///     The definition is valid in the project for a particular work item type
    /// </summary>
    ProjectType
}
