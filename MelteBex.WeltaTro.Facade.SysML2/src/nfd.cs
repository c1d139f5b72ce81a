// Lookup of this assembly's string table (property and reference names of some SysML2 facade
// classes). The table is not part of the code here, so no id resolves and the lookup answers null:
// the properties and references named through it (in MyType, MyConnectorAsUsage, MyConstraintDefinition,
// MyFlowDefinition, MyFlowUsage, MyOccurrenceUsage, MyOwningMembership, MyOperatorExpression) keep no value.
using System.Collections.Generic;

internal static class nfd
{
    private static readonly Dictionary<int, string> Strings = new Dictionary<int, string>();

    public static string ldx(int id) => Strings.TryGetValue(id, out var text) ? text : null;

    public static string idx(int id) => ldx(id);
}
