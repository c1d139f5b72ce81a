/*
 * Turns the flat, ordered list of document parts returned by the REST API into a tree of hierarchy
 * items, one per work item or heading. RestDocumentHierarchy.Parse walks the parts in order and
 * lets each new RestHierarchyItemRead derive its level from the last kept item. It then picks a
 * parent by comparing heading levels and full levels, and records the item in its lists and its
 * key lookup. Every item built by one hierarchy shares that hierarchy's virtual level stack and
 * its map from HTML level to virtual level, so items must be extracted in document order, and each
 * extraction changes the state the next one sees. Deleted work items and revision key sets can be
 * added separately, and the tree can be printed as indented text.
 */
using System.Diagnostics;
using System.Text;
using System.Text.RegularExpressions;

using HtmlAgilityPack;

using AlraNex.Connect.Polarion.Components.Documents;
using AlraNex.Connect.Polarion.Components.RestApi.Contract;
using AlraNex.Connect.Polarion.Components.RestApi.Model;

namespace AlraNex.Connect.Polarion.Components.RestApi.Documents;

/// <summary>
/// Owns the items of one document tree and the mutable state their level calculation shares. Parse
/// appends to the lists and reuses the shared stack and map, so a second call continues from the
/// state the first call left.
/// </summary>
public class RestDocumentHierarchy
{
    /// <summary>
    /// Values compared against DocumentPartType, which ExtractData fills from the part's type
    /// attribute.
    /// </summary>
    private const string DOCUMENT_PART_TYPE_HEADING = "Heading";
    private const string DOCUMENT_PART_TYPE_WORKITEM = "Workitem";

    protected readonly IDocumentConfiguration _documentConfiguration;
    protected readonly string _projectId;

    /// <summary>
    /// _allItems keeps parse order, _topNodes holds the roots of the tree, and _itemsByKey maps a
    /// work item key without revision to the first item added for it.
    /// </summary>
    private List<RestHierarchyItemRead> _allItems;
    private List<RestHierarchyItemRead> _topNodes;
    private Dictionary<KeyWorkItem, RestHierarchyItemRead> _itemsByKey;

    private readonly Document _document;

    /// <summary>
    /// Shared by reference with every item this instance creates: the map from an HTML heading
    /// level to the virtual level last assigned to it, and the stack of open virtual levels.
    /// </summary>
    private Dictionary<int, int> _htmlHierarchyLevel;
    private Stack<int> _hierarchyStack;

    /// <summary>
    /// Document keys plus recycle bin keys, filled by SetKeys.
    /// </summary>
    private HashSet<KeyRevision<KeyWorkItem>> _allKeys;
    private HashSet<KeyRevision<KeyWorkItem>> _keysInRecycleBin;

    /// <summary>
    /// Document stays null when this constructor is used.
    /// </summary>
    public RestDocumentHierarchy(string projectId, IDocumentConfiguration documentConfiguration)
    {
        _documentConfiguration = documentConfiguration;
        _projectId = projectId;
        _allItems = new List<RestHierarchyItemRead>();
        _topNodes = new List<RestHierarchyItemRead>();

        _itemsByKey = new();
        _htmlHierarchyLevel = new();
        _hierarchyStack = new();

        _allKeys = new();
        _keysInRecycleBin = new();
    }

    public RestDocumentHierarchy(string projectId, IDocumentConfiguration documentConfiguration, Document document)
    : this(projectId, documentConfiguration) => _document = document;

    public RestHierarchyItemRead FirstHeadingNode { get; protected set; }
    public IReadOnlyList<RestHierarchyItemRead> TopNodes => _topNodes;
    public IReadOnlyList<RestHierarchyItemRead> AllItems => _allItems;
    public IReadOnlyDictionary<KeyWorkItem, RestHierarchyItemRead> ItemsByKey => _itemsByKey;
    public Document Document => _document;

