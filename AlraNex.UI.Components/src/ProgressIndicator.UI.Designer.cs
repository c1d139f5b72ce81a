namespace AlraNex.UI.Components;
  
using System.Windows.Forms;

partial class ProgressIndicator {

	private System.ComponentModel.IContainer components;

	protected override void Dispose(bool disposing) {
		if (disposing && components != null) {
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent() {
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProgressIndicator));
		this.progressPanel = new TableLayoutPanel();
		this.labelMessage = new Label();
		this.linkLabelLogFile = new LinkLabel();
		this.buttonOk = new Button();
		this.buttonAbort = new Button();
		this.progressBar = new ProgressBar();
		this.progressBarMarginWrapper = new System.Windows.Forms.Panel();
		this.abortPanel = new TableLayoutPanel();
		this.progressPanel.SuspendLayout();
		this.progressBarMarginWrapper.SuspendLayout();
		this.abortPanel.SuspendLayout();
		this.SuspendLayout();
		// 
		// panelSuccess
		// 
		this.progressPanel.AutoSize = true;
		this.progressPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
		this.progressPanel.ColumnCount = 3;
		this.progressPanel.ColumnStyles.Add(new ColumnStyle());
		this.progressPanel.ColumnStyles.Add(new ColumnStyle());
		this.progressPanel.ColumnStyles.Add(new ColumnStyle());
		this.progressPanel.Controls.Add(this.labelMessage, 0, 0);
		this.progressPanel.Controls.Add(this.linkLabelLogFile, 0, 1);
		this.progressPanel.Controls.Add(this.buttonOk, 2, 0);
		this.progressPanel.Dock = DockStyle.Top;
		this.progressPanel.Location = new System.Drawing.Point(10, 10);
		this.progressPanel.Name = "panelSuccess";
		this.progressPanel.RowCount = 2;
		this.progressPanel.RowStyles.Add(new RowStyle());
		this.progressPanel.RowStyles.Add(new RowStyle());
		this.progressPanel.Size = new System.Drawing.Size(354, 76);
		this.progressPanel.TabIndex = 4;
		// 
		// labelMessage
		// 
		this.labelMessage.AutoSize = true;
		this.labelMessage.Dock = DockStyle.Fill;
		this.labelMessage.Location = new System.Drawing.Point(3, 3);
		this.labelMessage.Margin = new Padding(3);
		this.labelMessage.Name = "labelMessage";
		this.labelMessage.Size = new System.Drawing.Size(343, 37);
		this.labelMessage.TabIndex = 0;
		this.labelMessage.Text = "AlraNex encountered an error.";
		this.labelMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// linkLabelLogFile
		// 
		this.linkLabelLogFile.AutoSize = true;
		this.progressPanel.SetColumnSpan(this.linkLabelLogFile, 2);
		this.linkLabelLogFile.Dock = DockStyle.Fill;
		this.linkLabelLogFile.Location = new System.Drawing.Point(3, 46);
		this.linkLabelLogFile.Margin = new Padding(3);
		this.linkLabelLogFile.Name = "linkLabelLogFile";
		this.linkLabelLogFile.Size = new System.Drawing.Size(441, 27);
		this.linkLabelLogFile.TabIndex = 3;
		this.linkLabelLogFile.TabStop = true;
		this.linkLabelLogFile.Text = "Please see the log file for more information.";
		this.linkLabelLogFile.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		this.linkLabelLogFile.LinkClicked += new LinkLabelLinkClickedEventHandler(this.OnLogFileClicked);
		// 
		// buttonOk
		// 
		this.buttonOk.Anchor = AnchorStyles.Top | AnchorStyles.Right;
		this.buttonOk.AutoSize = true;
		this.buttonOk.AutoSizeMode = AutoSizeMode.GrowAndShrink;
		this.buttonOk.Location = new System.Drawing.Point(457, 3);
		this.buttonOk.Margin = new Padding(10, 3, 3, 3);
		this.buttonOk.MaximumSize = new System.Drawing.Size(100, 0);
		this.buttonOk.MinimumSize = new System.Drawing.Size(100, 14); // set button width to 100
		this.buttonOk.Name = "buttonOk";
		this.buttonOk.Size = new System.Drawing.Size(100, 37);
		this.buttonOk.TabIndex = 2;
		this.buttonOk.Text = "OK";
		this.buttonOk.UseVisualStyleBackColor = true;
		this.buttonOk.Click += new System.EventHandler(this.OnCancel);
		// 
		// buttonAbort
		// 
		this.buttonAbort.AutoSize = true;
		this.buttonAbort.AutoSizeMode = AutoSizeMode.GrowAndShrink;
		this.buttonAbort.Dock = DockStyle.Fill;
		this.buttonAbort.Location = new System.Drawing.Point(251, 25);
		this.buttonAbort.MaximumSize = new System.Drawing.Size(100, 0);
		this.buttonAbort.MinimumSize = new System.Drawing.Size(100, 14); // set button width to 100
		this.buttonAbort.Name = "buttonAbort";
		this.buttonAbort.Size = new System.Drawing.Size(100, 37);
		this.buttonAbort.TabIndex = 4;
		this.buttonAbort.Text = "Abort";
		this.buttonAbort.UseVisualStyleBackColor = true;
		this.buttonAbort.Click += new System.EventHandler(this.OnAbortClicked);
		// 
		// progressBar
		// 
		this.abortPanel.SetColumnSpan(this.progressBar, 3);
		this.progressBar.Dock = DockStyle.Fill;
		this.progressBar.Location = new System.Drawing.Point(5, 5);
		this.progressBar.Margin = new Padding(5);
		this.progressBar.MarqueeAnimationSpeed = 25;
		this.progressBar.MinimumSize = new System.Drawing.Size(0, 12);
		this.progressBar.Name = "progressBar";
		this.progressBar.Size = new System.Drawing.Size(344, 12);
		this.progressBar.Style = ProgressBarStyle.Marquee;
		this.progressBar.TabIndex = 1;
		// 
		// progressBarMarginWrapper
		// 
		this.progressBarMarginWrapper.AutoSize = true;
		this.progressBarMarginWrapper.AutoSizeMode = AutoSizeMode.GrowAndShrink;
		this.progressBarMarginWrapper.Controls.Add(this.abortPanel);
		this.progressBarMarginWrapper.Controls.Add(this.progressPanel);
		this.progressBarMarginWrapper.Dock = DockStyle.Fill;
		this.progressBarMarginWrapper.Location = new System.Drawing.Point(0, 0);
		this.progressBarMarginWrapper.Name = "panelProgressBarMarginWrapper";
		this.progressBarMarginWrapper.Padding = new Padding(10);
		this.progressBarMarginWrapper.Size = new System.Drawing.Size(374, 29);
		this.progressBarMarginWrapper.TabIndex = 4;
		// 
		// panelAbort
		// 
		this.abortPanel.AutoSize = true;
		this.abortPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
		this.abortPanel.ColumnCount = 2;
		this.abortPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
		this.abortPanel.ColumnStyles.Add(new ColumnStyle());
		this.abortPanel.Controls.Add(this.progressBar, 0, 0);
		this.abortPanel.Controls.Add(this.buttonAbort, 1, 1);
		this.abortPanel.Dock = DockStyle.Bottom;
		this.abortPanel.Location = new System.Drawing.Point(10, -46);
		this.abortPanel.MinimumSize = new System.Drawing.Size(0, 20);
		this.abortPanel.Name = "panelAbort";
		this.abortPanel.RowCount = 2;
		this.abortPanel.RowStyles.Add(new RowStyle());
		this.abortPanel.RowStyles.Add(new RowStyle());
		this.abortPanel.Size = new System.Drawing.Size(354, 65);
		this.abortPanel.TabIndex = 5;
		// 
		// ProgressIndicator
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(12F, 27F);
		this.AutoScaleMode = AutoScaleMode.Font;
		this.AutoSize = true;
		this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
		this.BackColor = System.Drawing.Color.White;
		this.ClientSize = new System.Drawing.Size(374, 29);
		this.Controls.Add(this.progressBarMarginWrapper);
		this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.FormBorderStyle = FormBorderStyle.FixedSingle;
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.MinimumSize = new System.Drawing.Size(400, 100);
		this.Name = "ProgressIndicator";
		this.SizeGripStyle = SizeGripStyle.Hide;
		this.Text = "AlraNex is thinking...";
		this.progressPanel.ResumeLayout(false);
		this.progressPanel.PerformLayout();
		this.progressBarMarginWrapper.ResumeLayout(false);
		this.progressBarMarginWrapper.PerformLayout();
		this.abortPanel.ResumeLayout(false);
		this.abortPanel.PerformLayout();
		this.ResumeLayout(false);
		this.PerformLayout();
	}

	private TableLayoutPanel progressPanel;
	private Button buttonOk;
	private LinkLabel linkLabelLogFile;
	private Label labelMessage;
	private ProgressBar progressBar;
	private Button buttonAbort;
	private Panel progressBarMarginWrapper;
	private TableLayoutPanel abortPanel;
}
