using System.Collections.Generic;
using System.Linq;

namespace AlraNex.DiffAndMerge.DataContracts.Model;

/// <summary>
/// The dependencies of one element, per branch. Each list is fixed when it is added, so the
/// <see cref="Dependency"/> objects keep the Resolution set on them later.
/// </summary>
public class Dependencies
{
    private readonly Dictionary<Branch, List<Dependency>> _byBranch = new Dictionary<Branch, List<Dependency>>();

    /// <summary>Sets the dependencies of a branch; adding a branch again replaces its list.</summary>
    public void Add(Branch branch, IEnumerable<Dependency> dependencies) => _byBranch[branch] = dependencies.ToList();

    /// <summary>The dependencies of a branch; none for a branch that was never added.</summary>
    public IEnumerable<Dependency> this[Branch branch] =>
        _byBranch.TryGetValue(branch, out var dependencies) ? dependencies : Enumerable.Empty<Dependency>();

    /// <summary>The dependencies of all branches, in the order the branches were added.</summary>
    public IEnumerable<Dependency> AllBranches() => _byBranch.Values.SelectMany(d => d);
}
