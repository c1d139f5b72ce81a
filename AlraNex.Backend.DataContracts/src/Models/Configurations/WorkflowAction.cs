/*
 * Describes one workflow step: an action on a branch for the element with the given GUID,
 * optionally a named property with a custom value, optionally applied recursively.
 */
using AlraNex.DiffAndMerge.DataContracts.Model;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace AlraNex.Backend.DataContracts.Models.Configurations
{
    /// <summary>
    /// Defines a workflow action/step (e.g. select)
    /// </summary>
    public class WorkflowAction
    {
        /// <summary>
        /// Json.NET writes and reads the enum by its member name rather than its number.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        [DataMember(Name = "action")]
        public ActionEnum Action { get; set; }

        /// <summary>
        /// Like Action, the branch travels as its name in JSON.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        [DataMember(Name = "branch")]
        public Branch Branch { get; set; }

        [DataMember(Name = "elementGuid")]
        public string ElementGuid { get; set; }

        [DataMember(Name = "propertyName")]
        public string PropertyName { get; set; }

        [DataMember(Name = "propertyCustomValue")]
        public string PropertyCustomValue { get; set; }

        /// <summary>
        /// Stays false unless the payload sets it.
        /// </summary>
        [DataMember(Name = "actionIsRecursive")]
        public bool ActionIsRecursive { get; set; } = false;
    }
}
