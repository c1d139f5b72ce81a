// Shared connector library AlraNex.Connect.Common (missing from the code, written from its callers):
// helpers the readers and connectors use on items, meta info, HTML text and dates.
using System.Globalization;
using System.Net;
using System.Text;
using AlraNex.Connect.Common.ApiConnector.Contracts;
using HtmlAgilityPack;
using MelteBex.DataModels.WeltaTro.MetaData;
using MelteBex.WeltaTro.Contracts;

namespace AlraNex.Connect.Common.ApiConnector.Extensions
{
    public static class ApiConnectorExtensions
    {
        public const string ORIGINATES_FROM_EA_TAG = "originates_from_ea";
        public const string OBSOLETE_ITEMS_CONTAINER_TAG = "obsolete_items_container";

        /// <summary>Marks whether the server item was created from an EA element.</summary>
        public static void SetOriginatesFromEa(this MetaInfoBuilder metaInfo, bool originatesFromEa) =>
            metaInfo.AddOrUpdateInfoTag(ORIGINATES_FROM_EA_TAG, originatesFromEa.ToString(CultureInfo.InvariantCulture));

        /// <summary>Marks the object that holds the items deleted in EA.</summary>
        public static void SetObsoleteItemsContainer(this MetaInfoBuilder metaInfo, bool isContainer = true) =>
            metaInfo.AddOrUpdateInfoTag(OBSOLETE_ITEMS_CONTAINER_TAG, isContainer.ToString(CultureInfo.InvariantCulture));

        public static bool IsObsoleteItemsContainer(this IReadOnlyMetaInfo metaInfo) =>
            bool.TryParse(metaInfo.GetInfoTag(OBSOLETE_ITEMS_CONTAINER_TAG), out bool value) && value;

        /// <summary>
        /// The first descendant (breadth first, down to the given depth) whose identifier is the
        /// given one; the item itself is not compared.
        /// </summary>
        public static IItem<T>? SearchItemInTree<T>(this IItem<T>? item, Identifier identifier, uint depth = uint.MaxValue)
        {
            if (item == null || identifier == null)
                return null;
            var level = new List<IItem<T>>(item.Children);
            for (uint current = 1; level.Count > 0 && current <= depth; current++)
            {
                IItem<T>? found = level.FirstOrDefault(i => string.Equals(i.Identifier?.Id, identifier.Id, StringComparison.OrdinalIgnoreCase));
                if (found != null)
                    return found;
                level = level.SelectMany(i => i.Children).ToList();
            }
            return null;
        }

        /// <summary>
        /// Plain text of an HTML fragment: paragraphs, divs, list items and breaks become line
        /// breaks, entities are decoded.
        /// </summary>
        public static string HtmlToFormattedText(this string? html)
        {
            if (string.IsNullOrEmpty(html))
                return string.Empty;
            var document = new HtmlDocument();
            document.LoadHtml(html);
            var text = new StringBuilder();
            AppendText(document.DocumentNode, text);
            return text.ToString().Trim('\r', '\n');
        }

        private static void AppendText(HtmlNode node, StringBuilder text)
        {
            foreach (HtmlNode child in node.ChildNodes)
            {
                switch (child.NodeType)
                {
                    case HtmlNodeType.Text:
                        text.Append(WebUtility.HtmlDecode(child.InnerText));
                        break;
                    case HtmlNodeType.Element when child.Name == "br":
                        text.Append(Environment.NewLine);
                        break;
                    case HtmlNodeType.Element:
                        AppendText(child, text);
                        if (child.Name is "p" or "div" or "li" or "tr" or "h1" or "h2" or "h3" or "h4" or "h5" or "h6")
                            text.Append(Environment.NewLine);
                        break;
                }
            }
        }

        /// <summary>A UTC time as ISO 8601 text ("o" format).</summary>
        public static string ToUtcDateTimeString(this DateTime value) => value.ToUniversalTime().ToString("o", CultureInfo.InvariantCulture);

        /// <summary>ISO 8601 text as a UTC time, or null when it is no such text.</summary>
        public static DateTime? ToUtcDateTime(this string? value) =>
            DateTime.TryParse(value, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal, out DateTime result) ? result : null;

        /// <summary>Text in the current culture's date format as a time, or null.</summary>
        public static DateTime? TryConvertToDateTime(this string? value) =>
            DateTime.TryParse(value, CultureInfo.CurrentCulture, DateTimeStyles.None, out DateTime result) ? result : null;
    }
}
