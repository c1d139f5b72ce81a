/*
 * Holds per-server Polarion options on top of the common version server setting. Workflow is on by
 * default, the start and end action ids are empty, and branching is kept only in memory.
 */
using AlraNex.Connect.Common.Addin.Settings;
using AlraNex.Connect.Common.Authentication;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace AlraNex.Connect.Polarion.Addin.Settings
{
    public class PolarionServerSetting : VersionServerSetting
    {
        /// <summary>
        /// Both attributes are needed so that neither System.Text.Json nor Newtonsoft.Json writes
        /// or reads branching in settings JSON.
        /// </summary>
        [System.Text.Json.Serialization.JsonIgnore]
        [JsonIgnore]
        public bool EnableBranching
        {
            get { return _enableBranching; }
            set { _enableBranching = value; } }

        public bool EnableWorkflow { get; set; } = true;

        public string ActionStartId { get; set; } = string.Empty;
        public string ActionEndId { get; set; } = string.Empty;
        private bool _enableBranching;

        public PolarionServerSetting() { }
    }
}
