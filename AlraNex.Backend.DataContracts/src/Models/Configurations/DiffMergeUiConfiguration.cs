using Newtonsoft.Json;
using System.Runtime.Serialization;
using Newtonsoft.Json.Converters;

namespace AlraNex.Backend.DataContracts.Models.Configurations
{
    /// <summary>
    ///     Defines the behaviour of the UI element
    /// </summary>
    [DataContract]
    public class DiffMergeUiConfiguration
    {
        #region Constructors and Destructors
        /// <summary>
        /// New instances show only changed properties. Every bool flag starts false, and both pane
        /// heights start null until they are set.
        /// </summary>
        public DiffMergeUiConfiguration()
        {
            // Because of this assignment, the enum default ShowAll is never the starting filter
            // for instances made through this constructor.
            this.ShowPropertiesOption = ShowPropertyType.ShowChangedOnly;
        }
        #endregion
        #region Public Properties

        /// <summary>
        ///     if it is on edit conflicts mode
        /// </summary>
        [DataMember(Name = "editConflictsMode")]
        public bool EditConflictsMode { get; set; }


        /// <summary>
        ///     difference mode.
        /// </summary>
        [DataMember(Name = "diffMode")]
        public bool DiffMode { get; set; }

        /// <summary>
        ///     External DiffMode
        /// </summary>
        [DataMember(Name = "externalDiffMode")]
        public bool ExternalDiffMode { get; set; }

        /// <summary>
        /// True if this is a three-way-merge
        /// </summary>
        [DataMember(Name = "isThreeWaySession")]
        public bool IsThreeWaySession { get; set; }

        /// <summary>
        /// How to filter the properties
        /// </summary>
        [DataMember(Name = "showPropertiesOption")]
        [JsonConverter(typeof(StringEnumConverter))]
        public ShowPropertyType ShowPropertiesOption { get; set; }

        /// <summary>
        ///     Sidebar is collapsed
        /// </summary>
        [DataMember(Name = "sidebarCollapsed")]
        public bool SidebarCollapsed { get; set; }

        /// <summary>
        ///     Diagrams are collapsed
        /// </summary>
        [DataMember(Name = "diagramsCollapsed")]
        public bool DiagramsCollapsed { get; set; }

        /// <summary>
        ///     How hieigh is the element list
        /// </summary>
        [DataMember(Name = "elementListHeight")]
        public string ElementListHeight { get; set; }


        /// <summary>
        ///     Height of the diagram pane
        /// </summary>
        [DataMember(Name = "diagramPanelHeight")]
        public string DiagramPaneHeight { get; set; }

        /// <summary>
        ///     Fix the Output pane, so it is hidden.
        /// </summary>
        [DataMember(Name = "outputFixed")]
        public bool OutputFixed { get; set; }

        /// <summary>
        ///     Allow the reports button
        /// </summary>
        [DataMember(Name = "enableMenuButtonChangeReport")]
        public bool EnableMenuButtonChangeReport { get; set; }


        /// <summary>
        /// When true, the UI offers starting a new session.
        /// </summary>
        [DataMember(Name = "allowNewSession")]
        public bool AllowNewSession { get; set; }

        /// <summary>
        /// When true, the UI offers saving the current session.
        /// </summary>
        [DataMember(Name = "allowSessionSave")]
        public bool AllowSessionSave { get; set; }

        /// <summary>
        /// Allows to switch between Diff and Merge Mode
        /// </summary>
        [DataMember(Name = "allowSwitchBetweenDiffAndMergeMode")]
        public bool AllowSwitchBetweenDiffAndMergeMode { get; set; }

        /// <summary>
        /// contains a string with the current edition
        /// </summary>
        [DataMember(Name = "currentEdition")]
        public string CurrentEdition { get; set; }

        /// <summary>
        /// used to hide the update information
        /// </summary>
        [DataMember(Name = "hideUpdateInfo")]
        public bool HideUpdateInfo { get; set; }

        #endregion

        #region Enums

        /// <summary>
        ///     Click the buttons in the Property table to configure the view
        /// </summary>
        public enum ShowPropertyType
        {
            /// <summary>
            ///     Show everyhting
            /// </summary>
            ShowAll,

            /// <summary>
            ///     Only show what is set
            /// </summary>
            ShowSetOnly,

            /// <summary>
            ///     Only show these properties that have changes
            /// </summary>
            ShowChangedOnly
        }

        #endregion
    }
}
