/*
 * Holds the display name shown in one branch's cell of a tree row; it is empty by default.
 */
using AlraNex.Backend.Implementation.ViewModels;
using AlraNex.DiffAndMerge.DataContracts.Extensions;
using AlraNex.DiffAndMerge.DataContracts.Model;

namespace AlraNex.Blazor.Models.TreeViewer
{
   public class TreeCellVm
   {
      public string DisplayName { get; set; } = "";
   }
}
