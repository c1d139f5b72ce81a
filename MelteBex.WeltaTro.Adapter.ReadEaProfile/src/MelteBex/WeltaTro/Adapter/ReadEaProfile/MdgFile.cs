using System.Diagnostics;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using System.Xml.XPath;
using Microsoft.Extensions.Logging;
using Nito.AsyncEx;
using MelteBex.WeltaTro.Contracts;

namespace MelteBex.WeltaTro.Adapter.ReadEaProfile;

/// <summary>
/// A MdgFile represents an EA Profile, usually stored in an *.mdg file.
/// </summary>
[DebuggerDisplay("{Id} {Version}, {Profiles.Count} Profiles")]
public class MdgFile : MdgInfo
{
    private XDocument? _doc;

    private static readonly ILogger Logger = LogManager.CreateLogger<MdgFile>();

    static MdgFile()
    {
        // Required for .Net Core, as else we don't have the correct encoding provider available.
        Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
    }

    /// <summary>
    /// Loads the given profile.
    /// </summary>
    /// <param name="data">Xml document (as string) or path to the profile file.</param>
    /// <param name="includeProfiles">Also load the profile-contents (Stereotypes etc)?</param>
    public void Load(string data, bool includeProfiles = true)
    {
        // Blocks the caller until LoadAsync finishes, running its continuations on a
        // single-threaded context created only for this call.
        AsyncContext.Run(() => this.LoadAsync(data, includeProfiles));
    }

    /// <summary>
    /// Async version of Load.
    /// </summary>
    /// <param name="data">Xml document (as string) or path to the profile file.</param>
    /// <param name="includeProfiles">Also load the profile-contents (Stereotypes etc)?</param>
    public async Task LoadAsync(string data, bool includeProfiles = true)
    {
        // Profiles is reset before anything is read, so a failed or rootless load leaves an empty
        // list, not the profiles from an earlier load.
        Profiles = [];
        try
        {
            // Any '<' marks the input as XML text; input without one is treated as a file path.
            if (data.Contains('<'))
            {
                Logger.LogDebug($"Loading profile {(data.Length > 200 ? data.Substring(0, 200) + "..." : data)}... (File-based)");
                _doc = XDocument.Parse(data);
            }
            else
            {
                Logger.LogDebug($"Loading profile {data}... (content-based)");


                // A missing file is not an error: the document stays empty, so the root check
                // below logs a warning and returns.
                if (!File.Exists(data))
                {
                    _doc = new XDocument();
                    Logger.LogInformation($"Loaded profile {data}... (File-based)");
                }
                else
                {
                    using (var sr = File.OpenText(data))
                    {
                        // Whitespace is preserved so text content keeps its original formatting.
                        _doc = await XDocument.LoadAsync(sr, LoadOptions.PreserveWhitespace, CancellationToken.None)
                            .ConfigureAwait(false);
                    }
                }
            }
        }
        catch (Exception e)
        {
            Logger.LogError(e, "Cannot load {x}", data);
            // Parse and IO errors are logged and passed on to the caller.
            throw;
        }

        if (_doc.Root == null)
        {
            Logger.LogWarning("Profile file {ProfileFileName} does not have a root MDG node!", data);
            return;
        }

        XElement? mdgNode = _doc.Root.Element("MDG");
        Id = mdgNode.GetAttributeValue("documentation");
        Version = RemoveReleaseSuffix(mdgNode.GetAttributeValue("version"), "0.0.0.0");
        if (includeProfiles)
        {
            LoadProfileContent();
        }
    }

    /// <summary>
    /// Falls back to the given default for an empty value and appends ".0" when the value contains no dot.
    /// </summary>
    private static string RemoveReleaseSuffix(string? xstValue, string xstSuffix)
    {
        // Blank or whitespace-only values fall back to the given default; the default itself also
        // gets ".0" when it has no dot.
        var xlsValue = string.IsNullOrWhiteSpace(xstValue) ? xstSuffix : xstValue!;
        if (!xlsValue!.Contains('.'))
        {
            return xlsValue + ".0";
        }
        return xlsValue;
    }

    /// <summary>
    /// Read profile contents, now that the root node is known
    /// </summary>
    public void LoadProfileContent()
    {
        // read profiles based on packageDocument nodes
        if (_doc?.Root == null) return;

        // A NewDataSet root is treated as a single package document; otherwise packageDocument
        // children of the root are used, except those whose parent is packageData.
        List<XElement> packageDocs = _doc.Root.Name.LocalName == "NewDataSet"
            ? [_doc.Root]
            : _doc.Root.XPathSelectElements("packageDocument").Where(element => element.Parent.Name != "packageData").ToList();

        if (packageDocs.Count == 0)
        {
            var rootXml = _doc.Root.ToString();
            Logger.LogDebug("No packageDocuments found in " + (rootXml.Length > 200 ? rootXml.Substring(0, 200) + "..." : rootXml));
            return;
        }

        foreach (var docNode in packageDocs)
        {
            var profile = new MdgProfile(this.Profiles, docNode);
            // A profile without its own version takes the file version, which was already
            // normalised in LoadAsync.
            profile.Version = RemoveReleaseSuffix(profile.Version, this.Version!);
            Profiles.Add(profile);
        }

        // Rows that CreateFromDataRow returns as null are dropped.
        TaggedValueRows = _doc.Root.XPathSelectElements("TaggedValueType")
            .Select(TaggedValueRow.CreateFromDataRow)
            .Where(row => row != null)
            .ToList()!;
    }

    /// <summary>
    /// List of all Profiles contained in this MDG File.
    /// </summary>
    public List<MdgProfile> Profiles { get; private set; }

    /// <summary>
    /// Stuff such as deprecated elements..
    /// </summary>
    public List<TaggedValueRow> TaggedValueRows { get; private set; }
}
