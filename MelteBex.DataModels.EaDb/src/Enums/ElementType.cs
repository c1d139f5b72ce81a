namespace MelteBex.DataModels.EaDb.Enums;

/// <summary>
/// Object_Type values of t_object, as compared with the element type info tag of a write task.
/// </summary>
public static class ElementType
{
    public const string Package = "Package";
    public const string Model = "Model";
    public const string Class = "Class";
}

/// <summary>
/// Connector_Type values of t_connector.
/// </summary>
public static class ConnectorType
{
    public const string EventFlow = "EventFlow";
}
