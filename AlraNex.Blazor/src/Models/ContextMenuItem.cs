/*
 * Describes one context-menu entry: its text, icon or image, tooltip, disabled state, click
 * action, separator flag and nested submenu entries in Items.
 */
using System;
using System.Collections.Generic;

namespace AlraNex.Blazor.Models
{
   public class ContextMenuItem
   {
      public string Text { get; set; }
      public string Icon { get; set; }
      public string ImagePath { get; set; }
      public string Tooltip { get; set; }
      public bool Disabled { get; set; }
      public Action OnClick { get; set; }
      public bool Separator { get; set; }
      public List<ContextMenuItem> Items { get; set; }
   }
}
