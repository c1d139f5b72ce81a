/*
 * Shows a progress window whose layout is chosen once in the constructor: a bar with an Abort
 * button, a bar alone, or a message panel. Dismiss either closes the window or switches it to the
 * message panel, showing success text or the log-file link. Abort clicks raise the Abort event
 * only after the user confirms in ConfirmAbortDialog, and stop doing anything once Dismiss has
 * run.
 */
using Microsoft.Extensions.Logging;
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using AlraNex.Configuration;

namespace AlraNex.UI.Components;

public partial class ProgressIndicator: Form
{
	private readonly ILogger logger;
	private ConfirmAbortDialog? confirmAbortDialog;
	private bool isDismissed = false;
	private const int CP_NOCLOSE_BUTTON = 0x200;

	public event Action? Abort;
	private void OnAbort()
	{
		this.Abort?.Invoke();
	}

	[DllImport("user32.dll")]
	static extern bool FlashWindow(nint hwndof, bool binvert);

	/// <summary>
	/// Writing a value turns the marquee into a continuous bar over 0 to 100, so 40 fills 40
	/// percent; values outside that range are rejected by ProgressBar.
	/// </summary>
	public int Progress
	{
		set
		{
			progressBar.Style = ProgressBarStyle.Continuous;
			progressBar.Minimum = 0;
			progressBar.Maximum = 100;
			progressBar.Value = value;
		}
	}

	protected override CreateParams CreateParams
	{
		get
		{
			CreateParams cp = base.CreateParams;
			// Adding this class style removes the title-bar close box, so the user leaves through
			// OK instead.
			cp.ClassStyle |= CP_NOCLOSE_BUTTON;
			return cp;
		}
	}

	public ProgressIndicator(ILoggerFactory loggerFactory, string title, bool isAbortable, bool noText, bool topMost = false)
	{
		InitializeComponent();
		this.logger = loggerFactory.CreateLogger<ProgressIndicator>();
		try { Icon = Icon.ExtractAssociatedIcon(AlraNexConfiguration.Paths.AlraNexExe); }
		catch(Exception e) { this.logger.LogWarning(e, e.Message); }
		TopMost = topMost;
		Text = title;
		CenterToScreen();
		// Both panels fill the wrapper, so whichever one is visible takes all the space.
		progressPanel.Dock = DockStyle.Fill;
		abortPanel.Dock = DockStyle.Fill;
		if(noText) {
			progressPanel.Visible = false;
			buttonAbort.Visible = false;
			abortPanel.Visible = true;
			// With no text and no Abort button, the bar moves to the second row and spans one
			// column.
			abortPanel.SetRow(progressBar, 1);
			abortPanel.SetColumnSpan(progressBar, 1);
		} else if(isAbortable) {
			abortPanel.Visible = true;
			progressPanel.Visible = false;
		} else {
			progressPanel.Visible = true;
			abortPanel.Visible = false;
		}
		linkLabelLogFile.Visible = false;
	}

	public void Dismiss(bool waitForConfirmation, bool wasSuccessful)
	{
		if(!waitForConfirmation) {
			Close();
			return;
		}
		if(wasSuccessful) {
			this.labelMessage.Text = "AlraNex merged your models successfully.";
		}else {
			linkLabelLogFile.Visible = true;
		}
		if (this.confirmAbortDialog is not null && !this.confirmAbortDialog.IsDisposed) { this.confirmAbortDialog.Close(); } // hides behind this one!
		Text = "AlraNex";
		// Once set, further Abort clicks are ignored.
		isDismissed = true;
		if (!IsDisposed) {
			if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows)) {
				FlashWindow(this.Handle, true);
			}
		}
		progressPanel.Visible = true;
		abortPanel.Visible = false;
	}

	private void OnLogFileClicked(object sender, LinkLabelLinkClickedEventArgs args)
	{
		if (File.Exists(AlraNexConfiguration.Paths.LogFilePathDesktop))
		{
			// Open folder and select the file
			Process.Start("explorer.exe", "/select, \"" + AlraNexConfiguration.Paths.LogFilePathDesktop + "\"");
		}
	}

	private void OnAbortClicked(object sender, EventArgs e)
	{
		// ShowDialog blocks here until the user answers; only an Abort result raises the event.
		if (!isDismissed) {
			confirmAbortDialog = new ConfirmAbortDialog();
			var dialogResult = confirmAbortDialog.ShowDialog(this);
			if (dialogResult == DialogResult.Abort) {
				OnAbort();
			}
		}
	}

	private void OnCancel(object sender, EventArgs e)
	{
		Close();
	}
}