    /// <summary>
    /// Replaces both key sets. AllKeys becomes the union, so a key present in both inputs appears
    /// once, while BinKeys keeps only the recycle bin keys.
    /// </summary>
    public void SetKeys(
        IEnumerable<KeyRevision<KeyWorkItem>> documentKeys,
        IEnumerable<KeyRevision<KeyWorkItem>> recycleBinKeys)
    {
        _allKeys = new(documentKeys);

        _keysInRecycleBin = new(recycleBinKeys);
        _allKeys.UnionWith(_keysInRecycleBin);
    }

    public HashSet<KeyRevision<KeyWorkItem>> AllKeys => _allKeys;
    public HashSet<KeyRevision<KeyWorkItem>> BinKeys => _keysInRecycleBin;

    /// <summary>
    /// Adds a work item that is no longer in the document. It has no previous item and no parent,
    /// is not a top node, and is flagged IsDeleted. AddToLists uses TryAdd, so if the key was
    /// already added by Parse, ItemsByKey keeps the existing item, though the deleted item still
    /// goes into AllItems.
    /// </summary>
    public void AddDeletedItem(WorkItem workItem)
    {
        RestHierarchyItemRead restHierarchyItem = new RestHierarchyItemRead(_projectId, null, _hierarchyStack, _htmlHierarchyLevel)
        {
                Id = workItem.Attributes.Id,
                Revision = workItem.Revision,
                KeyWithRevision = KeyRevision<KeyWorkItem>.CreateWithRevision(workItem.Key, workItem.Revision),
                IsDeleted = true
        };

        restHierarchyItem.SetWorkItem(workItem);

        this.AddToLists(restHierarchyItem);

    }

