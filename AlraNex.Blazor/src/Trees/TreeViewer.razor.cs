using AlraNex.Backend.DataContracts.Interfaces;
using AlraNex.Backend.DataContracts.Models;
using AlraNex.Backend.DataContracts.Models.Commands;
using AlraNex.Backend.DataContracts.Models.Configurations;
using AlraNex.Backend.DataContracts.Utils;
using AlraNex.Backend.Implementation.Controllers;
using AlraNex.Backend.Implementation.Manager;
#if OTHER_VERSION // namespace only in code kept out of the build
using AlraNex.Backend.Implementation.Services;
#endif
using AlraNex.Backend.Implementation.UserSessions;
using AlraNex.Backend.Implementation.ViewModels;
using AlraNex.Blazor.Components;
using AlraNex.Blazor.Models;
using AlraNex.Blazor.Models.Dialogs;
using AlraNex.Blazor.Services;
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.Implementation.Utils;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Logging;
using Microsoft.JSInterop;
using Newtonsoft.Json;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Telerik.Blazor.Components;
#if OTHER_VERSION // namespace exists nowhere
using AlraNex.Blazor.Models.Dialogs.GenericProgress;
#endif
using static AlraNex.Blazor.Services.DialogService;

namespace AlraNex.Blazor.Trees;

using TreeNodeVm = AlraNex.Blazor.Models.TreeViewer.TreeNodeVm;

public partial class TreeViewer : ComponentBase, IDisposable
{
	[Parameter] public BlazorAppContext BlazorAppContext { get; set; }
	[Parameter] public ProgressInfo Progress { get; set; }
	[Inject] private ILogger<TreeViewer> logger { get; set; }
	[Inject] private IJSRuntime JS { get; set; }

