/*
 * Declares how a diff entry item is resolved against a base and a custom model of one type,
 * passing along a collection for information entries.
 */
using System.Collections.Generic;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.DataContracts.Service;

internal interface IDiffEntryResolver<T> : IProperty
{
    DiffEntryItem ResolveDiffEntry(DiffEntryItem diffItem, T baseModel, T customModel, ICollection<InformationEntry> informationEntries);
}