    /// <summary>
    /// Builds the tree in one pass. A null collection throws, and an empty one changes nothing.
    /// lastHierarchyItem is the last kept item and becomes the next item's previous item.
    /// lastHierarchyNode is the last heading. lastHierarchyItemByHtmlLevel holds the latest heading
    /// per child level, with the title heading stored under 0.
    /// </summary>
    public void Parse(IReadOnlyCollection<DocumentParts> documentParts)
    {
        ArgumentNullException.ThrowIfNull(documentParts);

        if (documentParts.Count == 0)
        {
            return;
        }

        int nodePosition = 0;
        IHierarchyItem<WorkItem> lastHierarchyItem = null;

        RestHierarchyItemRead lastTitleHeadingNode = null;
        RestHierarchyItemRead lastHierarchyNode = null;
        Dictionary<int, RestHierarchyItemRead> lastHierarchyItemByHtmlLevel = new Dictionary<int, RestHierarchyItemRead>();

        foreach (DocumentParts documentPart in documentParts)
        {
            // The item is extracted before the skip checks, so an external reference with a work
            // item relationship can still move the shared level stack and map even though it is
            // then skipped.
            RestHierarchyItemRead restHierarchyItem = new RestHierarchyItemRead(_projectId, lastHierarchyItem, _hierarchyStack, _htmlHierarchyLevel);

            restHierarchyItem.ExtractData(documentPart);

            if (!_documentConfiguration.LoadReferencedItems && restHierarchyItem.IsExternalReference)
            {
                continue;
            }

            // Parts without a work item relationship get no Id in ExtractData and are dropped
            // here.
            if (String.IsNullOrEmpty(restHierarchyItem.Id))
            {
                continue;
            }

            if (!restHierarchyItem.IsDivNode && !restHierarchyItem.IsHierarchyNode)
            {
                continue;
            }

            /* Only use title heading (level 1) as the child of the document */
            if (restHierarchyItem.DocumentPartType == DOCUMENT_PART_TYPE_HEADING && restHierarchyItem.HtmlHierarchyLevel == 1)
            {
                // A level-1 heading starts a new top-level section. The first one is remembered as
                // FirstHeadingNode, and each one becomes a top node. Clearing lastHierarchyItem
                // skips the parent selection below, so the heading stays without a parent.
                FirstHeadingNode ??= restHierarchyItem;
                lastTitleHeadingNode = restHierarchyItem;
                lastHierarchyItemByHtmlLevel[0] = restHierarchyItem;

                lastHierarchyNode = restHierarchyItem;
                lastHierarchyItem = null;

                _topNodes.Add(restHierarchyItem);
            }
            nodePosition++;

            // Parent selection runs only when an earlier kept item exists and the current item is
            // not a title heading.
            if (lastHierarchyItem != null)
            {

                // A heading that directly follows a work item paragraph is placed by its HTML
                // heading level rather than by FullLevel.
                if ((restHierarchyItem.DocumentPartType == DOCUMENT_PART_TYPE_HEADING) &&
                    lastHierarchyItem.DocumentPartType == DOCUMENT_PART_TYPE_WORKITEM)
                {
                    /* Double hierarchy heading level, e.g. h2 h3:
                     *  <h2>
                     *   <span class="spanHint">
                     *       <strong>4.1 Functions</strong>
                     *   </span>
                     *  </h2>
                     *  <h3>
                     *   <strong>
                     *       Communicating with AUTOSAR System
                     *  </strong>
                     * </h3>
                     */
                    if (lastHierarchyNode != null && restHierarchyItem.HtmlHierarchyLevel <= lastHierarchyNode.HtmlHierarchyLevel
                        && lastHierarchyItemByHtmlLevel.TryGetValue(lastHierarchyNode.ChildLevel - 1, out RestHierarchyItemRead parentNode))
                    {
                        /* New headline for previous workitem paragraph */
                        if (restHierarchyItem.HtmlHierarchyLevel < lastHierarchyItem.GetLastHtmlHierarchyLevel(false))
                        {
                            // The new heading is shallower than the nearest heading before it, so
                            // it climbs one more step: it takes the parent of the looked-up
                            // heading, or the last title heading if that heading has no parent.
                            if ((parentNode.Parent ?? lastTitleHeadingNode) is { } parentItem)
                            {
                                restHierarchyItem.SetParent(parentItem);
                            }
                        }
                        else
                        {
                            // Otherwise the heading is attached under the heading recorded at the
                            // last heading's child level minus one.
                            restHierarchyItem.SetParent(parentNode);
                        }

                    }
                    else if (lastHierarchyNode != null)
                    {
                        // The heading is deeper than the last heading, or nothing is recorded one
                        // child level up, so it is nested under the last heading.
                        restHierarchyItem.SetParent(lastHierarchyNode);
                    }
                }
                else
                if (restHierarchyItem.FullLevel > lastHierarchyItem.FullLevel)
                {
                    /* nested hierarchy */
                    restHierarchyItem.SetParent(lastHierarchyItem);
                }
                else if (restHierarchyItem.FullLevel == lastHierarchyItem.FullLevel)
                {
                    // Same FullLevel makes the item a sibling of the previous one. If the previous
                    // item is a root, only the case where its Postition is 1 and its FullLevel is
                    // 0 ties the new item to the first title heading. Other roots leave the parent
                    // to SetLastTitleNodeAsParent.
                    if (lastHierarchyItem.Parent != null)
                    {
                        restHierarchyItem.SetParent(lastHierarchyItem.Parent);
                    }
                    else
                    {
                        if (lastHierarchyItem.Parent == null && lastHierarchyItem.Postition == 1
                                                            && lastHierarchyItem.FullLevel == 0
                                                            && FirstHeadingNode != null)
                        {
                            restHierarchyItem.SetParent(FirstHeadingNode);
                        }
                    }
                }
                else if (restHierarchyItem.FullLevel < lastHierarchyItem.FullLevel)
                {
                    /* new root or new sub root */
                    while (restHierarchyItem.FullLevel <= lastHierarchyItem.FullLevel && lastHierarchyItem.Parent != null)
                    {
                        // Walks up from the previous item through its parents until it reaches an
                        // ancestor with a smaller FullLevel, or a root. Example: previous
                        // FullLevel 3 with ancestors at 2 and 1, and current FullLevel 2. The walk
                        // stops at the ancestor at 1, which becomes the parent.
                        lastHierarchyItem = lastHierarchyItem.Parent;
                    }

                    // If the walk ends at a root that is not shallower, the item is left without a
                    // parent here.
                    if (lastHierarchyItem.FullLevel < restHierarchyItem.FullLevel)
                    {
                        restHierarchyItem.SetParent(lastHierarchyItem);
                    }
                }
                else
                {
                    restHierarchyItem.SetParent(lastHierarchyItem);
                }

                // Any item still without a parent falls under the most recent title heading, so a
                // title heading collects everything up to the next one.
                SetLastTitleNodeAsParent(restHierarchyItem, lastTitleHeadingNode);
            }

            lastHierarchyItem = restHierarchyItem;

            // Non-title headings become the reference for later headings that follow a work item,
            // indexed by their child level.
            if (restHierarchyItem.DocumentPartType == DOCUMENT_PART_TYPE_HEADING && restHierarchyItem.HtmlHierarchyLevel != 1)
            {
                lastHierarchyItemByHtmlLevel[restHierarchyItem.ChildLevel] = restHierarchyItem;
                lastHierarchyNode = restHierarchyItem;
            }

            // Until the first heading of any level is kept, work items are roots of the document.
            if (lastHierarchyNode == null)
            {
                if (restHierarchyItem.DocumentPartType == DOCUMENT_PART_TYPE_WORKITEM)
                {
                    _topNodes.Add(restHierarchyItem);
                }
            }

            this.AddToLists(restHierarchyItem);
        }

        // When no roots were found, the shallowest HTML heading level present defines them, and
        // items below 0 are excluded from the minimum. Example: headings at levels 2 and 3 make
        // every level-2 heading a root.
        if (!_topNodes.Any() && AllItems.Any())
        {
            int minLevel = AllItems.Where(i => i.HtmlHierarchyLevel >= 0).Min(i => i.HtmlHierarchyLevel);

            _topNodes.AddRange(AllItems.Where(i => i.HtmlHierarchyLevel == minLevel));
        }
    }