	private IEnumerable<object> HierarchicalData { get; set; } = Enumerable.Empty<TreeNodeVm>();
	private IEnumerable<object> ExpandedItems { get; set; } = Enumerable.Empty<TreeNodeVm>();
	private IEnumerable<object> SelectedItems { get; set; } = Enumerable.Empty<TreeNodeVm>();
	private string scrollIntoViewSelector;
	private Branch[] branches = [Branch.A, Branch.B, Branch.Merged];
	private List<ContextMenuItem> ContextMenuItems { get; set; } = [];
	private ContextMenu ContextMenu { get; set; }
	/// <summary>
	/// Builds the context menu for the right-clicked node on the given branch, opens it at the
	/// mouse position, then selects the node if it is not already selected. The menu list is
	/// cleared and rebuilt on every right-click, so items never carry over from a previous node.
	/// </summary>
	private async Task OnItemContextMenuHandler(TreeViewItemContextMenuEventArgs args, Branch branch)
	{
		TreeNodeVm treeNode = args.Item as TreeNodeVm;
		if (treeNode is null)
		{
			return;
		}

		bool isReviewed = ImpactedService.IsReviewed(treeNode.Id);
		bool hasAnyFilterApplied = BlazorAppContext.HasAnyFilterApplied();

		ContextMenuItems.Clear();
		ContextMenu.AddShowElementUsagesItem(BlazorAppContext.GetChangeVm(treeNode.Id));
		ContextMenuItems.Add(new ContextMenuItem { Separator = true });
		ContextMenu.AddMarkAsReviewedItem(isReviewed, treeNode.Id);
		ContextMenuItems.Add(new ContextMenuItem
		{
			Text = hasAnyFilterApplied ? "Mark Filtered Subtree as Reviewed" : "Mark Complete Subtree as Reviewed",
			Icon = "bi-check2-all",
			Disabled = !treeNode.HasChildren,
			OnClick = () => MarkSubtreeAsReviewed(reviewed: true, treeNode)
		});
		ContextMenuItems.Add(new ContextMenuItem
		{
			Text = hasAnyFilterApplied ? "Mark Filtered Subtree as Unreviewed" : "Mark Complete Subtree as Unreviewed",
			Icon = "bi-check2-all",
			Disabled = !treeNode.HasChildren,
			OnClick = () => MarkSubtreeAsReviewed(reviewed: false, treeNode)
		});
		// The merge-result branch gets no "Take" items, because taking a change only makes sense
		// from side A or B. GetTreeHeader returns null for any other branch, so the
		// null-conditional call would silently do nothing.
		if (branch != Branch.Merged)
		{
			ContextMenuItems.Add(new ContextMenuItem { Separator = true });
			ContextMenuItems.Add(new ContextMenuItem
			{
				Text = "Take Complete Subtree",
				Icon = "bi-hand-index-thumb",
				Disabled = !treeNode.HasChildren,
				OnClick = () => GetTreeHeader(branch)?.TakeSubtree(branch, treeNode.Id)
			});
			ContextMenuItems.Add(new ContextMenuItem
			{
				Text = "Take All Matching the Filter",
				Icon = "bi-funnel",
				Disabled = !BlazorAppContext.HasAnyFilterApplied(),
				OnClick = () => GetTreeHeader(branch)?.TakeSubtree(branch, treeNode.Id, matchingFilterOnly: true)
			});
		}
		ContextMenuItems.Add(new ContextMenuItem { Separator = true });
		ContextMenuItems.Add(new ContextMenuItem
		{
			Text = "Expand Complete Subtree",
			Icon = "bi-chevron-expand",
			Disabled = !treeNode.HasChildren,
			OnClick = () =>
			{
				// Runs off the render thread, so the ExpandedItems updates below happen outside
				// the renderer. OnDataHasChanged marshals the final re-render back through
				// InvokeAsync.
				Task.Run(async () =>
				{
					IEnumerable<TreeNodeVm> leafs = GetAllLeafs(treeNode);
					int i = 0;
					foreach (TreeNodeVm leaf in leafs)
					{
						// Walks from each leaf up to the root and expands every collapsed
						// ancestor. Ancestors shared by several leaves are appended only once,
						// because node.Expanded is set right after the append.
						for (TreeNodeVm node = leaf; node != null; node = node.Parent)
						{
							if (!node.Expanded)
							{
								ExpandedItems = ExpandedItems.Append(node);
								node.Expanded = true;
							}
						}
						i++;
						// The counter is incremented before this check, so the loop stops after
						// leaf number 101. For example, with MaxExpandableNodesAtOnce = 100, 101
						// leaves get expanded, and the warning shows only when at least that many
						// leaves exist.
						if (i > MaxExpandableNodesAtOnce)
						{
							await BlazorAppContext.ToastService.ShowWarning("Only a part of the subtree was expanded.");
							break;
						}
					}
					await OnDataHasChanged();
				});
			},
		});
		if (args.EventArgs is MouseEventArgs mouseArgs)
		{
			await ContextMenu.ShowAsync(mouseArgs);
		}
		if (!BlazorAppContext.Selected.HasTreeNode() || BlazorAppContext.Selected.TreeNode != treeNode)
		{
			// Selection runs fire-and-forget so the context menu can open without waiting for the
			// impacted, diagram and property viewers to load.
			Task.Run(() => OnSelect(new[] { treeNode }, scrollIntoView: false));
		}
	}

	/// <summary>
	/// Only the Pro edition reports the OS user name. In every other case, including a failure to
	/// read it, the result is an empty string.
	/// </summary>
	private string GetUserName()
	{
		if (UserSessionManager.CurrentEdition == Edition.Enterprise)
		{
			try
			{
				return Environment.UserName;
			}
			catch (Exception exception)
			{
				logger.LogWarning(exception.Message);
			}
		}
		return "";
	}

