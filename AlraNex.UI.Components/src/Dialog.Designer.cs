namespace AlraNex.UI.Components
    {
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class Dialog : Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        private Label labelMessage;
        private Button btnOk;

        private Button btnHelp;

        /// <summary>
        /// Initializes a new instance of the <see cref="Dialog"/> class.
        /// </summary>
        /// <param name="title">The title.</param>
        /// <param name="message">The message.</param>
        /// <param name="okButtonText">The ok button text.</param>
        public Dialog(string title, string message, string okButtonText = "OK")
            {
            this.InitializeComponent();
            this.Text = title;
            this.labelMessage.Text = message?.Trim();
            this.btnOk.Text = okButtonText;
            this.TopMost = true;
            this.CenterToScreen();
            this.BringToFront();
            }

        /// <summary>
        /// Gets the missing WebView2 dialog.
        /// </summary>
        /// <returns></returns>
        public static Dialog GetMissingWebView2Dialog()
        {
            var dialog = new Dialog(
                "Error - AlraNex",
                "AlraNex can't start because the Microsoft Edge WebView2 Runtime is not installed on this machine.\n\n"
                + "Please try repairing your AlraNex installation.",
                "Exit");
            return dialog;
        }

        /// <summary>
        /// Handles the Click event of the btnHelp control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void BtnHelp_Click(object sender, EventArgs e)
            {
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("https://help.example/AlraNex/index.html") { UseShellExecute = true });
            }

        /// <summary>
        /// Handles the Click event of the btnOk control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void BtnOk_Click(object sender, EventArgs e)
            {
            this.Close();
            }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
            {
            if (disposing && (this.components != null))
                {
                this.components.Dispose();
                }

            base.Dispose(disposing);
            }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
            {
            var resources = new ComponentResourceManager(typeof(Dialog));
            this.labelMessage = new Label();
            this.btnOk = new Button();
            this.btnHelp = new Button();
            this.SuspendLayout();
            //
            // labelMessage
            //
            this.labelMessage.AutoEllipsis = true;
            this.labelMessage.Location = new Point(22, 17);
            this.labelMessage.Margin = new Padding(6, 0, 6, 0);
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.Size = new Size(673, 151);
            this.labelMessage.TabIndex = 1;
            this.labelMessage.Text = "Message";
            //
            // btnOk
            //
            this.btnOk.Anchor = (AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right));
            this.btnOk.AutoSize = true;
            this.btnOk.DialogResult = DialogResult.OK;
            this.btnOk.Location = new Point(546, 174);
            this.btnOk.Margin = new Padding(6, 6, 6, 6);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(138, 42);
            this.btnOk.TabIndex = 7;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new EventHandler(this.BtnOk_Click);
            //
            // btnHelp
            //
            this.btnHelp.Anchor = (AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left));
            this.btnHelp.Location = new Point(22, 174);
            this.btnHelp.Margin = new Padding(6, 6, 6, 6);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new Size(138, 42);
            this.btnHelp.TabIndex = 10;
            this.btnHelp.Text = "Online Help";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new EventHandler(this.BtnHelp_Click);
            //
            // Dialog
            //
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new SizeF(11F, 24F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(704, 238);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.labelMessage);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.Margin = new Padding(6, 6, 6, 6);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Dialog";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "AlraNex";
            this.ResumeLayout(false);
            this.PerformLayout();
            }

        #endregion
        }
    }
