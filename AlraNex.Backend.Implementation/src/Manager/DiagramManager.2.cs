using AlraNex.Backend.DataContracts.Interfaces;
using AlraNex.Backend.DataContracts.Utils;
using AlraNex.DiffAndMerge.DataContracts.Context;
using AlraNex.DiffAndMerge.DataContracts.Model;
#if OTHER_VERSION // namespace AlraNex.DiffAndMerge.DataContracts.Utils is kept out of the build (055 csproj)
using AlraNex.DiffAndMerge.DataContracts.Utils;
#endif
using MelteBex.Components.Uml2Svg;
using MelteBex.DataModels.MyUml.DiagramInterchange;
using MelteBex.DataModels.MyUml.Factory;
using MelteBex.DataModels.MyUml.Uml2.Classes;
using MelteBex.DataModels.MyUml.Uml2.ICommonalities;
using Microsoft.Extensions.Logging;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using AlraNex.DiffAndMerge.DataContracts;
using AlraNex.DiffAndMerge.DataContracts.Model.Branches;

namespace AlraNex.Backend.Implementation.Manager
{
	public class DiagramManager : IDiagramService
	{
		private static readonly Regex _rxDiagramTemplateArgBoxFix = new("\\.template-arg-box\\s*{\\s*fill:[^;]*;", RegexOptions.Compiled);

		private readonly Microsoft.Extensions.Logging.ILogger _logger;
		private readonly Context _context;
		private readonly ViewDataManager _viewData;
		private readonly SessionFileManager _sessionFileManager;

		public DiagramManager(Context context)
		{
			_context = context;
			_viewData = context.ViewDataService;
			_sessionFileManager = context.SessionFileManager;
			_logger = context.CreateLogger<DiagramManager>();
		}

		/// <summary>
		/// Generate an SVG from the given diagram in the Branch.
		/// Use Patch or Plus only for visualization alone, use Base or Mine to be able to work with the visualized elements.
		/// </summary>
		public string GenerateHtml(Branch branch, MergeEntry diagramMergeEntry)
		{
			string diagramSvg = GenerateDiagram(branch, diagramMergeEntry);
			// Removes the fill declaration from the .template-arg-box rule, keeping the rest of
			// the rule.
			diagramSvg = _rxDiagramTemplateArgBoxFix.Replace(diagramSvg, ".template-arg-box\t\t{");
			diagramSvg = diagramSvg.Replace("filter:url(#dropshadow)", "");

			StringBuilder stringBuilder = new(diagramSvg.Length + 1000);
			// The braces are written singly, as these strings are appended without formatting.
			// The SVG height is the container height minus 37 px.
			stringBuilder.Append("\r\n<style>\r\n* {\r\n\t-webkit-touch-callout: none;\r\n\t-webkit-user-select: none;\r\n\tuser-select: none;\r\n}\r\nsvg { height:calc(100%").Append(" - " + 37.ToString() + "px").Append("); }");
			stringBuilder.Append("\r\ng {pointer-events:all}\r\n");
			// The container starts fully transparent.
			stringBuilder.AppendLine("</style>\r\n<div class='mainSvgContainer' style='opacity: 0'>")
						 .AppendLine(diagramSvg)
						 .AppendLine("</div>");
			return stringBuilder.ToString();
		}

		/// <summary>
		/// Generate an SVG from the given diagram in the Branch. Use Patch or Plus only for visualization alone, use Base or Mine to be able to work with the visualized elements
		/// </summary>
		public string GenerateDiagram(Branch branch, MergeEntry diagramMergeEntry)
		{
			IPreMergeContext preMergeContext = _context.GetActivePreMergeContext();
			bool diagramNotPresent = false;
			IMyDiagram diagram = null;
			// Patch diagrams are looked up by guid in the Patch model, so diagramMergeEntry must
			// be non-null on this path; for other branches a null entry yields the empty SVG.
			if (branch == Branch.Merged)
			{
				diagram = preMergeContext.ModelDataCollection[Branch.Merged].WeltaTroFacade.GetModelObject(diagramMergeEntry.Guid) as IMyDiagram;
			}
			else if (diagramMergeEntry != null)
			{
				diagram = diagramMergeEntry.Elements[branch] as IMyDiagram;
			}

			if (diagram == null)
			{
				diagramNotPresent = true;
			}

			if (preMergeContext.ModelDataCollection[branch] == null)
			{
				diagramNotPresent = true;
			}

			if (diagramNotPresent)
			{
				// Empty 0x0 SVG with the same ids as a generated one, so callers that look for
				// mainSvg or viewport still find them when the diagram is missing in this branch.
				return "<svg xmlns:xlink=\"http://www.w3.org/1999/xlink\" id=\"mainSvg\" width=\"0\" height=\"0\" xmlns=\"http://www.w3.org/2000/svg\"><g id=\"viewport\"/></svg>";
			}

			try
			{
				DiagramGenerator diagramGenerator = new(_context.LoggerFactory, true, null);
				XDocument diagramDocument = diagramGenerator.Generate(diagram);

				// Patch is rendered for viewing only and gets no diff classes.
				if (branch != Branch.Merged)
				{
					AddHighlighterClasses(branch, diagramMergeEntry, diagramDocument);
				}

				string returnValue = diagramDocument.ToString();
				// The generated XML can carry the xlink namespace under the prefix p4; dropping
				// that declaration and renaming p4:href to xlink:href keeps the markup in the
				// usual xlink form.
				returnValue = returnValue.Replace(@"xmlns:p4=""http://www.w3.org/1999/xlink""", "");
				returnValue = returnValue.Replace("p4:href", "xlink:href");
				return returnValue;
			}
			catch (Exception ex)
			{
				// Errors are logged at Debug only; the message goes back to the page as HTML with
				// line breaks turned into <br>.
				_logger.LogDebug(ex, "Exception handled while generating a diagram '{0}' in branch '{1}'", diagramMergeEntry.Guid, branch);
				return $"<h2 style='text-align:center'>Diagram generation failed</h2><h3 style='text-align:center'>{(ex.Message.Replace("\n", "<br>"))}</h3>";
			}
		}