	private async Task MarkSubtreeAsReviewed(bool reviewed, TreeNodeVm treeNode)
	{
		await Task.Run(async () =>
		{
			var hasFinished = false;
			try
			{
				// The progress dialog opens only if the work is still running after 600 ms, so
				// quick operations never flash a modal. hasFinished is written in the finally
				// block and read here, so there is only a best-effort guard between the two.
				Task.Delay(600).ContinueWith((t) =>
				{
					if (!hasFinished)
					{
						BlazorAppContext.DialogService.OpenDialog(Dialog.GenericProgress, new DialogContext { IsModal = true });
					}
				});
				Progress.Start("Fetching Subtree...");
				Progress.Value = 10;
				Progress.NotifyObservers();
				// The query is lazy: the tree requests in GetDescendantsAndSelf run only when
				// items is enumerated, and they run again on every later enumeration (the Where on
				// line 351, then the key selection).
				IEnumerable<TreeItemVm> items = GetFilteredDescendantsAndSelf(treeNode);
				
				Progress.Text = "Fetching diagrams...";
				Progress.Value = 30;
				Progress.NotifyObservers();
				HashSet<string> diagramElementGuids = [];
				
				foreach (TreeItemVm diagram in items.Where(item => item.IsDiagram))
				{
					diagramElementGuids.Add(diagram.Key);
					// A diagram also marks the elements it shows (from the impacted-diagrams data)
					// as reviewed, not just the diagram key itself.
					IEnumerable<string> diagramElements = ImpactedService.GetCompleteGuids(diagram.Key, BlazorAppContext.ImpactedDiagrams);
					if (diagramElements != null)
					{
						foreach (var diagramEl in diagramElements)
						{
							diagramElementGuids.Add(diagramEl);
						}
					}
				}
				
				Progress.Value = 50;
				Progress.NotifyObservers();
				HashSet<string> keys;
				if (diagramElementGuids.Count > 0)
				{
					int diagramElemCount = diagramElementGuids.Count();
					Progress.Text = $"Processing {diagramElemCount} {Utils.Pluralize("diagram element", diagramElemCount)}...";
					await ImpactedService.MarkAsReviewed(reviewed, diagramElementGuids);
					// Keys already handled in the diagram pass are excluded, so no element is sent
					// to MarkAsReviewed twice.
					keys = items.Where(item => !diagramElementGuids.Contains(item.Key)).Select(item => item.Key).ToHashSet();
				}
				else
				{
					keys = items.Select(item => item.Key).ToHashSet();
				}
				
				int itemCount = keys.Count();
				Progress.Text = $"Processing {itemCount} {Utils.Pluralize("element", itemCount)}...";
				Progress.Value = 70;
				Progress.NotifyObservers();
				
				await ImpactedService.MarkAsReviewed(reviewed, keys);
				Progress.Text = "Finished";
				Progress.Value = 100;
				Progress.NotifyObservers();
			}
			catch (Exception exception)
			{
				logger.LogWarning(exception.Message);
			}
			finally
			{
				hasFinished = true;
				BlazorAppContext.DialogService.CloseDialog();
			}
		});
	}

	/// <summary>
	/// Returns the node and all its descendants in branch A, minus those without a merge entry and
	/// those the current tree filters exclude. Distinct removes duplicates the recursive walk could
	/// yield.
	/// </summary>
	private IEnumerable<TreeItemVm> GetFilteredDescendantsAndSelf(TreeNodeVm treeNode)
	{
		FilterQueryManager filterQueryManager = BlazorAppContext.FilterQueryManager;
		ImpactedElementsQuery query = BlazorAppContext.ImpactedElements.FilterQuery;
		ImpactedElementsQuery diagramsQuery = BlazorAppContext.ImpactedDiagrams.FilterQuery;
		TreeFilterDataEntry treeWhitelist = filterQueryManager.GetTreeWhitelist(query, diagramsQuery);
		TreePostCommand command = new TreePostCommand
		{
			Branch = Branch.A,
			ElementsQuery = query,
			DiagramsQuery = diagramsQuery
		};
		IEnumerable<TreeItemVm> descendantsAndSelf = GetDescendantsAndSelf(treeNode.Item[Branch.A], command);
		IEnumerable<TreeItemVm> items = descendantsAndSelf.Distinct().Where(item =>
		{
			MergeEntry mergeEntry = item?.MergeEntryVm?.MergeEntry;
			return mergeEntry != null && !filterQueryManager.IsExcludedFromTrees(mergeEntry, treeWhitelist);
		});
		return items;
	}

