/*
 * Wraps a Polarion REST project as an item and turns it into an intermediate object for the
 * WeltaTro model. The constructor copies id, name, description, start date and key, and builds a
 * subterra URI from the project id. CreateIntermediateObjectBuilder refreshes the identifier
 * first, then fills meta tags and POLARION properties from those values.
 */
using System.Diagnostics;
using MelteBex.WeltaTro.Contracts;
using AlraNex.Connect.Common.ApiConnector.Contracts;
using AlraNex.Connect.Common.ApiConnector.Models;
using AlraNex.Connect.Polarion.Components.RestApi.Model;
using MelteBex.DataModels.WeltaTro.MetaData;

namespace AlraNex.Connect.Polarion.WeltaTro.Adapter.ApiConnector.Models;

[DebuggerDisplay("Id: {Id}, Key: {Key}")]
public class RestPolarionProject : ItemBase<string>, IIntermediateObjectItem
{
    public RestPolarionProject(ProjectItem apiProject, string rootEAGuid, string baseUrl)
        : base(apiProject.Key, baseUrl)
    {
        _rootEaGuid = rootEAGuid;
        Id = apiProject.Attributes.Id;
        // Missing name or description become empty strings, so the builder never writes null for
        // them.
        Name = apiProject.Attributes.Name ?? string.Empty;
        Description = apiProject.Attributes.Description?.Value ?? string.Empty;

        Key = apiProject.Key;
        CreatedOn = apiProject.Attributes.Start;
        // For a project id P1 this gives subterra:data-service:objects:/default/P1${Project}P1.
        Uri = "subterra:data-service:objects:/default/" + apiProject.Attributes.Id + "${Project}" +
              apiProject.Attributes.Id;
    }

    /// <summary>
    /// A null item is ignored, so an earlier heading stays in place.
    /// </summary>
    public void SetTitleHeading(RestPolarionItem restPolarionItem)
    {
        if (restPolarionItem is not null)
        {
            TitleHeading = restPolarionItem;
        }
    }
    public RestPolarionItem TitleHeading { get; private set; }

    public override string ApiType { get; } = API_TYPE;

    public override string Key { get; set; }

    public override string SortValue => Name;
    public override string DisplayName => Name;

    public override IntermediateObjectBuilder CreateIntermediateObjectBuilder(Identifier overrideIdentifier)
    {
        // Runs before the builder is created so that _identifier holds a value; an override
        // identifier is used only when its Id is non-empty.
        UpdateIdentifier();

        var result = new IntermediateObjectBuilder(
            string.IsNullOrEmpty(overrideIdentifier?.Id)
                ? _identifier
                : overrideIdentifier);
        result.MetaInfo.AddOrUpdateInfoTag("PolarionType", API_TYPE);
        result.MetaInfo.AddOrUpdateInfoTag("polarion_id", Key);
        result.MetaInfo.AddOrUpdateInfoTag("id", Id.ToString());
        result.AddOrUpdateProperty("name", "POLARION", Name);
        result.AddOrUpdateProperty("description", "POLARION", Description);
        result.AddOrUpdateProperty("uri", "POLARION", Key);
        // The "o" format writes CreatedOn in round-trip ISO 8601 form.
        result.AddOrUpdateProperty("start", "POLARION", CreatedOn.ToString("o"));
        return result;
    }

    /// <summary>
    /// A supplied root GUID is used as it is; only a null one falls back to a GUID generated from
    /// _rootId.
    /// </summary>
    protected override Identifier UpdateIdentifier()
    {
        if (_rootEaGuid is null)
        {
            _identifier = Identifier.Create(GuidGenerator.GetGuid(_rootId));
        }
        else
        {
            _identifier = Identifier.Create(_rootEaGuid);
        }

        return _identifier;
    }

    private const string API_TYPE = "Project";
    private readonly string _rootEaGuid;
}
