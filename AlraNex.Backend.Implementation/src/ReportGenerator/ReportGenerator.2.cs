using AlraNex.Backend.DataContracts.Models.Database;
using AlraNex.Backend.DataContracts.Models.ViewModels;
using AlraNex.Backend.DataContracts.Utils;
using AlraNex.Backend.Implementation.Controllers;
using AlraNex.Backend.Implementation.Manager;
using AlraNex.Backend.Implementation.Properties;
using AlraNex.DiffAndMerge.DataContracts.Context;
using AlraNex.DiffAndMerge.DataContracts.Model;
#if OTHER_VERSION // namespace AlraNex.DiffAndMerge.DataContracts.Utils is kept out of the build (055 csproj)
using AlraNex.DiffAndMerge.DataContracts.Utils;
#endif
using MelteBex.Components.Uml2Svg;
using MelteBex.DataModels.MyUml;
using MelteBex.DataModels.MyUml.BuiltInQueries;
using MelteBex.DataModels.MyUml.DiagramInterchange;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.ICommonalities;
using MelteBex.DataModels.MyUml.Uml2.Templates;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.Facades;
using Microsoft.Extensions.Logging;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;
using System.Xml.XPath;
using System.Xml.Xsl;
using AlraNex.DiffAndMerge.DataContracts;
using AlraNex.DiffAndMerge.DataContracts.Model.Branches;
using MelteBex.DataModels.WeltaTro.MetaData.BuiltInQueries;
using MelteBex.WeltaTro.Facade;

namespace AlraNex.Backend.Implementation.ReportGenerator
{
    public partial class ReportGenerator
    {
        #region attributes

        private readonly ILogger log;

        private readonly XmlSchemaSet changeReportSchema;
        private XslCompiledTransform changeReportTransformer;
        private bool changeReportTransformerWithPictures;

        private Context context;
        private DiagramManager diagramManager;

        private HashSet<string> impactedDiagrams;
        private readonly List<MergeEntry> mergeEntriesWithChange;
        private readonly IWeltaTroFacade modelFactoryLocal;
        private readonly IWeltaTroFacade modelFactoryRemote;
        private readonly IWeltaTroFacade modelFactoryCommonAncestor;
        private readonly IPreMergeContext preMergeContext;
        private readonly MergeGraph mergeGraph;

        private readonly Regex cleanupClassName = new Regex(@"^.*\.(?=[^\.]+\.[^\.]+$)", RegexOptions.Compiled);
        private readonly Regex cleanupPropertyNameUmlPackage = new Regex(@"^.*\.(?=[^\.]+$)", RegexOptions.Compiled);
        private readonly Regex removeControlCharacters = new Regex(@"[\u0000-\u0008\u000B\u000C\u000E-\u001F\u007F-\u0084\u0086-\u009F]", RegexOptions.Compiled);

        private int numberOfVisualElements;

        private const string exportOverallHighlightingCss =
            "\r\n" +
            ".diag-highlight.ds-unmodified span { color: darkgray !important; }\r\n" +
            "\r\n" +
            ".diag-highlight.ds-nonexistence { stroke: darkgray; }\r\n" +
            ".diag-highlight.ds-nonexistence *:not(text):not(tspan) { stroke: darkgray !important; }\r\n" +
            ".diag-highlight.ds-nonexistence span { color: darkgray !important; }\r\n" +
            "\r\n" +
            ".diag-highlight.ds-subelementmodified { stroke: darkorange; }\r\n" +
            ".diag-highlight.ds-subelementmodified *:not(text):not(tspan) { stroke: darkorange !important; }\r\n" +
            ".diag-highlight.ds-subelementmodified span { color: darkorange; }\r\n" +
            "\r\n" +
            ".diag-highlight.ds-moved { stroke: darkorange; }\r\n" +
            ".diag-highlight.ds-moved *:not(text):not(tspan) { stroke: darkorange !important; }\r\n" +
            ".diag-highlight.ds-moved span { color: darkorange !important; }\r\n" +
            "\r\n" +
            ".diag-highlight.ds-new { stroke: mediumseagreen; }\r\n" +
            ".diag-highlight.ds-new *:not(text):not(tspan) { stroke: mediumseagreen !important; }\r\n" +
            ".diag-highlight.ds-new span { color: mediumseagreen !important; }\r\n" +
            "\r\n" +
            ".diag-highlight.ds-modified { stroke: darkorange; }\r\n" +
            ".diag-highlight.ds-modified *:not(text):not(tspan) { stroke: darkorange !important; }\r\n" +
            ".diag-highlight.ds-modified span { color: darkorange !important; }\r\n" +
            "\r\n" +
            ".diag-highlight.ds-removed { stroke: #ff9090; }\r\n" +
            ".diag-highlight.ds-removed *:not(text):not(tspan) { stroke: #ff9090 !important; }\r\n" +
            ".diag-highlight.ds-removed span { color: #ff9090 !important; }\r\n" +
            "\r\n" +
            ".diag-highlight.ds-unknown,\r\n" +
            ".diag-highlight.ds-unmodified,\r\n" +
            ".diag-highlight.ds-nonexistence,\r\n" +
            ".diag-highlight.ds-subelementmodified,\r\n" +
            ".diag-highlight.ds-moved,\r\n" +
            ".diag-highlight.ds-new,\r\n" +
            ".diag-highlight.ds-modified,\r\n" +
            ".diag-highlight.ds-removed { stroke-width: 2 !important; }\r\n";

        #endregion

        #region methods

        public IList<ValidationEventArgs> Validate(string reportPath)
        {
            using (FileStream sourceStream = new FileStream(reportPath, FileMode.Open))
            {
                var doc = XDocument.Load(sourceStream, LoadOptions.PreserveWhitespace | LoadOptions.SetBaseUri | LoadOptions.SetLineInfo);
                return Validate(doc);
            }
        }