	private IEnumerable<TreeItemVm> GetDescendantsAndSelf(TreeItemVm item, TreePostCommand command)
	{
		if (item != null)
		{
			yield return item;
			// The children query needs the item's key path, not its bare key. Only the first path
			// is used, so an element reachable under several paths is expanded under one of them.
			// The shared command object is mutated on each recursion step.
			TreeController.PathsResponse pathsResponse = BlazorAppContext.TreeController.GetPathsToRoot(new PathsCommand { Key = item.Key });
			command.Key = pathsResponse.KeyPaths.First();
			IEnumerable<TreeItemVm> children = BlazorAppContext.TreeController.GetData(command);
			if (children != null)
			{
				foreach (TreeItemVm child in children)
				{
					IEnumerable<TreeItemVm> recursiveChildren = GetDescendantsAndSelf(child, command);
					foreach (TreeItemVm recursiveChild in recursiveChildren)
					{
						yield return recursiveChild;
					}
				}
			}
		}
	}

	/// <summary>
	/// Loads children on demand, which makes a tree request for every unloaded node. A node with no
	/// children counts as its own leaf.
	/// </summary>
	private IEnumerable<TreeNodeVm> GetAllLeafs(TreeNodeVm treeNode)
	{
		LoadChildren(treeNode);
		if (treeNode.HasChildren)
		{
			foreach (TreeNodeVm child in treeNode.Children)
			{
				IEnumerable<TreeNodeVm> children = GetAllLeafs(child);
				foreach (TreeNodeVm leaf in children)
				{
					yield return leaf;
				}
			}
		}
		else
		{
			yield return treeNode;
		}
	}

	private TreeHeader GetTreeHeader(Branch branch)
	{
		if (branch == Branch.A)
		{
			return treeHeaderA;
		}
		if (branch == Branch.B)
		{
			return treeHeaderB;
		}
		return null;
	}

	protected override async Task OnAfterRenderAsync(bool firstRender)
	{
		if (firstRender)
		{
			// These subscriptions are added once, on first render. They run from outside the
			// renderer, so each re-render goes through InvokeAsync.
			RefreshService.OnRefreshTreeViewer += OnRefreshHandler;
			RefreshService.OnRefreshAll += OnRefreshHandler;
			RefreshService.OnResetAll += OnResetAllHandler;

			RefreshService.OnSessionStartedLoading += OnSessionStartedLoadingHandler;
			RefreshService.OnSessionFinishedLoading += OnSessionFinishedLoadingHandler;

			BlazorAppContext.LoadService.OnReloadTreeViewer += OnReloadTreeViewerHandler;
			BlazorAppContext.LoadService.OnLoadTreeViewer += OnLoadTreeViewerHandler;

			areDetailsShown = BlazorAppContext.SettingsService.Get<bool>("areModelDetailsShown");
			await InvokeAsync(StateHasChanged);
		}

		// Scrolling is deferred until after render so the target node's DOM element exists. The
		// selector is cleared afterwards so the scroll happens only once per request.
		if (scrollIntoViewSelector is not null)
		{
			try
			{
				await JS.InvokeVoidAsync("AlraNex.Helper.scrollIntoView", scrollIntoViewSelector, "#tree_viewer_container .wrapper");
			}
			catch (Exception exception)
			{
				logger.LogWarning(exception, exception.Message);
			}
			scrollIntoViewSelector = null;
		}

		try
		{
			await JS.InvokeVoidAsync("AlraNex.Helper.refreshTreeScrollbars");
		}
		catch (Exception exception)
		{
			logger.LogWarning(exception, exception.Message);
		}

		await base.OnAfterRenderAsync(firstRender);
	}

	private async void OnRefreshHandler(object sender, EventArgs args)
	{
		await InvokeAsync(StateHasChanged);
	}

	private async void OnResetAllHandler(object sender, EventArgs args)
	{
		await InvokeAsync(Reset);
	}

