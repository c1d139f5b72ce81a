/*
 * Keeps at most one ModelData per Branch in a SortedList, so Branches lists keys in the enum's
 * value order. The second constructor builds an unfiltered ModelData for each branch and factory
 * pair, all sharing one repository.
 */
using System.Collections.Generic;
using AlraNex.DiffAndMerge.DataContracts.Model;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Facades;

namespace AlraNex.DiffAndMerge.DataContracts
{
    public class ModelDataCollection
    {
        private readonly SortedList<Branch, ModelData> _modelDataCollection;

        public ModelDataCollection()
        {
            _modelDataCollection = new SortedList<Branch, ModelData>();
        }

        public ModelDataCollection(IIntermediateRepository repository, Dictionary<Branch, IWeltaTroFactory> branches)
        {
            _modelDataCollection = new SortedList<Branch, ModelData>();
            foreach (var b in branches)
            {
                this[b.Key] = new ModelData(repository, b.Value);
            }
        }

        public ModelData this[Branch branch]
        {
            get
            {
                // A missing branch yields null instead of throwing, so callers must check the
                // result.
                if (!_modelDataCollection.TryGetValue(branch, out var item))
                {
                    return null;
                }

                return item;
            }
            // Assigning to a branch that is already present replaces its entry.
            set => _modelDataCollection[branch] = value;
        }

        public ICollection<Branch> Branches => _modelDataCollection.Keys;

        internal void Clear()
        {
            _modelDataCollection?.Clear();
        }
    }
}
