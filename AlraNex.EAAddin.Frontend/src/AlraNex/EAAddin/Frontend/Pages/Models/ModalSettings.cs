/*
 * Holds flags and view choices for a modal: whether the tree is disabled, which buttons, tabs and
 * checkboxes appear, which tab is shown, and the title. Each property simply reads or writes its
 * private field with no checks.
 */
namespace AlraNex.EAAddin.Frontend.Pages.Models
{
    public class ModalSettings
    {
        private bool _isTreeDisabled;
        private bool _hasResetButton;
        private bool _hasSaveButton;
        private bool _hasCreateButton;
        private bool _hasTabs;
        private bool _hasCheckboxes;
        /// <summary>
        /// Defaults to "main", so a new instance shows that tab unless it is set. Nothing ties it
        /// to hasTabs or to a known tab name.
        /// </summary>
        private string _shownTab = "main";
        private string _title;

        public bool isTreeDisabled
        {
            get => _isTreeDisabled;
            set => _isTreeDisabled = value;
        }

        public bool hasResetButton
        {
            get => _hasResetButton;
            set => _hasResetButton = value;
        }
        
        public bool hasSaveButton
        {
            get => _hasSaveButton;
            set => _hasSaveButton = value;
        }       
        
        public bool hasCreateButton
        {
            get => _hasCreateButton;
            set => _hasCreateButton = value;
        }
        
        public bool hasTabs
        {
            get => _hasTabs;
            set => _hasTabs = value;
        }
        
        public bool hasCheckboxes
        {
            get => _hasCheckboxes;
            set => _hasCheckboxes = value;
        }
        
        /// <summary>
        /// Accepts any string, including null, which replaces the "main" default.
        /// </summary>
        public string shownTab { get => _shownTab; set => _shownTab = value; }
        
        public string Title { get => _title; set => _title = value; }
    }
}