        public IList<ValidationEventArgs> Validate(XDocument document)
        {
            var errorMessages = new List<ValidationEventArgs>();

            document.Validate(changeReportSchema, delegate(object o, System.Xml.Schema.ValidationEventArgs e)
            {
                errorMessages.Add(e);
            });

            return errorMessages;
        }

        private XslCompiledTransform TransformerFactory(bool withPictures)
        {
            // The transformer is built once and kept, and built again when a call asks for the
            // other withPictures value.
            if (changeReportTransformer == null || changeReportTransformerWithPictures != withPictures)
            {
                changeReportTransformer = new XslCompiledTransform();
                changeReportTransformerWithPictures = withPictures;

                using (var stringReader = new StringReader(withPictures ? Resources.ChangeReportWithPicturesXsl : Resources.ChangeReportXsl))
                using (var xsltReader = new XmlTextReader(stringReader))
                {
                    // The document() function is enabled and script is not, so stylesheets can
                    // load side files through the resolver.
                    var settings = new XsltSettings(true, false);
                    changeReportTransformer.Load(xsltReader, settings, new XmlUrlResolver());
                }
            }
            return changeReportTransformer;
        }

        public string Xml2Html(XDocument doc, bool withPictures)
        {
            string result;

            // Relative paths in the stylesheet are resolved against the process working directory.
            // That directory is switched for the duration of the transform and always restored.
            // This is process-wide, so it affects other threads running at the same time.
            var curDir = Directory.GetCurrentDirectory();
            try
            {
                var resourceBasePath = Path.Combine(AppContext.BaseDirectory, "ReportGenerator");
                Directory.SetCurrentDirectory(resourceBasePath);

                var xPathDoc = new XPathDocument(doc.CreateReader());
                using (var ms = new MemoryStream())
                using (var xmlWriter = new XmlTextWriter(ms, Encoding.UTF8))
                {
                    TransformerFactory(withPictures).Transform(xPathDoc, null, xmlWriter);
                    ms.Flush();
                    ms.Position = 0;

                    using (StreamReader sr = new StreamReader(ms))
                    {
                        result = sr.ReadToEnd();
                    }
                }
            }
            catch (Exception e)
            {
                log.LogError(e, "Exception while transforming xml change data.");
                throw;
            }
            finally
            {
                Directory.SetCurrentDirectory(curDir);
            }

            return result;
        }

        public ReportGenerator(Context context)
        {
            this.context = context;
            this.log = LogManager.CreateLogger<ReportGenerator>();
            diagramManager = new DiagramManager(context);
            changeReportSchema = new XmlSchemaSet();
            using (var stringReader = new StringReader(Resources.ChangeReportXsd))
            using (var xreader = new XmlTextReader(stringReader))
            {
                // The schema's target namespace must match the report namespace in XmlNames, or
                // Validate reports every element as undeclared.
                changeReportSchema.Add("http://www.meltebex.com", xreader);
            }
        }

        /// <summary>
        /// These are built on top of the base constructor, which only sets up the context, logger
        /// and schema. Create needs the fields set here.
        /// </summary>
        public ReportGenerator(Context context, List<MergeEntry> mergeEntriesWithChange, IPreMergeContext preMergeContext) : this(context)
        {
            this.mergeEntriesWithChange = mergeEntriesWithChange;
            this.mergeGraph = context.GetActivePreMergeContext().MergeGraph;

            var modelData = context.GetModelData();
            this.modelFactoryCommonAncestor = modelData[Branch.Base].WeltaTroFacade;
            this.modelFactoryLocal = modelData[Branch.Mine].WeltaTroFacade;
            this.modelFactoryRemote = modelData[Branch.Theirs].WeltaTroFacade;
            this.preMergeContext = preMergeContext;
        }

        private XElement CreateFileDetailsElement(XName elementName, IConfigurationItem configurationItem)
        {
            var details = configurationItem.Details;
            XElement result = new XElement(elementName,
                new XAttribute("title", configurationItem.Title),
                new XAttribute("isInVcs", details.IsFileInVcs),
                new XAttribute("name", details.FileName),
                new XAttribute("size", details.FileSize ?? string.Empty),
                new XAttribute("path", details.OriginalConnectionString ?? string.Empty),
                new XAttribute("commitRevision", details.CommitRevision ?? string.Empty),
                new XAttribute("commitAuthor", details.CommitAuthor ?? string.Empty));

            // A date is written only if it parses under the current culture. It is then written in
            // sortable form, such as 2001-02-03T04:05:06. A date that cannot be parsed leaves the
            // attribute out.
            if (!string.IsNullOrEmpty(details.DateModified) && DateTime.TryParse(details.DateModified, out var dateTimeResult))
            {
                var formattedDateTime = dateTimeResult.ToString(System.Globalization.DateTimeFormatInfo.InvariantInfo.SortableDateTimePattern);
                result.SetAttributeValue("dateModified", formattedDateTime);
            }

            return result;
        }

        private string Image2Base64String(string path)
        {
            using (var image = Image.FromFile(path))
            using (var m = new MemoryStream())
            {
                image.Save(m, ImageFormat.Png);
                var imageBytes = m.ToArray();

                // Convert byte[] to Base64 String
                var base64String = Convert.ToBase64String(imageBytes);
                return $"data:image/png;base64,{base64String}";
            }
        }

        public XDocument CreateUmlElementIconsXml()
        {
            XElement result = new XElement("umlElementIcons");

            // Creating the document here because its required in PrepareGuiDatacontractResult()
            XDocument doc = new XDocument(
                new XDeclaration("1.0", "utf-8", "yes"),
                result);

            // Every top-level PNG file there becomes an icon, keyed by its file name without the
            // extension.
            var iconPath = Path.Combine(AppContext.BaseDirectory ?? string.Empty, "web", "images");
            var imageFiles = Directory.GetFiles(iconPath, "*.png", SearchOption.TopDirectoryOnly);
            foreach (var image in imageFiles)
            {
                var name = Path.GetFileNameWithoutExtension(image);
                if (name != null)
                {
                    var data = new XCData(Image2Base64String(image));
                    var element = new XElement("icon",
                        new XAttribute("name", name), data);

                    result.Add(element);
                }
            }

            return doc;
        }

