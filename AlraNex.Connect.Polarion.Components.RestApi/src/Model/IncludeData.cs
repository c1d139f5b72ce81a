/*
 * Models included JSON data as attributes and links, with a derived variant that adds typed
 * relationships.
 */
using System.Text.Json.Serialization;

namespace AlraNex.Connect.Polarion.Components.RestApi.Model;

public class IncludeData<TAttributes, TRelationship> : IncludeData<TAttributes>
{
    public TRelationship Relationships { get; set; }
}

public class IncludeData<TAttributes>
{
    public TAttributes Attributes { get; set; }
    public Links Links { get; set; }
}
