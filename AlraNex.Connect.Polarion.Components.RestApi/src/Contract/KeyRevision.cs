/*
 * Pairs a key struct with a revision string and copies the key's validity at construction. The
 * static helpers build work item keys with revisions from an ItemId, from project and item ids, or
 * from an existing key.
 */
using CommunityToolkit.HighPerformance.Buffers;
using AlraNex.Connect.Polarion.Components.RestApi.Model;

namespace AlraNex.Connect.Polarion.Components.RestApi.Contract;

public record struct KeyRevision<T> : IKeyValid where T : struct, IKeyValid {
    public KeyRevision(T key, string revision) {
        this.Key = key;
        // A null revision becomes empty; the revision never affects IsValid.
        this.Revision = revision == null ? string.Empty : StringPool.Shared.GetOrAdd(revision);
        this.IsValid = key.IsValid;
    }

    public static KeyRevision<KeyWorkItem> CreateWithRevision(ItemId itemId) {
        ArgumentNullException.ThrowIfNull(itemId);

        return new(KeyWorkItem.Create(itemId.Id), itemId.Revision);
    }

    public static KeyRevision<KeyWorkItem> CreateWithRevision(string projectId, string id, string revision) {
        ArgumentException.ThrowIfNullOrEmpty(projectId);
        ArgumentException.ThrowIfNullOrEmpty(id);
        
        // Only the ids are checked; a null revision becomes empty in the constructor.
        return CreateWithRevision(new KeyWorkItem(projectId, id), revision);
    }

    public static KeyRevision<KeyWorkItem> CreateWithRevision(KeyWorkItem key, string revision) {
        return new(key, revision);
    }

    public T Key { get; init; }
    public string Revision { get; init; }
    public bool IsValid { get; init; }

    public override string ToString() {
        // Formats the key followed by the revision in parentheses, for example "P/WI-1 (42)".
        return $"{this.Key} ({this.Revision})";
    }
}
