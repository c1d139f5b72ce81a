namespace AlraNex.Backend.DataContracts.Models.ViewModels
{
    /// <summary>
    /// Various names of current models, depending on the branches handles
    /// </summary>
    public struct ElementNames
    {
        /// <summary>
        /// The name to use for the type of the element in branch "a"
        /// </summary>
        public string BranchAEaUmlType;

        /// <summary>
        /// The name to use for the type of the element in branch "b"
        /// </summary>
        public string BranchBEaUmlType;

        /// <summary>
        /// The name to use for the type of the element in branch "a"
        /// </summary>
        public string BranchAUmlType;

        /// <summary>
        /// The name to use for the type of the element in branch "b"
        /// </summary>
        public string BranchBUmlType;

        /// <summary>
        /// unique id for element in branch "a"
        /// </summary>
        public string BranchAGuid;

        /// <summary>
        /// unique id for element in branch "b"
        /// </summary>
        public string BranchBGuid;

        /// <summary>
        /// The name to use for the element in branch "a" (type and name)
        /// </summary>
        public ReadableElementName BranchAName;

        /// <summary>
        /// The name to use for the element in branch "b" (type and name)
        /// </summary>
        public ReadableElementName BranchBName;

        /// <summary>
        /// The name sused for displaying the diff element
        /// </summary>
        public string DiffName;

        /// <summary>
        /// The name of the diff element, without element type
        /// </summary>
        public string DiffNameWithoutType;

        /// <summary>
        /// The name of the display element
        /// </summary>
        public string DisplayName;

        /// <summary>
        /// Entry-value of the intermediate UmlType of diagram element in branch "a"
        /// </summary>
        /// <remarks>
        /// Needed to link diagram preview in edit mode to intermediate diagram object element
        /// </remarks>
        public string BranchAIntermediateUmlType;

        /// <summary>
        /// Entry-value of the intermediate UmlType of diagram element in branch "b"
        /// </summary>
        /// <remarks>
        /// Needed to link diagram preview in edit mode to intermediate diagram object element
        /// </remarks>
        public string BranchBIntermediateUmlType;

        /// <summary>
        /// True when the element is a diagram; mirrors the IsDiagram flag exposed on IChangeVm, so
        /// both should be filled from the same source when building a change view model.
        /// </summary>
        public bool IsDiagram;

        /// <summary>
        /// CSS class for the element's icon, matching IChangeVm.IconClass, which the view binds
        /// directly; a name that is not a known style class leaves the icon unstyled.
        /// </summary>
        public string IconClass;

        /// <summary>
        /// Entry value of the element's UmlType, the basis from which the UmlType of a diagram's
        /// intermediate object is derived, as in IChangeVm.UmlType. Unlike the BranchA and BranchB
        /// fields above, this single value is not split per branch.
        /// </summary>
        public string UmlType;
    }
}