	private async void OnSessionStartedLoadingHandler(object sender, EventArgs args)
	{
		HierarchicalData = Enumerable.Empty<TreeNodeVm>();
		ExpandedItems = Enumerable.Empty<TreeNodeVm>();
		SelectedItems = Enumerable.Empty<TreeNodeVm>();
		await OnDataHasChanged();
	}

	// In compare mode, when a session finishes loading, every top-level element in branch
	// A is taken into branch B. This only happens when the B header has been rendered,
	// meaning the two-column layout is active.
	private void OnSessionFinishedLoadingHandler(object sender, EventArgs args)
	{
		IAlraNexSession session = BlazorAppContext.Context.GetActiveSessionContext();
		if (session != null && session.Mode == StartupMode.Compare && treeHeaderB != null)
		{
			IEnumerable<TreeItemVm> childrenA = GetData(Branch.A);
			foreach (TreeItemVm child in childrenA)
			{
				treeHeaderB.TakeSubtree(Branch.B, child.Key);
			}
		}
	}

	private void OnReloadTreeViewerHandler(object sender, EventArgs args)
	{
		Reload();
	}

	private async void OnLoadTreeViewerHandler(object sender, (string Key, bool) args)
	{
		await ExpandTreeTo(args.Key, scrollIntoView: args.Item2);
	}

	private bool areDetailsShown;
	private TreeHeader treeHeaderA;
	private TreeHeader treeHeaderB;
	private const int MaxExpandableNodesAtOnce = 100;

	private void ToggleFileDetails()
	{
		areDetailsShown = !areDetailsShown;
		BlazorAppContext.SettingsService.Put("areModelDetailsShown", areDetailsShown);
	}

	private async Task Reset()
	{
		await InvokeAsync(StateHasChanged);
	}

	private async Task ExpandTreeTo(string guid, bool scrollIntoView = true, string keyPath = null)
	{
		// Fast path: the requested element is already selected and no explicit path was given, so
		// only its ancestors need expanding.
		if (keyPath is null && BlazorAppContext.Selected.HasTreeNode() && BlazorAppContext.Selected.TreeNode.Id == guid)
		{
			TreeNodeVm node = BlazorAppContext.Selected.TreeNode;
			if (scrollIntoView)
			{
				ScrollIntoView(node);
			}
			while (node is not null)
			{
				ExpandNode(node);
				node = node.Parent;
			}
			await OnDataHasChanged();
		}
		else
		{
			bool valid = !string.IsNullOrWhiteSpace(keyPath);
			if (!valid)
			{
				TreeController.PathsResponse pathsResponse = BlazorAppContext.TreeController.GetPathsToRoot(new PathsCommand { Key = guid });
				if (pathsResponse.KeyPaths != null)
				{
					keyPath = pathsResponse.KeyPaths.FirstOrDefault();
					valid = pathsResponse.KeyPaths.Any() ;
				}
			}
			if (valid)
			{
				if (!string.IsNullOrWhiteSpace(keyPath))
				{
					// Key paths may carry a leading slash. Stripping it prevents an empty first
					// key that would match no root node.
					if (keyPath.StartsWith("/"))
					{
						keyPath = keyPath[1..];
					}
					TreeNodeVm current = null;
					string[] keys = keyPath.Split('/');
					for (int i = 0; i < keys.Length; i++)
					{
						string key = keys[i];
						IEnumerable<object> nodes = current != null ? current.Children : HierarchicalData;
						// If a segment is not found, current becomes null, and the next segment is
						// then searched among the roots again.
						current = nodes?.Select(node => (TreeNodeVm)node).Where(node => node.Id == key).FirstOrDefault();
						if (current != null)
						{
							LoadChildren(current);
							ExpandNode(current);
						}
					}
					if (current != null)
					{
						SelectedItems = new[] { current }.AsEnumerable();
						BlazorAppContext.Selected.TreeNode = current;
						ScrollIntoView(current);
						await OnDataHasChanged();
						RefreshService.RefreshMenu();
					}
				}
			}
			else
			{
				SelectedItems = Enumerable.Empty<TreeNodeVm>();
				BlazorAppContext.Selected.TreeNode = null;
				await InvokeAsync(StateHasChanged);
			}
		}
	}

