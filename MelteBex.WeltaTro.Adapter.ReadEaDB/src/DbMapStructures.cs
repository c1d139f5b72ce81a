using MelteBex.WeltaTro.Contracts;

#region Specific Primary Keys
/// <summary>
/// Represents a strongly typed primary key for property records,
/// identifying records by their generated identifier.
/// </summary>
internal record struct PropertyKey : ElementKey2
{
    public string Id { get; init; }

    public bool Matches(IConstraintRecord rowData)
    {
        switch (rowData)
        {
            case PropertyValue propertyRowData:
            {
                // The resource-string arguments here and in PropertyWriteMap.AddRecord are looked
                // up separately; keys stored at load time only match if both calls produce the
                // same identifier.
                var generatedId = GuidGenerator.GetGuid(propertyRowData.Value, ResourceStrings.GetString(39148));

                // Matches recomputes the identifier from the record's own value, so a record filed
                // under this key still fails if its value derives to a different identifier.
                return generatedId == Id;
            }
            default:
                return false;
        }
    }
}

/// <summary>
/// Represents a strongly typed primary key for element records,
/// identifying records by their generated identifier.
/// </summary>
internal record struct ElementKey : ElementKey2
{
    public string Id { get; init; }

    public bool Matches(IConstraintRecord rowData)
    {
        switch (rowData)
        {
            case ElementValue elementRowData:
            {
                // The resource string comes first and the element value second; swapping the order
                // gives a different identifier than ElementWriteMap.AddRecord stored.
                var generatedId = GuidGenerator.GetGuid(ResourceStrings.GetString(39762), elementRowData.Value);

                return generatedId == Id;
            }
            default:
                return false;
        }
    }
}

/// <summary>
/// Represents a strongly typed composite primary key for link records,
/// identifying records by their source and target.
/// </summary>
internal record struct LinkKey : ElementKey2
{
    public string SourceId { get; init; }

    public string TargetId { get; init; }

    public bool Matches(IConstraintRecord rowData)
    {
        switch (rowData)
        {
            case LinkValue linkRowData:
                // Ordinal, case-sensitive comparison; both maps lower-case source and target
                // before building keys or records, so mixed case from either side still matches.
                return linkRowData.SourceId == SourceId && linkRowData.TargetId == TargetId;
            default:
                return false;
        }
    }
}
#endregion

#region Record Values
/// <summary>
/// Holds the value read for a property record.
/// </summary>
internal struct PropertyValue : IConstraintRecord
{
    public string Value { get; set; }
}

/// <summary>
/// Holds the value read for an element record.
/// </summary>
internal struct ElementValue : IConstraintRecord
{
    public string Value { get; set; }
}

/// <summary>
/// Holds the value read for a link record together with its source and target.
/// </summary>
internal struct LinkValue : IConstraintRecord
{
    public string SourceId;

    public string TargetId;

    public string Value { get; set; }
}
#endregion
