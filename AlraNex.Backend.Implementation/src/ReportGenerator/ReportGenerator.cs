/*
 * Builds an XML change report from a list of changed merge entries across the Mine, Theirs and
 * Ancestor model branches, and validates such reports against an embedded XSD. Create turns each
 * merge entry into a ReportEntry, groups the entries by package and then by diagram or owning
 * classifier, and OutputRelation writes each group with its changed properties, connected elements
 * and related diagrams. While doing so it collects diagram ids in impactedDiagrams. Create later
 * uses those ids to emit a package tree and base64-encoded SVG pictures of the old and new diagram
 * versions. Property values are read from the branch facades' model views, with reflection on the
 * model object as a fallback.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;
using AlraNex.Backend.DataContracts.Interfaces;
using AlraNex.Backend.DataContracts.Models;
using AlraNex.Backend.DataContracts.Models.Database;
using AlraNex.Backend.DataContracts.Models.TransferObjects;
using AlraNex.Backend.DataContracts.Models.ViewModels;
using AlraNex.Backend.DataContracts.Utils;
using AlraNex.Backend.Implementation.Controllers;
using AlraNex.Backend.Implementation.Extensions;
using AlraNex.Backend.Implementation.Manager;
using AlraNex.Backend.Implementation.Properties;
using AlraNex.DiffAndMerge.DataContracts.Exceptions;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.DataContracts.Model.Branches;
using AlraNex.DiffAndMerge.DataContracts.Utils;
using MelteBex.Components.Uml2Svg;
using MelteBex.DataModels.MyUml;
using MelteBex.DataModels.MyUml.DiagramInterchange;
using MelteBex.DataModels.MyUml.Uml2;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.ICommonalities;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.DataModels.WeltaTro.MetaData.BuiltInQueries;
using MelteBex.DataModels.WeltaTro.MetaData.Facade;
using MelteBex.WeltaTro;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.Facade;
using Microsoft.Extensions.Logging;

namespace AlraNex.Backend.Implementation.ReportGenerator
{
   /// <summary>
   /// Create resets and fills per-report fields (impactedDiagrams, numberOfVisualElements), so
   /// concurrent Create calls on one instance share that state.
   /// </summary>
   public class ReportGenerator
   {
      /// <summary>
      /// Holds the report vocabulary. The string constants are unqualified attribute names, while
      /// the XName fields are element names in the report namespace, which is the namespace the
      /// constructor registers the schema under.
      /// </summary>
      private class ReportXmlNames
      {
         public const string Guid = "guid";
         public const string Name = "name";
         public const string PathToClassifier = "pathToClassifier";
         public const string QualifiedName = "qualifiedName";
         public const string QualifiedNameOld = "qualifiedNameOld";
         public const string LightTableName = "ltName";
         public const string LightTableQualifiedName = "ltQualifiedName";
         public const string Namespace = "namespace";
         public const string UmlType = "umlType";
         public const string EaUmlType = "eaUmlType";
         public const string DiffState = "diffState";
         public const string DiagramType = "diagramType";
         public const string OldValue = "oldValue";
         public const string NewValue = "newValue";
         public const string PackageGuid = "packageGuid";
         public const string Title = "title";
         public const string IsFileInVcs = "isInVcs";
         public const string CommitRevision = "commitRevision";
         public const string CommitAuthor = "commitAuthor";
         public const string FileSize = "size";
         public const string FilePath = "path";
         public const string DateModified = "dateModified";

         private static readonly XNamespace ns = "http://www.meltebex.com";
         public static readonly XName Report = ns + "report";
         public static readonly XName Changes = ns + "changes";
         public static readonly XName Package = ns + "package";
         public static readonly XName Diagram = ns + "diagram";
         public static readonly XName Classifier = ns + "classifier";
         public static readonly XName ConnectedElementsGroup = ns + "connectedElement";
         public static readonly XName ConnectedElements = ns + "connectedElements";
         public static readonly XName ConnectedElementsOld = ns + "connectedElementsOld";
         public static readonly XName Element = ns + "element";
         public static readonly XName Represents = ns + "represents";
         public static readonly XName Diagrams = ns + "diagrams";
         public static readonly XName Properties = ns + "changedProperties";
         public static readonly XName Property = ns + "property";
         public static readonly XName DiagramPictures = ns + "diagramPictures";
         public static readonly XName DiagramPicture = ns + "diagramPicture";
         public static readonly XName DiagramPictureOld = ns + "diagramPictureA";
         public static readonly XName DiagramPictureNew = ns + "diagramPictureB";
         public static readonly XName FileDetailsOld = ns + "fileDetailsA";
         public static readonly XName FileDetailsNew = ns + "fileDetailsB";
         public static readonly XName PackageStructure = ns + "packageStructure";
         public static readonly XName PackageWfo = ns + "sPackage";
      }

      private readonly ILogger logger;
      /// <summary>
      /// Filled from the embedded change report schema in the constructor; both Validate overloads
      /// check documents against it.
      /// </summary>
      private readonly XmlSchemaSet schemaSet;
      private readonly Context context;
      private readonly DiagramManager diagramManager;
      /// <summary>
      /// Changed merge entries the report covers. This field, mergeGraph and the three facades are
      /// set only by the three-argument constructor, and Create reads all of them.
      /// </summary>
      private readonly List<MergeEntry> mergeEntriesWithChange;
      /// <summary>
      /// Mine branch facade. It supplies the new diagram versions and, through the branch
      /// dictionary, the new property values.
      /// </summary>
      private readonly IWeltaTroFacade facadeLeft;
      /// <summary>
      /// Theirs branch facade. It supplies the old diagram versions and the old property values.
      /// </summary>
      private readonly IWeltaTroFacade facadeRight;
      private readonly IWeltaTroFacade facadeAncestor;
      /// <summary>
      /// Used for the package tree walk (Roots and OutEdges) and to find a diagram's merge entry
      /// when highlighting a rendered picture.
      /// </summary>
      private readonly MergeGraph mergeGraph;
      /// <summary>
      /// Style rules keyed on the diag-highlight class combined with a ds-* state class.
      /// RenderResult inserts this text in front of each #viewport occurrence in the generated SVG,
      /// so highlighted shapes get a state colour and a stroke width of 2.
      /// </summary>
      private const string CgSvgCss = @"
.diag-highlight.ds-unmodified span { color: darkgray !important; }

.diag-highlight.ds-nonexistence { stroke: darkgray; }
.diag-highlight.ds-nonexistence *:not(text):not(tspan) { stroke: darkgray !important; }
.diag-highlight.ds-nonexistence span { color: darkgray !important; }

.diag-highlight.ds-subelementmodified { stroke: darkorange; }
.diag-highlight.ds-subelementmodified *:not(text):not(tspan) { stroke: darkorange !important; }
.diag-highlight.ds-subelementmodified span { color: darkorange; }

.diag-highlight.ds-moved { stroke: darkorange; }
.diag-highlight.ds-moved *:not(text):not(tspan) { stroke: darkorange !important; }
.diag-highlight.ds-moved span { color: darkorange !important; }

.diag-highlight.ds-new { stroke: mediumseagreen; }
.diag-highlight.ds-new *:not(text):not(tspan) { stroke: mediumseagreen !important; }
.diag-highlight.ds-new span { color: mediumseagreen !important; }

.diag-highlight.ds-modified { stroke: darkorange; }
.diag-highlight.ds-modified *:not(text):not(tspan) { stroke: darkorange !important; }
.diag-highlight.ds-modified span { color: darkorange !important; }

.diag-highlight.ds-removed { stroke: #ff9090; }
.diag-highlight.ds-removed *:not(text):not(tspan) { stroke: #ff9090 !important; }
.diag-highlight.ds-removed span { color: #ff9090 !important; }

.diag-highlight.ds-unknown,
.diag-highlight.ds-unmodified,
.diag-highlight.ds-nonexistence,
.diag-highlight.ds-subelementmodified,
.diag-highlight.ds-moved,
.diag-highlight.ds-new,
.diag-highlight.ds-modified,
.diag-highlight.ds-removed { stroke-width: 2 !important; }
";

      /// <summary>
      /// Loads the file keeping whitespace, base URI and line information on the nodes. The stream
      /// is disposed only after validation has finished.
      /// </summary>
      public IList<ValidationEventArgs> Validate(string reportPath)
      {
         using (var changeReportStream = new FileStream(reportPath, FileMode.Open))
         {
            var document = XDocument.Load(changeReportStream, LoadOptions.PreserveWhitespace | LoadOptions.SetBaseUri | LoadOptions.SetLineInfo);
            return Validate(document);
         }
      }

      /// <summary>
      /// Collects every schema validation event, warnings and errors alike, because the handler
      /// stops the first error from throwing. An empty list means the document matched the schema.
      /// </summary>
      public IList<ValidationEventArgs> Validate(XDocument document)
      {
         var warnings = new List<ValidationEventArgs>();

         document.Validate(schemaSet, (o, e) =>
                                      {
                                         warnings.Add(e);
                                      });
         return warnings;
      }

      /// <summary>
      /// Keeps only the last two dot-separated segments. For Pkg.IFoo.Bar the greedy prefix up to
      /// the dot before IFoo matches, so replacing it with an empty string leaves IFoo.Bar. Names
      /// with fewer than two dots are left unchanged.
      /// </summary>
      private readonly Regex classifierInQualifiedName = new Regex(@"^.*\.(?=[^\.]+\.[^\.]+$)", RegexOptions.Compiled);
      /// <summary>
      /// Keeps only the last dot-separated segment, so IFoo.Bar becomes Bar. A name without a dot
      /// is unchanged.
      /// </summary>
      private readonly Regex propertyNameInPropertyName = new Regex(@"^.*\.(?=[^\.]+$)", RegexOptions.Compiled);
      /// <summary>
      /// Matches control characters in the listed ranges, which leave out tab, line feed and
      /// carriage return. GetIntermediateValue strips these characters so property values can be
      /// written as XML attributes.
      /// </summary>
      private readonly Regex xmlInvalidCharacters = new Regex("[" +
                                                              "\x00-\x08\x0B\x0C\x0E-\x1F" + // INVALID_XML_CHARACTERS
                                                              "\x7F-\x84\x86-\x9F" + // INVALID_HTML_CHARACTERS
                                                              "]", RegexOptions.Compiled);

      /// <summary>
      /// Creates a new report generator.
      /// </summary>
      /// <param name="context">The context to generate the report for.</param>
      /// <param name="loggerFactory">The logger factory for diagnostics.</param>
      public ReportGenerator(Context context, ILoggerFactory loggerFactory)
      {
         this.context = context;
         logger = LogManager.CreateLogger<ReportGenerator>();
         diagramManager = new DiagramManager(context, loggerFactory); 
         // The schema is read from an embedded resource string and registered for the report
         // namespace, so Validate works without reading the file system. An instance built only
         // with this constructor can validate reports, but it lacks the fields that Create reads.
         schemaSet = new XmlSchemaSet();
         using (var stringReader = new StringReader(Resources.ChangeReport))
         {
            using (var schemaReader = new XmlTextReader(stringReader))
            {
               schemaSet.Add("http://www.meltebex.com", schemaReader);
            }
         }
      }

      /// <summary>
      /// Also binds the changed entries, the merge graph of the active pre-merge context, and the
      /// Mine, Theirs and Ancestor facades that Create and its helpers read.
      /// </summary>
      public ReportGenerator(Context context, List<MergeEntry> mergeEntriesWithChange, ILoggerFactory loggerFactory)
         : this(context, loggerFactory)
      {
         this.mergeEntriesWithChange = mergeEntriesWithChange;
         mergeGraph = context.GetActivePreMergeContext().MergeGraph;

         var facades = context.GetModelData();
         facadeLeft = facades[Branch.Mine].WeltaTroFacade;
         facadeRight = facades[Branch.Theirs].WeltaTroFacade;
         facadeAncestor = facades[Branch.Ancestor].WeltaTroFacade;
      }

      /// <summary>
      /// Writes one file-summary element from a configuration item's model details. Missing
      /// optional details become empty attributes rather than being dropped, so every summary
      /// carries the same attribute set.
      /// </summary>
      private XElement CreateFileSummary(XName summaryName, IConfigurationItem summary)
      {
         ModelDetails md = summary.ModelDetails;



         var element = new XElement(summaryName,
            new XAttribute(ReportXmlNames.Title, summary.Title),
            new XAttribute(ReportXmlNames.IsFileInVcs, md.IsFileInVcs),
            new XAttribute(ReportXmlNames.Name, md.FileName),
            new XAttribute(ReportXmlNames.FileSize, md.FileSize ?? string.Empty),
            new XAttribute(ReportXmlNames.FilePath, md.ConnectionString ?? string.Empty),
            new XAttribute(ReportXmlNames.CommitRevision, md.CommitRevision ?? string.Empty),
            new XAttribute(ReportXmlNames.CommitAuthor, md.CommitAuthor ?? string.Empty)
         );
         // dateModified is added only when the stored text parses as a date under the current
         // culture. It is then rewritten in the invariant sortable pattern (yyyy-MM-ddTHH:mm:ss),
         // and text that does not parse leaves the attribute out.
         if (!string.IsNullOrEmpty(md.DateModified) && DateTime.TryParse(md.DateModified, out DateTime date))
         {
            string dateStr = date.ToString(DateTimeFormatInfo.InvariantInfo.SortableDateTimePattern);
            element.SetAttributeValue(ReportXmlNames.DateModified, dateStr);
         }

         return element;
      }

      /// <summary>
      /// Creates the report as an Xml document based on the invoking parameters of the constructor.
      /// </summary>
      /// <param name="withPictures">if set to <c>true</c> [with pictures].</param>
      /// <param name="changeReportTask">The task that stores various statistics about the report creation</param>
      /// <returns>XDocument.</returns>
      public XDocument Create(bool withPictures, ChangeReportController.ChangeReportTask changeReportTask)
      {
         // Reset on each call because OutputRelation and OutputDiagramsToBeShown add to it, and
         // both the picture section and the statistics read it afterwards.
         impactedDiagrams = new HashSet<string>();
         logger.LogDebug("ReportGenerator.Create start, {0} mergeEntriesWithChange", mergeEntriesWithChange.Count);

         var currentAssemblyName = Assembly.GetExecutingAssembly().GetName();
         XNamespace xmlns = "http://www.w3.org/2001/XMLSchema-instance";
         // The default xmlns attribute is written explicitly next to the element's own namespace,
         // and schemaLocation pairs that namespace with ChangeReport.xsd.
         var root = new XElement(ReportXmlNames.Report,
            new XAttribute("xmlns", "http://www.meltebex.com"),
            new XAttribute(XNamespace.Xmlns + "xsi", xmlns.NamespaceName),
            new XAttribute(xmlns + "schemaLocation", "http://www.meltebex.com ChangeReport.xsd"),
            new XAttribute("version", "1.4"),
            new XAttribute("creatorName", currentAssemblyName.Name),
            new XAttribute("creatorVersion", currentAssemblyName.Version),
            new XAttribute("date", DateTime.Now.ToString(DateTimeFormatInfo.InvariantInfo.SortableDateTimePattern))
         );

         // The stylesheet processing instruction links the picture variant of the XSL only when
         // pictures are embedded.
         var xmlPi = withPictures
            ? new XProcessingInstruction("xml-stylesheet", "type='text/xsl' href='ChangeReportWithPictures.xsl'")
            : new XProcessingInstruction("xml-stylesheet", "type='text/xsl' href='ChangeReport.xsl'");
         XDocument xmlDocument = new XDocument(new XDeclaration("1.0", "utf-8", "yes"), xmlPi, root);

         // Without an active session the file-detail elements are left out. When a session exists,
         // Theirs is written as the old side and Mine as the new side.
         IAlraNexSession session = context.SessionFileManager.GetActiveSessionContext();
         if (session != null)
         {
            root.Add(CreateFileSummary(ReportXmlNames.FileDetailsOld, session.Theirs));
            root.Add(CreateFileSummary(ReportXmlNames.FileDetailsNew, session.Mine));
         }

         // packageGroups
         // packageGroup.Key: package
         // packageGroup.SelectMany(): DiagramGroups of packageGroup
         // diagramGroup.Key: diagram or namespace element
         // diagramGroup.SelectMany(): ReportEntry
         var packageGroups = from i in mergeEntriesWithChange
            select new ReportEntry(i)
            into entry
            orderby entry.ModelObject.QualifiedName, entry.ModelObject.UmlTypeNoRemapping.ToInvariantString()
            group entry by entry.Diagram ?? entry.Package
            into diagramGroup
            group diagramGroup by diagramGroup.First().Package
            into packageGroup
            orderby packageGroup.Key.QualifiedName
            select packageGroup;

         var packages = new XElement(ReportXmlNames.Changes);

         // packageGroups is a deferred query. Enumerating it builds one ReportEntry per merge
         // entry and sorts the entries by qualified name, then UML type. It groups them by their
         // diagram, else their namespace classifier, else their package, then regroups those
         // groups by the package of their first entry and orders the packages by qualified name.
         foreach (var packageGroup in packageGroups)
         {
            OutputRelation(packageGroup, packages);
         }

         root.Add(packages);

         // Diagram pictures
         if (withPictures)
         {
            // The diagrams query below is also deferred, so each enumeration calls
            // GetModelObjectPair again for every impacted id. Pairs are ordered by the qualified
            // name of the Mine version, or of the Theirs version when Mine lacks the diagram.
            logger.LogTrace("Adding Diagram Pictures");
            // Get a distinct set of the impacted diagrams for both left and right file:
            var diagrams = from id in impactedDiagrams
                           select GetModelObjectPair(id)
                           into modelObjectPair
                           orderby modelObjectPair.ActiveDiagram.QualifiedName
                           select modelObjectPair;
            if (diagrams.Any())
            {
               // Counts graph nodes plus graph edges of each active diagram. For example, two
               // diagrams with 3 nodes and 2 edges each give 10. The total goes into the task
               // statistics.
               numberOfVisualElements = 0;
               foreach (var diagram in diagrams)
               {
                  numberOfVisualElements += diagram.ActiveDiagram.GraphEdges.Count() + diagram.ActiveDiagram.GraphNodes.Count();
               }
               // Collects the ids of every package that encloses an impacted diagram, including
               // outer packages, so the tree walk can descend from the roots down to each diagram.
               var diagramsUsedInPkg = new HashSet<string>();
               // loop over all diagrams
               foreach (var diagram in diagrams)
               {
                  // get all packages of a diagram
                  foreach (var ancestor in diagram.ActiveDiagram.GetAncestorsAndSelf().OfType<IMyPackage>())
                  {
                     diagramsUsedInPkg.Add(ancestor.Identifier.Id);
                  }
               }
               // add the packages that contain changes as well
               diagramsUsedInPkg.UnionWith(packageGroups.Select(p => p.Key.Identifier.Id));
               var dv = new XElement(ReportXmlNames.PackageStructure);
               // The walk reaches only entries whose ancestors along the merge graph are all in
               // the set. The UnionWith above re-evaluates packageGroups and adds only the changed
               // packages' own ids.
               foreach (var mergeEntry in mergeGraph.Roots())
               {
                  OutputDiagramPackageToBeShown(mergeEntry, diagramsUsedInPkg, dv);
               }
               root.Add(dv);
               var diagramPictures = new XElement(ReportXmlNames.DiagramPictures);
               // Each picture group carries the diagram id, the diagram type and the nearest
               // owning package id (empty when there is none). It adds an old picture from Theirs
               // and a new picture from Mine when those versions exist, so a diagram present on
               // one side only gets a single picture.
               foreach (var diagram in diagrams)
               {
                  IMyPackage owningPackage =
                     diagram.ActiveDiagram.GetAncestorsAndSelf().OfType<IMyPackage>().FirstOrDefault();
                  var diagramPictureGroup = new XElement(ReportXmlNames.DiagramPicture,
                                                         new XAttribute(ReportXmlNames.Guid, diagram.ActiveDiagram.Identifier.Id),
                                                         new XAttribute(ReportXmlNames.DiagramType, diagram.ActiveDiagram.DiagramType.ToString()),
                                                         new XAttribute(ReportXmlNames.PackageGuid, owningPackage?.Identifier.Id ?? string.Empty));
                  if (diagram.OldDiagram != null)
                  {
                     var index = CreateDiagramChangeReport(ReportXmlNames.DiagramPictureOld, diagram.OldDiagram);
                     diagramPictureGroup.Add(index);
                  }
                  if (diagram.NewDiagram != null)
                  {
                     var index = CreateDiagramChangeReport(ReportXmlNames.DiagramPictureNew, diagram.NewDiagram);
                     diagramPictureGroup.Add(index);
                  }
                  diagramPictures.Add(diagramPictureGroup);
               }
               root.Add(diagramPictures);
            }
         }

         logger.LogDebug("ReportGenerator.Create end");

         // Every changed entry is counted, and impacted diagrams are counted whether or not
         // pictures were rendered.
         changeReportTask.NumberOfChanges = mergeEntriesWithChange.Count;
         changeReportTask.NumberOfVisualElements = numberOfVisualElements;
         changeReportTask.NumberOfImpactedDiagrams = impactedDiagrams.Count;
         
         return xmlDocument;
      }

      /// <summary>
      /// Recursive walk over the merge graph. An entry whose id is not in the set is skipped
      /// together with its whole subtree. Otherwise it is written as a package node under dv and
      /// its children are nested under that node. The element comes from Mine, or from Theirs when
      /// Mine lacks it.
      /// </summary>
      private void OutputDiagramPackageToBeShown(MergeEntry mergeEntry, HashSet<string> diagramsUsedInPkg, XElement dv)
      {
         if (diagramsUsedInPkg.Contains(mergeEntry.Guid))
         {
            var me = (IMyNamedElement)mergeEntry.Elements[Branch.Mine] ?? (IMyNamedElement)mergeEntry.Elements[Branch.Theirs];
            var se = new XElement(ReportXmlNames.PackageWfo,
               new XAttribute(ReportXmlNames.UmlType, me.UmlTypeNoRemapping.ToStringFast()),
               new XAttribute(ReportXmlNames.Name, me.Name),
               new XAttribute(ReportXmlNames.QualifiedName, me.QualifiedName),
               new XAttribute(ReportXmlNames.Guid, me.Identifier.Id)
            );

            dv.Add(se);
            foreach (var child in mergeGraph.OutEdges(mergeEntry).Select(edge => edge.Target))
            {
               OutputDiagramPackageToBeShown(child, diagramsUsedInPkg, se);
            }
         }
      }

      /// <summary>
      /// The picture is CDATA holding the base64 SVG from RenderResult, which is empty if rendering
      /// failed. Change highlighting is requested only for the new (Mine) picture.
      /// </summary>
      private XElement CreateDiagramChangeReport(XName name, IMyDiagram mo)
      {
         return new XElement(name,
            new XAttribute(ReportXmlNames.Name, mo.Name),
            new XAttribute(ReportXmlNames.QualifiedName, mo.QualifiedName),
            new XCData(RenderResult(mo, name == ReportXmlNames.DiagramPictureNew))
         );
      }

      /// <summary>
      /// Writes one package element with the grouped entries beneath it. Groups keyed by something
      /// other than a classifier or diagram (the package itself or null) come first, classifier
      /// groups next and diagram groups last, each sorted by qualified name. Package-keyed and
      /// null-keyed groups add their entries straight to the package element; the other groups get
      /// a diagram or classifier wrapper element.
      /// </summary>
      private void OutputRelation(IGrouping<IMyPackage, IGrouping<IMyNamedElement, ReportEntry>> packageGroup, XElement parentElement)
      {
         logger.LogDebug("PackageGroup {0}, {1}", packageGroup.Key.QualifiedName, packageGroup.Key.Identifier.Id);
         // Maps each branch to its facade for GetIntermediateValue; NotDetermined has no facade.
         var modelToFacadeDictionary = new Dictionary<Branch, IWeltaTroFacade>
         {
            {Branch.Mine, facadeLeft},
            {Branch.Theirs, facadeRight},
            {Branch.Ancestor, facadeAncestor},
            {Branch.NotDetermined, null}
         };

         var packageElement = new XElement(ReportXmlNames.Package,
                                           new XAttribute(ReportXmlNames.Name, packageGroup.Key.Name),
                                           new XAttribute(ReportXmlNames.QualifiedName, packageGroup.Key.QualifiedName),
                                           new XAttribute(ReportXmlNames.Guid, packageGroup.Key.Identifier.Id)
                                          );
         parentElement.Add(packageElement);

         // the classifierGroup here (there are different types)
         foreach (var classifierGroup in packageGroup.OrderBy(c => c.Key is IMyDiagram ? "c" : c.Key is IMyClassifier ? "b" : "a").ThenBy(c => c.Key == null ? "" : c.Key.QualifiedName))
         {
            logger.LogTrace("Adding Classifier- or Diagram Form");
            XElement classifier = packageElement;
            IMyNamedElement definitiveOwner = classifierGroup.Key is IMyPackage ? null : classifierGroup.Key;
            // In the case it is a Diagram, we need to add the Diagram  
            IMyDiagram diagram = definitiveOwner as IMyDiagram;
            bool isDiagram = diagram != null;
            if (definitiveOwner != null)
            {
               if (isDiagram)
               {
                  logger.LogDebug("DiagramGroup {0}, {1}", diagram.QualifiedName, diagram.Identifier.Id);
                  classifier = CreateDiagramElement(diagram);
               }
               else
               {
                  logger.LogDebug("ClassifierGroup {0}, {1}", definitiveOwner.QualifiedName, definitiveOwner.Identifier.Id);
                  classifier = new XElement(ReportXmlNames.Classifier,
                                            new XAttribute(ReportXmlNames.UmlType, definitiveOwner.UmlTypeNoRemapping.ToStringFast()),
                                            new XAttribute(ReportXmlNames.Name, definitiveOwner.Name),
                                            new XAttribute(ReportXmlNames.QualifiedName, definitiveOwner.QualifiedName),
                                            new XAttribute(ReportXmlNames.Guid, definitiveOwner.Identifier.Id)
                  );
               }
               packageElement.Add(classifier);
            }

            // Each report entry becomes an element whose diffState is taken from the Mine side. It
            // carries both the plain and the light-table readable names, and the old qualified
            // name when Theirs holds the element.
            foreach (var diagramGroup in classifierGroup)
            {
               string name = diagramGroup.ModelObject.Name;
               string id = diagramGroup.MergeEntry.Guid;
               logger.LogTrace("Adding ReportEntry {0}, {1}", name, id);
               var diagramElement = new XElement(ReportXmlNames.Element,
                                                 new XAttribute(ReportXmlNames.Name, name),
                                                 new XAttribute(ReportXmlNames.PathToClassifier, GetPathToClassifier(diagramGroup.ModelObject, diagramGroup.NamespaceElement)),
                                                 new XAttribute(ReportXmlNames.QualifiedName, diagramGroup.ModelObject.QualifiedName),
                                                 new XAttribute(ReportXmlNames.LightTableName, MyUmlUtils.GetReadableName(diagramGroup.ModelObject, false, true).Name),
                                                 new XAttribute(ReportXmlNames.LightTableQualifiedName, MyUmlUtils.GetReadableName(diagramGroup.ModelObject, true, true).Name),
                                                 new XAttribute(ReportXmlNames.QualifiedNameOld, diagramGroup.ModelObjectOld != null ? diagramGroup.ModelObjectOld.QualifiedName : string.Empty),
                                                 new XAttribute(ReportXmlNames.Guid, id),
                                                 new XAttribute(ReportXmlNames.UmlType, diagramGroup.ModelObject.UmlTypeNoRemapping.ToStringFast()),
                                                 new XAttribute(ReportXmlNames.EaUmlType, EaTypeHelper.GetEaType(diagramGroup.ModelObject).ToString()),
                                                 new XAttribute(ReportXmlNames.DiffState, ChangeVmBase.GetDiffState(diagramGroup.MergeEntry, Branch.Mine).ToString())
                  );
               classifier.Add(diagramElement);
               OutputProperties(diagramGroup.MergeEntry, diagramElement, modelToFacadeDictionary);
               // Entries in a diagram group are the diagram itself or its graph nodes and edges,
               // so they list what they represent. Other entries list their relation ends and the
               // diagrams that show them.
               if (isDiagram)
               {
                  OutputRepresents(diagramGroup.ModelObject, diagramElement);
               }
               else
               {
                  OutputConnectedElements(diagramGroup.ModelObject, diagramElement, ReportXmlNames.ConnectedElements);
                  // The old ends are written only when some property entry passes IsRelation.
                  // ModelObjectOld may be null, in which case nothing is added.
                  if (diagramGroup.MergeEntry.PropertyMergeEntries.Values.Any(IsRelation))
                  {
                     OutputConnectedElements(diagramGroup.ModelObjectOld, diagramElement, ReportXmlNames.ConnectedElementsOld);
                  }
                  OutputDiagramsToBeShown(diagramGroup, diagramElement);
               }
               // A changed diagram is itself impacted and gets a picture; graph nodes and edges
               // add nothing here.
               if (diagramGroup.ModelObject is IMyDiagram)
               {
                  impactedDiagrams.Add(diagramGroup.MergeEntry.Guid);
               }
            }
         }
      }

      /// <summary>
      /// True for a property whose id name ends in IConnection.OwnedEnds when any branch reports it
      /// as Modified.
      /// </summary>
      private static bool IsRelation(IPropertyMergeEntry propertyMergeEntry)
      {
         return propertyMergeEntry.Id.Name.EndsWith("IConnection.OwnedEnds")
                && propertyMergeEntry.DiffState.Values.Any(state => state == DiffState.Modified);
      }

      private XElement CreateDiagramElement(IMyDiagram diagram)
      {
         return new XElement(ReportXmlNames.Diagram,
                             new XAttribute(ReportXmlNames.DiagramType, diagram.DiagramType.ToString()),
                             new XAttribute(ReportXmlNames.Name, diagram.Name),
                             new XAttribute(ReportXmlNames.QualifiedName, diagram.QualifiedName),
                             new XAttribute(ReportXmlNames.Guid, diagram.Identifier.Id)
                 );
      }

      /// <summary>
      /// Connections, graph nodes, graph edges and diagrams have no namespace element. Any other
      /// element maps to the nearest classifier among itself and its ancestors, so a classifier is
      /// its own namespace element, and null comes back when no classifier encloses it.
      /// </summary>
      private static IMyNamedElement GetNamespaceElement(IMyUmlElement element)
      {
         if (!(element is IConnection || element is IMyGraphNode || element is IMyGraphEdge || element is IMyDiagram))
         {
            return element.GetAncestorsAndSelf().OfType<IMyClassifier>().FirstOrDefault();
         }
         return null;
      }

      /// <summary>
      /// Builds the dotted path of normalized owner names from the element's owner up to and
      /// including namespaceElement. For example, parameter P owned by operation Op owned by class
      /// C gives C.Op. The result is empty when either argument is null or both are the same
      /// element. If namespaceElement is not an ancestor, every owner up to the root is included.
      /// </summary>
      private string GetPathToClassifier(IMyNamedElement element, IMyNamedElement namespaceElement)
      {
         string qualifiedNameRelative = string.Empty;
         if (element != namespaceElement && element != null && namespaceElement != null)
         {
            do
            {
               element = element.Owner as IMyNamedElement;
               if (element != null)
               {
                  qualifiedNameRelative = element.NameNormalized + (string.IsNullOrEmpty(qualifiedNameRelative) ? string.Empty : "." + qualifiedNameRelative);
               }
            } while (element != null && element != namespaceElement);
         }
         return qualifiedNameRelative;
      }

      /// <summary>
      /// Adds a represents element naming the model element behind a graph node or edge. Nothing is
      /// added for a diagram, or when no element is represented.
      /// </summary>
      private void OutputRepresents(IMyNamedElement me, XElement diagram)
      {
         IMyGraphNode gn = me as IMyGraphNode;
         IMyGraphEdge ge = me as IMyGraphEdge;
         IMyNamedElement element = null;

         if (gn != null)
         {
            element = gn.Element;
         }
         else if (ge != null)
         {
            element = ge.Element;
         }

         if (element != null)
         {
            diagram.Add(new XElement(ReportXmlNames.Represents,
                                     new XAttribute(ReportXmlNames.UmlType, element.UmlTypeNoRemapping.ToStringFast()),
                                     new XAttribute(ReportXmlNames.QualifiedName, element.QualifiedName),
                                     new XAttribute(ReportXmlNames.Guid, element.Identifier.Id)
                        ));
         }
      }

      /// <summary>
      /// Looks up the diagrams that show the entry's model object in the context's
      /// element-to-diagram map. When the object itself is not listed, it falls back to the
      /// namespace classifier's id. It always returns a list, which is empty when nothing matches
      /// or no map exists.
      /// </summary>
      private List<Identifier> GetDiagramsWithElement(ReportEntry reportEntry)
      {
         string idCurrent = reportEntry.ModelObject.Identifier.Id;
         string idNamespace = reportEntry.NamespaceElement != null ? reportEntry.NamespaceElement.Identifier.Id : string.Empty;

         Dictionary<string, List<Identifier>> diagramsWithElement = context.GetDiagramsWithElement();
         if (diagramsWithElement != null)
         {
            diagramsWithElement.TryGetValue(idCurrent, out var diagramsWithElementIds);
            if (diagramsWithElementIds == null && idCurrent != idNamespace)
            {
               diagramsWithElement.TryGetValue(idNamespace, out diagramsWithElementIds);
            }
            return diagramsWithElementIds ?? new List<Identifier>();
         }
         return new List<Identifier>();
      }

      /// <summary>
      /// Resolves the ids through the model object's own facade and skips ids that do not resolve
      /// to a diagram there. It writes a diagrams element only when at least one diagram remains,
      /// and marks each such diagram as impacted so it gets a picture.
      /// </summary>
      private void OutputDiagramsToBeShown(ReportEntry reportEntry, XElement parent)
      {
         IEnumerable<IMyDiagram> diagramsToBeShown = from id in GetDiagramsWithElement(reportEntry)
                                                     let modelObject = reportEntry.ModelObject.OwningFacade.GetModelObject(id)
                                                     let diagram = modelObject as IMyDiagram
                                                     where diagram != null
                                                     select diagram;
         XElement diagrams = new XElement(ReportXmlNames.Diagrams);
         foreach (IMyDiagram d in diagramsToBeShown)
         {
            XElement diagram = CreateDiagramElement(d);
            diagrams.Add(diagram);
            impactedDiagrams.Add(d.Identifier.Id);
         }
         if (diagrams.HasElements)
         {
            parent.Add(diagrams);
         }
      }

      private void OutputProperties(MergeEntry mergeEntry, XElement element, Dictionary<Branch, IWeltaTroFacade> modelToFacadeDictionary)
      {
         // Keeps only properties whose diff state is something other than Unmodified or Unknown on
         // at least one branch.
         List<IPropertyMergeEntry> shownMembers = mergeEntry.PropertyMergeEntries.Values
                                                            .Where(i => i.DiffState.Values.Any(state => state != DiffState.Unmodified && state != DiffState.Unknown))
                                                            .ToList();
         XElement changedProperties = new XElement(ReportXmlNames.Properties);
         foreach (IPropertyMergeEntry propertyMergeEntry in shownMembers)
         {
            // An explicit property name wins and tags use their raw name. Other ids are cut at the
            // first underscore past position 0 and reduced to their last two dot segments, so
            // Pkg.IFoo.Bar_2 gives IFoo.Bar.
            string name;
            if (propertyMergeEntry.Id.PropertyName != null)
            {
               name = propertyMergeEntry.Id.PropertyName;
            }
            else if (propertyMergeEntry.Id.Type == PropertyType.Tag)
            {
               name = propertyMergeEntry.Id.Name;
            }
            else
            {
               int index = propertyMergeEntry.Id.Name.IndexOf("_", StringComparison.Ordinal);
               name = index > 0 ? propertyMergeEntry.Id.Name.Substring(0, index) : propertyMergeEntry.Id.Name;
               name = classifierInQualifiedName.Replace(name, "");
            }
            string oldValue = string.Empty;
            string newValue = string.Empty;

            // The Mine state decides which sides are read. Removed or missing properties show only
            // the old Theirs value, added ones only the new Mine value, and any other state shows
            // both.
            var diffState = propertyMergeEntry.DiffState[Branch.Mine];
            switch (diffState)
            {
               case DiffState.Removed:
               case DiffState.Missing:
                  oldValue = GetIntermediateValue(modelToFacadeDictionary, mergeEntry, propertyMergeEntry, MergeState.Theirs);
                  break;
               case DiffState.Added:
                  newValue = GetIntermediateValue(modelToFacadeDictionary, mergeEntry, propertyMergeEntry, MergeState.Mine);
                  break;
               default:
                  oldValue = GetIntermediateValue(modelToFacadeDictionary, mergeEntry, propertyMergeEntry, MergeState.Theirs);
                  newValue = GetIntermediateValue(modelToFacadeDictionary, mergeEntry, propertyMergeEntry, MergeState.Mine);
                  break;
            }
            var xElement = new XElement(ReportXmlNames.Property,
                                        new XAttribute(ReportXmlNames.Name, name),
                                        new XAttribute(ReportXmlNames.Namespace, propertyMergeEntry.Id.PropertyNamespace ?? string.Empty),
                                        new XAttribute(ReportXmlNames.OldValue, oldValue),
                                        new XAttribute(ReportXmlNames.NewValue, newValue),
                                        new XAttribute(ReportXmlNames.DiffState, diffState.ToString()));

            changedProperties.Add(xElement);
         }
         // The changedProperties wrapper is left out when no property qualified.
         if (changedProperties.HasElements)
         {
            element.Add(changedProperties);
         }
      }

      /// <summary>
      /// Directed relations list their source, then their target. Other connections list the
      /// connected element of each owned end, dropping ends whose element is not a UML element.
      /// Anything else, null included, produces nothing, and an empty list adds no wrapper either.
      /// </summary>
      private void OutputConnectedElements(IMyNamedElement element, XElement parent, XName name)
      {
         List<IMyUmlElement> conEls = null;
         IDirectable directable = element as IDirectable;
         IConnection connections = element as IConnection;
         if (directable != null)
         {
            conEls = new List<IMyUmlElement> { directable.Source, directable.Target };
         }
         else if (connections != null)
         {
            conEls = connections.OwnedEnds
                                .Select(x => x.ConnectedElement)
                                .OfType<IMyUmlElement>()
                                .ToList();
         }

         if (conEls != null)
         {
            XElement connectedElements = new XElement(name);
            foreach (IMyUmlElement el in conEls)
            {
               connectedElements.Add(new XElement(ReportXmlNames.ConnectedElementsGroup,
                                                  new XAttribute(ReportXmlNames.UmlType, el.UmlTypeNoRemapping.ToStringFast()),
                                                  new XAttribute(ReportXmlNames.QualifiedName, (el as IMyNamedElement)?.QualifiedName ?? string.Empty),
                                                  new XAttribute(ReportXmlNames.Guid, el.Identifier.Id)
                              ));
            }
            if (connectedElements.HasElements)
            {
               parent.Add(connectedElements);
            }
         }
      }

      /// <summary>
      /// Picks the facade for the branch that matches mergeState and gets the intermediate object
      /// by the merge entry's guid. Tag values are joined with commas, and named properties come
      /// from the intermediate object. When that object lacks the property, the last segment of the
      /// id name is read by reflection from that branch's element. Result uses the entry's custom
      /// value, and a missing object gives an empty string.
      /// </summary>
      private string GetIntermediateValue(Dictionary<Branch, IWeltaTroFacade> dictionary, MergeEntry diagramGroup, IPropertyMergeEntry propertyMergeEntry, MergeState mergeState)
      {
         string result = null;
         switch (mergeState)
         {
            case MergeState.Mine:
            case MergeState.Theirs:
            case MergeState.Ancestor:
               // for elements, get object from MyUML
               IIntermediateObject io = dictionary[mergeState.CorrespondingBranch()].ModelView.GetObject(diagramGroup.Guid);
               if (io != null)
               {
                  if (propertyMergeEntry.Id.Type == PropertyType.Tag)
                  {
                     result = string.Join(",", io.GetTags(propertyMergeEntry.Id.Name).Select(i => i.Value));
                  }
                  else
                  {
                     var intermedProperty = io.GetProperty(propertyMergeEntry.Id.PropertyName, propertyMergeEntry.Id.PropertyNamespace);
                     // hint: intermedProperty is a struct and can thus not be null
                     if (intermedProperty != IntermediateProperty.Empty)
                     {
                        result = intermedProperty.Value;
                     }
                     else
                     {
                        string propertyName = propertyNameInPropertyName.Replace(propertyMergeEntry.Id.Name, "");
                        IModelObject element = diagramGroup.Elements[mergeState.CorrespondingBranch()];
                        result = GetInformation(propertyName, element);
                     }
                  }
               }
               break;
            case MergeState.Result: // set.CustomValues only exist in merge context
               result = propertyMergeEntry.CustomValue;
               break;
         }

         // replace invalid xml chars
         result = xmlInvalidCharacters.Replace(result ?? string.Empty, "");

         // Never null here: null became an empty string before the disallowed control characters
         // were removed.
         return result;
      }

      /// <summary>
      /// Reads a public property of the element by reflection. Strings come back as they are,
      /// collections as comma-separated summaries of their named elements, a single named element
      /// as one summary, and any other value through ToString. A missing property or a null value
      /// gives null, and any exception while reading gives an empty string.
      /// </summary>
      private string GetInformation(string name, IModelObject element)
      {
         string returnValue;
         try
         {
            System.Reflection.PropertyInfo pInfo = element.GetType().GetProperty(name);
            object val = pInfo?.GetValue(element, null);
            if (val == null)
            {
               returnValue = null;
            }
            else
            {
               string str = val as string;
               var enumerable = val as IEnumerable;
               IMyNamedElement elowner = val as IMyNamedElement;

               if (str != null)
               {
                  returnValue = str;
               }
               else if (enumerable != null)
               {
                  var values = enumerable.OfType<IMyNamedElement>().Select(GetObjectInformations);
                  returnValue = string.Join(", ", values);
               }
               else if (elowner != null)
               {
                  returnValue = GetObjectInformations(elowner);
               }
               else
               {
                  returnValue = val.ToString();
               }
            }
         }
         catch (Exception)
         {
            returnValue = string.Empty;
         }

         return returnValue;
      }

      private string GetObjectInformations(IMyNamedElement element)
      {
         // The default summary is the name followed by the id, a colon and the UML type.
         string result = element.Name + element.Identifier.Id + ":" + element.UmlTypeNoRemapping;

         ITemplateBindingConnection temp = element as ITemplateBindingConnection;
         if (temp != null)
         {
            // Template bindings with substitutions are replaced by the list of Formal -> Actual
            // pairs in parentheses. Parameters become name:TypeName, and a null formal, actual or
            // type contributes an empty name.
            List<string> templ = temp.ParameterSubstitutions.Select(i => i.Formal?.Name + " -> " + i.Actual?.Name).ToList();
            if (templ.Any())
            {
               result = "(" + string.Join(", ", templ) + ")";
            }
         }
         else
         {
            var p = element as IMyParameter;
            if (p != null)
            {
               result = p.Name + ":" + p.Type?.Name;
            }
         }

         return result;
      }


      /// <summary>
      /// Renders the diagram to SVG and adds highlight classes only to the new side, and only when
      /// the merge graph has an entry for that diagram. It then patches the embedded style text and
      /// returns the UTF-8 bytes as base64. Any exception is logged at debug level and, like a null
      /// diagram, yields an empty string.
      /// </summary>
      private string RenderResult(IMyDiagram diagram, bool isNewDiagram)
      {
         if (diagram != null)
         {
            try
            {
               DiagramGenerator gen = new DiagramGenerator(LogManager.LoggerFactory, true, null);
               XDocument resultChangeGraph = gen.Generate(diagram);
               if (isNewDiagram && mergeGraph.VertexDictionary.TryGetValue(diagram.Identifier.Id, out MergeEntry me))
               {
                  diagramManager.AddHighlighterClasses(Branch.Mine, me, resultChangeGraph);
               }
               string svgText = resultChangeGraph.ToString();
               // Inserts a rule that gives element text no stroke and a black fill, and renames
               // the generator's own text rule selector to textOFF so that rule no longer matches
               // text elements.
               svgText = svgText.Replace("g.element text {", "g.element text { stroke:none; fill:black; } \n g.element textOFF {");
               svgText = svgText.Replace("#viewport", CgSvgCss + "\n#viewport");
               return Convert.ToBase64String(Encoding.UTF8.GetBytes(svgText));
            }
            catch (Exception ex)
            {
               logger.LogDebug(ex, "Exception handled while generating a diagram '{0}'", diagram.Identifier.Id);
            }
         }
         return string.Empty;
      }

      /// <summary>
      /// This class represents an entry in the future report.
      /// </summary>
      private class ReportEntry
      {
         /// <summary>
         /// The containing merge entry that this report entry was derived from.
         /// </summary>
         public MergeEntry MergeEntry { get; private set; }

         /// <summary>
         /// The merge entry's model object from <see cref="Branch.Mine"/>,
         /// or from <see cref="Branch.Theirs"/> if it does not exist in <see cref="Branch.Mine"/>.
         /// </summary>
         public IMyNamedElement ModelObject { get; private set; }

         /// <summary>
         /// The merge entry's model object from <see cref="Branch.Theirs"/>.
         /// May be null.
         /// </summary>
         public IMyNamedElement ModelObjectOld { get; private set; }

         /// <summary>
         /// The nearest classifier in the model
         /// tree that contains <see cref="ModelObject"/>
         /// </summary>
         public IMyNamedElement NamespaceElement { get; private set; }

         /// <summary>
         /// The nearest package that contains <see cref="ModelObject"/>.
         /// </summary>
         public IMyPackage Package { get; private set; }

         private IMyDiagram TheDiagram { get; set; }

         /// <summary>
         /// If <see cref="ModelObject"/> is a diagram 
         /// or a <see cref="IMyGraphNode"/> or <see cref="IMyGraphEdge"/>, 
         /// this contains the (possibly containing) diagram. Otherwise, this is the <see cref="NamespaceElement"/>.
         /// </summary>
         public IMyNamedElement Diagram => TheDiagram ?? NamespaceElement;

         public ReportEntry(MergeEntry mergeEntry)
         {
            MergeEntry = mergeEntry;

            // DiffState is a flag set. If the Mine state includes Removed or Missing, the element
            // exists only on Theirs, so Theirs supplies the model object; a Removed entry
            // therefore reports the Theirs element.
            var branch = ((mergeEntry.DiffState[Branch.Mine] & (DiffState.Removed | DiffState.Missing)) > 0) // <- element does not exist
                ? Branch.Theirs
                : Branch.Mine;
            var me = mergeEntry.Elements[branch] as IMyNamedElement;
            if (me == null) {
               // An element that is not a named UML element cannot be reported, and the exception
               // ends the whole report query.
               throw new NeedsSysml2ImplementationException("Report Generator not ready for SysMl2");
            }
            ModelObject = me;
            ModelObjectOld = (IMyNamedElement)mergeEntry.Elements[Branch.Theirs];
            NamespaceElement = GetNamespaceElement(ModelObject);
            Package = ModelObject.GetAncestorsAndSelf().OfType<IMyPackage>().FirstOrDefault();
            // A diagram is its own diagram. Graph nodes and edges take their owner if it is a
            // diagram; otherwise TheDiagram stays null and Diagram falls back to NamespaceElement,
            // which is null for them.
            if (ModelObject is IMyDiagram)
            {
               TheDiagram = ModelObject as IMyDiagram;
            }
            else if (ModelObject is IMyGraphNode) {
               TheDiagram = ModelObject.Owner as IMyDiagram;
            }
            else if (ModelObject is IMyGraphEdge)
            {
               TheDiagram = ModelObject.Owner as IMyDiagram;
            }
         }
      }

      /// <summary>
      /// Holds the Theirs (old) and Mine (new) versions of one diagram. ActiveDiagram prefers the
      /// new version and is used for ordering, counting and package lookups.
      /// </summary>
      private class DiagramModelObjectPair
      {
         public readonly IMyDiagram OldDiagram;
         public readonly IMyDiagram NewDiagram;
         public readonly IMyDiagram ActiveDiagram;

         public DiagramModelObjectPair(IMyDiagram leftSideObject, IMyDiagram rightSideObject)
         {
            OldDiagram = leftSideObject;
            NewDiagram = rightSideObject;
            ActiveDiagram = NewDiagram ?? OldDiagram;
         }
      }

      /// <summary>
      /// Resolves the same guid in both facades; a side where the guid is missing or is not a
      /// diagram yields null.
      /// </summary>
      private DiagramModelObjectPair GetModelObjectPair(string guid)
      {
         return new DiagramModelObjectPair(
            facadeRight.GetModelObject(guid) as IMyDiagram,
            facadeLeft.GetModelObject(guid) as IMyDiagram
         );
      }

      /// <summary>
      /// Ids of the diagrams that receive pictures; the set removes duplicates reported by several
      /// entries.
      /// </summary>
      private HashSet<string> impactedDiagrams;
      /// <summary>
      /// Total of graph nodes and edges across the pictured diagrams, copied into the task
      /// statistics by Create.
      /// </summary>
      private int numberOfVisualElements;
   }
}
