/*
 * Filters intermediate references by group name to pull out their source or target identifiers,
 * writes and reads a table-type info tag on metadata, and compiles a dictionary into a
 * switch-based lookup delegate. The tag text comes from an enum-to-string delegate cached once in
 * a static field.
 */
using MelteBex.DataModels.EaDb;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

internal static class MetaInfoExtensions
{
    /// <summary>
    /// With an empty range this returns true and ContainedIn returns false; a null reference-type
    /// element throws, because Equals is called on it.
    /// </summary>
    public static bool NotContainedIn<T>(this T element, params T[] range) => !range.Any(t => element.Equals(t));
    public static bool ContainedIn<T>(this T element, params T[] range) => range.Any(t => element.Equals(t));

	/// <summary>
	/// Filtering through WhereGroupName is lazy and uses exact, case-sensitive string equality on
	/// the group name.
	/// </summary>
	public static IEnumerable<Identifier> GetTargetIdentifiers(this List<IntermediateReference> references, string languageId) => references
		.WhereGroupName(languageId)
		.Select(intermediateReference => intermediateReference.Target);

	public static IEnumerable<IntermediateReference> WhereGroupName(this List<IntermediateReference> references, string languageId) => references
		.Where(reference => reference.GroupName == languageId);

	public static IEnumerable<Identifier> GetSourceIdentifiers(this List<IntermediateReference> references, string languageId) => references
		.WhereGroupName(languageId)
		.Select(intermediateReference => intermediateReference.Source);
	
	public static void SetTableTypeTag(this MetaInfoBuilder metaInfo, EaTable tableName) =>
		metaInfo.AddOrUpdateInfoTag(StringTable.ResolveString(51170), EaTableToString(tableName));
	
	public static string GetTableTypeTag(this IReadOnlyMetaInfo  metaInfo) =>
		metaInfo.GetInfoTag(StringTable.ResolveString(51076));

    /// <summary>
    /// Keys become constant switch cases and values their results; an absent key yields default(U),
    /// e.g. {1:"a",2:"b"} maps 2 to "b" and 3 to null.
    /// </summary>
    public static Func<T, U> CompileLookup<T, U>(Dictionary<T, U> lookup)
    {
        var paramExpression = Expression.Parameter(typeof(T), StringTable.ResolveString(51132));
        var returnType = typeof(U);

        var switchCases = lookup.Select(kvp => Expression.SwitchCase(
            Expression.Constant(kvp.Value),
            Expression.Constant(kvp.Key)
        ));

        return Expression.Lambda<Func<T, U>>(
            Expression.Block(returnType,
                Expression.Switch(returnType, paramExpression, Expression.Default(returnType), null, switchCases)),
            paramExpression).Compile();
    }

    private static Func<EaTable, string> EaTableToString = EnumMethodBuilder.GetFastToString<EaTable>();
}
