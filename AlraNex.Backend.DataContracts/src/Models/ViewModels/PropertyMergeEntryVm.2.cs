/*
 * Describes one property in a merge: its identifier, its value on each branch, the merge state, a
 * user override, custom values and HTML preview values, plus element paths and parent element
 * info. BranchValues holds four strings and an indexer keyed by Branch, so code can read or write
 * a branch chosen at run time. The constructor fills Values, HtmlPreviewValues and ElementPaths,
 * so instances created with new start with non-null objects for these members.
 */
using System.Collections.Generic;
using AlraNex.DiffAndMerge.DataContracts.Model;
using System.Runtime.Serialization;

namespace AlraNex.Backend.DataContracts.Models.ViewModels
{
    [DataContract]
    public class PropertyMergeEntryVm
    {
        private List<string> _elementPaths;
        private ParentElementInfo _parentElementInfo;
        private PropertyIdentifier _id;
        private BranchValues _values;
        private string _mergeState;
        private string _userOverride;
        private string _customValue;
        private string _customNotesValue;
        private BranchValues _htmlPreviewValues;

        /// <summary>
        /// Each of the four properties maps to one Branch case of the indexer below.
        /// </summary>
        [DataContract]
        public class BranchValues
        {
            private string _branchA;
            private string _branchB;
            private string _base;
            private string _merged;

            [DataMember(Name = "branchA")]
            public string BranchA
            {
                get => _branchA;
                set => _branchA = value;
            }

            [DataMember(Name = "branchB")]
            public string BranchB
            {
                get => _branchB;
                set => _branchB = value;
            }

            [DataMember(Name = "base")]
            public string Base
            {
                get => _base;
                set => _base = value;
            }

            [DataMember(Name = "merged")]
            public string Merged
            {
                get => _merged;
                set => _merged = value;
            }

            /// <summary>
            /// Example: this[Branch.B] = "x" sets BranchB, and this[Branch.B] then returns "x".
            /// </summary>
            public string this[Branch key]
            {
                get
                {
                    switch (key)
                    {
                        case Branch.A:
                            return BranchA;
                        case Branch.B:
                            return BranchB;
                        case Branch.Base:
                            return Base;
                        case Branch.Merged:
                            return Merged;
                        // Any other Branch value reads as an empty string rather than null.
                        default:
                            return "";
                    }
                }

                // A write for any other Branch value is ignored without error.
                set
                {
                    switch (key)
                    {
                        case Branch.A:
                            BranchA = value;
                            break;
                        case Branch.B:
                            BranchB = value;
                            break;
                        case Branch.Base:
                            Base = value;
                            break;
                        case Branch.Merged:
                            Merged = value;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// DataContractSerializer does not run constructors when it deserializes, so these defaults
        /// hold for objects created with new.
        /// </summary>
        public PropertyMergeEntryVm()
        {
            Values = new BranchValues();
            HtmlPreviewValues = new BranchValues();
            ElementPaths = new List<string>();
        }

        /// <summary>
        /// Not a data member, so it is left out of the serialized contract.
        /// </summary>
        public List<string> ElementPaths
        {
            set => _elementPaths = value;
            get => _elementPaths;
        }

        [DataMember(Name = "parentElementInfo")]
        public ParentElementInfo ParentElementInfo
        {
            set => _parentElementInfo = value;
            get => _parentElementInfo;

        }

        [DataMember(Name = "id")]
        public PropertyIdentifier Id
        {
            set => _id = value;
            get => _id;
        }

        /// <summary>
        /// The private setter keeps callers from replacing the instance but still lets them change
        /// its branch values through the indexer or properties.
        /// </summary>
        [DataMember(Name = "values")]
        public BranchValues Values
        {
            get => _values;
            private set => _values = value;
        }

        [DataMember(Name = "mergeState")]
        public string MergeState
        {
            set => _mergeState = value;
            get => _mergeState;
        }

        [DataMember(Name = "userOverride")]
        public string UserOverride
        {
            set => _userOverride = value;
            get => _userOverride;
        }

        [DataMember(Name = "customValue")]
        public string CustomValue
        {
            set => _customValue = value;
            get => _customValue;
        }

        [DataMember(Name = "customNotesValue")]
        public string CustomNotesValue
        {
            set => _customNotesValue = value;
            get => _customNotesValue;
        }

        [DataMember(Name = "htmlPreviewValues")]
        public BranchValues HtmlPreviewValues
        {
            get => _htmlPreviewValues;
            set => _htmlPreviewValues = value;
        }
    }
}
