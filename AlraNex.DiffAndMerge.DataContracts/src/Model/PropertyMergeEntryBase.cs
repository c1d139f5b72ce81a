/*
 * Base for per-property merge entries. It holds the property identity, a diff state per branch,
 * the automatic merge state and the user's override. ResultingMergeState prefers the override
 * unless the override is Unknown. Reset only replaces the override, so each subclass clears its
 * own extra values after calling the base.
 */
using AlraNex.DiffAndMerge.DataContracts.Model.Branches;

namespace AlraNex.DiffAndMerge.DataContracts.Model;
public abstract class PropertyMergeEntryBase : IPropertyMergeEntry
{
    private PropertyIdentifier id;
    private TinyKeyValueList<DiffState> diffState;
    private MergeState mergeInfo; // automatic
    private MergeState userOverride; // User states in Property-Resolver
    private string customValue;

    // If UserOverride is Unknown, returns MergeInfo, otherwise UserOverride
    public MergeState ResultingMergeState => this.UserOverride == MergeState.Unknown ? this.MergeInfo : this.UserOverride;

    /// <summary>
    /// Constructor initializing the diff state list
    /// </summary>
    public PropertyMergeEntryBase()
    {
        // Reserves four branch slots up front; the list grows by one slot when a fifth branch is
        // stored.
        this.DiffState = new TinyKeyValueList<DiffState>(4);
    }
    public PropertyIdentifier Id { get => this.id; set => this.id = value; }
    public TinyKeyValueList<DiffState> DiffState { get => diffState; private set => diffState = value; }
    public MergeState MergeInfo { get => mergeInfo; set => mergeInfo = value; }
    public MergeState UserOverride { get => userOverride; set => userOverride = value; }
    public string CustomValue { get => customValue; set => customValue = value; }

    public virtual string CustomNotesValue
    {
        // The base keeps no notes value, so reads return null and assignments are discarded unless
        // a subclass overrides this.
        get => null;
        set { }
    }

    public virtual void Reset(MergeState userOverride)
    {
        this.UserOverride = userOverride;
    }
}