        public XDocument Create(bool withPictures, ChangeReportController.ChangeReportTask changeReportTask)
        {
            impactedDiagrams = new HashSet<string>();

            log.LogDebug("ReportGenerator.Create start, {0} mergeEntriesWithChange", mergeEntriesWithChange.Count);

            AssemblyName applicationAssembly = Assembly.GetExecutingAssembly().GetName();
            XNamespace xsi = "http://www.w3.org/2001/XMLSchema-instance";
            XElement report = new XElement(XmlNames.reportName,
                new XAttribute("xmlns", "http://www.meltebex.com"),
                new XAttribute(XNamespace.Xmlns + "xsi", xsi.NamespaceName),
                new XAttribute(xsi + "schemaLocation", $"http://www.meltebex.com ChangeReport.xsd"),
                new XAttribute("version", "1.4"),
                new XAttribute("creatorName", applicationAssembly.Name),
                new XAttribute("creatorVersion", applicationAssembly.Version),
                new XAttribute("date", DateTime.Now.ToString(System.Globalization.DateTimeFormatInfo.InvariantInfo.SortableDateTimePattern)));

            XDocument doc = new XDocument(
                new XDeclaration("1.0", "utf-8", "yes"),
                new XProcessingInstruction("xml-stylesheet",
                                           withPictures ? "type='text/xsl' href='ChangeReportWithPictures.xsl'" : "type='text/xsl' href='ChangeReport.xsl'"),
                report);

            var sessionFileManager = this.context.SessionFileManager;
            var sessionContext = sessionFileManager.GetActiveSessionContext();
            if (sessionContext != null)
            {
                // Side A is the first configuration marked Legacy and side B the first marked
                // Current. If either is missing, CreateFileDetailsElement gets null.
                var configurationLocal = sessionContext.ConfigurationList.FirstOrDefault(configurationItem => configurationItem.DiffAndMergeVersion == DiffAndMergeVersion.BranchA);
                report.Add(CreateFileDetailsElement(XmlNames.fileDetailsAElementName, configurationLocal));

                var configurationRemote = sessionContext.ConfigurationList.FirstOrDefault(configurationItem => configurationItem.DiffAndMergeVersion == DiffAndMergeVersion.BranchB);
                report.Add(CreateFileDetailsElement(XmlNames.fileDetailsBElementName, configurationRemote));
            }

            // Entries the diff takes along unchanged (a diagram showing a changed element, the
            // object showing it) are no change: neither shown nor counted, but such a diagram is impacted.
            var changes = mergeEntriesWithChange.Where(e => e.DiffState.Values.Concat(e.PropertyMergeEntries.Values.SelectMany(p => p.DiffState.Values))
                                                             .Any(state => state != DiffState.Nonexistence && state != DiffState.Unmodified)).ToList();
            impactedDiagrams.UnionWith(mergeEntriesWithChange.Except(changes).Where(e => new ReportEntry(e).MergeEntryElement is IMyDiagram).Select(e => e.Guid));

            // Sorting by qualified name, then UML type, fixes the order of entries inside every
            // group, because GroupBy keeps the source order.
            var reportEntryList = changes
                                  .Select(e => new ReportEntry(e))
                                  .OrderBy(r => r.MergeEntryElement.QualifiedName)
                                  .ThenBy(r => r.MergeEntryElement.UmlType.ToInvariantString());

            // Entries are grouped twice: first by the diagram holding them, else their classifier,
            // else their package; then those groups by the package of their first entry. A group
            // whose entries span packages is filed under the first entry's package only.
            var groupedByPackage = reportEntryList
                                      .GroupBy(r => r.DialogDisplayElement ?? r.PackageContainingElement)
                                      .GroupBy(classifierGroup => classifierGroup.First().PackageContainingElement)
                                      .OrderBy(pg => pg.Key.QualifiedName);

            XElement changesElement = new XElement(XmlNames.changesElementName);
            foreach (var packageGroup in groupedByPackage)
            {
                CreatePackagesChangeReportEntry(packageGroup, changesElement);
            }

            report.Add(changesElement);

            // Create the report of pictures only if the Report.xsl is used
            if (withPictures)
            {
                log.LogTrace("Adding Diagram Pictures");

                // This query is lazy and is walked three times below, so each pass looks the
                // diagrams up again in both models. The order is by the remote diagram's name, or
                // by the local one's when the diagram is gone from remote.
                var impactedDiagramEntries = impactedDiagrams.Select(CreateImpactedDiagramEntry).OrderBy(i => i.DeltaDiagram.QualifiedName);

                if (impactedDiagramEntries.Any())
                {
                    // This is reset only when there are diagrams to count. Otherwise the value
                    // from an earlier Create call on this instance is reported as it was.
                    numberOfVisualElements = 0;
                    foreach (var entry in impactedDiagramEntries)
                    {
                        numberOfVisualElements += entry.DeltaDiagram.GraphEdges.Count()
                            + entry.DeltaDiagram.GraphNodes.Count();
                    }

                    var allIncludingPackages = new HashSet<string>();

                    foreach (var entry in impactedDiagramEntries)
                    {
                        var parentPackages = entry.DeltaDiagram.GetAncestorsAndSelf().OfType<IMyPackage>();
                        foreach (var package in parentPackages)
                        {
                            allIncludingPackages.Add(package.Guid);
                        }
                    }

                    // Packages that directly hold changes are added, so the tree shows them even
                    // if no impacted diagram lies beneath them.
                    allIncludingPackages.UnionWith(groupedByPackage.Select(x => x.Key.Guid));

                    XElement umlTree = new XElement(XmlNames.umlTreeName);
                    // The package tree is walked from every merge graph root. The walk stops at
                    // the first node that is not in the set, so a package is shown only if every
                    // ancestor up to the root is in the set too.
                    foreach (var root in mergeGraph.Roots())
                    {
                        CreatePackageStructure(root, allIncludingPackages, umlTree);
                    }
                    report.Add(umlTree);

                    XElement diagramPictures = new XElement(XmlNames.diagramPicturesName);
                    foreach (var entry in impactedDiagramEntries)
                    {
                        var diagramPackageParent = entry.DeltaDiagram.GetAncestorsAndSelf().OfType<IMyPackage>().FirstOrDefault();
                        XElement pictureElement = new XElement(XmlNames.diagramPictureName,
                            new XAttribute("guid", entry.DeltaDiagram.Guid),
                            new XAttribute("diagramType", entry.DeltaDiagram.DiagramType.ToString()),
                            new XAttribute("packageGuid", diagramPackageParent?.Guid ?? string.Empty));

                        if (entry.OriginalDiagram != null)
                        {
                            XElement oldPicture = this.CreateDiagramPictureInformationElement(XmlNames.diagramPictureAElementName, entry.OriginalDiagram);
                            pictureElement.Add(oldPicture);
                        }

                        if (entry.NewDiagram != null)
                        {
                            XElement newPicture = this.CreateDiagramPictureInformationElement(XmlNames.diagramPictureBElementName, entry.NewDiagram);
                            pictureElement.Add(newPicture);
                        }

                        diagramPictures.Add(pictureElement);
                    }
                    report.Add(diagramPictures);
                }
            }

            log.LogDebug("ReportGenerator.Create end");
            changeReportTask.NumberOfChanges = changes.Count;
            changeReportTask.NumberOfVisualElements = numberOfVisualElements;
            changeReportTask.NumberOfImpactedDiagrams = impactedDiagrams.Count;

            return doc;
        }

