/*
 * Carries one property's merge data for the view as strings: per-branch values and HTML previews,
 * merge state, user override, custom values, parent info and element paths.
 */
using AlraNex.DiffAndMerge.DataContracts.Model;
using AlraNex.DiffAndMerge.DataContracts.Model.Branches;

namespace AlraNex.Backend.DataContracts.Models.ViewModels;
public class PropertyMergeEntryVm
{
    /// <summary>
    /// Creates empty containers so callers can fill branch values and paths without null checks;
    /// Values can only be replaced inside the class.
    /// </summary>
    public PropertyMergeEntryVm()
    {
        Values = new BranchValues();
        HtmlPreviewValues = new BranchValues();
        ElementPaths = new List<string>();
    }

    public List<string>? ElementPaths { get; set; }
    public ParentElementInfo? ParentElementInfo { get; set; }
    public PropertyIdentifier Id { get; set; }
    public BranchValues Values { get; private set; }
    public string? MergeState { get; set; }
    public string? UserOverride { get; set; }
    public string? CustomValue { get; set; }
    public string? CustomNotesValue { get; set; }

    public BranchValues HtmlPreviewValues { get; set; }

    public class BranchValues
    {
        public string? BranchA { get; set; }


        public string? BranchB { get; set; }


        public string? Base { get; set; }


        public string? Merged { get; set; }

        /// <summary>
        /// Maps A, B, Base and Merged to their properties. Setting any other branch does nothing,
        /// and reading one returns an empty string rather than null, while an unset known branch
        /// still reads as null.
        /// </summary>
        public string? this[Branch key]
        {
            set
            {
                switch (key)
                {
                    case Branch.A:
                        this.BranchA = value; return;
                    case Branch.B: 
                        this.BranchB = value; return;
                    case Branch.Base: 
                        this.Base = value; return;
                    case Branch.Merged: 
                        this.Merged = value; return;
                }
            }
            get
            {
                switch (key)
                {
                    case Branch.A: return this.BranchA;
                    case Branch.B: return this.BranchB;
                    case Branch.Base: return this.Base;
                    case Branch.Merged: return this.Merged;
                }

                return "";
            }
        }

    }
}
