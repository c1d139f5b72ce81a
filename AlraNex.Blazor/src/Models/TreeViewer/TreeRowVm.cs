/*
 * Represents a row of a tree grid with a parent link, child rows and one display cell per branch.
 */
using System.Collections.Generic;
using AlraNex.Backend.Implementation.ViewModels;
using AlraNex.DiffAndMerge.DataContracts.Extensions;
using AlraNex.DiffAndMerge.DataContracts.Model;

namespace AlraNex.Blazor.Models.TreeViewer
{
   public class TreeRowVm
   {
      public List<TreeRowVm> Children { get; set; }
      public TreeRowVm Parent { get; set; }

      public TinyKeyValueList<TreeCellVm> Cells = new TinyKeyValueList<TreeCellVm>(3);
      
      public TreeRowVm(TreeRowVm parent = null)
      {
         // The parent is only referenced; this row is not added to the parent's Children, so the
         // caller has to add it there.
         Parent = parent;
         Children = new List<TreeRowVm>();
         Cells[Branch.Base] = new TreeCellVm();
         Cells[Branch.Mine] = new TreeCellVm();
         Cells[Branch.Theirs] = new TreeCellVm();
      }
   }
}