        private void CreatePackageStructure(MergeEntry node, HashSet<string> includedPackages, XElement parentXmlElement)
        {
            var isReportedMergeEntry = includedPackages.Contains(node.Guid);
            if (isReportedMergeEntry)
            {
                // The remote element is preferred, so packages deleted on remote still appear
                // under their local name.
                var currentElement = (node.Elements[Branch.Theirs] ?? node.Elements[Branch.Mine]) as IMyNamedElement;
                var newXmlElement = new XElement(XmlNames.packageStructureElementName,
                                                 new XAttribute(XmlNames.umlTypePropertyName, currentElement.UmlType.ToString()),
                                                 new XAttribute(XmlNames.namePropertyName, currentElement.Name),
                                                 new XAttribute(XmlNames.qualifiedNamePropertyName, currentElement.QualifiedName),
                                                 new XAttribute(XmlNames.guidPropertyName, currentElement.Guid));
                parentXmlElement.Add(newXmlElement);

                var outEdges = mergeGraph.OutEdges(node);
                foreach (var item in outEdges.Select(x => x.Target))
                {
                    CreatePackageStructure(item, includedPackages, newXmlElement);
                }
            }
        }

        private XElement CreateDiagramPictureInformationElement(XName elementName, IMyDiagram diagram)
        {
            XElement result = new XElement(elementName,
                new XAttribute(XmlNames.namePropertyName, diagram.Name),
                new XAttribute(XmlNames.qualifiedNamePropertyName, diagram.QualifiedName),
                new XCData(GetDiagramSvgBase64(diagram, highlightChanges: (elementName == XmlNames.diagramPictureBElementName))));

            return result;
        }

        private void CreatePackagesChangeReportEntry(IGrouping<IMyPackage,
                                                     IGrouping<IMyNamedElement, ReportEntry>> packageGroup,
                                                     XElement packagesReport)

