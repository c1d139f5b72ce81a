/*
 * Serializable tree node with a key, a title serialized as text, and child items. Nodes sort by
 * title using ordinal comparison.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace AlraNex.Packager
{
    [DataContract]
    public class TreeNode: IComparable<TreeNode>
    {
        [DataMember(Name = "key")]
        public string Key { get; set; }

        [DataMember(Name = "text")]
        public string Title { get; set; }

        [DataMember(Name = "items")]
        public List<TreeNode> Children { get; set; }

        /// <summary>
        /// Computed from Children on every read, so setting Children to null makes this getter
        /// throw.
        /// </summary>
        [DataMember(Name = "hasChildren")]
        public bool HasChildren => Children.Any();

        /// <summary>
        /// Excluded from serialization, so its value is lost on a round trip.
        /// </summary>
        [IgnoreDataMember]
        public string Parent { get; set; }

        public int CompareTo(TreeNode other)
        {
            return String.Compare(this.Title, other.Title, StringComparison.Ordinal);
        }

        public TreeNode()
        {
            this.Children = new List<TreeNode>();
        }
    }
}
