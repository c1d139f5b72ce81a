using AlraNex.DiffAndMerge.DataContracts.Model;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace AlraNex.Backend.DataContracts.Models.ViewModels
{
    /// <summary>
    /// Changes that are introduced by one branch
    /// </summary>
    public interface IChangeVm
    {
        /// <summary>
        /// The original merge entry
        /// </summary>
        [JsonIgnore]
        MergeEntry MergeEntry { get; }

        /// <summary>
        /// The underlying element handled in the change
        /// </summary>
        [DataMember]
        string RepresentedElement { get; }

        /// <summary>
        /// Flag if the element is a diagram
        /// </summary>
        [DataMember]
        bool IsDiagram { get; }

        /// <summary>
        /// Guid of entry
        /// </summary>
        [DataMember]
        string Guid { get; }

        /// <summary>
        /// Flag if the user already reviewed this change
        /// </summary>
        [DataMember]
        bool Reviewed { get; set; }

        /// <summary>
        /// Flag if the entry matches to the current query, to display highlighted entries in the tree hierarchy
        /// </summary>
        [DataMember]
        bool MatchesQuery { get; set; }

        /// <summary>
        /// flag if only graphical changes are done to this element
        /// </summary>
        [DataMember]
        bool OnlyGraphicalChanges { get; }

        /// <summary>
        /// The changed tagged values for branch "a"
        /// </summary>
        [DataMember]
        string ChangedTaggedValuesBranchA { get; }

        /// <summary>
        /// The changed parameters for branch "a"
        /// </summary>
        [DataMember]
        string ChangedParametersBranchA { get; }

        /// <summary>
        /// The changed parameters for branch "b"
        /// </summary>
        [DataMember]
        string ChangedParametersBranchB { get; }

        /// <summary>
        /// The changed properties for branch "a"
        /// </summary>
        [DataMember]
        string ChangedPropertiesBranchA { get; }

        /// <summary>
        /// The changed tagged values for branch "b"
        /// </summary>
        [DataMember]
        string ChangedTaggedValuesBranchB { get; }

        /// <summary>
        /// The changed properties for branch "b"
        /// </summary>
        [DataMember]
        string ChangedPropertiesBranchB { get; }

        /// <summary>
        /// Current diff state in branch "a"
        /// </summary>
        [DataMember(Name = "BranchADiffState")]
        [JsonConverter(typeof(StringEnumConverter))]
        DiffState BranchADiffState { get; }

        /// <summary>
        /// diffstate in branch "a", as string for css classes
        /// </summary>
        [DataMember(Name = "branchAClasses")]
        string BranchAClasses { get; }

        /// <summary>
        /// unique id for element in branch "a"
        /// </summary>
        [DataMember]
        string BranchAGuid { get; }

        /// <summary>
        /// Current diff state in branch "b"
        /// </summary>
        [DataMember(Name = "BranchBDiffState")]
        [JsonConverter(typeof(StringEnumConverter))]
        DiffState BranchBDiffState { get; }

        /// <summary>
        /// diffstate in branch "b", as string for css classes
        /// </summary>
        [DataMember(Name = "branchBClasses")]
        string BranchBClasses { get; }

        /// <summary>
        /// unique id for element in branch "b"
        /// </summary>
        [DataMember]
        string BranchBGuid { get; }

        /// <summary>
        /// Flag to indicate that this element remains unchanged in both branches
        /// </summary>
        [DataMember]
        bool UnmodifiedInBoth { get; }

        /// <summary>
        /// The text of the diff state, to display in the gui element
        /// </summary>
        [DataMember]
        string FormattedDiffState { get; set; }

        /// <summary>
        /// Similar to FormattedDiffState, but combining the unformatted values
        /// </summary>
        /// <devdoc>
        /// The similarity to FormattedDiffState became an issue by some more recent
        /// change to naming, so this was reenabled to distingush these two.
        /// </devdoc>
        [DataMember]
        string DiffName { get; }

        /// <summary>
        /// If there are conflicts for this ChangeVm
        /// </summary>
        [DataMember]
        List<string> ConflictedElements { get; }

        /// <summary>
        /// If there are conflicts for this ChangeVm
        /// </summary>
        [DataMember]
        bool Conflicted { get; }

        /// <summary>
        /// shows if the entry is modified
        /// </summary>
        [IgnoreDataMember]
        public bool IsModified { get; }

        /// <summary>
        /// If element is conflicted. This property would correspond to BranchADiffState.IsConflicted && BranchBDiffState.IsConflicted
        /// but due to differences in the diffstates of the VMs BranchADiffState either does nto exist or is not at the right place in the hierarchy
        /// </summary>
        [DataMember]
        bool ElementConflicted { get; }

        /// <summary>
        /// If subelements are conflicted
        /// </summary>
        [DataMember]
        bool SubElementsConflicted { get; }

        /// <summary>
        /// css class for icon
        /// </summary>
        [DataMember]
        string IconClass { get; }

        /// <summary>
        /// Deprecated: css class for icon
        /// </summary>
        /// <remarks>
        /// Still used in dashboard.html
        /// </remarks>
        [DataMember]
        string IconPath { get; }

        /// <summary>
        /// Entry-value of the UmlType of diagram element - basis from which UmlType of IU of diagram can be determined
        /// </summary>
        [DataMember]
        string UmlType { get; }

        /// <summary>
        /// Element identifiers within the changed element
        /// </summary>
        [DataMember]
        public List<string> Elements { get; set; }

        /// <summary>
        /// Modified owned elements within the changed element
        /// </summary>
        [DataMember]
        public List<string> ModifiedOwnedElements { get; set; }

        /// <summary>
        /// Added owned elements within the changed element
        /// </summary>
        [DataMember]
        public List<string> AddedOwnedElements { get; set; }

        /// <summary>
        /// Removed owned elements within the changed element
        /// </summary>
        [DataMember]
        public List<string> RemovedOwnedElements { get; set; }

        /// <summary>
        /// unique umltype for UmlUtils for branch "a" (needed by charts)
        /// </summary>
        [DataMember]
        string BranchAUmlType { get; }

        /// <summary>
        /// unique umltype for EA (needed by dashboard- and charteventhandling)
        /// </summary>
        [DataMember]
        string BranchAEaUmlType { get; }

        /// <summary>
        /// readable name for branch "a"
        /// </summary>
        [DataMember]
        ReadableElementName BranchAName { get; }

        /// <summary>
        /// unique umltype for UmlUtils for branch "b" (needed by charts)
        /// </summary>
        [DataMember]
        string BranchBUmlType { get; }

        /// <summary>
        /// unique umltype for EA (needed by dashboard- and charteventhandling)
        /// </summary>
        [DataMember]
        string BranchBEaUmlType { get; }

        /// <summary>
        /// readable name for branch "b"
        /// </summary>
        [DataMember]
        ReadableElementName BranchBName { get; }

        /// <summary>
        /// Only relevant for the base branch: This is the list of guids for diagrams, where the element is present in base branch
        /// </summary>
        [DataMember]
        List<string> DiagramsWithElement { get; }

        /// <summary>
        /// A list of subelements that contain the changes in this subtree
        /// </summary>
        [DataMember]
        List<string> SubElementsModified { get; }

        /// <summary>
        /// The name without the element type (if any)
        /// </summary>
        [DataMember]
        string DiffNameWithoutType { get; }

        /// <summary>
        /// The text for the change to display
        /// </summary>
        [DataMember]
        string DisplayName { get; }

        /// <summary>
        /// Flag to indicate that the entry represents an intermediate model object (e.g. EA Diagram Object or UML DiagramObject)
        /// </summary>
        [DataMember]
        bool IsDiagramObject { get; }

        /// <summary>
        /// The property strings concatenated
        /// </summary>
        [IgnoreDataMember]
        IDictionary<string, KeyValuePair<char, string>[]> PropertyStrings { get; }
    }
}
