using System.Collections.Generic;
using System.Linq;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.DataContracts.Model.Branches;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts;

namespace AlraNex.DiffAndMerge.DataContracts;

/// <summary>Extension methods for merge entry and related data structures.</summary>
public static class MergeEntryExtensions
{
    /// <summary>
    /// Converts a collection of strings to a collection of <see cref="Identifier" /> objects.
    /// </summary>
    /// <param name="ids">The collection of IDs to convert.</param>
    /// <returns>A collection of <see cref="Identifier" /> objects.</returns>
    public static ICollection<Identifier> ToIdCollection(this IEnumerable<string> ids)
    {
        // ToList runs Identifier.Create once per id right away. A null ids throws here, unlike
        // ToIdReadOnlyCollection.
        return ids.Select(x => Identifier.Create(x)).ToList();
    }

    /// <summary>
    /// Converts a collection of strings to a read-only collection of <see cref="Identifier" /> objects.
    /// </summary>
    /// <param name="ids">The collection of IDs to convert.</param>
    /// <returns>A collection of <see cref="Identifier" /> objects, or null if <paramref name="ids"/> is null.</returns>
    public static IReadOnlyCollection<Identifier> ToIdReadOnlyCollection(
        this IEnumerable<string> ids)
    {
        // A null input yields null, not an empty list, so callers must check for null.
        return ids?.Select(x => Identifier.Create(x)).ToList();
    }

    /// <summary>
    /// Reverses the reference constraints by swapping each set flag with its counterpart.
    /// </summary>
    /// <param name="constraints">The reference constraints to reverse.</param>
    /// <returns>The reversed reference constraints.</returns>
    public static ReferenceConstraints Reversed(this ReferenceConstraints constraints) => constraints ^
        (Utils.HasFlagFast(constraints, ReferenceConstraints.ExistentialExistence) ? (ReferenceConstraints.ExistentialExistence | ReferenceConstraints.ReverseExistentialExistence) : ReferenceConstraints.None) ^
        (Utils.HasFlagFast(constraints, ReferenceConstraints.ReverseExistentialExistence) ? (ReferenceConstraints.ExistentialExistence | ReferenceConstraints.ReverseExistentialExistence) : ReferenceConstraints.None) ^
        (Utils.HasFlagFast(constraints, ReferenceConstraints.Update) ? (ReferenceConstraints.Update | ReferenceConstraints.ReverseUpdate) : ReferenceConstraints.None) ^
        (Utils.HasFlagFast(constraints, ReferenceConstraints.ReverseUpdate) ? (ReferenceConstraints.Update | ReferenceConstraints.ReverseUpdate) : ReferenceConstraints.None) ^
        (Utils.HasFlagFast(constraints, ReferenceConstraints.IntegralFeature) ? (ReferenceConstraints.IntegralFeature | ReferenceConstraints.ReverseIntegralFeature) : ReferenceConstraints.None) ^
        (Utils.HasFlagFast(constraints, ReferenceConstraints.ReverseIntegralFeature) ? (ReferenceConstraints.IntegralFeature | ReferenceConstraints.ReverseIntegralFeature) : ReferenceConstraints.None) ^
        (Utils.HasFlagFast(constraints, ReferenceConstraints.Impact) ? (ReferenceConstraints.Impact | ReferenceConstraints.ReverseImpact) : ReferenceConstraints.None) ^
        (Utils.HasFlagFast(constraints, ReferenceConstraints.ReverseImpact) ? (ReferenceConstraints.Impact | ReferenceConstraints.ReverseImpact) : ReferenceConstraints.None);

    /// <summary>
    /// Calculates the new resulting merge state, including user overrides.
    /// </summary>
    /// <param name="entry">The merge entry.</param>
    public static MergeState GetGlobalMergeInfo(this MergeEntry entry)
    {
        // do NOT call this from within the merge of individual properties 
        if (entry == null)
            return MergeState.Unknown;
        // Only the four Use* overrides replace MergeInfo. Any other override value, such as
        // UserSupplied or Conflicted, falls back to the computed MergeInfo.
        return entry.UserOverride switch
        {
            MergeState.UseA => MergeState.UseA,
            MergeState.UseB => MergeState.UseB,
            MergeState.UseBase => MergeState.UseBase,
            MergeState.UseBoth => MergeState.UseBoth,
            _ => entry.MergeInfo
        };
    }

    /// <summary>
    /// Calculates which branch is used by the merge, based on the global merge info of the entry.
    /// </summary>
    /// <returns><c>Branch.A</c> for UseA, <c>Branch.B</c> for UseB, <c>Branch.Base</c> for UseBase, <c>Branch.Both</c> for UseBoth, and <c>Branch.None</c> otherwise or if the entry is null.</returns>
    public static Branch GetMergeBranch(this MergeEntry entry)
    {
        // Returns early so a null entry gives Branch.None instead of going through the Unknown
        // state.
        if (entry == null)
            return Branch.None;

        // Every state without a direct branch, including Conflicted and UserSupplied, maps to
        // Branch.None.
        return entry.GetGlobalMergeInfo() switch
        {
            MergeState.UseA => Branch.A,
            MergeState.UseB => Branch.B,
            MergeState.UseBase => Branch.Base,
            MergeState.UseBoth => Branch.Both,
            _ => Branch.None,
        };
    }

    /// <summary>
    /// Finds the merge entry by it's guid. Returns null if the guid is not found.
    /// </summary>
    /// <param name="entry">The entry conflicts dictionary.</param>
    /// <param name="guid">The guid of the desired element.</param>
    /// <returns>The matching merge entry, or null.</returns>
    public static MergeEntry FindByGuid(this IDictionary<string, MergeEntry> entry, string guid)
    {
        // A missing guid gives null rather than throwing, so callers must null-check the result.
        return entry.TryGetValue(guid, out var result) ? result : null;
    }
    
    /// <summary>
    /// Creates a TinyKeyValueList from an enumerable using a key selector and value selector.
    /// </summary>
    public static TinyKeyValueList<TValue> ToTinyKeyValueList<TValue, T>(
        this IEnumerable<T> items,
        System.Func<T, Branch> keySelector,
        System.Func<T, TValue> valueSelector)
    {
        // Materialised once so the source is enumerated a single time and its count can size the
        // list.
        var itemList = items.ToList();
        var list = new TinyKeyValueList<TValue>(itemList.Count);
        
        foreach (var item in itemList)
        {
            var key = keySelector(item);
            var value = valueSelector(item);
            // Each item is stored under its Branch key. Several items can produce the same key, so
            // the count passed as capacity may exceed the number of distinct keys.
            list[key] = value;
        }
        
        return list;
    }
}