    /// <summary>
    /// Hooks an orphan under the last title heading, but skips it when the item has the same Id as
    /// that title heading.
    /// </summary>
    private static void SetLastTitleNodeAsParent(RestHierarchyItemRead hierarchyItem, RestHierarchyItemRead lastTitleNode)
    {

        if (hierarchyItem.Parent == null &&
            !(lastTitleNode is null) && (hierarchyItem.Id != lastTitleNode.Id))
        {
            hierarchyItem.SetParent(lastTitleNode);
        }
    }

    /// <summary>
    /// AllItems keeps every item, duplicates included, while ItemsByKey keeps the first item for
    /// each key without revision.
    /// </summary>
    private void AddToLists(RestHierarchyItemRead hierarchyItem)
    {
        _allItems.Add(hierarchyItem);
        _itemsByKey.TryAdd(hierarchyItem.KeyWithRevision.Key, hierarchyItem);
    }

    /// <summary>
    /// An invalid key returns false without a lookup, and item is null in both failing cases.
    /// </summary>
    public bool TryGetItemByKey(KeyWorkItem key, out RestHierarchyItemRead item)
    {
        item = null;

        if (!key.IsValid)
        {
            return false;
        }

        return this.ItemsByKey.TryGetValue(key, out item);
    }

    /// <summary>
    /// Prints each top node, then its subtree depth first, each node before its children. Nodes
    /// below the top with an empty Id are not printed, but their children still are. Trim drops the
    /// final line break.
    /// </summary>
    public string PrintHierachy(bool showDetails = true, bool printHierarchy = true)
    {
        StringBuilder sb = new StringBuilder();

        foreach (RestHierarchyItemRead node in this.TopNodes)
        {
            sb.AppendLine(node.PrintItemInfo(showDetails, printHierarchy));

            foreach (IHierarchyItem<WorkItem> child in node?.Children)
            {
                if (!string.IsNullOrEmpty(child.Id))
                {
                    sb.AppendLine(child.PrintItemInfo(showDetails, printHierarchy));
                }

                PrintHierachy(child.Children, sb, showDetails, printHierarchy);
            }
        }

        return sb.ToString().Trim();
    }

