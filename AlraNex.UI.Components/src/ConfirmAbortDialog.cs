namespace AlraNex.UI.Components
    {
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// A dialog to confirm aborting an operation.
    /// </summary>
    public partial class ConfirmAbortDialog : Form
    {
        /// <summary>
        /// Handles the Click event of the btnYes control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void ButtonYesClick(object sender, EventArgs e)
            {
            // Abort is what marks a confirmed abort to the caller; the Cancel button instead
            // yields Cancel, matching its designer-set DialogResult.
            this.DialogResult = DialogResult.Abort;
            this.Close();
            }

        /// <summary>
        /// Handles the Click event of the btnNo control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void ButtonNoClick(object sender, EventArgs e)
        {
            // Set explicitly so closing through this handler always reports Cancel, the same
            // result Escape gives through CancelButton.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
            }
        }
    }
