/*
 * Holds the fixed strings the converter shares: text forms of booleans and of the integers 1, 0
 * and -1, element and tag names, a marker for an absent value, and two templates that build a
 * property string out of @PROP…@ENDPROP; sections. One compiled regex, whose pattern is read from
 * StringTable, sits alongside them.
 */
using System.Text.RegularExpressions;

internal class EaConstants
{
    internal const string FalseText = "false";
    internal const string TrueText = "true";
    internal const string IntegerOneText = "1";
    internal const string IntegerZeroText = "0";
    internal const string IntegerMinusOneText = "-1";
    internal const string ValueOne = "1";
    internal const string ValueZero = "0";
    /// <summary>
    /// Compiled once during type initialization from a StringTable entry, then shared by every
    /// caller.
    /// </summary>
    internal static readonly Regex ValidationPattern = new Regex(StringTable.ResolveString(13836));
    internal const string ScenarioName = "Scenario";
    internal const string StereotypeName = "Stereotype";
    internal const string NoneMarker = "<none>";
    internal const string TriggerKindTemplate = "@PROP=@NAME=kind@ENDNAME;@TYPE=TriggerKind@ENDTYPE;@VALU={0}@ENDVALU;@PRMT=@ENDPRMT;@ENDPROP;";
    internal const string PropertyTemplate = "@PROP=@NAME={0}@ENDNAME;@TYPE={1}@ENDTYPE;@VALU={2}@ENDVALU;@PRMT={3}@ENDPRMT;@ENDPROP;";
    internal const string UmExtReferenceName = "UmExtReference";
    internal const string EaTypeName = "EaType";
    internal const string EaTableName = "EaTable";
    internal const string GuidName = "GUID";
    internal const string NameTag = "Name";
    internal const string PublicVisibility = "Public";
    internal const string UmlExtensionName = "MyUmlExt";
    public const string EventExpressionName = "EventExpression";
    internal static class ExpressionTags
    {
        public const string ArgumentsTag = "Arguments";
        public const string ChangeExpressionTag = "ChangeExpression";
        public const string ExpressionTag = "Expression";
        public const string WhenTag = "When";
        public const string SpecificationTag = "Specification";
    }
}
