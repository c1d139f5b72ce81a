/*
 * Displays a supplied detail text in a read-only, always-on-top window with a Close button, and
 * passes any link clicked in that text to ShellLauncher.Open.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AlraNex.EAAddin;

public class Details : Form
{
	private IContainer components;

	private Button btnClose;

	private Label labelNotice;

	private RichTextBox richTextBoxDetails;

	public Details(string details)
	{
		InitializeComponent();
		base.TopMost = true;
		richTextBoxDetails.BackColor = Color.White;
		// A null or empty input shows a placeholder instead of a blank box.
		richTextBoxDetails.Text = (string.IsNullOrEmpty(details) ? "<No details available>" : details);
	}

	private void richTextBoxDetails_LinkClicked(object sender, LinkClickedEventArgs e)
	{
		global::ShellLauncher.Open(e.LinkText);
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		ComponentResourceManager resources = new ComponentResourceManager(typeof(Details));
		btnClose = new Button();
		labelNotice = new Label();
		richTextBoxDetails = new RichTextBox();
		SuspendLayout();
		btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
		btnClose.DialogResult = DialogResult.Cancel;
		btnClose.Location = new Point(307, 151);
		btnClose.Name = "btnClose";
		btnClose.Size = new Size(75, 23);
		btnClose.TabIndex = 0;
		btnClose.Text = "Close";
		btnClose.UseVisualStyleBackColor = true;
		labelNotice.AutoSize = true;
		labelNotice.Location = new Point(9, 12);
		labelNotice.Name = "labelNotice";
		labelNotice.Size = new Size(218, 13);
		labelNotice.TabIndex = 2;
		labelNotice.Text = "Please also check the logs for further details.";
		richTextBoxDetails.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
		richTextBoxDetails.Location = new Point(12, 36);
		richTextBoxDetails.Multiline = true;
		richTextBoxDetails.Name = "richTextBoxDetails";
		richTextBoxDetails.ReadOnly = true;
		richTextBoxDetails.Size = new Size(370, 109);
		richTextBoxDetails.TabIndex = 1;
		richTextBoxDetails.LinkClicked += new LinkClickedEventHandler(richTextBoxDetails_LinkClicked);
		AutoScaleDimensions = new SizeF(6f, 13f);
		AutoScaleMode = AutoScaleMode.Font;
		CancelButton = btnClose;
		ClientSize = new Size(394, 186);
		Controls.Add(labelNotice);
		Controls.Add(richTextBoxDetails);
		Controls.Add(btnClose);
		Icon = (Icon)resources.GetObject("$this.Icon");
		MaximizeBox = false;
		MinimizeBox = false;
		MinimumSize = new Size(410, 225);
		Name = "Details";
		StartPosition = FormStartPosition.CenterScreen;
		Text = "Details - AlraNex";
		ResumeLayout(false);
		PerformLayout();
	}
}
