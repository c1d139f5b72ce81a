using HtmlAgilityPack;
using AlraNex.Connect.Common.ApiConnector.Contracts;
using AlraNex.Connect.Common.Net;
using AlraNex.Connect.Polarion.Components.Documents;
using AlraNex.Connect.Polarion.Components.RestApi;
using AlraNex.Connect.Polarion.Components.RestApi.Contract;
using AlraNex.Connect.Polarion.Components.RestApi.Documents;
using AlraNex.Connect.Polarion.Components.RestApi.Model;
#if OTHER_VERSION // namespace exists nowhere
using AlraNex.Connect.Polarion.Components.RestApi.Model.Document;
#endif
using static AlraNex.Connect.Polarion.Components.RestApi.Model.Document;
using AlraNex.Connect.Polarion.WeltaTro.Adapter.ApiConnector.Models;
using AlraNex.Connect.Polarion.WeltaTro.Adapter.ApiConnector.Sort;
using MelteBex.WeltaTro.Contracts.Adapters;
using NLog;
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace AlraNex.Connect.Polarion.WeltaTro.Adapter.ApiConnector.Document
{
    /// <summary>
    /// Builds the write-side tree of work items under one project root and renders it as the
    /// document's home page HTML, one macro div per item in depth-first order.
    /// </summary>
    public class RestDocumentGenerator
    {
        private const string HeadingKey = "heading";
        private readonly RestPolarionProject rootProject;
        private IRestPolarionSortAndHierarchyService sortAndHierarchyService;
        private IReaderData<string> readerData;
        private RestDocumentHierarchy documentHierarchy;
        private Dictionary<string, RestHierarchyItemWrite> itemsByKey;
        private RestHierarchyItemWrite rootItem;
        private static readonly Logger Log = LogManager.GetCurrentClassLogger();
        public RestDocumentGenerator(RestPolarionProject rootItem, RestDocumentHierarchy documentHierarchy, IRestPolarionSortAndHierarchyService polarionSortAndHierarchyService, IReaderData<string> readerData)
        {
            this.documentHierarchy = documentHierarchy;
            this.readerData = readerData;
            sortAndHierarchyService = polarionSortAndHierarchyService;
            rootProject = rootItem;
            itemsByKey = new Dictionary<string, RestHierarchyItemWrite>();
        }
        public RestHierarchyItemWrite RootItem
        {
            get
            {
                return rootItem;
            }
            private set
            {
                rootItem = value;
            }
        }
        public IEnumerable<RestHierarchyItemWrite> AllItems
        {
            get
            {
                return itemsByKey.Values;
            }
        }
        public int ItemCount
        {
            get
            {
                return itemsByKey.Values.Count;
            }
        }
        /// <summary>
        /// Must run before UpdateDocumentContentAsync, which reads RootItem.Children; calling it
        /// twice on one instance throws, because the root key is already in itemsByKey.
        /// </summary>
        public void GenerateHierarchy()
        {
            Log.Info("GenerateHierarchy() - entering...");
            try
            {
                RootItem = new RestHierarchyItemWrite(rootProject);
                itemsByKey.Add(RootItem.Key, RootItem);
                // When the project has a title heading, its children are looked up under the
                // heading's key rather than the root key, so the heading's items become the top
                // level of the tree.
                string topLevelParentKey = RootItem.Key;
                if (rootProject.TitleHeading != null)
                {
                    topLevelParentKey = rootProject.TitleHeading.Key;
                }
                PopulateHierarchyRecursive(RootItem, topLevelParentKey);
            }
            finally
            {
                Log.Info("GenerateHierarchy() - exit.");
            }
        }
        /// <summary>
        /// Rewrites HomePageContent in place: the first h1 (if any) plus a template paragraph, then
        /// every item in tree order, then a closing template paragraph.
        /// </summary>
        public async Task UpdateDocumentContentAsync(bool reuseHeadingTitle)
        {
            Log.Info("UpdateDocument() - entering...");
            try
            {
                // Maps each layout type to the index of its first occurrence; later duplicates
                // still advance the counter. Example: types A, B, A, C give A=0, B=1, C=3.
                Dictionary<string, int> layoutIndexByType = new Dictionary<string, int>();
                int layoutIndex = 0;
                foreach (RenderingLayout renderingLayout in documentHierarchy.Document.Attributes.RenderingLayouts)
                {
                    if (!layoutIndexByType.ContainsKey(renderingLayout.Type))
                    {
                        layoutIndexByType.Add(renderingLayout.Type, layoutIndex);
                    }
                    ++layoutIndex;
                }
                HtmlDocument oldContent = new HtmlDocument();
                oldContent.LoadHtml(documentHierarchy.Document.Attributes.HomePageContent?.Value ?? string.Empty);
                // Only the first h1 of the old content survives; all other existing markup is
                // dropped from the output.
                HtmlNode firstHeading = oldContent.DocumentNode.SelectSingleNode("//h1");
                HtmlDocument newContent = new HtmlDocument();
                if (firstHeading != null)
                {
                    // An h1 that already has an id is kept as it is, so a heading that is already
                    // bound is never rebound.
                    if (reuseHeadingTitle && !firstHeading.Attributes.Contains("id"))
                    {
                        OperationResultItem<KeyWorkItem> operationResultItem = await sortAndHierarchyService.LookupDocumentTitleWorkitemIdAsync(documentHierarchy.Document.Attributes.ModuleName, CancellationToken.None);
                        if (operationResultItem.IsSuccess)
                        {
                            KeyWorkItem titleWorkItemKey = operationResultItem.Item;
                            if (titleWorkItemKey.IsValid)
                            {
                                // The heading text is cleared so the bound work item's macro
                                // supplies the title instead.
                                firstHeading.InnerHtml = string.Empty;
                                firstHeading.Attributes.Add("id", string.Concat("polarion_wiki macro name=module-workitem;params=id=", operationResultItem.Item.ItemId));
                            }
                        }
                    }
                    newContent.DocumentNode.AppendChild(firstHeading);
                    HtmlNode openingTemplate = HtmlNode.CreateNode("<p id=\"polarion_template_0\"></p>");
                    newContent.DocumentNode.AppendChild(openingTemplate);
                }
                foreach (RestHierarchyItemWrite topLevelItem in RootItem.Children)
                {
                    // The lookup result is ignored; itemRead stays null when the key is not found,
                    // which GenerateDocumentPart accepts.
                    documentHierarchy.TryGetItemByKey(topLevelItem.Key, out var itemRead);
                    HtmlNode itemPart = GenerateDocumentPart(layoutIndexByType, topLevelItem, itemRead);
                    newContent.DocumentNode.AppendChild(itemPart);
                    AppendChildNodes(newContent.DocumentNode, topLevelItem, layoutIndexByType);
                }
                HtmlNode closingTemplate = HtmlNode.CreateNode("<p id=\"polarion_template_1\"></p>");
                newContent.DocumentNode.AppendChild(closingTemplate);
                string outerHtml = newContent.DocumentNode.OuterHtml;
                Log.Info("UpdateDocument() - Output:  '" + outerHtml + "'");
                DocumentAttributes documentAttributes = documentHierarchy.Document.Attributes;
                // HomePageContent may be null on a new document; it is created so the output can
                // be stored, and its type defaults to HTML.
                if (documentAttributes.HomePageContent == null)
                {
                    documentAttributes.HomePageContent = new HtmlContent();
                }
                HtmlContent homePageContent = documentHierarchy.Document.Attributes.HomePageContent;
                if (homePageContent.Type == null)
                {
                    homePageContent.Type = HtmlContent.HTML_CONTENT_TYPE;
                }
                documentHierarchy.Document.Attributes.HomePageContent.Value = outerHtml;
            }
            finally
            {
                Log.Info("UpdateDocument() - exit.");
            }
        }
        /// <summary>
        /// Depth-first pre-order walk: each child's div is appended before its own descendants, so
        /// the flat HTML keeps the tree order.
        /// </summary>
        private void AppendChildNodes(HtmlNode documentNode, RestHierarchyItemWrite parent, Dictionary<string, int> layoutMapping)
        {
            Log.Info("AppendChildNodes(" + parent?.Id + ") - entering...");
            ArgumentNullException.ThrowIfNull(documentNode, "documentNode");
            ArgumentNullException.ThrowIfNull(parent, "parent");
            ArgumentNullException.ThrowIfNull(layoutMapping, "layoutMapping");
            try
            {
                foreach (RestHierarchyItemWrite child in parent.Children)
                {
                    documentHierarchy.TryGetItemByKey(child.Key, out var itemRead);
                    HtmlNode htmlNode = GenerateDocumentPart(layoutMapping, child, itemRead);
                    documentNode.AppendChild(htmlNode);
                    AppendChildNodes(documentNode, child, layoutMapping);
                }
            }
            finally
            {
                Log.Info("AppendChildNodes(" + parent.Id + ") - exit.");
            }
        }
        /// <summary>
        /// Recursively attaches sorted children to parent. A key seen before is skipped with a
        /// warning, which also stops cycles from recursing forever.
        /// </summary>
        private void PopulateHierarchyRecursive(RestHierarchyItemWrite parent, string parentKey)
        {
            Log.Info("PopulateHierarchyRecursive(" + parent.Key + ") - entering...");
            ArgumentNullException.ThrowIfNull(parent, "parent");
            // An empty key ends this branch without children rather than throwing.
            if (string.IsNullOrEmpty(parentKey))
            {
                Log.Warn($"PopulateHierarchyRecursive({parent?.Id}, {parent?.Level}) - parentKey is empty or null, ignore.");
                return;
            }
            try
            {
                foreach (RestPolarionItemToSort item in sortAndHierarchyService.GetSortedEAItemsByParentId(parentKey))
                {
                    RestHierarchyItemWrite restHierarchyItemWrite = new RestHierarchyItemWrite(rootProject, item);
                    RestHierarchyItemWrite handledItem;
                    if (!itemsByKey.TryGetValue(restHierarchyItemWrite.Key, out handledItem))
                    {
                        itemsByKey.Add(restHierarchyItemWrite.Key, restHierarchyItemWrite);
                        restHierarchyItemWrite.SetParent(parent);
                        PopulateHierarchyRecursive(restHierarchyItemWrite, restHierarchyItemWrite.Key);
                    }
                    else
                    {
                        Log.Warn($"PopulateHierarchyRecursive({parent.Key}) - childItem with key '{handledItem.Key}' (parent {handledItem.Parent?.Key}) already handled, ignore.");
                    }
                }
            }
            finally
            {
                Log.Info("PopulateHierarchyRecursive(" + parent.Key + ") - exit.");
            }
        }
        /// <summary>
        /// Builds one module-workitem macro div. Example: an item at Level 3 with layout index 2 in
        /// another project gives "id=X|level=2|layout=2|project=P|external=true".
        /// </summary>
        public HtmlNode GenerateDocumentPart(Dictionary<string, int> layoutMapping, RestHierarchyItemWrite item, RestHierarchyItemRead itemRead)
        {
            Log.Info($"GenerateDocumentPart({item.TaskTypeState}, {item.Id}, {(itemRead)?.Id}) - entering...");
            StringBuilder stringBuilder = new StringBuilder("<div id=\"polarion_wiki macro name=module-workitem;params=");
            stringBuilder.AppendFormat("id={0}", item.Id);
            // Direct children of the root have Level 1 and get no level parameter; deeper items
            // are written one lower than their tree depth.
            if (item.Level > 1)
            {
                stringBuilder.AppendFormat("|level={0}", item.Level - 1);
            }
            // Items whose type has no rendering layout get no layout parameter.
            if (layoutMapping.TryGetValue(item.ItemType, out var layoutIndex))
            {
                stringBuilder.AppendFormat("|layout={0}", layoutIndex);
            }
            bool isExternal = false;
            if (item.IsExternalProject)
            {
                isExternal = true;
                // An item from another project always gets the project parameter and is marked
                // external.
                stringBuilder.AppendFormat("|project=" + item.RootProjectId);
            }
            else
            {
                switch (item.TaskTypeState)
                {
                    case TaskType.Unchanged:
                        // A link is marked external only when the read-side item exists and is an
                        // external reference.
                        if (itemRead != null && itemRead.IsExternalReference)
                        {
                            isExternal = true;
                        }
                        break;
                }
            }
            Log.Info($"GenerateDocumentPart({item.TaskTypeState}, {item.Id}, {(itemRead)?.Id}) - set external: {isExternal} (is overwritten: {(item?.IsOverwritten).GetValueOrDefault()}");
            if (isExternal)
            {
                stringBuilder.AppendFormat("|external=true");
            }
            stringBuilder.Append("\"></div>");
            return HtmlNode.CreateNode(stringBuilder.ToString());
        }
    }
}