	private void ScrollIntoView(TreeNodeVm node)
	{
		if (node != null)
		{
			// The id is made into a valid CSS token to match the data-selector attribute written
			// by the item template.
			scrollIntoViewSelector = $@"li .fancytree-node[data-selector='{AlraNex.DiffAndMerge.Implementation.Utils.PropertiesUtil.AsValidCssClass(node.Id)}']";
		}
	}

	/// <summary>
	/// adds the node to the ExpandedItems list
	/// </summary>
	private void ExpandNode(TreeNodeVm node)
	{
		if (!IsExpanded(node))
		{
			ExpandedItems = ExpandedItems.Append(node);
		}
		node.Expanded = true;
	}

	/// <summary>
	/// removes the node from the ExpandedItems list
	/// </summary>
	private void CollapseNode(TreeNodeVm node)
	{
		if (IsExpanded(node))
		{
			ExpandedItems = ExpandedItems.Where(item => item != node);
		}
		node.Expanded = false;
	}

	private async Task Reload()
	{
		try
		{
			HierarchicalData = new ConcurrentQueue<TreeNodeVm>();
			ExpandedItems = Enumerable.Empty<TreeNodeVm>();
			SelectedItems = new List<TreeNodeVm>();
			TreeNodeVm selected = BlazorAppContext.Selected.TreeNode;
			IEnumerable<TreeItemVm> childrenA = GetData(Branch.A);
			IEnumerable<TreeItemVm> childrenB = GetData(Branch.B);
			IEnumerable<TreeItemVm> childrenM = GetData(Branch.Merged);
			if (childrenA.Any())
			{
				// Nodes are built by index, assuming the A, B and M lists are the same length and
				// aligned by position. A shorter B or M list makes ElementAt throw, and that
				// exception is only logged.
				for (int i = childrenA.Count() - 1; i >= 0; i--)
				{
					TreeNodeVm node = new TreeNodeVm(null);
					node.SetItem(Branch.A, childrenA.ElementAt(i));
					node.SetItem(Branch.B, childrenB.ElementAt(i));
					node.SetItem(Branch.Merged, childrenM.ElementAt(i));
					HierarchicalData = HierarchicalData.Append(node);
				}
			}
			if (selected != null)
			{
				// The selection is cleared first so ExpandTreeTo skips its fast path, which would
				// otherwise point at a node from the discarded tree, and instead resolves the
				// element in the new tree.
				BlazorAppContext.Selected.TreeNode = null;
				await ExpandTreeTo(selected.Id);
			}
			await InvokeAsync(StateHasChanged);
			await OnDataHasChanged();
		}
		catch (Exception exception)
		{
			logger.LogWarning(exception, exception.Message);
		}
	}

	private IEnumerable<TreeItemVm> GetData(Branch branch)
	{
		var command = new TreePostCommand
		{
			Branch = branch,
			ElementsQuery = BlazorAppContext.ImpactedElements.FilterQuery,
			DiagramsQuery = BlazorAppContext.ImpactedDiagrams.FilterQuery
		};
		return BlazorAppContext.TreeController.GetData(command);
	}

	private async Task TakeOverElement(TreeItemVm item, Branch branch)
	{
		var command = new ClientPostCommand()
		{
			Branch = branch,
			Elements = [item.Key],
			ElementsQuery = BlazorAppContext.ImpactedElements.FilterQuery,
			DiagramsQuery = BlazorAppContext.ImpactedDiagrams.FilterQuery
		};
		BlazorAppContext.MergeController.UseFromBranch(command);
		RefreshService.RefreshPropertyViewer();
		BlazorAppContext.LoadService.ReloadDiagramViewer(Branch.Merged);
		await InvokeAsync(StateHasChanged);
	}

	private void ToggleNode(TreeViewItemClickEventArgs args)
	{
		TreeNodeVm node = (TreeNodeVm)args.Item;
		if (IsExpanded(node))
		{
			CollapseNode(node);
		}
		else
		{
			ExpandNode(node);
		}
	}