    /// <summary>
    /// Recursive helper that appends each child and then all of its descendants before moving on to
    /// the next sibling.
    /// </summary>
    private void PrintHierachy(IEnumerable<IHierarchyItem<WorkItem>> children, StringBuilder sb, bool showDetails, bool printHierarchy)
    {
        foreach (IHierarchyItem<WorkItem> child in children)
        {
            if (!string.IsNullOrEmpty(child.Id))
            {
                sb.AppendLine(child.PrintItemInfo(showDetails, printHierarchy));
            }

            PrintHierachy(child.Children, sb, showDetails, printHierarchy);
        }
    }

}

/// <summary>
/// One document part turned into a hierarchy item. Besides the HTML heading level, each item gets a
/// virtual Level computed from the shared stack and map, which renumbers headings so that skipped
/// heading levels still produce consecutive levels. Example: h1, then h2, then h4 get the levels 0,
/// 1 and 2.
/// </summary>
[DebuggerDisplay("Id:{Id} (Level: {Level}, HtmlHierarchyLevel: {HtmlHierarchyLevel})")]
public class RestHierarchyItemRead : HierarchyItem<WorkItem, DocumentParts>
{
    /// <summary>
    /// Both references point to the owning hierarchy's collections and are changed by every item's
    /// ExtractData.
    /// </summary>
    private readonly Dictionary<int, int> _virtualLevelsByHtmlHierarchy;
    private readonly Stack<int> _virtualLevelStack;

    /* Information about the hierarchy level of the previous item */
    private int _lastHierarchyLevel = -1;

    /// <summary>
    /// previousParsedItem is the item kept just before this one. The level calculation and
    /// GetLastHtmlHierarchyLevel look back through it.
    /// </summary>
    public RestHierarchyItemRead(string projectId, IHierarchyItem<WorkItem> previousParsedItem,
                                        Stack<int> hierarchyLevelStack, Dictionary<int, int> htmlHierarchyLevels) :
        base(projectId, previousParsedItem)
    {
        _virtualLevelStack = hierarchyLevelStack;
        _virtualLevelsByHtmlHierarchy = htmlHierarchyLevels;
    }

    public KeyRevision<KeyWorkItem> KeyWithRevision { get; internal set; }
    public bool IsDeleted { get; internal set; }
    public int LastHierarchyLevel => _lastHierarchyLevel;

