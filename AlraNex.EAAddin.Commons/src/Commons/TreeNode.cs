/*
 * Serializable tree node holding a key, a display title and child nodes; nodes sort by title using
 * ordinal, case-sensitive comparison.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace AlraNex.EAAddin.Commons;
[DataContract]
public class TreeNode: IComparable<TreeNode>
{
    [DataMember(Name = "key")]
    public string? Key { get; set; }
    [DataMember(Name = "text")]
    public string? Title { get; set; }
    [DataMember(Name = "items")]
    public List<TreeNode>? Children { get; set; }
    
    [DataMember(Name = "hasChildren")]
    public bool HasChildren => Children.Any();
    [IgnoreDataMember]
    public string? Parent { get; set; }

    public int CompareTo(TreeNode other)
    {
        return String.Compare(Title, other.Title, StringComparison.Ordinal);
    }

    public TreeNode()
    {
        Children = new List<TreeNode>();
    }
}
