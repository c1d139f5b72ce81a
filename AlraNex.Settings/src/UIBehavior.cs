/*
 * Carries the UI switches read from the UIBehavior section of app settings. It holds a Category
 * for the minimum integrity violation to report, and four flags for the new-version button,
 * offline floating licenses, hiding diagrams and closing after a merge. The values are plain
 * state; nothing here applies them.
 */
using MelteBex.WeltaTro.Contracts.ErrorHandling;

namespace AlraNex.Settings
{
    public class UIBehavior
    {
        /// <summary>
        /// Starts at Category.Fatal; every other flag here starts false.
        /// </summary>
        private Category _minimumReportedIntegrityViolationCategory = Category.Fatal;
        private bool _hideNewVersionAvailableButton = false;
        private bool _allowOfflineFloatingLicenses = false;
        private bool _hideDiagrams = false;
        private bool _closeAfterMerge = false;
        public Category MinimumReportedIntegrityViolationCategory { get => _minimumReportedIntegrityViolationCategory; set => _minimumReportedIntegrityViolationCategory = value; }
        public bool HideNewVersionAvailableButton { get => _hideNewVersionAvailableButton; set => _hideNewVersionAvailableButton = value; }
        public bool AllowOfflineFloatingLicenses { get => _allowOfflineFloatingLicenses; set => _allowOfflineFloatingLicenses = value; }
        public bool HideDiagrams { get => _hideDiagrams; set => _hideDiagrams = value; }
        public bool CloseAfterMerge { get => _closeAfterMerge; set => _closeAfterMerge = value; }
    }
}