	private bool IsExpanded(TreeNodeVm node)
	{
		return node.Expanded;
	}

	private async Task OnExpand(TreeViewExpandEventArgs args, Branch branch)
	{
		TreeNodeVm node = args.Item as TreeNodeVm;
		if (args.Expanded)
		{
			await Expand(node);
		}
		else
		{
			CollapseNode(node);
		}
		await OnDataHasChanged();
	}

	private async Task OnDataHasChanged()
	{
		if (HierarchicalData != null)
		{
			// Wraps the data in a new enumerable instance so the tree view sees a changed Data
			// reference and re-renders.
			HierarchicalData = Enumerable.Empty<TreeNodeVm>().Union(HierarchicalData);
			await InvokeAsync(StateHasChanged);
		}
	}

	private bool LoadChildren(TreeNodeVm current)
	{
		// Children load only once. After that, a non-null Children list, even an empty one, means
		// the children are already loaded, and the method returns false so no re-render is
		// triggered.
		if (current.Children is not null)
		{
			return false;
		}
		TreeController.PathsResponse pathsResponse = BlazorAppContext.TreeController.GetPathsToRoot(new PathsCommand { Key = current.Id });
		var command = new TreePostCommand
		{
			Key = pathsResponse.KeyPaths.First(),
			Branch = Branch.A,
			ElementsQuery = BlazorAppContext.ImpactedElements.FilterQuery,
			DiagramsQuery = BlazorAppContext.ImpactedDiagrams.FilterQuery
		};
		IEnumerable<TreeItemVm> childrenA = BlazorAppContext.TreeController.GetData(command);
		command.Branch = Branch.B;
		IEnumerable<TreeItemVm> childrenB = BlazorAppContext.TreeController.GetData(command);
		command.Branch = Branch.Merged;
		IEnumerable<TreeItemVm> childrenM = BlazorAppContext.TreeController.GetData(command);
		current.Children = new ConcurrentQueue<TreeNodeVm>();
		// The branches are aligned by index, the same as in Reload. Looking up an existing child
		// by Id merges duplicate keys into one node.
		for (int i = 0; i < childrenA.Count(); i++)
		{
			TreeNodeVm child = current.Children.Where(c => c.Id == childrenA.ElementAt(i).Key).FirstOrDefault();
			if (child is null)
			{
				child = new TreeNodeVm(current);
				current.Children.Enqueue(child);
			}
			child.SetItem(Branch.A, childrenA.ElementAt(i));
			child.SetItem(Branch.B, childrenB.ElementAt(i));
			child.SetItem(Branch.Merged, childrenM.ElementAt(i));
		}
		return true;
	}

	private async Task OnSelect(IEnumerable<object> items, bool scrollIntoView = true)
	{
		object firstItem = items.FirstOrDefault();
		if (firstItem is TreeNodeVm selectedTreeNode)
		{
			SelectedItems = items;
			BlazorAppContext.Selected.TreeNode = selectedTreeNode;
			await InvokeAsync(StateHasChanged);
			// Expansion and viewer loading run off the render thread so that selecting a node
			// stays responsive.
			await Task.Run(async () =>
			{
				await Expand(selectedTreeNode);
				BlazorAppContext.LoadService.LoadImpacted(selectedTreeNode.Id);
				BlazorAppContext.LoadService.LoadDiagramViewer(selectedTreeNode.Id);
				BlazorAppContext.LoadService.LoadPropertyViewer(selectedTreeNode.Id);
				if (selectedTreeNode.Item[Branch.A].IsDiagram)
				{
					BlazorAppContext.Selected.ImpactedDiagram = selectedTreeNode.Id;
					BlazorAppContext.LoadService.LoadDiagramViewer(selectedTreeNode.Id);
				}
				RefreshService.RefreshMenu();
				RefreshService.RefreshImpactedElements();
				RefreshService.RefreshImpactedDiagrams();
				RefreshService.RefreshDiagramViewer();
				BlazorAppContext.DiagramService.Highlight(selectedTreeNode.Id);
			});
		}
	}

