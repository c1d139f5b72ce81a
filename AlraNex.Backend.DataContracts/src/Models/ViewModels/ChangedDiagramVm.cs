/*
 * Turns a changed-element view model into a diagram view model by handing its merge entry to the
 * base constructor, copying selected display fields and marking the result as a diagram.
 */
using System;

namespace AlraNex.Backend.DataContracts.Models.ViewModels
{
    /// <summary>
    /// Tentative data contract for diagram element with changes in review panel.
    /// </summary>
    public class ChangedDiagramVm : ChangeVmBase, IChangedDiagramVm
    {
        /// <summary>
        /// Throws NullReferenceException for a null argument, since MergeEntry is read before the
        /// body runs.
        /// </summary>
        public ChangedDiagramVm(ChangedElementsVm _changedElementsVm)
            : base(_changedElementsVm.MergeEntry)
        {
            // Only the fields assigned below come from the source; any other base state is
            // whatever the base constructor sets up from MergeEntry.
            Guid = _changedElementsVm.Guid;
            ElementNames = _changedElementsVm.ElementNames;
            RepresentedElement = _changedElementsVm.RepresentedElement;
            DiagramsWithElement = _changedElementsVm.DiagramsWithElement;
            Reviewed = _changedElementsVm.Reviewed;
            OnlyGraphicalChanges = _changedElementsVm.OnlyGraphicalChanges;
            Conflicted = _changedElementsVm.Conflicted;
            ElementConflicted = _changedElementsVm.ElementConflicted;
            SubElementsConflicted = _changedElementsVm.SubElementsConflicted;
            PropertyStrings = _changedElementsVm.PropertyStrings;
            IconPath = _changedElementsVm.IconPath;
            // Set last and unconditionally, so this view model always reports a diagram, whatever
            // the source held.
            IsDiagram = true;
        }
    }
}
