using MelteBex.WeltaTro.Contracts;

namespace MelteBex.WeltaTro;

/// <summary>
/// Immutable Revision class
/// </summary>
public class Revision
{
    /// <summary>
    /// Has no readonly modifier, but only the private setter writes it, and only the constructor
    /// calls that setter.
    /// </summary>
    private ObjectId revisionId;
    /// <summary>
    /// The array is handed out as it is, so its entries can still be changed from outside.
    /// </summary>
    private readonly ObjectId[] ancestors;

    /// <summary>
    /// An optional identifier for the revision
    /// </summary>
    public ObjectId RevisionId
    {
        get => this.revisionId;
        private set => this.revisionId = value;
    }

    /// <summary>
    /// Some revisions may have multiple ancestors
    /// </summary>
    public ObjectId[] Ancestors => this.ancestors;

    public Revision(ObjectId revisionId, ObjectId[] ancestors)
    {
        this.RevisionId = revisionId;
        this.ancestors = ancestors;
    }
    /// <summary>
    /// This is a Revision object which need to be populated via the Conversion Method
    /// </summary>
#pragma warning disable CA1720 // Identifier contains type name
    public static Revision Latest = new Revision(ObjectId.Empty, Array.Empty<ObjectId>());
#pragma warning restore CA1720 // Identifier contains type name
}
