namespace AlraNex.UI.Components
    {
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class ConfirmAbortDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        private Label labelMessage;
        private Button btnYes;

        private Button btnNo;

        private TableLayoutPanel tableLayoutPanel1;

        /// <summary>
        /// Initializes a new instance of the <see cref="ConfirmAbortDialog"/> class.
        /// </summary>
        public ConfirmAbortDialog()
            {
            this.InitializeComponent();
            this.CenterToScreen();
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
            var resources = new ComponentResourceManager(typeof(ConfirmAbortDialog));
            this.labelMessage = new Label();
            this.btnYes = new Button();
            this.btnNo = new Button();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            //
            // label1
            //
            this.labelMessage.AutoSize = true;
            this.labelMessage.BackColor = Color.White;
            this.tableLayoutPanel1.SetColumnSpan(this.labelMessage, 2);
            this.labelMessage.Dock = DockStyle.Fill;
            this.labelMessage.Location = new Point(6, 6);
            this.labelMessage.Margin = new Padding(6, 6, 6, 6);
            this.labelMessage.Name = "label1";
            this.labelMessage.Size = new Size(376, 151);
            this.labelMessage.TabIndex = 0;
            this.labelMessage.Text = "Do you want to abort the merge?";
            this.labelMessage.TextAlign = ContentAlignment.MiddleLeft;
            //
            // btnYes
            //
            this.btnYes.Anchor = (AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom)
                                 | AnchorStyles.Right));
            this.btnYes.AutoSize = true;
            this.btnYes.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.btnYes.Location = new Point(170, 169);
            this.btnYes.Margin = new Padding(6, 6, 6, 6);
            this.btnYes.MaximumSize = new Size(100, 0);
            this.btnYes.MinimumSize = new Size(100, 14);
            this.btnYes.Name = "buttonAbort";
            this.btnYes.Size = new Size(100, 37);
            this.btnYes.TabIndex = 1;
            this.btnYes.Text = "Abort";
            this.btnYes.UseVisualStyleBackColor = true;
            this.btnYes.Click += new EventHandler(this.ButtonYesClick);
            //
            // btnNo
            //
            this.btnNo.Anchor = (AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom)
                                 | AnchorStyles.Right));
            this.btnNo.AutoSize = true;
            this.btnNo.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.btnNo.DialogResult = DialogResult.Cancel;
            this.btnNo.Location = new Point(282, 169);
            this.btnNo.Margin = new Padding(6, 6, 6, 6);
            this.btnNo.MaximumSize = new Size(100, 0);
            this.btnNo.MinimumSize = new Size(100, 14);
            this.btnNo.Name = "buttonCancel";
            this.btnNo.Size = new Size(100, 37);
            this.btnNo.TabIndex = 2;
            this.btnNo.Text = "Cancel";
            this.btnNo.UseVisualStyleBackColor = true;
            this.btnNo.Click += new EventHandler(this.ButtonNoClick);
            //
            // tableLayoutPanel1
            //
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            this.tableLayoutPanel1.Controls.Add(this.btnYes, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.labelMessage, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnNo, 1, 1);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            this.tableLayoutPanel1.Size = new Size(388, 212);
            this.tableLayoutPanel1.TabIndex = 3;
            //
            // ConfirmAbortDialog
            //
            this.AcceptButton = this.btnYes;
            this.AutoScaleDimensions = new SizeF(144F / 12F, 324F / 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.BackColor = Color.White;
            this.CancelButton = this.btnNo;
            this.ClientSize = new Size(388, 212);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Font = new Font("Tahoma", 8.25F);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Margin = new Padding(6, 6, 6, 6);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new Size(100, 100);
            this.Name = "ConfirmAbortDialog";
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "AlraNex - Confirm";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
            }

        #endregion
        }
    }