        {
            log.LogDebug("PackageGroup {0}, {1}", packageGroup.Key.QualifiedName, packageGroup.Key.Guid);

            var headerColumnCaptions = new Dictionary<Branch, IWeltaTroFacade>
            {
                {Branch.Base, modelFactoryCommonAncestor},
                {Branch.Mine, modelFactoryLocal},
                {Branch.Theirs, modelFactoryRemote},
                {Branch.Merged, null}
            };

            XElement packageElement = new XElement(XmlNames.packageName,
                new XAttribute(XmlNames.namePropertyName, packageGroup.Key.Name),
                new XAttribute(XmlNames.qualifiedNamePropertyName, packageGroup.Key.QualifiedName),
                new XAttribute(XmlNames.guidPropertyName, packageGroup.Key.Guid));

            packagesReport.Add(packageElement);

            // Groups are ordered with packages first ("a"), then classifiers ("b"), then diagrams
            // ("c"), and by qualified name within each kind. A null key sorts as an empty name.
            foreach (var classifierGroup in packageGroup
                         .OrderBy(cg => cg.Key is IMyDiagram ? "c" : cg.Key is IMyClassifier ? "b" : "a")
                         .ThenBy(cg => cg.Key != null ? cg.Key.QualifiedName : string.Empty))
            {
                XElement parentElementXElement = packageElement;
                // A package key means the entries go straight under the package element, with no
                // classifier or diagram wrapper.
                var groupElement = classifierGroup.Key is IMyPackage ? null : classifierGroup.Key;
                var diagram = groupElement as IMyDiagram;
                var isDiagram = diagram != null;
                if (groupElement != null)
                {
                    if (isDiagram)
                    {
                        log.LogDebug("DiagramGroup {0}, {1}", diagram.QualifiedName, diagram.Guid);
                        parentElementXElement = CreateDiagramEntry(diagram);
                    }
                    else
                    {
                        log.LogDebug("ClassifierGroup {0}, {1}", groupElement.QualifiedName, groupElement.Guid);
                        parentElementXElement = new XElement(XmlNames.classifierName,
                            new XAttribute(XmlNames.umlTypePropertyName, groupElement.UmlType.ToString()),
                            new XAttribute(XmlNames.namePropertyName, groupElement.Name),
                            new XAttribute(XmlNames.qualifiedNamePropertyName, groupElement.QualifiedName),
                            new XAttribute(XmlNames.guidPropertyName, groupElement.Guid));
                    }

                    packageElement.Add(parentElementXElement);
                }

                foreach (var reportEntry in classifierGroup)
                {
                    var reportMergeEntryName = reportEntry.MergeEntryElement.Name ?? string.Empty;
                    var reportMergeEntryGuid = reportEntry.MergeEntryMergeEntry.Guid;

                    log.LogTrace("Adding ReportEntry {0}, {1}", reportMergeEntryName, reportMergeEntryGuid);

                    XElement changeElement = new XElement(XmlNames.elementName,
                        new XAttribute(XmlNames.namePropertyName, reportMergeEntryName),
                        new XAttribute(XmlNames.pathToClassifierPropertyName,
                                       CleanupClassName(reportEntry.MergeEntryElement, reportEntry.RootElement)),
                        new XAttribute(XmlNames.qualifiedNamePropertyName, reportEntry.MergeEntryElement.QualifiedName),
                        new XAttribute(XmlNames.ltNamePropertyName, ChangedElementsVm.GetElementName(reportEntry.MergeEntryElement, false, true).Name),
                        new XAttribute(XmlNames.ltQualifiedNamePropertyName, ChangedElementsVm.GetElementName(reportEntry.MergeEntryElement, true, true).Name),
                        new XAttribute(XmlNames.qualifiedNameOldPropertyName, reportEntry.OriginalElement?.QualifiedName ?? string.Empty),
                        new XAttribute(XmlNames.guidPropertyName, reportMergeEntryGuid),
                        new XAttribute(XmlNames.umlTypePropertyName, reportEntry.MergeEntryElement.UmlType.ToString()),
                        new XAttribute(XmlNames.eaUmlTypePropertyName, EaTypeHelper.GetEaType(reportEntry.MergeEntryElement).ToString()),
                        new XAttribute(XmlNames.diffStatePropertyName, ChangedElementsVm.GetDiffState(reportEntry.MergeEntryMergeEntry, Branch.Theirs).ToString()));
                    parentElementXElement.Add(changeElement);

                    CreateChangedPropertyList(reportEntry.MergeEntryMergeEntry, changeElement, headerColumnCaptions);

                    // Changes inside a diagram list the model element they show. Other changes
                    // list their connected elements and the diagrams they appear on.
                    if (isDiagram)
                    {
                        CreateUmlElementList(reportEntry.MergeEntryElement, changeElement);
                    }
                    else
                    {
                        CreateConnectedElements(reportEntry.MergeEntryElement, changeElement, XmlNames.connectedElementsName);
                        // When a connection's owned ends were modified, its old ends are written
                        // as well, so the report shows both the old and the new endpoints.
                        bool hasPropertyRequireNewConnectedElements = reportEntry.MergeEntryMergeEntry.PropertyMergeEntries.Values.Any(
                            p => p.Id.Name.EndsWith("IConnection.OwnedEnds") && p.DiffState.Values.Any(d => d == DiffState.Modified));
                        if (hasPropertyRequireNewConnectedElements)
                        {
                            CreateConnectedElements(reportEntry.OriginalElement, changeElement, XmlNames.connectedElementsOldName);
                        }
                        CreateDiagramList(reportEntry, changeElement);
                    }

                    // The element's guid is collected here, and Create later uses it to draw the
                    // before and after pictures. This works only because Create fills this set
                    // after all package groups have been handled.
                    if (reportEntry.MergeEntryElement is IMyDiagram)
                    {
                        impactedDiagrams.Add(reportEntry.MergeEntryMergeEntry.Guid);
                    }
                }
            }
        }

        private void CreateDiagramList(ReportEntry reportEntry, XElement changeElement)
        {
            // The diagrams showing the element, read from the local model, else the remote one.
            var diagramsElement = new XElement(XmlNames.diagramsName, GetDiagramsContainingElement(reportEntry)
                .Select(guid => (modelFactoryLocal.GetModelObject(guid) ?? modelFactoryRemote.GetModelObject(guid)) as IMyDiagram)
                .Where(diagram => diagram != null).Select(CreateDiagramEntry));
            if (diagramsElement.HasElements)
            {
                changeElement.Add(diagramsElement);
            }
        }

        private XElement CreateDiagramEntry(IMyDiagram diagram)
        {
            XElement result = new XElement(XmlNames.diagramName,
                            new XAttribute("diagramType", diagram.DiagramType.ToString()),
                            new XAttribute(XmlNames.namePropertyName, diagram.Name),
                            new XAttribute(XmlNames.qualifiedNamePropertyName, diagram.QualifiedName),
                            new XAttribute(XmlNames.guidPropertyName, diagram.Guid));

            return result;
        }

        private static IMyNamedElement GetClassifier(IMyNamedElement packageableElement)
        {
            if (!(packageableElement is IConnection) &&
                !(packageableElement is IMyGraphNode) &&
                !(packageableElement is IMyGraphEdge) &&
                !(packageableElement is IMyDiagram))
            {
                // This is the nearest classifier enclosing the element, or the element itself.
                // Connections and diagram parts have no classifier root, so the result is null.
                return packageableElement.GetAncestorsAndSelf().OfType<IMyClassifier>().FirstOrDefault();
            }
            return null;
        }

        private string CleanupClassName(IMyNamedElement element, IMyNamedElement baseElement)
        {
            var result = String.Empty;
            // This gives the owner chain from just below baseElement down to the element's owner.
            // For example, with owners C > Inner > element and base C, the result is "Inner". If
            // baseElement is not an ancestor, the walk goes up to the top owner.
            if (element != baseElement && element != null && baseElement != null)
            {
                do
                {
                    element = element.Owner as IMyNamedElement;
                    if (element != null)
                    {
                        result = element.NameNormalized + (string.IsNullOrEmpty(result) ? string.Empty : "." + result);
                    }
                }
                while (element != null && element != baseElement);
            }

            return result;
        }

