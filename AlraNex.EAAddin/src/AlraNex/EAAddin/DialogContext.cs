/*
 * Holds the text and option flags that describe one dialog, as plain settable properties; the
 * button captions and the cancel-button flag start with values, everything else starts empty or
 * false.
 */
using System.Windows.Forms;

namespace AlraNex.EAAddin;

public class DialogContext
{
	public string Title { get; set; }

	public string Message { get; set; }

	public string RtfMessage { get; set; }

	public string Details { get; set; }

	public string HelpLink { get; set; }

	public string OkButtonText { get; set; } = "OK";

	public string CancelButtonText { get; set; } = "Cancel";

	public bool HasPreviewChangesButton { get; set; }

	/// <summary>
	/// Defaults to true, so a caller must set it false to drop the cancel button.
	/// </summary>
	public bool HasCancelButton { get; set; } = true;

	public bool HasHelpButton { get; set; }

	public bool HasDontShowAgainCheckBox { get; set; }
}
