/*
 * Reads a work item node's id plus its ea_guid and my_uml_type attributes, using empty strings
 * when the attributes object or either field is absent.
 */
using System.Text.Json.Nodes;
using HtmlAgilityPack;

namespace AlraNex.Connect.Polarion.Components.RestApi.Client
{
    public class WorkItemGuidMapping
    {
        public string Key { get; private set; } = string.Empty;
        public string EaGuid { get; private set; } = string.Empty;
        public string MyUmlType { get; private set; } = string.Empty;

        public WorkItemGuidMapping(JsonObject item)
        {
            this.Key = (string)(item["id"]!);
            this.EaGuid = (string)(item["attributes"]?["ea_guid"] ?? string.Empty);
            this.MyUmlType = (string)(item["attributes"]?["my_uml_type"] ?? string.Empty);
        }
    }
}