        private void CreateUmlElementList(IMyNamedElement element, XElement changeElement)
        {
            IMyGraphNode myGraphNode = element as IMyGraphNode;
            IMyGraphEdge myGraphEdge = element as IMyGraphEdge;

            IMyNamedElement myNamedElement;
            if (myGraphNode != null)
            {
                myNamedElement = myGraphNode.Element;
            }
            else if (myGraphEdge != null)
            {
                myNamedElement = myGraphEdge.Element;
            }
            else
            {
                myNamedElement = null;
            }

            if (myNamedElement != null)
            {
                changeElement.Add(new XElement(XmlNames.umlElementName,
                                              new XAttribute(XmlNames.umlTypePropertyName, myNamedElement.UmlType.ToString()),
                                              new XAttribute(XmlNames.qualifiedNamePropertyName, myNamedElement.QualifiedName),
                                              new XAttribute(XmlNames.guidPropertyName, myNamedElement.Guid)));
            }
        }

        private List<string> GetDiagramsContainingElement(ReportEntry reportEntry)
        {
            var guidNew = reportEntry.MergeEntryElement.Guid;
            var guidOld = reportEntry.RootElement != null ? reportEntry.RootElement.Guid : string.Empty;

            var diagramsWithElement = context.GetDiagramsWithElement();
            if (diagramsWithElement != null)
            {
                List<string> diagramsNew;
                // The new guid is tried first. The root element's guid is used as a fallback when
                // the new guid has no entry.
                diagramsWithElement.TryGetValue(guidNew, out diagramsNew);

                if (diagramsNew == null && guidNew != guidOld)
                {
                    diagramsWithElement.TryGetValue(guidOld, out diagramsNew);
                }

                return diagramsNew ?? new List<string>();
            }
            return new List<string>();
        }

        private void CreateChangedPropertyList(MergeEntry mergeEntryWithChange,
                                               XElement changeElement,
                                               Dictionary<Branch, IWeltaTroFacade> headerColumns)
        {
            // A property counts as changed if any branch has a state other than Nonexistence or
            // Unmodified. An element with no such property gets no changedProperties element at
            // all.
            var changedProperties = mergeEntryWithChange.PropertyMergeEntries.Values.Where(
                p => p.DiffState.Values.Any(d => d != DiffState.Nonexistence && d != DiffState.Unmodified)).ToList();

            var changedPropertiesXHtmlElement = new XElement(XmlNames.changedPropertiesName);
            foreach (var changedProperty in changedProperties)
            {
                string propertyName;
                if (changedProperty.Id.PropertyName != null)
                {
                    propertyName = changedProperty.Id.PropertyName;
                }
                else if (changedProperty.Id.Type == PropertyType.TaggedValue)
                {
                    propertyName = changedProperty.Id.Name;
                }
                else
                {
                    // The text before the first underscore is taken, then everything up to the
                    // last two dot-separated parts is removed. For example, "A.B.Class.Prop_x"
                    // becomes "Class.Prop". An underscore at index 0 keeps the whole name.
                    var namespaceIndex = changedProperty.Id.Name.IndexOf("_", System.StringComparison.Ordinal);
                    propertyName = namespaceIndex > 0 ? changedProperty.Id.Name.Substring(0, namespaceIndex) : changedProperty.Id.Name;
                    propertyName = cleanupClassName.Replace(propertyName, "");
                }

                var valueLocal = string.Empty;
                var valueRemote = string.Empty;

                // Only the remote diff state decides which values are shown. Deleted and moved
                // entries show only the old value, new ones show only the new value, and all
                // others show both.
                var diffState = changedProperty.DiffState[Branch.Theirs];
                switch (diffState)
                {
                    case DiffState.Deleted:
                    case DiffState.Moved:
                        valueLocal = this.CalculatePropertyValue(headerColumns, mergeEntryWithChange, changedProperty, MergeState.UseB);
                        break;

                    case DiffState.New:
                        valueRemote = this.CalculatePropertyValue(headerColumns, mergeEntryWithChange, changedProperty, MergeState.UseA);
                        break;

                    default:
                        valueLocal = this.CalculatePropertyValue(headerColumns, mergeEntryWithChange, changedProperty, MergeState.UseB);
                        valueRemote = this.CalculatePropertyValue(headerColumns, mergeEntryWithChange, changedProperty, MergeState.UseA);
                        break;
                }

                var propertyNamespace = changedProperty.Id.PropertyNamespace ?? string.Empty;
                XElement propertyXml = new XElement(XmlNames.changedPropertyName,
                    new XAttribute(XmlNames.namePropertyName, propertyName),
                    new XAttribute(XmlNames.propertyNamespacePropertyName, propertyNamespace),
                    new XAttribute(XmlNames.oldValuePropertyName, valueLocal),
                    new XAttribute(XmlNames.newValuePropertyName, valueRemote),
                    new XAttribute(XmlNames.diffStatePropertyName, diffState.ToString()));

                changedPropertiesXHtmlElement.Add(propertyXml);
            }

            if (changedPropertiesXHtmlElement.HasElements)
            {
                changeElement.Add(changedPropertiesXHtmlElement);
            }
        }

        private void CreateConnectedElements(IMyNamedElement element, XElement parentElement, XName xElementName)
        {
            List<IMyNamedElement> connectedElements = null;

            var directableNew = element as IDirectable;
            var connectionNew = element as IConnection;

            if (directableNew != null)
            {
                connectedElements = new[] { directableNew.Source, directableNew.Target }.OfType<IMyNamedElement>().ToList();
            }
            else if (connectionNew != null)
            {
                connectedElements = connectionNew.OwnedEnds.Select(x => x.ConnectedElement).OfType<IMyNamedElement>().ToList();
            }

            if (connectedElements != null)
            {
                XElement connectedElementsXElement = new XElement(xElementName);
                foreach (var connectedElement in connectedElements)
                {
                    connectedElementsXElement.Add(new XElement(XmlNames.connectedElementName,
                                                 new XAttribute(XmlNames.umlTypePropertyName, connectedElement.UmlType.ToString()),
                                                 new XAttribute(XmlNames.qualifiedNamePropertyName, connectedElement.QualifiedName),
                                                 new XAttribute(XmlNames.guidPropertyName, connectedElement.Guid)));
                }

                if (connectedElementsXElement.HasElements)
                {
                    parentElement.Add(connectedElementsXElement);
                }
            }
        }


