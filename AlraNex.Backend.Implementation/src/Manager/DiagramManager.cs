/*
 * Renders a diagram from the active pre-merge context as an HTML fragment. The diagram object for
 * the requested branch is turned into an SVG XDocument by DiagramGenerator. Outside the metadata
 * model viewer branch, elements under the "viewport" group then get CSS classes for their diff
 * state, taken from the merge graph and the session's reviewed elements. The SVG text is cleaned
 * up and wrapped in a style block and a container div. Missing data yields an empty zero-size SVG,
 * and a generation exception yields an HTML error message instead.
 */
using MelteBex.Components.Uml2Svg;
using MelteBex.DataModels.MyUml.DiagramInterchange;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.DataModels.WeltaTro.MetaData.Facade;
using AlraNex.Backend.DataContracts;
using AlraNex.Backend.DataContracts.Utils;
using AlraNex.DiffAndMerge.DataContracts;
using AlraNex.DiffAndMerge.DataContracts.Context;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.DataContracts.Model.Branches;
using AlraNex.DiffAndMerge.DataContracts.Utils;
using Microsoft.Extensions.Logging;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace AlraNex.Backend.Implementation.Manager;

public class DiagramManager : IDiagramService
{
	/// <summary>
	/// Matches the fill declaration at the start of the .template-arg-box rule up to its first
	/// semicolon, so the replacement keeps the rule's opening brace and drops only that fill.
	/// </summary>
	private static readonly Regex ArgBoxFillRegex =
		new Regex(@"\.template-arg-box\s*{\s*fill:[^;]*;", RegexOptions.Compiled);

	private readonly ILogger _logger;

	private readonly Context _context;

	private readonly ViewDataManager _viewDataManager;
	private readonly SessionFileManager _sessionFileManager;
	private readonly ILoggerFactory _loggerFactory;

	public DiagramManager(Context context, ILoggerFactory loggerFactory)
	{
		_context = context;
		_loggerFactory = loggerFactory;
		_viewDataManager = context.ViewDataService;
		_sessionFileManager = context.SessionFileManager;
		_logger = loggerFactory.CreateLogger<DiagramManager>();
	}

