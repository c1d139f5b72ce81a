namespace AlraNex.ModelSourceConnector.Contract;

[Flags]
public enum ModelSources : ulong
{
    None = 0,

    EaFile = 1ul << 0,
    Mpms = 1ul << 1,
    EaDbms = 1ul << 2,
    Mdxml = 1ul << 3,
    RawUmM = 1ul << 5,
    SysMl2 = 1ul << 6,
    Empty = 1ul << 7,
    Invalid = 1ul << 8,
    Oid = 1ul << 9,
    /// <summary>
    /// Whole EA repository (EA-specific data, not just UML): EaFileConnectionService reads and
    /// writes it only when this flag is allowed, otherwise only the UML part.
    /// </summary>
    EaRepository = 1ul << 10,

    // Names used by the model sources (043) for the flags above.
    EaDatabase = EaDbms,
    Database = EaDbms,
    EaShortcut = EaDbms,
    EmptyModel = Empty,
    Json = SysMl2,
    XmiFile = RawUmM,
    MagicDrawFile = Mdxml,
    AlraNexComponent = Mpms,
    Unknown = Invalid,

    #region Special Options

    WriteDefault = EaFile | Mpms | Empty,
    /// <summary>
    /// Reading allows everything writable plus EaDbms and RawUmM.
    /// </summary>
    ReadDefault = WriteDefault | EaDbms | RawUmM,
    /// <summary>
    /// Excludes Invalid, and bit 4 has no member.
    /// </summary>
    All = EaFile | Mpms | EaDbms | Mdxml | RawUmM | SysMl2 | Empty,

    #endregion Special Options
}