        private string CalculatePropertyValue(Dictionary<Branch, IWeltaTroFacade> headerColumns,
                                              MergeEntry mergeEntryWithChange,
                                              IPropertyMergeEntry changedProperty,
                                              MergeState state)
        {
            string val = null;
            switch (state)
            {
                case MergeState.UseB:
                case MergeState.UseA:
                case MergeState.UseBase:

                    // A missing intermediate object leaves the value null, which becomes an empty
                    // string below.
                    var intermediate = headerColumns[state.CorrespondingBranch()].ModelView.GetObject(mergeEntryWithChange.Guid);
                    if (intermediate != null)
                    {
                        if (changedProperty.Id.Type == PropertyType.TaggedValue)
                        {
                            // Tag values are joined with a comma and no space. An element without
                            // that tag gives an empty string.
                            val = string.Join(",", intermediate.GetTags(changedProperty.Id.Name).Select(p => p.Value));
                        }
                        else
                        {
                            var intermediateProperty = intermediate.GetProperty(changedProperty.Id.PropertyName, changedProperty.Id.PropertyNamespace);
                            if (intermediateProperty != IntermediateProperty.Empty)
                            {
                                val = intermediateProperty.Value;
                            }
                            else
                            {
                                // The part of the name before its last dot is removed, so
                                // "Pkg.Type.Name" becomes "Name". That name is then looked up by
                                // reflection on the element from the branch.
                                var propertyName = cleanupPropertyNameUmlPackage.Replace(changedProperty.Id.Name, "");
                                IMyNamedElement element = mergeEntryWithChange.Elements[state.CorrespondingBranch()] as IMyNamedElement;
                                val = GetPropertyValueStr(propertyName, element);
                            }
                        }
                    }
                    break;

                case MergeState.UserSupplied:
                    val = changedProperty.CustomValue;
                    break;
            }

            val ??= string.Empty;
            // XML 1.0 cannot hold most C0 control characters, so they are removed before the value
            // goes into an attribute. Tab, LF, CR and U+0085 are kept.
            val = removeControlCharacters.Replace(val, "");

            return val;
        }

        private string GetPropertyValueStr(string propertyName, IMyNamedElement element)
        {
            string propValue;
            try
            {
                var info = element.GetType().GetProperty(propertyName);
                var value = info != null ? info.GetValue(element, null) : null;
                if (value == null)
                {
                    propValue = null;
                }
                else if (value is string)
                {
                    propValue = (string)value;
                }
                else if (value is IEnumerable)
                {
                    // Only the named elements in a collection are listed. Items of any other type
                    // are left out without a trace.
                    propValue = string.Join(", ", ((IEnumerable)value).OfType<IMyNamedElement>().Select(GetStringElementUnlessGuidless));
                }
                else if (value is IMyNamedElement)
                {
                    propValue = GetStringElementUnlessGuidless(value as IMyNamedElement);
                }
                else
                {
                    propValue = value.ToString();
                }
            }
            catch (Exception)
            {
                propValue = string.Empty;
            }

            return propValue;
        }

        private string GetStringElementUnlessGuidless(IMyNamedElement element)
        {
            // By default the value is the name and guid written together with no separator, then
            // ":" and the UML type. Template bindings with substitutions and parameters replace
            // this with a shorter form.
            string propValue = element.Name + element.Guid + ":" + element.UmlType.ToString();

            var bindingConnection = element as ITemplateBindingConnection;
            if (bindingConnection != null)
            {
                var template = bindingConnection;
                var values =
                    template.ParameterSubstitutions.Select(
                        sub => ((IMyNamedElement)sub.Formal)?.Name + " -> " + sub.Actual?.Name).ToList();
                if (values.Any())
                {
                    propValue = "(" + string.Join(", ", values) + ")";
                }
            }
            else
            {
                var propParam = element as IMyParameter;
                if (propParam != null)
                {
                    propValue = propParam.Name + ":" + propParam.Type?.Name;
                }
            }

            return propValue;
        }

        public string GetDiagramSvgBase64(IMyDiagram diagram, bool highlightChanges)
        {
            if (diagram != null)
            {
                try
                {
                    DiagramGenerator svgGenerator = new DiagramGenerator(LogManager.LoggerFactory, true);
                    XDocument diagramSvg = svgGenerator.Generate(diagram);

                    // Only the new picture (B) is highlighted, and only when the diagram has a
                    // merge graph entry, using the remote branch's diff states.
                    if (highlightChanges && mergeGraph.VertexDictionary.TryGetValue(diagram.Guid, out MergeEntry value))
                    {
                        diagramManager.AddHighlighterClasses(Branch.Theirs, value, diagramSvg);
                    }

                    var source = diagramSvg.ToString();
                    // Text is drawn with no stroke and black fill. The original text rule is
                    // renamed to "textOFF" so that it no longer applies.
                    source = source.Replace("g.element text {", "g.element text { stroke:none; fill:black; } \n g.element textOFF {");

                    var newCss = exportOverallHighlightingCss;
                    // The highlight CSS is placed in front of the first "#viewport" rule. If the
                    // generated SVG has no such text, it gets no highlight colours.
                    source = source.Replace("#viewport", newCss + "\n#viewport");

                    byte[] bytes = Encoding.UTF8.GetBytes(source);
                    return Convert.ToBase64String(bytes);
                }
                catch (Exception exception)
                {
                    log.LogDebug(exception, "Exception handled while generating a diagram '{0}'", diagram.Guid);
                }
            }

            return string.Empty;
        }

