/*
 * Reads an XMI model file, validates its root and turns its elements into intermediate objects and
 * typed references in the model store from ModelStoreFactory. A path ending in .xmi goes through
 * the archive reader, and a path ending in .nmmdz is parsed directly as XML. GetRootIdentifiers
 * runs PrepareReading once, which works in a fixed order: typed elements inside the models, then
 * href links, then stereotype instances (elements with a base_ attribute), then profile
 * applications with their stereotypes and properties. All passes share the cached XDocument, the
 * flat checkedObjects list of every element, and a lazily created pseudo package with identifier
 * "0" that owns elements that have no owner in the file. Later passes check the store before
 * adding some objects, so objects stored by earlier passes are not re-created.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using MelteBex.DataModels.NoMagicXmi;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Adapters;
using MelteBex.WeltaTro.Contracts;
using MelteBex.WeltaTro.Contracts.ErrorHandling;
using MelteBex.WeltaTro.Contracts.Extensions;
using MelteBex.WeltaTro.ErrorHandling;
using Microsoft.Extensions.Logging;

namespace MelteBex.WeltaTro.Adapter.ReadNoMagicXmi
{
	/// <summary>
	/// Bound to one file path; the parsed document is cached after the first successful load, so
	/// one instance maps one file into the store.
	/// </summary>
	public class NoMagicXmiReader : ReaderBase
	{
		#region Constant
		/// <summary>
		/// Namespaces used to build the qualified names below; the UI-elements one supplies the
		/// alternative id attribute used by profiles, stereotypes, their properties and href
		/// targets.
		/// </summary>
		static readonly XNamespace NsSMTypes = "http://www.nomagic.com/magicdraw/Smtypes/1.0";
		static readonly XNamespace NsUML = "http://www.nomagic.com/magicdraw/UML/2.0";
		static readonly XNamespace NsUIElements = "http://www.nomagic.com/magicdraw/Uml2/MagicDrawProfile/UIElements/1.0";
		static readonly XNamespace NsNotation = "http://www.nomagic.com/magicdraw/Uml2/2.0/Notation";
		static readonly XNamespace NsModelStatus = "http://www.nomagic.com/magicdraw/UML/Status/1.0";
		/// <summary>
		/// This Namespace is used for xmi:id, xmi:type, etc.
		/// </summary>
		static readonly XNamespace NsXmichemaOmgSpec = "http://schema.omg.org/spec/XMI/";

		/// <summary>
		/// Roots must be uml:Model elements carrying xmi:id. PrepareReading compares the two
		/// profileApplication names by local name only, so their namespaces do not affect matching.
		/// </summary>
		static readonly XName XML_UML_Model = NsUML + "Model";
		static readonly XName XML_XMI_Type = NsXmichemaOmgSpec + "type";
		static readonly XName XML_XMI_Id = NsXmichemaOmgSpec + "id";
		static readonly XName XML_XMI_IdRef = NsXmichemaOmgSpec + "idref";
		static readonly XName XML_SM_Type = NsSMTypes + "type";
		static readonly XName XML_UI_Id = NsUIElements + "id";
		static readonly XName XML_Notation_ProfileApplication = NsNotation + "profileApplication";
		static readonly XName XML_Status_ProfileApplication = NsModelStatus + "profileApplication";

		static readonly ILogger logger = LogManager.CreateLogger<NoMagicXmiReader>();
		#endregion 

		/// <summary>
		/// Guards only the prepared flag, so concurrent GetRootIdentifiers calls run PrepareReading
		/// at most once when it succeeds.
		/// </summary>
		private readonly object _lock = new object();
		private readonly string xmiModelPath;
		/// <summary>
		/// LoadDocument sets this back to null when the root fails validation, so the next call
		/// reloads the file.
		/// </summary>
		private XDocument? xmiModelRoot;
		/// <summary>
		/// Non-null means the pseudo package and its owner reference are already in the store.
		/// </summary>
		private IIntermediateObject? psmPseudoEaIdForToplevel;
		/// <summary>
		/// Set only after PrepareReading returns without throwing, so a failed preparation is
		/// retried on the next call.
		/// </summary>
		private bool prepared;
		private bool _ignoreDiagrams;
		/// <summary>
		/// Filled in PrepareReading before the elements property and the stereotype and profile
		/// passes read it.
		/// </summary>
		private List<XElement>? checkedObjects;

		/// <summary>
		/// Read during PrepareReading, so it must be set before the first GetRootIdentifiers call;
		/// when true, diagram contents are not loaded.
		/// </summary>
		public bool IgnoreDiagrams
		{
			get { return _ignoreDiagrams; }
			set { _ignoreDiagrams = value; }
		}

		/// <summary>
		/// The path's extension later picks the loader: only .xmi and .nmmdz are accepted, matched
		/// case-insensitively.
		/// </summary>
		public NoMagicXmiReader(string projectFilePath)
		{
			this.xmiModelPath = projectFilePath;
			ModelStore = ModelStoreFactory.GetModelStore();
		}

		/// <summary>
		/// Roots runs outside the lock and rebuilds the identifier list from checkedObjects on each
		/// call.
		/// </summary>
		public override IEnumerable<Identifier> GetRootIdentifiers()
		{
			lock (_lock)
			{
				if (!prepared)
				{
					PrepareReading();
					prepared = true;
				}
			}
			return Roots();
		}

		/// <summary>
		/// Calling this directly does not set prepared, so a later GetRootIdentifiers call runs all
		/// passes again over the same document.
		/// </summary>
		public void PrepareReading()
		{
			LoadDocument();

			// Must come before any use of the elements property, which reads this list.
			checkedObjects = xmiModelRoot.Root.DescendantsAndSelf().ToList();
			// Every element inside each root model, the models themselves included.
			var modelElements = elements.DescendantsAndSelf().ToList();
			var namedElements = modelElements
			.Where(pmv =>  pmv.Attribute(XML_XMI_Type) != null)
			.ToList();

			string name;
			for (int i = 0; i < namedElements.Count; i++)
			{
				var element = namedElements[i];

				// Underscores are removed before the value becomes the type group, e.g. a type of
				// uml:Package_Import becomes uml:PackageImport.
				name = element.Attribute(XML_XMI_Type).Value.Replace("_", "");

				// The index i is passed as commentsOffset and stored as the annotation-type value,
				// e.g. the third typed element stores "2".
				AddRootElementAndPackageContent(NsXmichemaOmgSpec, name, element, i);

			}

			// Runs after all typed elements, so AddStereotypeReference can see those already
			// stored; Stereotype and Extension elements are excluded by local name.
			foreach (var element in modelElements.Where(pmv => pmv.Attribute("href") != null && pmv.Name.LocalName != "Stereotype" && pmv.Name.LocalName != "Extension"))
			{
				LoadRelated(element);
			}

			// Built once and passed into every LoadStereotypeInstance call.
			Dictionary<string, string> stereotypeNameMapping = BuildStereotypeNameMapping();

			// Root is non-null once LoadDocument has succeeded, so this check only satisfies the
			// nullable types.
			if (xmiModelRoot?.Root != null)
			{
				// Searches the whole document, not only the models: any element with an attribute
				// whose local name starts with base_ is treated as a stereotype instance.
				foreach (var element in this.checkedObjects.Where(pmv => pmv.Attributes().Any(pma => pma.Name.LocalName.StartsWith("base_", StringComparison.Ordinal))))
				{
					LoadStereotypeInstance(element, stereotypeNameMapping);
				}

				// Only local names are compared, so a profileApplication in any namespace
				// qualifies if it has direct eAnnotations children.
				foreach (var element in this.checkedObjects.Where(pmv => (pmv.Name.LocalName == XML_Notation_ProfileApplication.LocalName || pmv.Name.LocalName == XML_Status_ProfileApplication.LocalName) && pmv.Elements("eAnnotations").Any()))
				{
					LoadProfileApplication(element);
				}
			}
		}

		/// <summary>
		/// Re-evaluated and re-listed on each access; because checkedObjects holds every element,
		/// uml:Model elements are found at any depth, not only under the root.
		/// </summary>
		private IEnumerable<XElement> elements
		{
			get
			{
				return checkedObjects.Elements(XML_UML_Model).Where(pmv =>  pmv.Attribute(XML_XMI_Id) != null).ToList();
			}
		}

		IEnumerable<Identifier> Roots()
		{
			// The null-conditional never yields null here, since the elements property keeps only
			// models with xmi:id.
			return elements.Select(pmv =>  Identifier.Create(pmv.Attribute(XML_XMI_Id)?.Value));
		}

		/// <summary>
		/// Any failure from the archive reader is logged and rethrown as FileLoadException wrapping
		/// the original exception.
		/// </summary>
		private void LoadXmi()
		{
			try
			{
				logger.LogInformation($"Started loading XMI '{xmiModelPath}'");
				using (var archiveReader = new ModelArchiveReader(this.xmiModelPath))
				{
					xmiModelRoot = archiveReader.LoadModel();
				}
			}
			catch (Exception ex)
			{
				logger.LogError(ex, $"Could not read XMI '{xmiModelPath}'");
				throw new FileLoadException($"Could not read XMI '{xmiModelPath}'", ex);
			}
		}

		/// <summary>
		/// Parses the file directly as XML, with the same logging and wrapping as LoadXmi.
		/// </summary>
		private void LoadNmmdz()
		{
			try
			{
				logger.LogInformation($"Started loading NMMDZ '{xmiModelPath}'");
				xmiModelRoot = XDocument.Load(xmiModelPath);
			}
			catch (Exception ex)
			{
				logger.LogError(ex, $"Could not read NMMDZ '{xmiModelPath}'");
				throw new FileLoadException($"Could not read NMMDZ '{xmiModelPath}'", ex);
			}
		}

		/// <summary>
		/// A path with any other extension leaves the document null and falls into the first
		/// FileLoadException below.
		/// </summary>
		private void LoadDocument()
		{
			if (xmiModelRoot == null)
			{
				if (xmiModelPath.EndsWith(".xmi", StringComparison.InvariantCultureIgnoreCase))
				{
					LoadXmi();
				}
				if (xmiModelPath.EndsWith(".nmmdz", StringComparison.InvariantCultureIgnoreCase))
				{
					LoadNmmdz();
				}
			}
			if (xmiModelRoot == null)
			{
				logger.LogWarning($"Could not read nomagic file {xmiModelPath}");
				throw new FileLoadException($"Could not read Nomagic file {xmiModelPath}");
			}
			// are we sure that our root is what we expect it to be?
			if (xmiModelRoot.Root == null)
			{
				logger.LogWarning($"XMI File {xmiModelPath}: Root is not existing");
				xmiModelRoot = null;
				throw new FileLoadException($"Nomagic File {xmiModelPath}: Root is not existing");
			}

			// Accepts only an XMI root in the XMI namespace with at least one direct uml:Model
			// child; otherwise the cached document is dropped before throwing.
			if (xmiModelRoot.Root.Name.Namespace != NsXmichemaOmgSpec || xmiModelRoot.Root.Name.LocalName != "XMI" || !xmiModelRoot.Root.Elements(XML_UML_Model).Any())
			{
				logger.LogWarning($"File {xmiModelPath}: Root is not an XMI document");
				xmiModelRoot = null;
				throw new FileLoadException($"File {xmiModelPath}: Root is not an XMI document");
			}
		}

		/// <summary>
		/// Maps each packagedElement's xmi:id to the text after the last dot of its name, e.g.
		/// Profile.Block gives Block and a name with no dot gives null; elements lacking id or name
		/// are skipped.
		/// </summary>
		private Dictionary<string, string> BuildStereotypeNameMapping()
		{
			Dictionary<string, string> mapping = new Dictionary<string, string>();

			if (this.xmiModelRoot != null)
			{
				if (this.xmiModelRoot.Root != null)
				{
					foreach (var element in this.xmiModelRoot.Root.Descendants("packagedElement"))
					{
						var elementId = element.Attribute(XML_XMI_Id);
						if (elementId != null)
						{
							var elementName = element.Attribute("name");
							if (elementName != null)
							{
								var fqnIndex = elementName.Value.LastIndexOf(".", StringComparison.Ordinal);
								var fqn = fqnIndex < 0 ? null : elementName.Value.Substring(fqnIndex + 1);
								// The first name found for an id is kept; a later, different name
								// is reported as an error and not stored.
								if (!mapping.ContainsKey(elementId.Value))
								{
									mapping.Add(elementId.Value, fqn);
								}
								else
								{
									// This is to check if there is already a different mapping for the same element
									if (mapping[elementId.Value] != fqn)
									{
										// ERROR: We already found this element with another name!
										//              This may happen if the extension is contained multiple times in the project
										AddError(Identifier.Create(fqn), new InconclusiveStereotypeFQNameErrorInfo(elementId.Value, mapping[elementId.Value], fqn));
									}
								}
							}
						}
					}
				}
			}

			return mapping;
		}

		/// <summary>
		/// Creates one stereotype-instance object keyed by the element's xmi:id, copies every
		/// attribute by local name, then links it to its base element and to its stereotype.
		/// </summary>
		private void LoadStereotypeInstance(XElement element, Dictionary<string, string> stereotypeNameMapping)
		{
			// Joins namespace prefix and local name, e.g. Profile:Block; a namespace with no
			// declared prefix yields a leading colon, as in :Block.
			var stereotypeName = string.Concat(element.GetPrefixOfNamespace(element.Name.Namespace), ":", element.Name.LocalName);
			var piecesOfIMObject = new IntermediateObjectBuilder((Identifier)element.Attribute(XML_XMI_Id)?.Value);
			var metaInfo = piecesOfIMObject.MetaInfo;
			metaInfo.AddOrUpdateInfoTag(LegacyConstants.NM_ElementFromEAKind, stereotypeName);
			metaInfo.AddOrUpdateInfoTag(LegacyConstants.NM_TYPE_GROUP, AllNmXmiTypes.StereotypeInstance.ToInvariantString());

			foreach (var attribute in element.Attributes())
			{
				piecesOfIMObject.AddOrUpdateProperty(attribute.Name.LocalName, LegacyConstants.NM_VALUES, attribute.Value);
			}
			ModelStore.AddOrUpdate(piecesOfIMObject.ToIntermediateObject());

			// SingleOrDefault allows at most one base_ attribute; an element with two throws
			// InvalidOperationException. The value is taken as the base element's identifier.
			var baseAttribute = element.Attributes().SingleOrDefault(pma => pma.Name.LocalName.StartsWith("base_", StringComparison.Ordinal));
			if (baseAttribute != null)
			{
				var baseReference = new IntermediateReference(piecesOfIMObject.Identifier, Identifier.Create(baseAttribute.Value), "baseElement");
				ModelStore.AddReference(baseReference);
			}
			else
			{
				AddError(piecesOfIMObject.Identifier, new ReferenceNotSetErrorInfo("baseElement", string.Empty, ErrorCode.NmXmi | ErrorCode.Reader));
			}

			// The prefixed name is the lookup key; when found, the mapped value is the reference
			// target, otherwise an error is recorded instead of a reference.
			if (stereotypeNameMapping.ContainsKey(stereotypeName))
			{
				var stereotypeReference = new IntermediateReference(piecesOfIMObject.Identifier, Identifier.Create(stereotypeNameMapping[stereotypeName]), "stereotype");
				ModelStore.AddReference(stereotypeReference);
				return;
			}
			AddError(piecesOfIMObject.Identifier, new ReferenceNotSetErrorInfo("stereotype", string.Empty, ErrorCode.NmXmi | ErrorCode.Reader));
		}

		/// <summary>
		/// Builds one object from a typed element: identity from the id attribute in the given
		/// namespace, kind from its local name, type group from outputElementName, then properties,
		/// comment data, diagram contents and relation references, and finally at most one owner
		/// reference.
		/// </summary>
		private void AddRootElementAndPackageContent(XNamespace xmiNameSpace, string outputElementName, XElement xmiElement, int commentsOffset, bool isReferenceOnly = false)
		{
			var piecesOfIMObject = new IntermediateObjectBuilder((Identifier)xmiElement.Attribute(xmiNameSpace + "id")?.Value);
			var metaInfo = piecesOfIMObject.MetaInfo;
			metaInfo.AddOrUpdateInfoTag(LegacyConstants.NM_ElementFromEAKind, xmiElement.Name.LocalName);
			metaInfo.AddOrUpdateInfoTag(LegacyConstants.NM_TYPE_GROUP, outputElementName);
			piecesOfIMObject.AddOrUpdateProperty(LegacyConstants.NM_AnnotationType, LegacyConstants.NM_VALUES, commentsOffset.ToString());

			foreach (var attribute in xmiElement.Attributes())
			{
				piecesOfIMObject.AddOrUpdateProperty(attribute.Name.LocalName, LegacyConstants.NM_VALUES, attribute.Value);
			}
			// Children without attributes are stored by local name with their text; a repeated
			// child name goes through AddOrUpdateProperty again.
			foreach (var attribute in xmiElement.Elements().Where(pmk1 => !pmk1.HasAttributes))
			{
				piecesOfIMObject.AddOrUpdateProperty(attribute.Name.LocalName, LegacyConstants.NM_VALUES, attribute.Value);
			}

			// Only the first ownedComment child is read, and from it only the first descendant
			// name and value attributes.
			var andMoreProps = xmiElement.Element("ownedComment");
			if (andMoreProps != null)
			{
				var nameAttribute = andMoreProps.Descendants().Select(pmk => pmk.Attribute("name")).FirstOrDefault(pmk => pmk != null);
				if (nameAttribute != null)
				{
					// Keeps the part after the last ::, e.g. Pkg::Sub::Note gives Note; a name
					// without :: gives an empty string and no commentName.
					var separatorIndex = nameAttribute.Value.LastIndexOf("::", StringComparison.Ordinal);
					var shortName = separatorIndex >= 0 ? nameAttribute.Value.Substring(separatorIndex + 2) : string.Empty;
					if (!string.IsNullOrEmpty(shortName))
					{
						piecesOfIMObject.AddOrUpdateProperty("commentName", LegacyConstants.NM_VALUES, shortName);
					}
				}

				var valueAttribute = andMoreProps.Descendants().Select(pmk => pmk.Attribute("value")).FirstOrDefault(pmk => pmk != null);
				if (valueAttribute != null)
				{
					piecesOfIMObject.AddOrUpdateProperty("comment", LegacyConstants.NM_VALUES, valueAttribute.Value);
				}
			}

			if (!IgnoreDiagrams)
			{
				// This property exists only if an attribute or an attribute-free child is named
				// ownedComment, and its value must be exactly Diagram.
				if (piecesOfIMObject.GetPropertyValue("ownedComment", LegacyConstants.NM_VALUES, "") == "Diagram")
				{
					// Only the first descendant named diagram is used.
					var diagramElement = xmiElement.Descendants().FirstOrDefault(pmk => pmk.Name.LocalName.Equals("diagram"));
					if (diagramElement != null)
					{
						piecesOfIMObject.AddOrUpdateProperty("diagramType", LegacyConstants.NM_VALUES, diagramElement.Attribute("diagramType").Value);
						LoadDiagramContents(diagramElement, piecesOfIMObject.Identifier);
					}
				}
			}

			// Relation references are added before the object is stored, and ownership is decided
			// afterwards.
			AddProperties(xmiNameSpace, xmiElement, piecesOfIMObject);
			ModelStore.AddOrUpdate(piecesOfIMObject.ToIntermediateObject());

			// Elements loaded through AddStereotypeReference have no place in the model tree, so
			// the pseudo package owns them.
			if (isReferenceOnly)
			{
				var owningId = ImplicitParent();
				var referenceD = new IntermediateReference(piecesOfIMObject.Identifier, owningId, LegacyConstants.NM_Owner);
				ModelStore.AddReference(referenceD);
				return;
			}

			// Otherwise the owner is the nearest ancestor with both ownedEnd and memberEnd
			// attributes, identified by its attribute with local name id.
			var xElement = TopMostUsage(xmiElement);
			if (xElement != null)
			{
				var owningId = Identifier.Create(XmlExtensions.GetAttributeByLocalName(xElement, "id").Value);
				var ownerAttribute = xmiElement.Attribute("owner");
				// An element named ownedCategory, in no namespace, with an owner attribute takes
				// that attribute as its owner instead.
				if (ownerAttribute != null && xmiElement.Name == "ownedCategory")
				{
					owningId = Identifier.Create(ownerAttribute.Value);
				}
				var xRefe =
					new IntermediateReference(piecesOfIMObject.Identifier,
						owningId,
						LegacyConstants.NM_Owner);
				ModelStore.AddReference(xRefe);
				return;
			}

			if (xmiElement.Name.LocalName == "xmi:Extension")
			{
				ModelStore.AddReference(new IntermediateReference(piecesOfIMObject.Identifier, Identifier.Empty, LegacyConstants.NM_Owner));
				return;
			}
			// No owning ancestor was found, so an error is recorded and no owner reference is
			// added.
			AddError(piecesOfIMObject.Identifier, new ReferenceNotSetErrorInfo(LegacyConstants.NM_Owner, string.Empty, ErrorCode.NmXmi | ErrorCode.Reader));
		}

		/// <summary>
		/// For each usedElement, finds every presentationElement in the document whose elementID
		/// child refers to the used id, and stores each one with a non-empty body as a diagram
		/// object or link tied to the diagram.
		/// </summary>
		private void LoadDiagramContents(XElement diagramElement, Identifier diagramId)
		{
			foreach (var usedElement in diagramElement.Descendants("usedElement"))
			{
				var targetId = usedElement.Value;
				// The whole document is scanned once per usedElement.
				var presentationElements = xmiModelRoot.Root?.Descendants("presentationElement")
					.Where(pmk => pmk.Element("elementID")?.Attribute(XML_XMI_IdRef)?.Value == targetId);
				if (presentationElements == null)
				{
					continue;
				}

				foreach (var oc in presentationElements)
				{
					var body = oc.Element("body")?.Value ?? "";
					if (string.IsNullOrEmpty(body))
					{
						continue;
					}

					var piecesOfIMObjectOC = new IntermediateObjectBuilder((Identifier)oc.Attribute(XML_XMI_Id)?.Value);
					var metaInfoOC = piecesOfIMObjectOC.MetaInfo;
					metaInfoOC.AddOrUpdateInfoTag(LegacyConstants.NM_ElementFromEAKind, oc.Name.LocalName);
					// A body containing the canvas marker is typed as a diagram link; any other
					// non-empty body as a diagram object.
					metaInfoOC.AddOrUpdateInfoTag(LegacyConstants.NM_TYPE_GROUP, body.Contains(Constants.XMI_CANVAS_DATA_MARKER) ? AllNmXmiTypes.DiagramLink.ToInvariantString() : AllNmXmiTypes.DiagramObject.ToInvariantString());

					piecesOfIMObjectOC.AddOrUpdateProperty("body", LegacyConstants.OMG_ValueSpecification, body);
					piecesOfIMObjectOC.AddOrUpdateProperty("ownedRule", LegacyConstants.OMG_ValueSpecification, targetId);
					piecesOfIMObjectOC.AddOrUpdateProperty("owner", LegacyConstants.OMG_ValueSpecification, oc.Attribute("owner")?.Value);
					// Order drops by one for each enclosing ownedViews ancestor, e.g. an element
					// nested in two ownedViews gets 98.
					piecesOfIMObjectOC.AddOrUpdateProperty("order", LegacyConstants.OMG_ValueSpecification, (100 - oc.Ancestors().Count(pmk => pmk.Name.LocalName == "ownedViews")).ToInvariantString());
					// Only the first ownedelement and annotatedelement child is read; a missing
					// child or idref stores an empty string.
					var ownedElementAttr = oc.Elements("ownedelement").Select(pmk => pmk.Attribute(XML_XMI_IdRef)).FirstOrDefault();
					piecesOfIMObjectOC.AddOrUpdateProperty("ownedelement", LegacyConstants.OMG_ValueSpecification, ownedElementAttr != null ? ownedElementAttr.Value : "");
					var annotatedElementAttr = oc.Elements("annotatedelement").Select(pmk => pmk.Attribute(XML_XMI_IdRef)).FirstOrDefault();
					piecesOfIMObjectOC.AddOrUpdateProperty("annotatedelement", LegacyConstants.OMG_ValueSpecification, annotatedElementAttr != null ? annotatedElementAttr.Value : "");

					ModelStore.AddOrUpdate(piecesOfIMObjectOC.ToIntermediateObject());

					// The client reference is added only when the object has none, so a
					// presentation element reached from several diagrams stays tied to the first
					// one processed.
					var existingReference = ModelStore.OutEdges(piecesOfIMObjectOC.Identifier).FirstOrDefault(pmk => pmk.GroupName == LegacyConstants.NM_Client);
					if (existingReference == null)
					{
						var referenceA = new IntermediateReference(piecesOfIMObjectOC.Identifier, diagramId, LegacyConstants.NM_Client);
						ModelStore.AddReference(referenceA);
					}
				}
			}
		}

		/// <summary>
		/// Turns an element with an href into an object keyed by the full href, links it by
		/// NM_Target to the nearest ownedEnd/memberEnd ancestor, then tries to load the element its
		/// fragment names.
		/// </summary>
		private void LoadRelated(XElement element)
		{
			var relatedId = element.Attribute("href")?.Value;
			if (!string.IsNullOrEmpty(relatedId))
			{
				var splitedComment = relatedId.Split('#');
				// The href must split into exactly two parts on #, e.g. file#_12 gives fragment
				// _12; no # or several # skip the element.
				if (splitedComment.Length != 2)
				{
					return;
				}

				var iObj = new IntermediateObjectBuilder(Identifier.Create(relatedId));
				iObj.MetaInfo.AddOrUpdateInfoTag(LegacyConstants.NM_ElementFromEAKind, element.Name.LocalName);
				iObj.MetaInfo.AddOrUpdateInfoTag(LegacyConstants.NM_TYPE_GROUP, AllNmXmiTypes.Href.ToInvariantString());
				var name = splitedComment[1];
				iObj.AddOrUpdateProperty("href", LegacyConstants.xsd_ID, name);
				ModelStore.AddOrUpdate(iObj.ToIntermediateObject());

				var owner = TopMostUsage(element);
				if (owner != null)
				{
					var reference = new IntermediateReference(iObj.Identifier, Identifier.Create(XmlExtensions.GetAttributeByLocalName(owner, "id").Value), LegacyConstants.NM_Target);
					ModelStore.AddReference(reference);
				}
				else
				{
					AddError(iObj.Identifier, new ReferenceNotSetErrorInfo(LegacyConstants.NM_Target, string.Empty, ErrorCode.NmXmi | ErrorCode.Reader));
				}

				// The first descendant type attribute, possibly null, is passed as the fallback
				// type name.
				var type = element.Descendants().Select(e => e.Attribute("type")).FirstOrDefault(a => a != null)?.Value;
				AddStereotypeReference(name, type);
			}
		}

		/// <summary>
		/// Loads the element whose UI-elements id equals name only when no object with that
		/// identifier is stored yet, so repeated hrefs to one target load it once.
		/// </summary>
		private void AddStereotypeReference(string name, string sourceStereotype)
		{
			if (ModelStore.Get((Identifier)name) == null)
			{
				var exoticElement = xmiModelRoot.Root?.Descendants()
					.FirstOrDefault(pmv => pmv.Attribute(XML_UI_Id)?.Value == name);
				if (exoticElement != null)
				{
					// The sm:type value without underscores is preferred; sourceStereotype is used
					// only when that attribute is absent.
					var name2 = exoticElement.Attribute(XML_SM_Type) == null ? sourceStereotype : exoticElement.Attribute(XML_SM_Type)?.Value.Replace("_", "");
					// Offset 0 and reference-only, so the pseudo package becomes the owner.
					AddRootElementAndPackageContent(NsUIElements, name2, exoticElement, 0, true);
				}
			}
		}

		/// <summary>
		/// Scans direct children carrying a BeginRelation attribute in the given namespace; the
		/// child's local name selects either a key-value property or a reference group, with the
		/// attribute value as target identifier.
		/// </summary>
		private void AddProperties(XNamespace nameSpace, XElement psmElement, IntermediateObjectBuilder piecesOfIMObject)
		{
			var relationName = nameSpace + "BeginRelation";
			var xAttributes = psmElement.Elements().Select(pmv => pmv.Attribute(relationName)).Where(pmv => pmv != null);

			// Kept across iterations, which matters only for the morefined case.
			string profileSpell = null;

			foreach (var xAttribute in xAttributes)
			{
				var tagName = xAttribute.Parent?.Name.LocalName;

				switch (tagName)
				{
					case "client":
						piecesOfIMObject.AddOrUpdateProperty(LegacyConstants.NM_Client, LegacyConstants.NM_KeyValues, xAttribute.Value);
						profileSpell = null;
						break;
					case "member":
						profileSpell = "attribute";
						break;
					case "subsetted":
						profileSpell = LegacyConstants.NM_Subsetted;
						break;
					case "morefined":
						// Depends on the previous child: consecutive morefined children alternate,
						// so three in a row give LinkFrom, association, LinkFrom.
						profileSpell = profileSpell == LegacyConstants.NM_LinkFrom ? "association" : LegacyConstants.NM_LinkFrom;
						break;
					case "supplier":
						piecesOfIMObject.AddOrUpdateProperty(LegacyConstants.NM_Target, LegacyConstants.NM_KeyValues, xAttribute.Value);
						profileSpell = null;
						break;
					case "baseType":
						profileSpell = LegacyConstants.NM_BaseType;
						break;
					case "castTarget":
						profileSpell = "expressionRef";
						break;
					case "type":
						profileSpell = "generalization";
						break;
					case "body":
						profileSpell = LegacyConstants.NM_LinkBody;
						break;
					case "specificationRef":
						piecesOfIMObject.AddOrUpdateProperty(LegacyConstants.NM_Client, LegacyConstants.NM_KeyValues, xAttribute.Value);
						profileSpell = null;
						break;
					case "sensitiveTypeRef":
						piecesOfIMObject.AddOrUpdateProperty(LegacyConstants.NM_Target, LegacyConstants.NM_KeyValues, xAttribute.Value);
						profileSpell = null;
						break;
					case "classifierEnds":
						profileSpell = "classifierEnds";
						break;
					case "packagedElements":
						profileSpell = "packagedElements";
						break;
					case "generalizations":
						profileSpell = "generalizations";
						break;
					case "incomingMessages":
						profileSpell = "WONTDO";
						break;
					case "ownedParameters":
						profileSpell = "ownedParameter";
						break;
					default:
						profileSpell = null;
						break;
				}

				// client, supplier, specificationRef, sensitiveTypeRef and unknown names leave
				// this null, so they add no reference.
				if (profileSpell != null)
				{
					ModelStore.AddReference(new IntermediateReference(piecesOfIMObject.Identifier, Identifier.Create(xAttribute.Value), profileSpell));
				}
			}
		}

		/// <summary>
		/// Starts at the parent, never the element itself, and returns the first ancestor with both
		/// unqualified ownedEnd and memberEnd attributes, or null past the top.
		/// </summary>
		private static XElement? TopMostUsage(XElement? xmiElement)
		{
			if (xmiElement == null)
			{
				return null;
			}

			var predecessor = xmiElement.Parent;
			if (predecessor != null && XmlExtensions.GetUnqualifiedAttribute(predecessor, "ownedEnd") != null)
			{
				if (XmlExtensions.GetUnqualifiedAttribute(predecessor, "memberEnd") != null)
				{
					return predecessor;
				}
			}

			return TopMostUsage(predecessor);
		}

		/// <summary>
		/// For all objects where no parent was given in the Nomagic Export, a root model element is created
		/// for them. 
		/// </summary>
		private Identifier ImplicitParent()
		{
			IntermediateObjectBuilder piecesOfIMObject;
			// Created once per reader: identifier "0", package type, counter 0, owned by the first
			// root; Roots().First() needs at least one uml:Model with xmi:id.
			if (psmPseudoEaIdForToplevel == null)
			{
				piecesOfIMObject = new IntermediateObjectBuilder((Identifier)"0");
				var metaInfo = piecesOfIMObject.MetaInfo;
				metaInfo.AddOrUpdateInfoTag(LegacyConstants.NM_ElementFromEAKind, "swVi");
				metaInfo.AddOrUpdateInfoTag(LegacyConstants.NM_TYPE_GROUP, AllNmXmiTypes.Package.ToInvariantString()); // Element
				piecesOfIMObject.AddOrUpdateProperty(LegacyConstants.NM_UniqMintInternalCounter, LegacyConstants.xsd_int, "0");
				ModelStore.AddOrUpdate(psmPseudoEaIdForToplevel = piecesOfIMObject.ToIntermediateObject());

				var referenceB = new IntermediateReference(piecesOfIMObject.Identifier, Roots().First(), LegacyConstants.NM_Owner);
				ModelStore.AddReference(referenceB);
			}
			return ((IReadOnlyIntermediateObject)psmPseudoEaIdForToplevel).Identifier;
		}

		/// <summary>
		/// Creates a profile object keyed by its UI-elements id unless one is already stored, owned
		/// by the pseudo package, then adds its stereotypes even when the profile already existed.
		/// </summary>
		private void LoadProfileApplication(XElement element)
		{
			var piecesOfIMObject = new IntermediateObjectBuilder((Identifier)element.Attribute(XML_UI_Id)?.Value);
			if (ModelStore.Get(piecesOfIMObject.Identifier) == null)
			{
				var metaInfo = piecesOfIMObject.MetaInfo;
				metaInfo.AddOrUpdateInfoTag(LegacyConstants.NM_ElementFromEAKind, element.Name.LocalName);
				metaInfo.AddOrUpdateInfoTag(LegacyConstants.NM_TYPE_GROUP, AllNmXmiTypes.Profile.ToInvariantString());

				foreach (var attribute in element.Attributes())
				{
					piecesOfIMObject.AddOrUpdateProperty(attribute.Name.LocalName, LegacyConstants.NM_KeyValues, attribute.Value);
				}

				ModelStore.AddOrUpdate(piecesOfIMObject.ToIntermediateObject());

				var reference = new IntermediateReference(piecesOfIMObject.Identifier, ImplicitParent(), LegacyConstants.NM_Owner);
				ModelStore.AddReference(reference);
			}

			// Stereotypes are eAnnotations at any depth with a UI-elements id and an sm:type of
			// exactly Stereotype.
			var properties = element.Descendants("eAnnotations").Where(pmv => pmv.Attribute(XML_UI_Id) != null && pmv.Attribute(XML_SM_Type)?.Value == "Stereotype");
			foreach (var property in properties)
			{
				AddProfileStereotype(property, piecesOfIMObject.Identifier);
			}
		}

		/// <summary>
		/// Unlike the profile and property steps, always stores the stereotype and its owner
		/// reference, then adds each direct contents child with a UI-elements id as a property.
		/// </summary>
		private void AddProfileStereotype(XElement element, Identifier parentId)
		{
			var piecesOfIMObject = new IntermediateObjectBuilder((Identifier)element.Attribute(XML_UI_Id)?.Value);

			var metaInfo = piecesOfIMObject.MetaInfo;
			metaInfo.AddOrUpdateInfoTag(LegacyConstants.NM_ElementFromEAKind, element.Name.LocalName);
			metaInfo.AddOrUpdateInfoTag(LegacyConstants.NM_TYPE_GROUP, AllNmXmiTypes.Stereotype.ToInvariantString());

			foreach (var attribute in element.Attributes())
			{
				piecesOfIMObject.AddOrUpdateProperty(attribute.Name.LocalName, LegacyConstants.NM_KeyValues, attribute.Value);
			}

			ModelStore.AddOrUpdate(piecesOfIMObject.ToIntermediateObject());

			var reference = new IntermediateReference(piecesOfIMObject.Identifier, parentId, LegacyConstants.NM_Owner);
			ModelStore.AddReference(reference);

			var properties = element.Elements("contents").Where(pmv=> pmv.Attribute(XML_UI_Id) != null);
			foreach (var property in properties)
			{
				AddStereotypeProperty(property);
			}
		}

		/// <summary>
		/// An id already in the store is skipped entirely, so the first occurrence keeps its owner
		/// reference and values.
		/// </summary>
		private void AddStereotypeProperty(XElement element)
		{
			var piecesOfIMObject = new IntermediateObjectBuilder((Identifier)element.Attribute(XML_UI_Id)?.Value);
			if (ModelStore.Get(piecesOfIMObject.Identifier) != null)
			{
				return;
			}

			var metaInfo = piecesOfIMObject.MetaInfo;
			metaInfo.AddOrUpdateInfoTag(LegacyConstants.NM_ElementFromEAKind, element.Name.LocalName);
			metaInfo.AddOrUpdateInfoTag(LegacyConstants.NM_TYPE_GROUP, AllNmXmiTypes.Property.ToInvariantString());

			foreach (var attribute in element.Attributes())
			{
				piecesOfIMObject.AddOrUpdateProperty(attribute.Name.LocalName, LegacyConstants.NM_KeyValues, attribute.Value);
			}

			var owner = element.Parent;
			if (owner != null)
			{
				var reference = new IntermediateReference(piecesOfIMObject.Identifier, Identifier.Create(XmlExtensions.GetAttributeByLocalName(owner, "id").Value), LegacyConstants.NM_Owner);
				ModelStore.AddReference(reference);
			}
			else
			{
				AddError(piecesOfIMObject.Identifier, new ReferenceNotSetErrorInfo(LegacyConstants.NM_Owner, string.Empty, ErrorCode.NmXmi | ErrorCode.Reader));
			}

			var type = element.Attribute("type");
			if (type != null)
			{
				// A type starting with an underscore takes the first type child's sm:type minus
				// uml:, e.g. uml:String becomes String; other values stay only as the copied
				// attribute.
				if (type.Value.StartsWith("_", StringComparison.Ordinal))
				{
					var typeAttribute = element.Elements("type").Select(e => e.Attribute(XML_SM_Type)).FirstOrDefault();
					if (typeAttribute != null)
					{
						piecesOfIMObject.AddOrUpdateProperty(LegacyConstants.NM_TYPE_EAType, LegacyConstants.NM_KeyValues, typeAttribute.Value.Replace("uml:", ""));
					}					
				}
			}
			// Stored after its owner reference, together with any type property set above.
			ModelStore.AddOrUpdate(piecesOfIMObject.ToIntermediateObject());
		}
	}
}
