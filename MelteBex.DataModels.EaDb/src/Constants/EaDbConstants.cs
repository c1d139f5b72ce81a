namespace MelteBex.DataModels.EaDb.Constants;

/// <summary>Object_Type values of t_object.</summary>
public static class EaObjectType
{
    public const string Object = "Object";
    public const string Trigger = "Trigger";
}

/// <summary>Property names of a t_object row.</summary>
public static class EaObject
{
    public const string PData1 = "PDATA1";
    public const string DefaultPData1 = "";
    public const string StereoType = "Stereotype";
    public const string Subject = "Subject";
    /// <summary>{0}: subjects so far, {1}: next subject name.</summary>
    public const string SubjectFormat = "{0}{1};";
}

/// <summary>Connector_Type values and property names of a t_connector row.</summary>
public static class EaConnector
{
    public const string Transition = "StateFlow";
    public const string Usage = "Usage";
    public const string Notes = "Notes";
    public const string PData1 = "PDATA1";
    public const string PData2 = "PDATA2";
    public const string DefaultPData1 = "";
    public const string Destination = "Destination";
}

/// <summary>Kinds written to the xref entries of converted triggers and transitions.</summary>
public static class MyUmlExtension
{
    public const string Timer = "Timer";
    public const string TimerEvent = "TimerEvent";
    public const string ChangeTimerEvent = "ChangeTimerEvent";
    public const string CallOperationAction = "CallOperationAction";
    public const string SendSignalAction = "SendSignalAction";
    public const string TransitionTarget = "TransitionTarget";
}

/// <summary>Note texts; {0} is the event description or the change expression.</summary>
public static class MyUmlNotes
{
    public const string Timer = "{0}";
    public const string ChangeExpression = "{0}";
}

/// <summary>Property names of action results.</summary>
public static class PropertyEaResult
{
    public const string Value = "Value";
    public const string Result = "Result";
}
