using System.Collections.Generic;

using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.DataContracts.Model.Branches;

using MelteBex.WeltaTro.Facade;
using MelteBex.WeltaTro.ModelViews;
using MelteBex.WeltaTro.Contracts;

namespace AlraNex.DiffAndMerge.DataContracts;

/// <summary>
/// Holds model data for different branches.
/// </summary>
public class ModelDataCollection
{
    /// <summary>
    /// SortedList keeps Branches ordered by the Branch value, independent of insertion order.
    /// </summary>
    private readonly SortedList<Branch, ModelData> _innerModelData = new SortedList<Branch, ModelData>();

    /// <summary>
    /// Gets or sets the data for a particular branch
    /// </summary>
    /// <param name="branch">The branch (for A,B and Base).</param>
    /// <returns>The corresponding model data</returns>
    public ModelData this[Branch branch]
    {
        get
        {
            // An unknown branch gives null instead of throwing.
            return this._innerModelData.TryGetValue(branch, out ModelData result) ? result : null;
        }
        set
        {
            // Assigning an existing branch replaces its data; a null value is stored as an entry.
            this._innerModelData[branch] = value;
        }
    }

    /// <summary>
    /// Gets a collection of all the supplied branches
    /// </summary>
    /// <returns>A collection of all the branches</returns>
    public ICollection<Branch> Branches => _innerModelData.Keys;

    /// <summary>
    /// Initializes a new instance of the <see cref="ModelDataCollection"/> class.
    /// </summary>
    public ModelDataCollection()
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="ModelDataCollection"/> class.
    /// </summary>
    public ModelDataCollection(IIntermediateRepository repository, Dictionary<Branch, IWeltaTroFacade> branches, ViewFilter viewFilter = null)
        : this()
    {
        // Each branch gets its own ModelData without writer, connection or base id.
        foreach (var branch in branches)
        {
            // An empty filter is still passed on; ModelData then treats it as no filtering.
            if (viewFilter is not null)
                this[branch.Key] = new ModelData(new ModelDataBuilder(repository, branch.Value).Filtering(viewFilter));
            else
                this[branch.Key] = new ModelData(new ModelDataBuilder(repository, branch.Value));
        }
    }

    /// <summary>
    /// Only drops the entries; connections held by the removed ModelData are not closed.
    /// </summary>
    internal void Reset() => _innerModelData?.Clear();
}
