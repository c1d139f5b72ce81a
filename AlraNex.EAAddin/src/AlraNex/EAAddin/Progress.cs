/*
 * Progress is a fixed-size, always-on-top window centered on screen and hidden from the taskbar.
 * Its marquee bar only shows that work is running, not how far along it is.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AlraNex.EAAddin
{
    public class Progress : Form
    {
        private IContainer components;
        private ProgressBar progressBar;

        public Progress()
        {
            InitializeComponent();

            TopMost = true;
            // The marquee speed is the delay in milliseconds between updates, so 10 animates
            // quickly.
            progressBar.MarqueeAnimationSpeed = 10;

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
            var resources = new ComponentResourceManager(typeof(Progress));
            progressBar = new ProgressBar();
            SuspendLayout();
            progressBar.Dock = DockStyle.Fill;
            progressBar.Location = new Point(10, 10);
            progressBar.Name = "progressBar";
            progressBar.Size = new Size(608, 54);
            progressBar.Style = ProgressBarStyle.Marquee;
            progressBar.TabIndex = 1;
            AutoScaleDimensions = new SizeF(10F, 25F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(628, 74);
            Controls.Add(progressBar);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Icon = (Icon)resources.GetObject("$this.Icon");
            Margin = new Padding(5, 6, 5, 6);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "Progress";
            Padding = new Padding(10);
            ShowInTaskbar = false;
            SizeGripStyle = SizeGripStyle.Hide;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Working - AlraNex";
            TopMost = true;
            ResumeLayout(false);
        }

    }
}