	public string GenerateHtml(Branch branch, MergeEntry? diagramMergeEntry)
	{
		var s = GenerateSvg(branch, diagramMergeEntry);

		// removes the fill used in the template arg boxes, which often makes the diagram unreadable
		s = ArgBoxFillRegex.Replace(s, ".template-arg-box\t\t{");

		// removes the drop shadow from the diagram elements
		s = s.Replace("filter:url(#dropshadow)", "");

		// The extra 1000 characters of capacity leave room for the style block and wrapper tags
		// around the SVG.
		var sb = new StringBuilder(s.Length + 1000);
		// The styles block text selection and the touch callout, size the svg to the container
		// height minus 37px, and let g groups receive pointer events whatever their fill or
		// visibility.
		sb.Append(
			@"
<style>
* {
	-webkit-touch-callout: none;
	-webkit-user-select: none;
	user-select: none;
}
svg { height:calc(100% - 37px); }
g {pointer-events:all}
");
		sb.AppendLine(
			@"</style>
<div class='mainSvgContainer'>");
		sb.AppendLine(s);
		sb.AppendLine("</div>");

		return sb.ToString();
	}

	private string GenerateSvg(Branch branch, MergeEntry? diagramMergeEntry)
	{
		var mergeContext = _context.GetActivePreMergeContext();
		var hasMissingData = false;

		// In the metadata model viewer branch the diagram is looked up by its GUID.
		IMyDiagram? diagram = null;
		// In the metadata model viewer branch the diagram comes from that branch's facade by the
		// entry's Guid, not from the entry's per-branch elements.
		if (branch == DiffAndMergeBranches.MetaDataModelViewerBranch)
		{
			diagram = mergeContext.ModelDataCollection[DiffAndMergeBranches.MetaDataModelViewerBranch].WeltaTroFacade
				.GetModelObject((Identifier)diagramMergeEntry.Guid) as IMyDiagram;
		}
		else if (diagramMergeEntry != null)
		{
			diagram = diagramMergeEntry.Elements[branch] as IMyDiagram;
		}

		if (diagram == null)
		{
			hasMissingData = true;
		}

		// The diagram alone is not enough; the branch's model data must also exist, or the
		// placeholder is returned.
		if (mergeContext.ModelDataCollection[branch] == null)
		{
			hasMissingData = true;
		}

		if (hasMissingData)
		{
			// The placeholder is sized 0 by 0 but still carries the mainSvg id and an empty
			// viewport group.
			return @"<svg xmlns:xlink=""http://www.w3.org/1999/xlink"" id=""mainSvg"" width=""0"" height=""0"" xmlns=""http://www.w3.org/2000/svg""><g id=""viewport""/></svg>";
		}

		try
		{
			var document = new DiagramGenerator(_loggerFactory, true).Generate(diagram);

			if (branch != DiffAndMergeBranches.MetaDataModelViewerBranch)
			{
				AddHighlighterClasses(branch, diagramMergeEntry, document);
			}

			var standalone = document.ToString();
			// The generated document puts XLink under the prefix p4, so that declaration is
			// dropped and each p4:href becomes xlink:href.
			return standalone.Replace(@"xmlns:p4=""http://www.w3.org/1999/xlink""", "").Replace("p4:href", "xlink:href");
		}
		catch (Exception e)
		{
			_logger.LogDebug(e, "Exception handled while generating a diagram '{0}' in branch '{1}'", diagramMergeEntry.Guid, branch);
			// Newlines in the exception message become <br> so a multi-line message stays readable
			// inside the heading.
			return "<h2 style='text-align:center'>Diagram generation failed</h2><h3 style='text-align:center'>" + e.Message.Replace("\n", "<br>") + "</h3>";
		}
	}

	/// <summary>
	/// Collects the ids of all descendants of the viewport group; without that group the document
	/// is left unchanged.
	/// </summary>
	public void AddHighlighterClasses(Branch branch, MergeEntry diagramMergeEntry, XDocument document)
	{
		var diagramElements = GetDiagramElementIds(document);
		if (diagramElements == null)
		{
			return;
		}

		var decorationClasses = BuildDecorationClasses(branch, diagramMergeEntry, diagramElements);
		ApplyDecorationClasses(document, decorationClasses);
	}

	private ILookup<string, string> BuildDecorationClasses(Branch branch, MergeEntry? diagramMergeEntry, HashSet<Identifier>? diagram)
	{
		var sessionContext = _sessionFileManager.GetActiveSessionContext();
		// The fallback to the diagram's element list is used only when no id set is passed in.
		var diagramElementsToDecorate = diagram ?? _viewDataManager.GetElementsOnDiagram()[diagramMergeEntry];

		var graph = _context.GetActivePreMergeContext().MergeGraph;
		var result = new List<Tuple<string, string>>();
		if (graph != null)
		{
			foreach (var diagramElement in diagramElementsToDecorate)
			{
				var id = (string)diagramElement;
				// Reviewed elements get no class; when the reviewed set is null, every element is
				// decorated.
				if (sessionContext.ReviewedElements ==
					null || !sessionContext.ReviewedElements.Contains(id))
				{
					// An id missing from the merge graph is treated as Equal and still receives
					// that state's class.
					var diffState = DiffState.Equal;
					if (graph.VertexDictionary.TryGetValue(id, out var elementMergeEntry))
					{
						diffState = elementMergeEntry.DiffState[branch];
					}

					var diffStateClass = HighlightHelper.GetDiffStateClass(diffState);
					result.Add(Tuple.Create(id, diffStateClass));
				}
			}

			// The vertex is looked up by the screen element's own id, but the class goes to the
			// model element it shows, and only if its state includes ChangedAfterMerge. One id may
			// gain entries from both passes.
			var diagramMergeEntryElement = diagramMergeEntry.Elements[branch];
			if (diagramMergeEntryElement != null)
			{
				var afterMergedElements = diagramMergeEntryElement.ChildObjects;
				foreach (var element in afterMergedElements)
				{
					string id = null;
					if (element is IMyGraphEdge edge)
					{
						id = edge.Element.Identifier.Id;
					}
					else if (element is IMyGraphNode node)
					{
						id = node.Element.Identifier.Id;
					}

					if (id != null && graph.VertexDictionary.TryGetValue(element.Identifier.Id, out var elementMergeEntry))
					{
						//find screen elements that were changed after the merge
						var diffState = elementMergeEntry.DiffState[branch];
						if (diffState.HasState(DiffState.ChangedAfterMerge))
						{
							var diffStateClass = HighlightHelper.GetDiffStateClass(elementMergeEntry.DiffState[branch]);
							result.Add(Tuple.Create(id, diffStateClass));
						}
					}
				}
			}
		}

		// Grouping by id lets one node collect several classes; for example, two entries for id A
		// give lookup["A"] = both classes.
		return result.ToLookup(x => x.Item1, x => x.Item2);
	}

	private static XElement? FindDiagramRoot(XDocument document)
	{
		return document.Root?.Elements().FirstOrDefault(x => x.Attribute("id")?.Value == "viewport");
	}

	private static HashSet<Identifier>? GetDiagramElementIds(XDocument document)
	{
		var root = FindDiagramRoot(document);
		if (root == null)
		{
			return null;
		}

		// OfType drops any null results from Identifier.Create.
		return root.Descendants()
			.Select(n => Identifier.Create(n.Attribute("id")?.Value))
			.OfType<Identifier>()
			.ToHashSet();
	}

	private static void ApplyDecorationClasses(XDocument document, ILookup<string, string> decorationClasses)
	{
		foreach (var node in FindDiagramRoot(document)?.Descendants() ?? Enumerable.Empty<XElement>())
		{
			var id = node.Attribute("id");
			if (id != null)
			{
				// A lookup returns an empty sequence for an unknown id, so the joined string is
				// empty and the node is skipped.
				var classes = decorationClasses[id.Value];
				var joinedClasses = string.Join(" ", classes);
				if (!string.IsNullOrEmpty(joinedClasses))
				{
					// Existing class "node" plus "added" gives "node added diag-highlight". With
					// no class attribute, Join treats null as empty, giving " added
					// diag-highlight".
					node.SetAttributeValue(
						"class",
						string.Join(" ", [node.Attribute("class")?.Value, joinedClasses, "diag-highlight"]));
				}
			}
		}
	}
}