    /// <summary>
    /// Classifies the part as a heading or a div, reads its work item key, and computes Level from
    /// the previous item and the shared stack. Levels are only recomputed for parts with a work
    /// item relationship; other parts keep the previous item's Level and get no Id. A relationship
    /// with an invalid key throws ApiException.
    /// </summary>
    public override void ExtractData(DocumentParts documentPart)
    {
        // Takes the stack top as Level and records it for this heading's HTML level, so a later
        // heading at the same HTML level can pop back to it.
        void UpdateVirtualLevelInfos()
        {
            /*
             * Hierarchy
             * => virtual: 2
             * ->-> externe 2.1
             *    => virtual: 3
             *    ->-> 4.2.1
             *       => virtual: 4
             *       ... etc
             *       -> externe 2.3
             *          => virtual: 6
             *          -> 4.4
             *             => virtual: 7
             */
            _level = _virtualLevelStack.Peek();
            _virtualLevelsByHtmlHierarchy[HtmlHierarchyLevel] = _level;

            /* Update info about last hierarchy stack */
            _lastHierarchyLevel = this.Level;
        }

        // default
        _level = _previousParsedItem?.Level ?? 0;

        // Heading parts get their HTML level, and every other part is treated as a div.
        if (IsHtmlHierarchyNode(documentPart, out int hierarchyLevel))
        {
            IsHierarchyNode = true;
            HtmlHierarchyLevel = hierarchyLevel;

            // Update info about last hierarchy stack
            _lastHierarchyLevel = hierarchyLevel;
        }
        else
        {
            IsDivNode = true;
        }

        this.DocumentPartType = documentPart.Attributes.Type.ToString();

        if (documentPart.Relationships.WorkItem != null &&
            documentPart.Relationships.WorkItem.Data.Type == PolarionTypes.Workitems)
        {

            this.KeyWithRevision = KeyRevision<KeyWorkItem>.CreateWithRevision(documentPart.Relationships.WorkItem.Data);

            if (!this.KeyWithRevision.IsValid)
            {
                throw new ApiException($"DocumentPart Key '{documentPart.Relationships.WorkItem.Data.Id}' is invalid.");
            }

            _isExternal = documentPart.Attributes.External;

            this.Id = this.KeyWithRevision.Key.ItemId;
            _projectId = this.KeyWithRevision.Key.ProjectId;
            // Only divs carry the part's own level attribute as an additional level; headings get
            // 0.
            _additionalLevel = GetAdditionalPartLevel(IsHierarchyNode, documentPart);
            this.Revision = this.KeyWithRevision.Revision;

            // default
            _level = _previousParsedItem?.Level ?? 0;

            if (_previousParsedItem is RestHierarchyItemRead lastParsedItem)
            {
                // A title heading restarts at virtual level 0 without touching the stack.
                if (IsHierarchyNode && HtmlHierarchyLevel == 1)
                {
                    // reset if first hierarchy node
                    _level = 0;
                }
                else
                if (IsHierarchyNode && _previousParsedItem.IsHierarchyNode)
                {
                    // Heading after heading. Example: h1, h2 and h3 are already mapped to 0, 1 and
                    // 2, with stack [0,1,2]. A following h2 is not deeper, so the search below
                    // finds h2 mapped to 1, pops the stack to [0,1] and removes the entries for h2
                    // and h3. UpdateVirtualLevelInfos then gives the new h2 Level 1 and maps h2 to
                    // 1 again.
                    int topVirtualLevel = _virtualLevelStack.Peek();
                    // Deeper heading: reuse the virtual level already mapped to its HTML level,
                    // popping back to it, or open a new level one above the stack top.
                    if (HtmlHierarchyLevel > topVirtualLevel && HtmlHierarchyLevel > lastParsedItem.GetLastHtmlHierarchyLevel(true))
                    {
                        if (_virtualLevelsByHtmlHierarchy.TryGetValue(HtmlHierarchyLevel, out int currentLevel))
                        {
                            // pop to "last" sub hierarchy level
                            while (_virtualLevelStack.Peek() > currentLevel) _virtualLevelStack.Pop();
                        }
                        else
                        {
                            _virtualLevelStack.Push(topVirtualLevel + 1);
                        }
                    }
                    else if (HtmlHierarchyLevel <= topVirtualLevel || HtmlHierarchyLevel < lastParsedItem.GetLastHtmlHierarchyLevel(true))
                    {
                        // Shallower or equal heading: searches upward from its HTML level to the
                        // deepest recorded one for the first mapped level. It pops the stack back
                        // to that virtual level and forgets the mappings from that HTML level down
                        // to the deepest, since those sections are closed.
                        bool isSet = false;
                        int hLevel = HtmlHierarchyLevel;
                        int pLevel = _virtualLevelsByHtmlHierarchy.Keys.Max();

                        while (!isSet && hLevel <= pLevel)
                        {
                            if (_virtualLevelsByHtmlHierarchy.TryGetValue(hLevel++, out int currentLevel))
                            {
                                while (_virtualLevelStack.Peek() > currentLevel) _virtualLevelStack.Pop();

                                isSet = true;

                                /* remove entries from dictionary */
                                for (int i = hLevel - 1; i <= pLevel; i++)
                                {
                                    _virtualLevelsByHtmlHierarchy.Remove(i);
                                }
                            }
                        }
                    }

                    /* update levels & dictionary */
                    UpdateVirtualLevelInfos();
                }
                else
                if (_previousParsedItem.IsHierarchyNode && IsDivNode)
                {
                    // A paragraph right after a heading sits one level below it.
                    _level++;
                }
                else if (IsHierarchyNode && _previousParsedItem.IsDivNode && Level > 0)
                {
                    // Heading after a paragraph whose Level is above 0. If it is deeper than the
                    // stack top and than the last heading before the paragraph, a new level opens.
                    // If it is shallower than that heading, the stack pops back to the level
                    // mapped for this HTML level, else to that heading's level, else by one entry.
                    // In any other case the stack top is kept.
                    int topVirtualLevel = _virtualLevelStack.Peek();
                    if (HtmlHierarchyLevel > topVirtualLevel && HtmlHierarchyLevel > lastParsedItem.GetLastHtmlHierarchyLevel(false))
                    {
                        _virtualLevelStack.Push(topVirtualLevel + 1);
                    }
                    else if (HtmlHierarchyLevel < lastParsedItem.GetLastHtmlHierarchyLevel(false))
                    {
                        int lastLevel = lastParsedItem.GetLastHtmlHierarchyLevel(false);

                        if (_virtualLevelsByHtmlHierarchy.TryGetValue(HtmlHierarchyLevel, out int currentLevel))
                        {
                            // pop to "last" sub hierarchy level
                            while (_virtualLevelStack.Peek() > currentLevel) _virtualLevelStack.Pop();
                        }
                        else if (_virtualLevelsByHtmlHierarchy.TryGetValue(lastLevel, out currentLevel))
                        {
                            // pop to "last" sub hierarchy level
                            while (_virtualLevelStack.Peek() > currentLevel) _virtualLevelStack.Pop();
                        }
                        else
                        {
                            _virtualLevelStack.Pop();
                        }
                    }

                    /* update levels & dictionary */
                    UpdateVirtualLevelInfos();
                }
            }

            if (IsHierarchyNode)
            {
                // A heading that finds an empty stack, such as the first heading of a document,
                // starts it at virtual level 0.
                if (_virtualLevelStack.Count == 0)
                {
                    _virtualLevelStack.Push(0);
                    UpdateVirtualLevelInfos();
                }
            }
        }
    }

