using AlraNex.Connect.Jama.Components.OpenApi.Model;

namespace MelteBex.Components.Jama.OpenApi.Model;

/// <summary>
/// Body of every Jama REST answer: meta (status, paging, created id), links and linked resources.
/// </summary>
public class AbstractRestResponse
{
    public WrapperMeta Meta { get; set; }
    public Dictionary<string, RelatedResource> Links { get; set; }
    public Dictionary<string, Dictionary<string, object>> Linked { get; set; }
}
