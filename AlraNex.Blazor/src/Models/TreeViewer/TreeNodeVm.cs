/*
 * Represents a lazily expandable tree node that keeps one item per branch and a link to its
 * parent. It builds a slash-separated key path from that parent link.
 */
using System.Collections.Concurrent;
using System.Linq;
using AlraNex.Backend.Implementation.ViewModels;
using AlraNex.DiffAndMerge.DataContracts.Model;

namespace AlraNex.Blazor.Models.TreeViewer
{
   public class TreeNodeVm
   {
      public string Id { get; set; }
      public bool HasChildren { get; set; }
      public bool Expanded { get; set; }
      public TreeNodeVm Parent { get; set; }
      public ConcurrentQueue<TreeNodeVm> Children { get; set; }
      public TinyKeyValueList<TreeItemVm> Item { get; set; }

      public TreeNodeVm(TreeNodeVm parent = null)
      {
         Parent = parent;
         Item = new TinyKeyValueList<TreeItemVm>(3);
      }
      
      public bool IsDiagram
      {
         get
         {
            if (Item != null)
            {
               return Item.Any(entry => entry.Value != null && entry.Value.IsDiagram);
            }

            return false;
         }
      }

      /// <summary>
      /// Each call overwrites Id and HasChildren with that item's Key and Lazy flag, so the branch
      /// set last decides them.
      /// </summary>
      public void SetItem(Branch branch, TreeItemVm item)
      {
         Id = item.Key;
         HasChildren = item.Lazy;
         Item[branch] = item;
      }

      public string GetKeyPath()
      {
         // Walks up the parents, prepending each id: node c under b under root a gives /a/b/c.
         var path = "/" + Id;
         for (var parent = Parent; parent != null; parent = parent.Parent)
         {
            path = "/" + parent.Id + path;
         }

         return path;
      }
   }
}