        private ImpactedDiagramEntry CreateImpactedDiagramEntry(string diagramGuid)
        {
            var localDiagram = this.modelFactoryLocal.GetModelObject(diagramGuid) as IMyDiagram;
            var remoteDiagram = this.modelFactoryRemote.GetModelObject(diagramGuid) as IMyDiagram;
            return new ImpactedDiagramEntry(localDiagram, remoteDiagram);
        }

        #endregion

        #region inner classes

        private class XmlNames
        {
            public const string guidPropertyName = "guid";
            public const string namePropertyName = "name";
            public const string pathToClassifierPropertyName = "pathToClassifier";
            public const string qualifiedNamePropertyName = "qualifiedName";
            public const string qualifiedNameOldPropertyName = "qualifiedNameOld";
            public const string ltNamePropertyName = "ltName";
            public const string ltQualifiedNamePropertyName = "ltQualifiedName";
            public const string propertyNamespacePropertyName = "namespace";
            public const string umlTypePropertyName = "umlType";
            public const string eaUmlTypePropertyName = "eaUmlType";
            public const string diffStatePropertyName = "diffState";
            public const string diagramTypePropertyName = "diagramType";
            public const string oldValuePropertyName = "oldValue";
            public const string newValuePropertyName = "newValue";
            public const string packageGuidPropertyName = "packageGuid";
            public const string titlePropertyName = "title";
            public const string isInVcsPropertyName = "isInVcs";
            public const string commitRevisionPropertyName = "commitRevision";
            public const string commitAuthorPropertyName = "commitAuthor";
            public const string sizePropertyName = "size";
            public const string pathPropertyName = "path";
            public const string dateModifiedPropertyName = "dateModified";

            private static readonly XNamespace reportNamespace = "http://www.meltebex.com";
            public static readonly XName reportName = reportNamespace + "report";
            public static readonly XName changesElementName = reportNamespace + "changes";
            public static readonly XName packageName = reportNamespace + "package";
            public static readonly XName diagramName = reportNamespace + "diagram";
            public static readonly XName classifierName = reportNamespace + "classifier";
            public static readonly XName connectedElementName = reportNamespace + "connectedElement";
            public static readonly XName connectedElementsName = reportNamespace + "connectedElements";
            public static readonly XName connectedElementsOldName = reportNamespace + "connectedElementsOld";
            public static readonly XName elementName = reportNamespace + "element";
            public static readonly XName umlElementName = reportNamespace + "represents";
            public static readonly XName diagramsName = reportNamespace + "diagrams";
            public static readonly XName changedPropertiesName = reportNamespace + "changedProperties";
            public static readonly XName changedPropertyName = reportNamespace + "property";
            public static readonly XName diagramPicturesName = reportNamespace + "diagramPictures";
            public static readonly XName diagramPictureName = reportNamespace + "diagramPicture";
            public static readonly XName diagramPictureAElementName = reportNamespace + "diagramPictureA";
            public static readonly XName diagramPictureBElementName = reportNamespace + "diagramPictureB";
            public static readonly XName fileDetailsAElementName = reportNamespace + "fileDetailsA";
            public static readonly XName fileDetailsBElementName = reportNamespace + "fileDetailsB";
            public static readonly XName umlTreeName = reportNamespace + "packageStructure";
            public static readonly XName packageStructureElementName = reportNamespace + "sPackage";
        }

        class ReportEntry
        {
            public MergeEntry MergeEntryMergeEntry { get; private set; }
            public IMyNamedElement OriginalElement { get; private set; }
            public IMyNamedElement MergeEntryElement { get; private set; }
            public IMyNamedElement RootElement { get; private set; }
            public IMyPackage PackageContainingElement { get; private set; }
            private IMyDiagram ContainedInDiagram { get; set; }

            public IMyNamedElement DialogDisplayElement
            {
                get
                {
                    IMyNamedElement dialogDisplayElement = ContainedInDiagram;
                    return dialogDisplayElement ?? RootElement;
                }
            }

            public ReportEntry(MergeEntry mergeEntry)
            {
                this.MergeEntryMergeEntry = mergeEntry;

                var diffState = MergeEntryMergeEntry.DiffState[Branch.Theirs];
                // Deleted or moved entries are shown through their local element, because the
                // remote one may be missing. All others use the remote element.
                var mergeState = !diffState.HasFlagFast(DiffState.Deleted) && !diffState.HasFlagFast(DiffState.Moved) ? Branch.Theirs : Branch.Mine;

                MergeEntryElement = MergeEntryMergeEntry.Elements[mergeState] as IMyNamedElement;
                OriginalElement = MergeEntryMergeEntry.Elements[Branch.Mine] as IMyNamedElement;
                RootElement = GetClassifier(MergeEntryElement);
                PackageContainingElement = MergeEntryElement.GetAncestorsAndSelf().OfType<IMyPackage>().FirstOrDefault();

                if (MergeEntryElement is IMyDiagram diagram)
                {
                    ContainedInDiagram = diagram;
                }
                else if (MergeEntryElement is IMyGraphNode || MergeEntryElement is IMyGraphEdge)
                {
                    ContainedInDiagram = MergeEntryElement.Owner as IMyDiagram;
                }
            }
        }

        class ImpactedDiagramEntry
        {
            public readonly IMyDiagram OriginalDiagram;
            public readonly IMyDiagram NewDiagram;
            public readonly IMyDiagram DeltaDiagram;

            public ImpactedDiagramEntry(IMyDiagram originalDiagram, IMyDiagram newDiagram)
            {
                this.OriginalDiagram = originalDiagram;
                this.NewDiagram = newDiagram;
                // The delta is the remote diagram, or the local one when the diagram is gone from
                // remote. This is used for naming, counting and package lookup.
                this.DeltaDiagram = this.NewDiagram ?? this.OriginalDiagram;
            }
        }
        #endregion
    }
}
