/*
 * Reads a zip model archive and merges its parts into one XDocument. The constructor opens the
 * archive and records the first entry whose name starts with the model prefix. LoadModel loads the
 * model entry, copies elements that href proxies point to out of the referenced entries, and then
 * appends project property entries and wrapped binary fragments to the root. The archive must stay
 * open until LoadModel returns, and Dispose closes it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using MelteBex.WeltaTro.Contracts;
using Microsoft.Extensions.Logging;

internal class ModelArchiveReader : IDisposable
{
    private const string ModelUri = "com.nomagic.magicdraw.uml_model.model";
    private const string ProjectUri = "proxy.local__PROJECT";
    private const string TransferObjectUri = "BINARY-";
    private const string XmiNamespaceStart = "<xmi:XMI xmlns:uml='http://www.omg.org/spec/UML/20131001' xmlns:xmi='http://www.omg.org/spec/XMI/20131001'>";
    private const string XmiNamespaceEnd = "</xmi:XMI>";

    private static readonly ILogger _logger = LogManager.CreateLogger<ModelArchiveReader>();

    private ZipArchive? _archive;
    /// <summary>
    /// Holds an entry name, not an id taken from XML. It stays empty when no entry matches, and
    /// IsModelProxy then tests only for ModelUri followed by "#".
    /// </summary>
    private string _modelUuid = string.Empty;

    /// <summary>
    /// The lazy first group splits at the first '#': "a.xmi#id1#x" gives "a.xmi" and "id1#x".
    /// </summary>
    private Regex _pattern = new Regex(@"^(.+?)#(.+)$");

    private bool IsModelProxy(XElement? element) => element.HasAttributeStartingWith("href", $"{ModelUri}#{_modelUuid}");

    public ModelArchiveReader(string path)
    {
        // OpenRead holds the file open until Dispose.
        _archive = ZipFile.OpenRead(path);
        _modelUuid = _archive.Entries
            .Where(entry => entry.Name.StartsWith(ModelUri, StringComparison.InvariantCultureIgnoreCase))
            .Select(entry => entry.Name)
            .FirstOrDefault() ?? string.Empty;
    }


    public void Dispose()
    {
        if (_archive != null)
        {
            _archive.Dispose();
            _archive = null!;
        }
    }

    /// <summary>
    /// Proxies are resolved inside GetXModelFromUri, before the project and binary entries are
    /// appended.
    /// </summary>
    public XDocument LoadModel()
    {
        var xModel = GetXModelFromUri(ModelUri);
        ParseProjectUriIntoXmiDocument(xModel);
        ParseBinaryStringsIntoXmiDocument(xModel);
        return xModel;
    }

    private XDocument GetXModelFromUri(string uri)
    {
        // Matches on the entry's file name. The plain name is compared case-insensitively, the
        // ".xmi" to ".uml" variant case-sensitively.
        var entry = _archive.Entries.FirstOrDefault(a =>
            a.Name.Equals(uri, StringComparison.InvariantCultureIgnoreCase) ||
            a.Name.Equals(uri.Replace(".xmi", ".uml")));

        if (entry == null)
        {
            _logger.LogError($"Could not locate model document '{uri}'.");
            throw new FileLoadException($"Could not locate model document '{uri}'.");
        }

        var model = XDocument.Load(entry.Open());
        // Recursive: each referenced entry loaded here has its own proxies resolved in turn.
        ResolveModelUri(model);
        return model;
    }

    private void ResolveModelUri(XDocument? document)
    {
        var elements = document?.Root?.DescendantsAndSelf()
            .Where(IsModelProxy)
            .ToList();
        // Per-call cache, so each referenced entry is loaded at most once while one document is
        // resolved.
        var loaded = new Dictionary<string, XDocument>();

        if (elements != null)
            foreach (var element in elements)
            {
                var xHref = element.Attribute("href");
                if (xHref != null)
                {
                    var match = _pattern.Match(xHref.Value);
                    if (match.Success)
                    {
                        var url = match.Groups[1];
                        var value = match.Groups[2];

                        var firstLoad = !loaded.TryGetValue(url.Value, out var source);
                        if (firstLoad)
                            loaded[url.Value] = source = GetXModelFromUri(url.Value);
                        var sourceElements = source.Root?.Elements();
                        // Top-level elements of the source whose id attribute equals the href
                        // fragment, compared case-insensitively.
                        var targets = sourceElements?.Where(e => e.HasAttributeEqualTo("xmi:id", value.Value));
                        // Evaluated lazily, so the remaining elements are only computed when they
                        // are added to the root.
                        var rest = sourceElements?.Except(targets!);
                        foreach (var target in targets!)
                        {
                            // Targets become siblings of the proxy under its parent; the proxy
                            // element itself is not removed.
                            element.Parent.Add(target);
                        }

                        // Only on the first load of an entry are its other top-level elements
                        // appended, so repeated references do not add them twice.
                        if (firstLoad)
                            document.Root?.Add(rest);
                    }
                }
            }
    }

    /// <summary>
    /// Entries whose names start with ProjectUri are appended to the model root. If the root is
    /// named "properties" in any case, only its children are added; otherwise the whole root is.
    /// </summary>
    private void ParseProjectUriIntoXmiDocument(XDocument xmiDocument)
    {
        var entries = _archive!.Entries
            .Where(entry => entry.Name.StartsWith(ProjectUri));
        foreach (var entry in entries)
        {
            try
            {
                using (var stream = entry.Open())
                {
                    var document = XDocument.Load(stream);
                    if (document != null && document.Root != null)
                    {
                        if (document.Root.Name.LocalName.Equals("properties",
                                StringComparison.InvariantCultureIgnoreCase))
                            xmiDocument.Root?.Add(document.Root.Elements());
                        else
                            xmiDocument.Root?.Add(document.Root);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any read or parse failure is logged and rethrown as FileLoadException with the
                // original cause, which ends the load.
                _logger.LogError(ex, $"Cannot read file '{entry.Name}', due to an exception.");
                throw new FileLoadException($"Cannot read file '{entry.Name}', due to an exception.", ex);
            }
        }
    }

    /// <summary>
    /// Binary entries hold bare fragments that use the uml and xmi prefixes. They are wrapped in an
    /// xmi:XMI element that declares both namespaces so they can be parsed, and the wrapper's
    /// children are then appended.
    /// </summary>
    private void ParseBinaryStringsIntoXmiDocument(XDocument xmiDocument)
    {
        var entries = _archive!.Entries
            .Where(entry => entry.Name.StartsWith(TransferObjectUri));
        foreach (var entry in entries)
        {
            try
            {
                using (var stream = new StreamReader(entry.Open()))
                {
                    var content = stream.ReadToEnd();
                    // The wrapper opens at the first '<'. If the content has no '<', IndexOf
                    // returns -1 and Insert throws, which the catch reports as FileLoadException.
                    content = content.Insert(content.IndexOf("<"), XmiNamespaceStart);
                    content += XmiNamespaceEnd;
                    var document = XDocument.Parse(content);
                    xmiDocument.Root?.Add(document.Root?.Elements());
                }
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, $"Cannot read file '{entry.Name}', due to an exception.");
                throw new FileLoadException($"Cannot read file '{entry.Name}', due to an exception.", ex);
            }
        }
    }
}
