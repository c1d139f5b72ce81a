/*
 * Extends IChangeVm with the underlying MergeEntry.
 */
using AlraNex.DiffAndMerge.DataContracts.Model;

namespace AlraNex.Backend.DataContracts.Models.ViewModels
{
    public interface IChangedElementsVm: IChangeVm
    {
        MergeEntry MergeEntry { get; }
    }
}
