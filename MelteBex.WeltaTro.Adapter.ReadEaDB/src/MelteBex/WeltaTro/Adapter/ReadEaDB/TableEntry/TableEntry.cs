/*
 * Defines the base type for cached table rows, which carries an Identifier and a -1 sentinel for
 * unset integer references. It also defines a set of sealed entry types built on that base. Some
 * add nothing beyond the Identifier. Others add row indexes, an owner or parent Identifier, or
 * text fields.
 */
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Adapter.ReadEaDB.TableEntry;

namespace MelteBex.WeltaTro.Adapter.ReadEaDB.TableEntry
{
    public abstract class TableEntryBase : IHasIdentifier
    {
        /// <summary>
        /// Sentinel for an integer reference that has not been set, used as the initial value of
        /// ConstraintEntry.ObjectId.
        /// </summary>
        public const int UNDEFINED_ID = -1;

        public Identifier Identifier { get; set; }

        protected internal TableEntryBase(Identifier identifier)
        {
            Identifier = identifier;
        }
    }
}

internal sealed class ConnectorEntry2 : TableEntryBase
{
    /// <summary>
    /// All three indexes start at -1, meaning unset. The two-index constructor sets only source and
    /// target, so LinkIndex stays -1 unless it is assigned later.
    /// </summary>
    internal int SourceIndex = -1;
    internal int TargetIndex = -1;
    internal int LinkIndex = -1;

    internal ConnectorEntry2(Identifier id) : base(id) { }

    internal ConnectorEntry2(Identifier id, int sourceIndex, int targetIndex) : base(id)
    {
        SourceIndex = sourceIndex;
        TargetIndex = targetIndex;
    }
}

internal sealed class PackageEntry : TableEntryBase
{
    public PackageEntry(Identifier id) : base(id) { }
}

internal sealed class StereotypeEntry : TableEntryBase
{
    public StereotypeEntry(Identifier id) : base(id) { }
}

internal sealed class ConstraintEntry : TableEntryBase
{
    /// <summary>The connector (t_connectorconstraint.ConnectorID) the constraint belongs to.</summary>
    internal int ObjectId = UNDEFINED_ID;

    public ConstraintEntry(Identifier id) : base(id) { }
}

internal sealed class ElementEntry : TableEntryBase
{
    internal ElementEntry(Identifier id) : base(id) { }
}

internal sealed class AttributeEntry : TableEntryBase
{
    /// <summary>
    /// Left at its default when the single-argument constructor is used.
    /// </summary>
    internal Identifier OwnerIdentifier;

    internal AttributeEntry(Identifier id) : base(id) { }

    internal AttributeEntry(Identifier id, Identifier ownerIdentifier) : base(id)
    {
        OwnerIdentifier = ownerIdentifier;
    }
}

internal sealed class ProfileEntry : TableEntryBase
{
    public ProfileEntry(Identifier id) : base(id) { }
}

internal sealed class ClassifierEntry : TableEntryBase
{
    /// <summary>
    /// The constructor sets only the Identifier, so these fields remain null until assigned
    /// directly.
    /// </summary>
    internal string Name;
    internal string Alias;
    internal string Notes;
    internal Identifier ParentIdentifier;

    internal ClassifierEntry(Identifier id) : base(id) { }
}

internal sealed class PathEntry : TableEntryBase
{
    /// <summary>
    /// Null until assigned, because the constructor sets only the Identifier.
    /// </summary>
    internal string Path;

    internal PathEntry(Identifier id) : base(id) { }
}
