/*
 * Reads a MagicDraw project, either a zipped .mdzip or a plain .mdxml file, into the intermediate
 * object store. Each packaged UML element, href link, stereotype instance, profile, stereotype and
 * extension becomes an intermediate object, with its XML attributes copied as properties and
 * references to its owner or target. GetRootIdentifiers runs PrepareReading once under a lock.
 * PrepareReading loads and validates the XML through LoadDocument, snapshots every element into
 * allElements, then makes passes in a fixed order: named packaged elements, href elements,
 * stereotype instances and finally profiles. AddElement is shared by the first pass and by
 * referenced elements pulled in while resolving hrefs, and it may also import diagram contents;
 * objects that cannot be linked are recorded through AddError instead of failing the read.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using MelteBex.DataModels.NoMagicXmi;
using MelteBex.WeltaTro.Adapters;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.ErrorHandling;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.Contracts.ObjectStore;
using MelteBex.WeltaTro.ErrorHandling;
using NLog;

namespace MelteBex.WeltaTro.Adapter.ReadNoMagicXmi
{
    /// <summary>
    /// The constructor only stores the path and fetches a store from ModelStoreFactory, so no file
    /// access happens until PrepareReading runs. The instance keeps the loaded document and a
    /// synthetic profile root between calls, so one reader serves one project file.
    /// </summary>
    public class NoMagicXmiReader : ReaderBase
    {
        /// <summary>
        /// Namespace URIs that the static constructor combines with local names to build the
        /// qualified XNames the reader matches against.
        /// </summary>
        private static readonly XNamespace UmlNamespace = "http://www.omg.org/spec/UML/20131001";
        private static readonly XNamespace StandardProfileNamespace = "http://www.omg.org/spec/UML/20131001/StandardProfile";
        private static readonly XNamespace MofNamespace = "http://www.omg.org/spec/MOF/200601111";
        private static readonly XNamespace MagicDrawNamespace = "http://www.nomagic.com/magicdraw/UML/2.5";
        private static readonly XNamespace MagicDraw251Namespace = "http://www.nomagic.com/magicdraw/UML/2.5.1";
        private static readonly XNamespace CustomizationNamespace = "http://www.nomagic.com/UML2/MD_customization/2.0";

        /// <summary>
        /// Filled by the static constructor; the static field initializers above run before its
        /// body, so the namespaces are set when these names are built.
        /// </summary>
        private static readonly XName PackagedElementName;
        private static readonly XName UmlNameAttributeName;
        private static readonly XName UmlIdAttributeName;
        private static readonly XName IdRefAttributeName;
        private static readonly XName MofNameAttributeName;
        private static readonly XName MagicDrawIdAttributeName;
        private static readonly XName ProfileElementName;
        private static readonly XName CustomizationProfileElementName;
        private static readonly Logger Log = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// The extension of this path decides in LoadDocument whether the file is read as a
        /// compressed or an uncompressed project.
        /// </summary>
        private readonly string projectFilePath;

        /// <summary>
        /// Null until LoadDocument succeeds; LoadDocument clears it when validation fails, so a
        /// later call reads the file again, and keeps it once valid, so the file is read only once.
        /// </summary>
        private XDocument document;
        /// <summary>
        /// Created on first need by GetProfileRoot and reused, so the synthetic profile package
        /// exists at most once per reader.
        /// </summary>
        private IIntermediateObject profileRoot;
        /// <summary>
        /// Set only by GetRootIdentifiers after PrepareReading returns; a direct call to
        /// PrepareReading does not set it.
        /// </summary>
        private bool isPrepared;
        /// <summary>
        /// Snapshot of the root and every descendant in document order, built in PrepareReading;
        /// PackagedElements and the stereotype and profile passes query it, so it must exist before
        /// them.
        /// </summary>
        private List<XElement> allElements;

        /// <summary>
        /// Guards the first-time preparation in GetRootIdentifiers so concurrent first calls
        /// prepare only once.
        /// </summary>
        private readonly object syncRoot = new object();

        /// <summary>
        /// Read inside AddElement while PrepareReading runs, so it only has an effect when set
        /// before preparation; when true, diagram contents are not imported.
        /// </summary>
        public bool IgnoreDiagrams { get; set; }

        public override ModelMetadata Metadata => new("NoMagic XMI", projectFilePath, true);

        /// <summary>
        /// Stores the path without touching the file; reading starts with the first
        /// GetRootIdentifiers or PrepareReading call.
        /// </summary>
        public NoMagicXmiReader(string projectFilePath)
        {
            this.projectFilePath = projectFilePath;
            ModelStore = ModelStoreFactory.GetModelStore();
        }

        /// <summary>
        /// Prepares the model at most once per reader via isPrepared, then returns the uml:id of
        /// every packaged element. The identifier query runs outside the lock and reads the
        /// allElements list built during preparation.
        /// </summary>
        public override IEnumerable<Identifier> GetRootIdentifiers()
        {
            lock (syncRoot)
            {
                if (!isPrepared)
                {
                    PrepareReading();
                    isPrepared = true;
                }
            }
            return GetPackagedIdentifiers();
        }

        /// <summary>
        /// Order matters: named packaged elements go into the store before href elements, because
        /// AddReferencedElement only imports an href target when ModelStore.Get does not already
        /// find it. Stereotype names are collected before the stereotype instances that look them
        /// up. Load and validation failures surface as FileLoadException.
        /// </summary>
        public void PrepareReading()
        {
            LoadDocument();
            // Every element, not only packaged ones, so later passes can search the whole
            // document.
            allElements = document.Root.DescendantsAndSelf().ToList();
            // Packaged elements and all their descendants; both passes below draw from this set.
            List<XElement> xElements = PackagedElements.DescendantsAndSelf().ToList();

            // Only elements with uml:name are imported here. Their position in this filtered list,
            // in document order, becomes the sequence index, so the third named element gets index
            // 2.
            List<XElement> list = xElements.Where(xelement => xelement.Attribute(UmlNameAttributeName) != null).ToList();
            for (int index = 0; index < list.Count; index++)
            {
                XElement element = list[index];
                // The uml:name, with every occurrence of "EAJava_" removed, becomes the
                // uriFragment info tag.
                string elementName = element.Attribute(UmlNameAttributeName).Value.Replace("EAJava_", "");
                AddElement(UmlNamespace, elementName, element, index);
            }
            // href links are imported separately, except on elements whose local name is
            // appliedStereotypeInstance or profileApplication.
            foreach (var element in xElements.Where(xelement => xelement.Attribute("href") != null
                                                             && xelement.Name.LocalName != "appliedStereotypeInstance"
                                                             && xelement.Name.LocalName != "profileApplication"))
            {
                AddHrefElement(element);
            }

            Dictionary<string, string> stereotypeNames = CollectStereotypeNames();
            if (document?.Root == null)
            {
                return;
            }

            // Any element in the whole document with an attribute whose local name starts with
            // base_ is treated as a stereotype instance applied to the element that attribute
            // names.
            foreach (var element in allElements.Where(xelement => xelement.Attributes().Any(xattribute => xattribute.Name.LocalName.StartsWith("base_", StringComparison.Ordinal))))
            {
                AddStereotypeInstance(element, stereotypeNames);
            }
            // Profiles are matched on the local name xt_stereotype alone, so either namespace
            // qualifies, and only when they have an unqualified profileApplication child.
            foreach (var element in allElements.Where(xelement =>
                         (xelement.Name.LocalName == ProfileElementName.LocalName || xelement.Name.LocalName == CustomizationProfileElementName.LocalName)
                         && xelement.Elements("profileApplication").Any()))
            {
                AddProfile(element);
            }
        }
        
        /// <summary>
        /// Children of any element in the document named packagedElement in the StandardProfile
        /// namespace that carry uml:id. The query is rebuilt into a new list on every access and
        /// needs allElements to be built first.
        /// </summary>
        private IEnumerable<XElement> PackagedElements => allElements.Elements(PackagedElementName).Where(xelement => xelement.Attribute(UmlIdAttributeName) != null).ToList();

        /// <summary>
        /// Each identifier comes from uml:id; the filter in PackagedElements ensures the attribute
        /// exists.
        /// </summary>
        private IEnumerable<Identifier> GetPackagedIdentifiers()
        {
            return PackagedElements.Select(xelement =>
                Identifier.Create(xelement.Attribute(UmlIdAttributeName)?.Value));
        }

        /// <summary>
        /// Loads the XML from the zipped project through ModelArchive and disposes the archive
        /// afterwards. Any failure is logged and rethrown as FileLoadException, with the original
        /// exception as inner exception.
        /// </summary>
        private void ReadCompressedProject()
        {
            try
            {
                Log.Info("Attempting to read project file.\n" + projectFilePath + "\nas compressed MagicDraw project file.");
                using (var compressedProjectFile = new ModelArchive(projectFilePath))
                {
                    document = compressedProjectFile.LoadModel();
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex, "Failed to read project file.\n" + projectFilePath + "\nas compressed MagicDraw project file.");
                throw new FileLoadException("Failed to read project file.\n" + projectFilePath + "\nas compressed MagicDraw project file.", ex);
            }
        }

        /// <summary>
        /// Parses the file directly as XML; failures are wrapped in FileLoadException, as in the
        /// compressed path.
        /// </summary>
        private void ReadUncompressedProject()
        {
            try
            {
                Log.Info("Attempting to read project file.\n" + projectFilePath + "\nas uncompressed MagicDraw project file."); 
                document = XDocument.Load(projectFilePath);
            }
            catch (Exception ex)
            {
                Log.Error(ex, "Failed to read project file.\n" + projectFilePath + "\nas uncompressed MagicDraw project file.");
                throw new FileLoadException("Failed to read project file.\n" + projectFilePath + "\nas uncompressed MagicDraw project file.", ex);
            }
        }

        /// <summary>
        /// Builds one intermediate object keyed by the attribute named id in idNamespace, so
        /// callers choose uml:id for packaged elements and the MagicDraw id for referenced ones.
        /// The local steps run in a fixed order at the end: info tags and sequence index first,
        /// then AddProperties, which stores the object, then AddOwnerReference, which links it to
        /// its owner or to the profile root.
        /// </summary>
        private void AddElement(XNamespace idNamespace, string uriFragment, XElement element, int sequenceIndex, bool isReferenced = false)
        {
            var intermediateObjectBuilder = new IntermediateObjectBuilder(element.Attribute(idNamespace + "id")?.Value);

            void AddMetaInfo()
            {
                MetaInfoBuilder metaInfo = intermediateObjectBuilder.MetaInfo;
                metaInfo.AddOrUpdateInfoTag("uriFragment", uriFragment);
            }

            void AddSequenceIndex()
            {
                // The index is stored as a property in the same value group as the copied XML
                // attributes.
                intermediateObjectBuilder.AddOrUpdateProperty("sequenceIndex", "nmXmiPropertyValue", sequenceIndex.ToString());
            }

            void AddSourceTag()
            {
                MetaInfoBuilder metaInfo = intermediateObjectBuilder.MetaInfo;
                metaInfo.AddOrUpdateInfoTag("sourceTag", element.Name.LocalName);
            }

            // Collects all property values into the builder before ToIntermediateObject, since the
            // stored object is built from what the builder holds at that point; references, by
            // contrast, go to the store directly.
            void AddProperties()
            {
                // Attributes are keyed by local name only, so the namespace part of names such as
                // uml:id is dropped.
                foreach (var attribute in element.Attributes())
                {
                    intermediateObjectBuilder.AddOrUpdateProperty(attribute.Name.LocalName, "nmXmiPropertyValue", attribute.Value);
                }

                // Child elements without attributes are treated as simple values: their text
                // content becomes a property named after the child.
                foreach (var child in element.Elements().Where(xelement => !xelement.HasAttributes))
                {
                    intermediateObjectBuilder.AddOrUpdateProperty(child.Name.LocalName, "nmXmiPropertyValue", child.Value);
                }

                // Only the first unqualified extension child is examined, and within it only the
                // first href and the first userDefinedLines attribute found in document order.
                var extension = element.Element("extension");
                if (extension != null)
                {
                    var hrefAttribute = extension.Descendants().Select(xelement => xelement.Attribute("href"))
                        .FirstOrDefault(xattribute => xattribute != null);
                    if (hrefAttribute != null)
                    {
                        // The k property is whatever follows the last double slash of the href,
                        // e.g. "file#//Id1" gives "Id1"; with no double slash, or nothing after
                        // it, no property is written.
                        var startIndex = hrefAttribute.Value.LastIndexOf("//", StringComparison.Ordinal);
                        var hrefId = startIndex >= 0 ? hrefAttribute.Value.Substring(startIndex + 2) : string.Empty;
                        if (!string.IsNullOrEmpty(hrefId))
                        {
                            intermediateObjectBuilder.AddOrUpdateProperty("k", "nmXmiPropertyValue", hrefId);
                        }
                    }

                    var userDefinedLines = extension.Descendants().Select(xelement => xelement.Attribute("userDefinedLines"))
                        .FirstOrDefault(xattribute => xattribute != null);
                    if (userDefinedLines != null)
                    {
                        intermediateObjectBuilder.AddOrUpdateProperty("userDefinedLines", "nmXmiPropertyValue", userDefinedLines.Value);
                    }
                }

                // Diagram contents are imported only when the element's extension property, taken
                // from an attribute or an attribute-less child of that name, equals ModelElement.
                if (!IgnoreDiagrams)
                {
                    if (intermediateObjectBuilder.GetPropertyValue("extension", "nmXmiPropertyValue", string.Empty) ==
                        "ModelElement")
                    {
                        // Only the first descendant with local name Diagram is used; it must carry
                        // a localID attribute, otherwise reading its Value throws.
                        var xElement = element.Descendants().FirstOrDefault(xelement => xelement.Name.LocalName.Equals("Diagram"));
                        if (xElement != null)
                        {
                            intermediateObjectBuilder.AddOrUpdateProperty("localID", "nmXmiPropertyValue",
                                xElement.Attribute("localID")!.Value);
                            // Diagram objects are stored and referenced to this element's
                            // identifier before the element object itself is stored.
                            AddDiagramElements(xElement, intermediateObjectBuilder.Identifier);
                        }
                    }
                }

                // Must run before ToIntermediateObject because some typed attributes are written
                // as builder properties rather than as references.
                AddTypedReferences(idNamespace, element, intermediateObjectBuilder);

                ModelStore.AddOrUpdate(intermediateObjectBuilder.ToIntermediateObject());
            }

            // Each element gets at most one generic owner reference, tried in this order: the
            // synthetic profile root for referenced elements, the nearest owning ancestor found by
            // FindOwner, the empty identifier for one special local name, and otherwise a
            // ReferenceNotSetErrorInfo.
            void AddOwnerReference()
            {
                if (isReferenced)
                {
                    var identifier = GetProfileRoot();
                    var intermediateReference = new IntermediateReference(
                        intermediateObjectBuilder.Identifier, identifier, "generic");
                    ModelStore.AddReference(intermediateReference);
                    return;
                }

                var parent = FindOwner(element);
                if (parent != null)
                {
                    // The owner is identified by its attribute whose local name is id, whatever
                    // its namespace.
                    var ownerIdentifier = Identifier.Create(parent.FindAttributeByLocalName("id").Value);
                    var ownerAttribute = element.Attribute("owner");
                    // For an unqualified ownedComment, an explicit owner attribute replaces the
                    // structural owner.
                    if (ownerAttribute != null && element.Name == "ownedComment")
                    {
                        ownerIdentifier = Identifier.Create(ownerAttribute.Value);
                    }

                    var intermediateReference = new IntermediateReference(
                        intermediateObjectBuilder.Identifier, ownerIdentifier, "generic");
                    ModelStore.AddReference(intermediateReference);
                    return;
                }

                if (element.Name.LocalName == "UmlLib.GridTransistor")
                {
                    // That element kind is accepted without an owner by pointing it at the empty
                    // identifier instead of reporting an error.
                    ModelStore.AddReference(new IntermediateReference(intermediateObjectBuilder.Identifier, Identifier.Create(Identifier.Empty.Id), "generic"));
                    return;
                }

                AddError(intermediateObjectBuilder.Identifier, new ReferenceNotSetErrorInfo("generic", string.Empty, ErrorCode.NmXmi | ErrorCode.Reader));
            }


            // AddProperties stores the object, so everything on the builder must be set before it;
            // AddOwnerReference runs last and only adds references.
            AddMetaInfo();
            AddSequenceIndex();
            AddSourceTag();
            AddProperties();
            AddOwnerReference();
        }

        
        /// <summary>
        /// For every SubDiagram descendant, whose text is an id, searches the whole document for
        /// unqualified uml.Diagram elements whose element child has that uml:idref. It imports each
        /// one that has an elementClass as a diagram object or link owned by ownerIdentifier. The
        /// search is repeated per SubDiagram, so the same diagram element can be reached more than
        /// once.
        /// </summary>
        private void AddDiagramElements(XElement diagram, Identifier ownerIdentifier)
        {
            var subelements = diagram.Descendants("SubDiagram");
            foreach (var subelement in subelements)
            {
                string subdiagram = subelement.Value;
                var xElements = document.Root?.Descendants("uml.Diagram")
                    .Where(xelement => xelement.Element("element")?.Attribute(IdRefAttributeName)?.Value == subdiagram);
                // Null only when the document has no root.
                if (xElements is not null)
                {
                    foreach (var element in xElements)
                    {
                        string elementClass = element.Element("elementClass")?.Value ?? "";
                        // Entries without elementClass text are skipped entirely, including their
                        // owner reference.
                        if (string.IsNullOrEmpty(elementClass))
                        {
                            continue;
                        }

                        var idBuilder = new IntermediateObjectBuilder(element.Attribute(UmlIdAttributeName)?.Value);
                        var metainfoBuilder = idBuilder.MetaInfo;
                        metainfoBuilder.AddOrUpdateInfoTag("sourceTag", element.Name.LocalName);
                        // Any class name containing Link is typed as a diagram link, everything
                        // else as a diagram object.
                        metainfoBuilder.AddOrUpdateInfoTag("xmiType", (elementClass.Contains("Link") ? AllNmXmiTypes.DiagramLink : AllNmXmiTypes.DiagramObject).ToInvariantString());
                        idBuilder.AddOrUpdateProperty("elementClass", "nmXmiPropertyValue", elementClass);
                        idBuilder.AddOrUpdateProperty("uriFragment", "nmXmiPropertyValue", subdiagram);
                        idBuilder.AddOrUpdateProperty("name", "nmXmiPropertyValue", element.Attribute("name")?.Value);

                        // Deeper nesting lowers the value: an element inside two diagramContents
                        // ancestors gets 100 - 2 = 98, and one with none gets 100.
                        var zIndex = 100 - element.Ancestors().Count(xelement => xelement.Name.LocalName == "diagramContents");
                        idBuilder.AddOrUpdateProperty("zIndex", "nmXmiPropertyValue", zIndex.ToInvariantString());

                        // Only the first supplier and the first parent child are read; a missing
                        // one is stored as an empty string rather than left out.
                        var supplier = element.Elements("supplier")
                            .Select(xelement => xelement.Attribute(IdRefAttributeName)).FirstOrDefault();
                        idBuilder.AddOrUpdateProperty("supplier", "nmXmiPropertyValue", supplier != null ? supplier.Value : "");

                        var parent = element.Elements("parent").Select(xelement => xelement.Attribute(IdRefAttributeName))
                            .FirstOrDefault();
                        idBuilder.AddOrUpdateProperty("parent", "nmXmiPropertyValue",
                            parent != null ? parent.Value : "");

                        ModelStore.AddOrUpdate(idBuilder.ToIntermediateObject());

                        // Add Reference to the containing UML element if not already made.
                        var reference = ModelStore.OutEdges(idBuilder.Identifier).FirstOrDefault(r => r.GroupName == "DiagramElement");
                        // When the same diagram element is reached again, the object is updated
                        // but keeps the owner it was first linked to.
                        if (reference is null)
                        {
                            var diagramReference = new IntermediateReference(idBuilder.Identifier, ownerIdentifier, "DiagramElement");
                            ModelStore.AddReference(diagramReference);
                        }
                    }
                }
            }
        }



        /// <summary>
        /// Chooses the reader by file extension, case-insensitively: .mdzip goes through
        /// ModelArchive and .mdxml is read as plain XML. Any other extension reads nothing and ends
        /// in the FileLoadException below. A document that is already loaded is not read again.
        /// </summary>
        private void LoadDocument()
        {
            if (document == null)
            {
                if (projectFilePath.EndsWith(".mdzip", StringComparison.InvariantCultureIgnoreCase))
                {
                    ReadCompressedProject();
                }
                else if (projectFilePath.EndsWith(".mdxml", StringComparison.InvariantCultureIgnoreCase))
                {
                    ReadUncompressedProject();
                }
            }

            if (document == null)
            {
                Log.Warn("Failed to get XML content from specified project file" + "\n" + projectFilePath + "\n" + "Aborting the import.");
                throw new FileLoadException("Failed to get XML content from specified project file" + "\n" + projectFilePath + "\n" + "Aborting the import.");
            }

            // Each failed check is logged as a warning and thrown as FileLoadException, which
            // stops the import.
            if (document.Root == null)
            {
                Log.Warn("Could not find the modelroot in\n" + projectFilePath + "\n" + "Aborting the import.");
                document = null;
                throw new FileLoadException("Could not find the modelroot in\n" + projectFilePath + "\n" + "Aborting the import.");
            }

            // A valid project has a uml:package root with at least one StandardProfile
            // packagedElement child; otherwise document is cleared so a later call reloads from
            // disk.
            if (document.Root.Name.Namespace != UmlNamespace || document.Root.Name.LocalName != "package"
                || !document.Root.Elements(PackagedElementName).Any())
            {
                document = null;
                Log.Warn("Could not find any element in package in project file\n" + projectFilePath + "\n" + "Aborting the import.");
                throw new FileLoadException("Could not find any element in package in project file\n" + projectFilePath + "\n" + "Aborting the import.");
            }
        }

        /// <summary>
        /// Maps each base_Element value of an unqualified stereotype element to the part of its
        /// name after the last underscore, e.g. name "Pkg_Block" gives "Block"; a name without an
        /// underscore maps to null. The first entry for a key wins. A later entry with a different
        /// value is reported as InconclusiveStereotypeFQNameErrorInfo, and an equal one is ignored.
        /// </summary>
        private Dictionary<string, string> CollectStereotypeNames()
        {
            Dictionary<string, string> dictionary = new Dictionary<string, string>();

            if (document != null && document.Root != null)
            {
                foreach (XElement element in document.Root.Descendants("stereotype"))
                {
                    XAttribute baseElementAttribute = element.Attribute("base_Element");
                    if (baseElementAttribute != null)
                    {
                        XAttribute nameAttribute = element.Attribute("name");
                        if (nameAttribute != null)
                        {
                            int underscoreIndex = nameAttribute.Value.LastIndexOf("_", StringComparison.Ordinal);
                            string value = ((underscoreIndex >= 0) ? nameAttribute.Value.Substring(underscoreIndex + 1) : null);
                            if (!dictionary.ContainsKey(baseElementAttribute.Value))
                            {
                                dictionary.Add(baseElementAttribute.Value, value);
                            }
                            else if (dictionary[baseElementAttribute.Value] != value)
                            {
                                AddError(Identifier.Create(value), new InconclusiveStereotypeFQNameErrorInfo(baseElementAttribute.Value, dictionary[baseElementAttribute.Value], value));
                            }
                        }
                    }
                }
            }

            return dictionary;
        }

        /// <summary>
        /// Stores the element as a stereotype instance keyed by uml:id, named from its namespace
        /// prefix and local name: prefix sp and element Block give sp_Block, while an undeclared
        /// prefix yields null, which concatenates as empty and gives _Block. It then links the
        /// instance to the element named by its base_ attribute and to the stereotype found under
        /// that name, recording a ReferenceNotSetErrorInfo for each link that cannot be made.
        /// </summary>
        private void AddStereotypeInstance(XElement element, Dictionary<string, string> stereotypeNames)
        {
            var name = element.GetPrefixOfNamespace(element.Name.Namespace) + "_" + element.Name.LocalName;
            var builder = new IntermediateObjectBuilder(element.Attribute(UmlIdAttributeName)?.Value);
            
            {
                var metaInfo = builder.MetaInfo;
                metaInfo.AddOrUpdateInfoTag("guid", name);
                metaInfo.AddOrUpdateInfoTag("xmiType", AllNmXmiTypes.StereotypeInstance.ToInvariantString());
            }
            
            foreach (var attribute in element.Attributes())
            {
                builder.AddOrUpdateProperty(attribute.Name.LocalName, "nmXmiPropertyValue", attribute.Value);
            }

            ModelStore.AddOrUpdate(builder.ToIntermediateObject());

            // SingleOrDefault throws InvalidOperationException when an element carries more than
            // one base_ attribute; elements coming from PrepareReading always have at least one.
            var subject = element.Attributes().SingleOrDefault(xatt => xatt.Name.LocalName.StartsWith("base_", StringComparison.Ordinal));
            if (subject != null)
            {
                ModelStore.AddReference(new IntermediateReference(builder.Identifier, Identifier.Create(subject.Value), "sourceReference"));
            }
            else
            {
                AddError(builder.Identifier, new ReferenceNotSetErrorInfo("sourceReference", string.Empty, ErrorCode.NmXmi | ErrorCode.Reader));
            }

            // The lookup key is the prefixed name built above, and the stored name suffix becomes
            // the identifier of the stereotype type.
            if (stereotypeNames.ContainsKey(name))
            {
                var stereotypeType = Identifier.Create(stereotypeNames[name]);
                ModelStore.AddReference(new IntermediateReference(builder.Identifier, stereotypeType, "instanceOfReference"));
            }
            else
            {
                AddError(builder.Identifier, new ReferenceNotSetErrorInfo("instanceOfReference", string.Empty, ErrorCode.NmXmi | ErrorCode.Reader));
            }
        }

        /// <summary>
        /// Turns an href link into its own object whose identifier is the full href text, so
        /// several links with the same href end up as one store entry.
        /// </summary>
        private void AddHrefElement(XElement element)
        {
            var href = element.Attribute("href")?.Value;
            if (string.IsNullOrEmpty(href))
            {
                return;
            }

            // Only hrefs with exactly one #, such as "lib.xml#id42", are used, while "a#b#c" or an
            // href without # is skipped; the part after # is the target id.
            var parts = href.Split('#');
            if (parts.Length != 2)
            {
                return;
            }

            var builder = new IntermediateObjectBuilder(Identifier.Create(href));
            var metainfo = builder.MetaInfo;
            metainfo.AddOrUpdateInfoTag("sourceTag", element.Name.LocalName);
            metainfo.AddOrUpdateInfoTag("xmiType", AllNmXmiTypes.Href.ToInvariantString());
            var target = parts[1];
            builder.AddOrUpdateProperty("href", "nmXmiPropertyValue", target);
            ModelStore.AddOrUpdate(builder.ToIntermediateObject());

            // The owner link uses the subsettedProperty group. Without an owning ancestor an error
            // is recorded, but the target is still resolved.
            var owner = FindOwner(element);
            if (owner != null)
            {
                var intermediateReference = new IntermediateReference(
                    builder.Identifier, Identifier.Create(owner.FindAttributeByLocalName("id").Value), "subsettedProperty");
                ModelStore.AddReference(intermediateReference);
            }
            else
            {
                AddError(builder.Identifier, new ReferenceNotSetErrorInfo("subsettedProperty", String.Empty, ErrorCode.NmXmi|ErrorCode.Reader));
            }

            // The first type attribute among the element's descendants serves as the target's name
            // when the target has no MOF name.
            var typeName = element.Descendants()
                .Select(xelement => xelement.Attribute("type"))
                .FirstOrDefault(xattribute => xattribute != null)?.Value;

            AddReferencedElement(target, typeName);
        }

        /// <summary>
        /// Pulls in an href target only when the store does not already hold it, using the first
        /// element anywhere in the document whose MagicDraw id equals targetId. Its name is the MOF
        /// name with def_ removed, or else fallbackName. It is added via AddElement with sequence
        /// index 0 and isReferenced set, so it hangs under the synthetic profile root. A target not
        /// found in the document is left out without an error.
        /// </summary>
        private void AddReferencedElement(string targetId, string fallbackName)
        {
            if (ModelStore.Get(targetId) == null)
            {
                var instanceSpecification = document.Root?.Descendants().FirstOrDefault(xElement =>
                    xElement.Attribute(MagicDrawIdAttributeName)?.Value == targetId);
                if (instanceSpecification != null)
                {
                    var stereotypeName = instanceSpecification.Attribute(MofNameAttributeName) != null
                        ? instanceSpecification.Attribute(MofNameAttributeName)?.Value.Replace("def_", "")
                        : fallbackName;
                    AddElement(MagicDrawNamespace, stereotypeName, instanceSpecification, 0, true);
                }
            }
        }

        /// <summary>
        /// Scans the element's direct children for a type attribute in typeNamespace. Depending on
        /// the child's local name, it either adds a reference of a matching group from the
        /// builder's object to the attribute value, or writes the value as a client or type
        /// property on the builder.
        /// </summary>
        private void AddTypedReferences(XNamespace typeNamespace, XElement element, IntermediateObjectBuilder builder)
        {
            XName typeAttributeName = typeNamespace + "type";
            var ownedattributes =
                element.Elements().Select(xelement => xelement.Attribute(typeAttributeName)).Where(xattribute => xattribute != null);
            string referenceType = null;

            // referenceType is kept across iterations. A mentioned child flips it between
            // memberSource and memberTarget, so the first mentioned child yields memberSource and
            // the next one memberTarget, provided no other child in between changes it.
            foreach (var attr in ownedattributes)
            {
                var parentNodeName = attr.Parent?.Name.LocalName;
                if (parentNodeName is null)
                {
                    referenceType = null;
                }
                else
                {
                    // Cases are picked by name length and one character, and each is taken only
                    // when the full name equals the compared string. For example, member has 6
                    // letters and starts with m, giving a member reference, and type has 4
                    // letters, giving a type reference.
                    switch (parentNodeName.Length)
                    {
                        case 6:
                            switch (parentNodeName[0])
                            {
                                case 'c' when parentNodeName == "client":
                                    builder.AddOrUpdateProperty("client", "nmXmiPropertyValue", attr.Value);
                                    break;
                                case 'm' when parentNodeName == "member":
                                    referenceType = "member";
                                    break;
                                default:
                                    referenceType = null;
                                    break;
                            }
                            break;
                        case 9:
                            switch (parentNodeName[0])
                            {
                                case 's' when parentNodeName == "subsetted":
                                    referenceType = "subsetted";
                                    break;
                                case 'm' when parentNodeName == "mentioned":
                                    referenceType = referenceType == "memberSource" ? "memberTarget" : "memberSource";
                                    break;
                                default:
                                    referenceType = null;
                                    break;
                            }
                            break;
                        case 8:
                            switch (parentNodeName[0])
                            {
                                case 'b' when parentNodeName == "baseType":
                                    referenceType = "baseType";
                                    break;
                                case 'c' when parentNodeName == "UML:ELEMENT.GENERALIZATIONc":
                                    referenceType = "specific";
                                    break;
                                case 's' when parentNodeName == "subType":
                                    builder.AddOrUpdateProperty("type", "nmXmiPropertyValue", attr.Value);
                                    break;
                                default:
                                    referenceType = null;
                                    break;
                            }
                            break;
                        case 4:
                            switch (parentNodeName[0])
                            {
                                case 'b' when parentNodeName == "body":
                                    referenceType = "body";
                                    break;
                                case 't' when parentNodeName == "type":
                                    referenceType = "type";
                                    break;
                                default:
                                    referenceType = null;
                                    break;
                            }
                            break;
                        case 17:
                            switch (parentNodeName[11])
                            {
                                case 'C' when  parentNodeName == "OWNEDMEMBER_CLIENT":
                                    referenceType = "client";
                                    break;
                                case 'S' when parentNodeName == "UML:ELEMENT.SUPERTYPE":
                                    builder.AddOrUpdateProperty("client", "nmXmiPropertyValue", attr.Value);
                                    break;
                                case 'T' when parentNodeName == "OWNEDMEMBER_TYPE":
                                    builder.AddOrUpdateProperty("type", "nmXmiPropertyValue", attr.Value);
                                    break;
                                default:
                                    referenceType = null;
                                    break;
                            }
                            break;
                        case 18:
                            switch (parentNodeName[2])
                            {
                                case 'a' when parentNodeName == "raisedexception":
                                    referenceType = "raisedException";
                                    break;
                                case 'd' when parentNodeName == "AppliedStereotype":
                                    referenceType = "appliedStereotype";
                                    break;
                                default:
                                    referenceType = null;
                                    break;
                            }
                            break;
                        case 16 when parentNodeName == "redefinedElement":
                            referenceType = "redefinedElement";
                            break;
                        case 15 when parentNodeName == "UML:ELEMENT.TYPE":
                            referenceType = "type";
                            break;
                        default:
                            referenceType = null;
                            break;
                    }
                }

                // A null group means the child is not a reference, and nothing is added.
                if (referenceType != null)
                {
                    ModelStore.AddReference(new IntermediateReference(builder.Identifier, Identifier.Create(attr.Value), referenceType));
                }
            }
        }

        /// <summary>
        /// Walks up the ancestors, starting with the parent, and returns the first one on which
        /// FindUnnamespacedAttribute finds both packagedElement and OWNEDMEMBER; it returns null
        /// after passing the root. The element itself is never checked.
        /// </summary>
        private static XElement FindOwner(XElement element)
        {
            if (element is null) return null;
            var parent = element.Parent;

            if (parent?.FindUnnamespacedAttribute("packagedElement") != null
                && parent.FindUnnamespacedAttribute("OWNEDMEMBER") != null)
            {
                return parent;
            }

            return FindOwner(parent);
        }

        /// <summary>
        /// Lazily creates one synthetic package named XMLUMLModelMappingprofile, stores it and
        /// links it by owningPackage to the first packaged identifier, so referenced elements and
        /// profiles share one parent. First requires at least one packaged element with uml:id.
        /// </summary>
        private Identifier GetProfileRoot()
        {
            if (profileRoot == null)
            {
                var intermediateObjectBuilder = new IntermediateObjectBuilder("XMLUMLModelMappingprofile");
                {
                    var metaInfo = intermediateObjectBuilder.MetaInfo;
                    metaInfo.AddOrUpdateInfoTag("sourceTag", "packagedElement");
                    metaInfo.AddOrUpdateInfoTag("xmiType", AllNmXmiTypes.Package.ToInvariantString());
                }
                intermediateObjectBuilder.AddOrUpdateProperty("name", "nmXmiPropertyValue", "XMLUMLModelMappingprofile");
                profileRoot = intermediateObjectBuilder.ToIntermediateObject();
                ModelStore.AddOrUpdate(profileRoot);
                var intermediateReference = new IntermediateReference(intermediateObjectBuilder.Identifier,
                    GetPackagedIdentifiers().First(), "owningPackage");
                ModelStore.AddReference(intermediateReference);
            }

            return profileRoot.Identifier;
        }

        /// <summary>
        /// Creates the profile object keyed by its MagicDraw id only if the store lacks it, owned
        /// by the synthetic profile root. Its stereotypes are added on every call regardless, taken
        /// from profileApplication descendants that have a MagicDraw id and the MOF name
        /// stereotype.
        /// </summary>
        private void AddProfile(XElement element)
        {
            var xAttribute = element.Attribute(MagicDrawIdAttributeName);
            var identifierBuilder = new IntermediateObjectBuilder(xAttribute?.Value);
            
            if (ModelStore.Get(identifierBuilder.Identifier) == null)
            {
                var metaInfo = identifierBuilder.MetaInfo;
                metaInfo.AddOrUpdateInfoTag("sourceTag", element.Name.LocalName);
                metaInfo.AddOrUpdateInfoTag("xmiType", AllNmXmiTypes.Profile.ToInvariantString());

                foreach (var attribute in element.Attributes())
                {
                    identifierBuilder.AddOrUpdateProperty(attribute.Name.LocalName, "nmXmiPropertyValue", attribute.Value);
                }

                ModelStore.AddOrUpdate(identifierBuilder.ToIntermediateObject());

                var intermediateReference = new IntermediateReference(identifierBuilder.Identifier, GetProfileRoot(), "owningPackage");
                ModelStore.AddReference(intermediateReference);
            }

            foreach (var stereotype in element.Descendants("profileApplication").Where(xelement =>
                         xelement.Attribute(MagicDrawIdAttributeName) != null
                         && xelement.Attribute(MofNameAttributeName)?.Value == "stereotype"))
            {
                AddStereotype(stereotype, identifierBuilder.Identifier);
            }
        }

        /// <summary>
        /// Unlike profiles and extensions, a stereotype is stored with AddOrUpdate each time it is
        /// reached, and a stereotypeBelongsToProfile reference is added each time; its extension
        /// children that have a MagicDraw id follow.
        /// </summary>
        private void AddStereotype(XElement element, Identifier profileIdentifier)
        {
            var xAttribute = element.Attribute(MagicDrawIdAttributeName);
            var idBuilder = new IntermediateObjectBuilder(xAttribute?.Value);

            var metaInfo = idBuilder.MetaInfo;
            metaInfo.AddOrUpdateInfoTag("sourceTag", element.Name.LocalName);
            metaInfo.AddOrUpdateInfoTag("xmiType", AllNmXmiTypes.Stereotype.ToInvariantString());

            foreach (var attribute in element.Attributes())
            {
                idBuilder.AddOrUpdateProperty(attribute.Name.LocalName, "nmXmiPropertyValue", attribute.Value);
            }

            ModelStore.AddOrUpdate(idBuilder.ToIntermediateObject());

            var intermediateReference = new IntermediateReference(idBuilder.Identifier, profileIdentifier, "stereotypeBelongsToProfile");
            ModelStore.AddReference(intermediateReference);

            foreach (var extension in element.Elements("extension").Where(xelement => xelement.Attribute(MagicDrawIdAttributeName) != null))
            {
                AddExtension(extension);
            }
        }

        /// <summary>
        /// Skips extensions already in the store, so one shared by several stereotypes is built
        /// once. The object is stored only at the end, after the optional subsettedProperty value
        /// is in the builder.
        /// </summary>
        private void AddExtension(XElement element)
        {
            var xAttribute = element.Attribute(MagicDrawIdAttributeName);
            var idBuilder = new IntermediateObjectBuilder(xAttribute?.Value);

            if (ModelStore.Get(idBuilder.Identifier) != null)
            {
                return;
            }

            var metaInfo = idBuilder.MetaInfo;
            metaInfo.AddOrUpdateInfoTag("sourceTag", element.Name.LocalName);
            metaInfo.AddOrUpdateInfoTag("xmiType", AllNmXmiTypes.Property.ToInvariantString());

            foreach (var attribute in element.Attributes())
            {
                idBuilder.AddOrUpdateProperty(attribute.Name.LocalName, "nmXmiPropertyValue", attribute.Value);
            }

            // The metaclass is taken from the parent's attribute whose local name is type. When
            // called from AddStereotype the parent is the stereotype element, so the error branch
            // is not reached from there.
            var parent = element.Parent;
            if (parent != null)
            {
                var identifier = Identifier.Create(parent.FindAttributeByLocalName("type").Value);
                var intermediateReference = new IntermediateReference(idBuilder.Identifier, identifier, "metaClassReference");
                ModelStore.AddReference(intermediateReference);
            }
            else
            {
                AddError(idBuilder.Identifier, new ReferenceNotSetErrorInfo("metaClassReference", String.Empty, ErrorCode.NmXmi|ErrorCode.Reader));
            }

            var subsettedProperty = element.Attribute("subsettedProperty");

            // For a subsettedProperty starting with Base_, the property is replaced by the MOF
            // name of the first ownedAttribute child, with def_ removed. If there is no such
            // child, or it lacks a MOF name, the copied attribute value stays.
            if (subsettedProperty != null && subsettedProperty.Value.StartsWith("Base_", StringComparison.Ordinal))
            {
                var mofNameAttribute = element.Elements("ownedAttribute").Select(xelement => xelement.Attribute(MofNameAttributeName))
                    .FirstOrDefault();
                if (mofNameAttribute != null)
                {
                    idBuilder.AddOrUpdateProperty("subsettedProperty", "nmXmiPropertyValue", mofNameAttribute.Value.Replace("def_", ""));
                }
            }

            ModelStore.AddOrUpdate(idBuilder.ToIntermediateObject());
        }

        /// <summary>
        /// Builds the qualified names used throughout. packagedElement is qualified by the
        /// StandardProfile namespace, and both profile element names share the local name
        /// xt_stereotype.
        /// </summary>
        static NoMagicXmiReader()
        {
            PackagedElementName = StandardProfileNamespace + "packagedElement";
            UmlNameAttributeName = UmlNamespace + "name";
            UmlIdAttributeName = UmlNamespace + "id";
            IdRefAttributeName = UmlNamespace + "idref";
            MofNameAttributeName = MofNamespace + "name";
            MagicDrawIdAttributeName = MagicDrawNamespace + "id";
            ProfileElementName = MagicDraw251Namespace + "xt_stereotype";
            CustomizationProfileElementName = CustomizationNamespace + "xt_stereotype";
        }
    }
}