		public void AddHighlighterClasses(Branch branch, MergeEntry diagramMergeEntry, XDocument document)
		{
			HashSet<string> destinationGuidsInDiagram = FindElementsInDiagram(document);
			// No viewport group means nothing to highlight; the document is left unchanged.
			if (destinationGuidsInDiagram == null)
			{
				return;
			}

			ILookup<string, string> diagramClassesByGuid = GetAllDiffStateClasses(branch, diagramMergeEntry, destinationGuidsInDiagram);
			AddHighlightRecursively(document, diagramClassesByGuid);
		}

		private ILookup<string, string> GetAllDiffStateClasses(Branch branch, MergeEntry diagramMergeEntry, HashSet<string> destinationGuidsInDiagram)
		{
			HashSet<string> reviewedElements = _sessionFileManager.GetActiveSessionContext().ReviewedElements;
			HashSet<string> searchInGuids = destinationGuidsInDiagram ?? (_viewData.GetElementsOnDiagram())[diagramMergeEntry];
			IPreMergeContext preMergeContext = _context.GetActivePreMergeContext();
			MergeGraph mergeGraph = preMergeContext.MergeGraph;
			List<Tuple<string, string>> allDiffStateClasses = new();
			if (mergeGraph != null)
			{
				foreach (string guid in searchInGuids)
				{
					// Elements the user already reviewed get no class, so they are shown without
					// highlight.
					if (reviewedElements != null && reviewedElements.Contains(guid))
					{
						continue;
					}

					// Guids with no merge-graph vertex still get the class for Unchanged.
					DiffState diffState = DiffState.Unchanged;
					if (mergeGraph.VertexDictionary.TryGetValue(guid, out MergeEntry diagramMergeEntryOfDestination))
					{
						diffState = diagramMergeEntryOfDestination.DiffState[branch];
					}

					string diffStateClass = HighlightHelper.GetDiffStateClass(diffState);
					allDiffStateClasses.Add(Tuple.Create(guid, diffStateClass));
				}

				IMyNamedElement umlElement = diagramMergeEntry.Elements[branch] as IMyNamedElement;
				if (umlElement != null)
				{
					foreach (IMyNamedElement ownedElement in umlElement.OwnedElements)
					{
						IMyGraphEdge edge = ownedElement as IMyGraphEdge;
						IMyGraphNode node = ownedElement as IMyGraphNode;
						string elementGuidInDiagram = null;
						if (edge != null)
						{
							elementGuidInDiagram = edge.Element.Guid;
						}
						else if (node != null)
						{
							elementGuidInDiagram = node.Element.Guid;
						}

						// Owned diagram objects are highlighted under the guid of the model
						// element they show, so the class lands on that element's shape; only
						// entries flagged ElementOnDiagram count here, on top of the element's own
						// state from the loop above.
						if (elementGuidInDiagram != null
							&& mergeGraph.VertexDictionary.TryGetValue(ownedElement.Guid, out MergeEntry edgesMergeEntry)
							&& edgesMergeEntry.DiffState[branch].HasFlagFast(DiffState.SubElementModified))
						{
							string edgeMergeEntryState = HighlightHelper.GetDiffStateClass(edgesMergeEntry.DiffState[branch]);
							allDiffStateClasses.Add(Tuple.Create(elementGuidInDiagram, edgeMergeEntryState));
						}
					}
				}
			}

			// A lookup, because one guid can collect several classes, one from its own entry and
			// one from a diagram object showing it.
			return allDiffStateClasses.ToLookup(x => x.Item1, x => x.Item2);
		}

		private static XElement FindDiagramsSvg(XDocument document)
		{
			// Only direct children of the root are checked, so the viewport group has to sit at
			// the top level of the SVG.
			return document.Root?.Elements().FirstOrDefault(x => x.Attribute("id")?.Value == "viewport");
		}

		/// <summary>
		/// Finds all elements inside the Diagram
		/// </summary>
		private static HashSet<string> FindElementsInDiagram(XDocument document)
		{
			var diagramsSvg = FindDiagramsSvg(document);
			if (diagramsSvg == null)
			{
				return null;
			}

			return diagramsSvg.Descendants().Select(x => x.Attribute("id")?.Value).OfType<string>().ToHashSet();
		}

		/// <summary>
		/// Add diffstate highlight classes to all elements inside the DiagramSVG
		/// </summary>
		private static void AddHighlightRecursively(XDocument document, ILookup<string, string> diffClassesByGuid)
		{
			// A missing viewport group gives an empty sequence, and the loop then does nothing.
			IEnumerable<XElement> descendants = (FindDiagramsSvg(document))?.Descendants() ?? Enumerable.Empty<XElement>();
			foreach (XElement element in descendants)
			{
				XAttribute id = element.Attribute("id");
				if (id != null)
				{
					IEnumerable<string> diffStates = diffClassesByGuid[id.Value];
					string diffStatesJoined = string.Join(" ", diffStates);
					if (!string.IsNullOrEmpty(diffStatesJoined))
					{
						// Keeps any class the generator already set and appends the diff classes
						// after it; a null existing class joins as an empty string, so the value
						// can start with a space.
						element.SetAttributeValue("class", string.Join(" ", new[] { element.Attribute("class")?.Value, diffStatesJoined, "diag-highlight" }));
					}
				}
			}
		}
	}
}