    /// <summary>
    /// Detects a heading from the part's HTML content. Content without nodes is not a heading.
    /// Otherwise the class's hierarchy-node pattern is tried on the raw content, with its first
    /// group taken as the level, and then a class attribute on the first node of the form
    /// heading-N, e.g. heading-3 gives 3.
    /// </summary>
    public static bool IsHtmlHierarchyNode(DocumentParts documentPart, out int hierarchyLevel)
    {
        hierarchyLevel = -1;

        /* check content */
        HtmlAgilityPack.HtmlDocument docConfluence = new HtmlAgilityPack.HtmlDocument();
        docConfluence.LoadHtml(documentPart.Attributes.Content);

        if (!docConfluence.DocumentNode.HasChildNodes)
            return false;

        Match match = _regexHierarchyNode.Match(documentPart.Attributes.Content);
        if (match.Success && int.TryParse(match.Groups[1].Value, out hierarchyLevel))
            return true;

        var contentNode = docConfluence.DocumentNode.FirstChild;
        // Only the first top-level node is checked, and its class value must split into exactly
        // two non-empty parts around hyphens, with a numeric second part.
        HtmlAttribute htmlAttribute = contentNode.Attributes.FirstOrDefault(a => a.Name == "class" && a.Value.StartsWith("heading-"));
        if (htmlAttribute != null)
        {
            var heading = htmlAttribute.Value.Split("-", StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
            if (heading.Length == 2 && int.TryParse(heading[1], out hierarchyLevel))
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Non-heading parts without a level attribute yield 0.
    /// </summary>
    public static int GetAdditionalPartLevel(bool isHierarchyNode, DocumentParts documentPart)
    {
        if (!isHierarchyNode)
        {
            return documentPart.Attributes.Level.GetValueOrDefault();
        }

        return 0;
    }


    /// <summary>
    /// Keeps the work item and copies its title and type, using empty strings when the attributes
    /// or the values are missing.
    /// </summary>
    public override void SetWorkItem(WorkItem workitem)
    {
        _workItem = workitem;

        this.PolarionTitle = workitem.Attributes?.Title ?? string.Empty;
        this.PolarionType = workitem.Attributes?.Type ?? string.Empty;
    }

    /// <summary>
    /// Walks back through previously parsed items, not parents, to the nearest heading and returns
    /// its HTML level. With ignoreTitleHeading, headings at level 1 or below are passed over.
    /// Returns -1 when no heading is found. Example: right after a lone h1, it gives 1, or -1 when
    /// ignoring title headings.
    /// </summary>
    public override int GetLastHtmlHierarchyLevel(bool ignoreTitleHeading)
    {
        RestHierarchyItemRead current = this;

        while (current != null)
        {
            if (current.IsHierarchyNode)
            {
                if (ignoreTitleHeading)
                {
                    if (current.HtmlHierarchyLevel > 1)
                    {
                        return current.HtmlHierarchyLevel;
                    }
                }
                else
                {
                    return current.HtmlHierarchyLevel;
                }
            }

            current = (RestHierarchyItemRead)current.PreviousParsedItem;
        }

        return -1;
    }

    /// <summary>
    /// Formats one line: dashes for ChildLevel, then Id and part type, then either HTML and level
    /// details or title and FullLevel, and finally external project, revision and Polarion type.
    /// Example: ChildLevel 2, revision 5, type requirement and printHierarchyLevel false give a
    /// line starting with two dashes and ending with ' (Revision: 5), PolarionType: requirement'.
    /// </summary>
    public override string PrintItemInfo(bool showDetails = true, bool printHierarchyLevel = false)
    {
        List<string> revisionInfos = new List<string>()
        {
            this.IsExternalReference ? "External Project: " + this.ProjectId : string.Empty,
            !string.IsNullOrEmpty(this.Revision) ? "Revision: " + this.Revision : string.Empty,
        };

        string workitemInfos = revisionInfos.Where(d => d.Length > 0).Count() > 0 ?
        $"({string.Join(", ", revisionInfos.Where(d => !string.IsNullOrEmpty(d)))})"
        : "";

        if (!string.IsNullOrEmpty(this.PolarionType))
        {
            workitemInfos += $", PolarionType: {this.PolarionType}";

            if (printHierarchyLevel)
                workitemInfos += $", {(HtmlHierarchyLevel == -1 ? "Div" : $"H{HtmlHierarchyLevel}")}";
        }

        if (workitemInfos.Length > 0)
        {
            workitemInfos = $" {workitemInfos}";
        }

        if (showDetails)
        {
            if (printHierarchyLevel)
            {
                return $"{"".PadRight(this.ChildLevel, '-')}" +
                    $"{this.Id} {this.DocumentPartType} ({(HtmlHierarchyLevel == -1 ? "Div" : $"H{HtmlHierarchyLevel}")}, Level: {this.Level}/{_additionalLevel})" +
                    $"{workitemInfos}";
            }
            else
            {
                return $"{"".PadRight(this.ChildLevel, '-')}" +
                    $"{this.Id} {this.DocumentPartType} (Title: '{this.PolarionTitle}', FullLevel: {this.FullLevel})" +
                    $"{workitemInfos}";
            }
        }
        else
        {
            return $"{"".PadRight(this.ChildLevel, '-')}" +
                $"{this.Id} {this.DocumentPartType}" +
                $"{workitemInfos}";
        }
    }

}
