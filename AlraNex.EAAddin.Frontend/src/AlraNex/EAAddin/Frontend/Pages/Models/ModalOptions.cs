/*
 * Holds the display settings for one modal as plain get/set properties, each backed by its own
 * private field, with no validation or logic. The object only carries values: code that builds it
 * fills them in, and code that renders the modal reads them.
 */
using System.Collections.Generic;

namespace AlraNex.EAAddin.Frontend.Pages.Models
{
    public class ModalOptions
    {
        private string _id;
        private string _message;
        private string _title;
        private string _tooltip;
        /// <summary>
        /// Starts as an empty list so a new instance can take buttons without a null check. The
        /// setter stores whatever reference it is given, including null.
        /// </summary>
        private List<Button> _buttons = new List<Button>();
        private bool _hasLoader;
        private bool _isModal;
        /// <summary>
        /// Nullable, so an unset value (null) stays distinct from an explicit false, and readers
        /// must handle all three states.
        /// </summary>
        private bool? _hasFooter;
        private bool _hasUserInput;
        private string _placeholder;
        /// <summary>
        /// Null when no delay was given. No unit or range is enforced here.
        /// </summary>
        private int? _delay;
        
        public string Id { get => _id; set => _id = value; }
        public string Message { get => _message; set => _message = value; }
        public string Title { get => _title; set => _title = value; }
        public string Tooltip { get => _tooltip; set => _tooltip = value; }
        public List<Button> Buttons
        {
            get => _buttons; set => _buttons = value;
        }
        public bool HasLoader { get => _hasLoader; set => _hasLoader = value;
        }
        public bool IsModal { get => _isModal; set => _isModal = value; }
        public bool? HasFooter
        {
            get => _hasFooter;
            set => _hasFooter = value;
        }
        public bool HasUserInput { get => _hasUserInput; set => _hasUserInput = value; }
        public string Placeholder { get => _placeholder; set => _placeholder = value; }
        
        public int? Delay { get => _delay; set => _delay = value; }
    }
}