	private async Task Expand(TreeNodeVm node)
	{
		if (node != null)
		{
			ExpandNode(node);
			if (LoadChildren(node))
			{
				await OnDataHasChanged();
			}
		}
	}

	private bool IsMergeMode()
	{
		return Session != null && Session.UIConfiguration != null && Session.UIConfiguration.Perspective == PerspectiveEnum.Merge;
	}

	private IAlraNexSession Session => BlazorAppContext.Context.SessionFileManager.GetActiveSessionContext();

	private async Task JumpToMoved(Branch branch, TreeNodeVm node)
	{
		string currentKeyPath = node.GetKeyPath();
		TreeController.PathsResponse pathsResponse = BlazorAppContext.TreeController.GetPathsToRoot(new PathsCommand { Key = node.Id });
		Dictionary<Branch, string> keyPathsByBranch = pathsResponse.KeyPathsByBranch;
		List<string> keyPaths = new();
		foreach (KeyValuePair<Branch, string> entry in keyPathsByBranch)
		{
			string keyPath = entry.Value;
			if (!keyPaths.Contains(keyPath))
			{
				keyPaths.Add(keyPath);
			}
		}
		int keyPathIndex = keyPaths.IndexOf(currentKeyPath);
		// Cycles to the next distinct key path across branches, wrapping to the first. If the
		// current path is not found, IndexOf gives -1, so the jump goes to index 0. If there are
		// no paths, the modulo by zero throws.
		keyPathIndex = (keyPathIndex + 1) % keyPaths.Count;
		if (keyPathIndex >= 0)
		{
			string keyPath = keyPaths[keyPathIndex];
			await ExpandTreeTo(node.Id, keyPath: keyPath);
		}
	}

	private string GetColumnClass()
	{
		if (BlazorAppContext.Context.ShowOnlyBranchA)
		{
			return "one-column";
		}
		if (!IsMergeMode())
		{
			return "two-columns";
		}
		return "three-columns";
	}

	/// <summary>
	/// An override on the item or on any of its ancestors locks the element, so children of an
	/// overridden element cannot be taken either.
	/// </summary>
	private bool HasMergeDecisionOverrideFromStartupArgument(TreeItemVm item)
	{
		TreeItemVm currentItem = item;
		while (currentItem is not null)
		{
			if (Session is not null && Session.MergeDecisionOverrides is not null)
			{
				if (Session.MergeDecisionOverrides.Where(mdo => mdo.Key.Id == currentItem.Key).Any())
				{
					return true;
				}
			}
			currentItem = currentItem.Parent;
		}
		return false;
	}
	void IDisposable.Dispose()
	{
		RefreshService.OnRefreshTreeViewer -= OnRefreshHandler;
		RefreshService.OnRefreshAll -= OnRefreshHandler;
		RefreshService.OnResetAll -= OnResetAllHandler;
		RefreshService.OnSessionStartedLoading -= OnSessionStartedLoadingHandler;
		RefreshService.OnSessionFinishedLoading -= OnSessionFinishedLoadingHandler;
		BlazorAppContext.LoadService.OnReloadTreeViewer -= OnReloadTreeViewerHandler;
		BlazorAppContext.LoadService.OnLoadTreeViewer -= OnLoadTreeViewerHandler;
		branches= null;
		scrollIntoViewSelector = null;
		treeHeaderA = null;
		treeHeaderB= null;
		HierarchicalData = null;
		ExpandedItems = null;
		SelectedItems = null;
		branches = null;
	}


	private ImpactedService ImpactedService => BlazorAppContext.ImpactedService;
	private RefreshService RefreshService => BlazorAppContext.RefreshService;

	public async Task MarkAsReviewed(bool reviewed, string guid)
	{
		try
		{
			await ImpactedService.MarkAsReviewed(reviewed, guid);
		}
		catch (Exception exception)
		{
			logger.LogWarning(exception.Message);
		}
	}

	private bool HasReviewComments(string guid)
	{
		return Session is not null && Session.HasElementAnyReviewComments(guid);
	}
}
