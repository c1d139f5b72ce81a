/*
 * Describes a clickable button: its label, tooltip, CSS classes and primary flag, plus an optional
 * click handler that receives the button itself.
 */
using System;

namespace AlraNex.EAAddin.Frontend.Pages.Models
{
    public class Button
    {
        public string Text { get; set; } = "Undefined";
        public string Tooltip { get; set; } = "";
        public string CssClasses { get; set; } = "";
        public Action<Button>? OnClick { get; set; }
        public bool IsPrimary { get; set; } = false;
    }
}
