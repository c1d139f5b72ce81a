/*
 * Server metadata shaped as an item. Attributes gives the version, build, timezone and logo URL.
 * ApiProperties gives numeric limits for the default and maximum page size, the request body size,
 * included resources and relationship size.
 */
namespace AlraNex.Connect.Polarion.Components.RestApi.Model;

public class Metadata : ItemType
{
    /// <summary>
    /// Gets or sets the ID.
    /// </summary>
    public string? Id { get; set; }

    public Attributes? Attributes { get; set; }
}

public class Attributes
{
    public Version? Version { get; set; }

    public string? Build { get; set; }

    public string? Timezone { get; set; }

    public string? LogoUrl { get; set; }

    public Apiproperties? ApiProperties { get; set; }
}

public class Apiproperties
{
    public int DefaultPageSize { get; set; }

    public int BodySizeLimit { get; set; }

    public int MaxIncludedSize { get; set; }

    public int MaxPageSize { get; set; }

    public int MaxRelationshipSize { get; set; }
}
