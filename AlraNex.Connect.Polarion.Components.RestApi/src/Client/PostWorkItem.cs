/*
 * Extends the resource body with a relationships map and records the work item type as the "type"
 * attribute, separate from the resource type.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization;
using AlraNex.Connect.Polarion.Components.RestApi.Contract;
using AlraNex.Connect.Polarion.Components.RestApi.Model;

namespace AlraNex.Connect.Polarion.Components.RestApi.Client
{
    public class PostWorkItem :PostDataItem
    {
        public PostWorkItem(PolarionTypes polarionType, string itemType) : base(polarionType)
        {
            this.Type = polarionType;
            // Attributes uses Add, so setting "type" again later throws.
            this.Attributes.Add("type", itemType);

            this.Relationships = new PostRelationShips();
        }

        [JsonPropertyName("relationships")]
        public PostRelationShips Relationships { get; set; }

        public class PostRelationShips : Dictionary<string, object?>
        {
        }
    }
}
