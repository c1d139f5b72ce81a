/*
 * Reads a MagicDraw project zip and assembles a single XDocument from its entries. The constructor
 * opens the archive read-only and records the name of the first entry that starts with the model
 * project name. Filter uses that name to recognise href references into other entries. LoadModel
 * loads the index entry, whose load resolves those references by pulling in elements from the
 * referenced entries. It then appends every binary-prefixed and include-prefixed entry to the
 * root. The archive stays open until Dispose, so LoadModel must run before it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using System.IO.Compression;
using MelteBex.DataModels.NoMagicXmi;
using NLog;

class ModelArchive : IDisposable
{
    private ZipArchive archive;
    private const string projectName = "com.nomagic.magicdraw.uml_model.model";
    private const string proxyPrefix = "proxy.local__PROJECT";
    private const string binaryPrefix = "BINARY-";
    private const string xmiHeader = "<xmi:XMI xmlns:uml='http://www.omg.org/spec/UML/20131001' xmlns:xmi='http://www.omg.org/spec/XMI/20131001'>";
    private const string xmiFooter = "</xmi:XMI>";
    private string textFileName = string.Empty;

    private static readonly Logger logger = LogManager.GetCurrentClassLogger();
    /// <summary>
    /// Splits an href at its first '#', so "a.xml#_42" gives entry "a.xml" and id "_42".
    /// </summary>
    private Regex regexInclude = new Regex(@"^(.+?)#(.+)$");

    public ModelArchive(string filename)
    {
        archive = ZipFile.OpenRead(filename);
        textFileName = archive.Entries
            .Where(o => o.Name.StartsWith(projectName, StringComparison.InvariantCultureIgnoreCase))
            .Select(o => o.Name).FirstOrDefault();
    }

    public void Dispose()
    {
        if (archive != null)
        {
            archive.Dispose();
            archive = null;
        }
    }

    private bool Filter(XElement element)
    {
        // textFileName stays null when no entry matched in the constructor. The concatenation then
        // leaves just the delimiter, so every href beginning with it passes.
        return element.HasAttributeStartingWith(NmXmiSchema.AttributeNames.nmxmiHref, NmXmiSchema.AttributeNames.nmxmiHrefDelimiter + textFileName);
    }

    public XDocument LoadModel()
    {
        var xdocument = Load(NmXmiSchema.Files.indexXml);
        LoadBinaryEmbeddings(xdocument);
        LoadIncludedFiles(xdocument);
        return xdocument;
    }

    private XDocument Load(string filename)
    {
        var entry = archive.Entries.FirstOrDefault(o =>
        {
            // Entries are matched by name alone, ignoring folders. The second test is
            // case-sensitive and lets a proxy reference find its plain PROJECT entry.
            return o.Name.Equals(filename, StringComparison.InvariantCultureIgnoreCase) || o.Name.Equals(filename.Replace("proxy.local__PROJECT", "PROJECT"));
        });
        if (entry == null)
        {
            logger.Error("No xml file with name " + filename + " found in zip file. Adapter does not load anything");
            throw new FileLoadException("No xml file with name " + filename + " found in zip file. Adapter does not load anything");
        }


        var xdoc = XDocument.Load(entry.Open());
        // Simplifying here means every load resolves its own references before returning,
        // including loads triggered by references.
        SimplifyBinaryEmbeddings(xdoc);
        return xdoc;
    }

    private void SimplifyBinaryEmbeddings(XDocument xDoc)
    {
        // Materialized because the loop adds elements to this same tree.
        var elementsWithHref = xDoc?.Root?.DescendantsAndSelf().Where(Filter).ToList();
        var loaded = new Dictionary<string, XDocument>();
        foreach (var xElement in elementsWithHref)
        {
            var hrefAttribute = xElement.Attribute(NmXmiSchema.AttributeNames.xmiHref);
            if (hrefAttribute == null)
            {
                continue;
            }

            var match = regexInclude.Match(hrefAttribute.Value);
            if (!match.Success)
            {
                continue;
            }

            // Each referenced entry is loaded at most once per call, and firstLoad decides whether
            // its leftover root elements are appended.
            var firstLoad = !loaded.TryGetValue(match.Groups[1].Value, out var otherDoc);
            if (firstLoad)
                loaded[match.Groups[1].Value] = otherDoc = Load(match.Groups[1].Value);
            var id = match.Groups[2];
            var rootElements = otherDoc?.Root?.Elements();
           
            var matchingElements = rootElements?.Where(o => o.HasAttributeEqualTo(NmXmiSchema.AttributeNames.nmXmiIdName, id.Value));
            // Root children whose id differs from the reference are appended to the document root,
            // once per loaded entry. Matching ones are placed beside the referring element.
            var remaining = rootElements?.Except(matchingElements);

            foreach (var nmXmiElement in matchingElements)
            {
                // Add copies an element that already has a parent, so the referenced document
                // keeps its originals, and the lazy Except below still excludes them by reference.
                xElement.Parent.Add(nmXmiElement);
            }

            if (firstLoad && xDoc?.Root != null)
            {
                xDoc.Root.Add(remaining);
            }
        }
    }

    private void LoadBinaryEmbeddings(XDocument xDoc)
    {
        var elements = archive.Entries.Where(o => o.Name.StartsWith(NmXmiSchema.Files.binaryPrefix));
        foreach (var element in elements)
        {
            try
            {
                using (var stream = element.Open())
                {
                    var content = XDocument.Load(stream);
                    if (content != null)
                    {
                        if (content.Root != null)
                        {
                            // An XMI root only wraps content, so just its children are appended.
                            // Any other root is appended whole.
                            if (content.Root.Name.LocalName.Equals("XMI",StringComparison.InvariantCultureIgnoreCase))
                            {
                                xDoc?.Root?.Add(content.Root.Elements());
                            }
                            else
                            {
                                xDoc?.Root?.Add(content.Root);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                logger.Error(e, "Failed to load:" + element.Name + " as child of MagicDraw Zip file. Adapter continues with other data.");
                // Every failure is logged and then rethrown wrapped in a FileLoadException, so
                // LoadModel stops at the first entry that fails.
                throw new FileLoadException("Failed to load:" + element.Name + " as child of MagicDraw Zip file. Adapter continues with other data.", e);
            }
        }
    }

    private void LoadIncludedFiles(XDocument xDoc)
    {
        var elements = archive.Entries.Where(o => o.Name.StartsWith(NmXmiSchema.Files.includePrefix));
        foreach (var element in elements)
        {
            try
            {
                using (var stream = new StreamReader(element.Open()))
                {
                    var content = stream.ReadToEnd();

                    //add fragment wrapper to allow including of multiple files in one include element
                    content = content.Insert(content.IndexOf("<include"), "<magicdraw_adapter_fragment>");
                    content = content + "</magicdraw_adapter_fragment>";
                    var doc = XDocument.Parse(content);

                    // Only the wrapper's children are appended, not the wrapper itself.
                    xDoc?.Root?.Add(doc?.Root?.Elements());
                }
            }
            catch (Exception e)
            {
                logger.Error(e, "Failed to load:" + element.Name + " as child of MagicDraw Zip file. Adapter continues with other data.");
                throw new FileLoadException("Failed to load:" + element.Name + " as child of MagicDraw Zip file. Adapter continues with other data.", e);
            }
        }
    }
}
