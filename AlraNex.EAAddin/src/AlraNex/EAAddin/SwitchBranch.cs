/*
 * Shows a dialog that lists the git branches of the working directory resolved from a connection
 * string, and lets the user pick one to switch to, which callers read through Branch after OK.
 * Loading the form takes the same path as the Refresh button: inputs are disabled, a fetch runs on
 * a thread-pool task, and the form's thread then rebuilds the list and re-enables the inputs. The
 * Local and Remote radio buttons filter the list. Each rebuild drops the current branch and its
 * upstream, and tries to keep the earlier selection.
 */
using AlraNex.GitIntegration;
using NLog;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace AlraNex.EAAddin
{
    public class SwitchBranch : Form
    {
        private readonly string _connectionString;
        private readonly string _currentDirectory;
        private readonly Logger _logger;
        /// <summary>
        /// Casts the selected combo item, so this is null when nothing is selected or the list is
        /// empty.
        /// </summary>
        public Branch Branch => (Branch)comboBoxBranches.SelectedItem;
        /// <summary>
        /// Shared by the constructor, the background fetch and the UI-thread repopulation.
        /// </summary>
        private GitIntegration.GitIntegration gitIntegration = new GitIntegration.GitIntegration(Logging.GetLoggerFactory());

        public SwitchBranch(string connectionString)
        {
            InitializeComponent();
            _logger = LogManager.GetCurrentClassLogger();
            comboBoxBranches.DisplayMember = "DisplayName";
            _connectionString = connectionString;
            // Resolved once here; every later git call reuses this directory.
            _currentDirectory = gitIntegration.GetGitWorkingDirectory(connectionString);
            FormBorderStyle = FormBorderStyle.Fixed3D;
        }

        private void PopulateBranches()
        {
            try
            {
                List<Branch> branches = gitIntegration.GetBranches(_connectionString, _currentDirectory);
                // When no branches come back, the combo keeps its previous items and enabled
                // state.
                if (branches != null && branches.Any())
                {
                    // ShowRemote returns true for branches to drop: locals while Remote is
                    // checked, remotes while Local is checked.
                    branches.RemoveAll(ShowRemote);
                    // A failure here is only logged, so the list is still filled, just without the
                    // current branch being removed or shown.
                    try
                    {
                        Branch currentBranch = gitIntegration.GetCurrentBranch(_connectionString, _currentDirectory);
                        if (currentBranch != null)
                        {
                            comboBoxCurrentBranch.Text = currentBranch.DisplayName;
                            // The checked-out local branch is dropped, since switching to it would
                            // do nothing.
                            branches.RemoveAll(selected => !selected.IsRemote && selected.CanonicalName == currentBranch.CanonicalName);
                            string upstreamBranch = gitIntegration.GetNameOfUpstreamBranch(_currentDirectory, currentBranch);
                            if (!string.IsNullOrWhiteSpace(upstreamBranch))
                            {
                                // The remote branch the current one tracks is dropped too, matched
                                // by Name rather than CanonicalName.
                                branches.RemoveAll(selected => selected.IsRemote && selected.Name == upstreamBranch);
                            }
                        }
                    }
                    catch (Exception exception) 
                    { 
                        _logger.Warn(exception);
                    }
                    // Captured before Clear so a refresh can reselect the same branch by canonical
                    // name if it is still listed.
                    Branch selectedBranch = (Branch) comboBoxBranches.SelectedItem;
                    comboBoxBranches.Items.Clear();
                    comboBoxBranches.SelectedItem = null; 
                    // IsRemote sorts false first, so local branches precede remote ones, each
                    // group ordered by display name.
                    foreach (Branch branch in branches.OrderBy(branch => branch.IsRemote).ThenBy(branch => branch.DisplayName))
                    {
                        comboBoxBranches.Items.Add(branch);
                        if (selectedBranch != null && selectedBranch.CanonicalName == branch.CanonicalName)
                        {
                            comboBoxBranches.SelectedItem = branch;
                        }
                    }
                    // With no match for the earlier choice, the first item is selected so that OK
                    // always has a branch when the list is non-empty.
                    if (comboBoxBranches.SelectedItem == null && comboBoxBranches.Items.Count > 0) comboBoxBranches.SelectedItem = comboBoxBranches.Items[0];
                    comboBoxBranches.Enabled = SomeBranchesAvailable;
                    buttonOK.Enabled = SomeBranchesAvailable;
                }
            }
            catch(Exception exception)
            {
                _logger.Warn(exception);
                // Errors from the initial branch listing reach the user, unlike the inner
                // current-branch errors.
                global::MessageBox.ShowError(exception.Message, null); 
            }
        }

        private void RadioButtonLocalCheckedChanged(object sender, EventArgs e)
        {
            PopulateBranches();
        }

        private void RadioButtonRemoteCheckedChanged(object sender, EventArgs e)
        {
            PopulateBranches();
        }

        private void ButtonRefreshClick(object sender, EventArgs e)
        {
            EnableInputs(false);
            pictureBoxLoader.Visible = true;
            buttonRefresh.Text = "Refreshing...";
            // The fetch runs off the UI thread so the form stays responsive; ExecuteFetch hands
            // control back to the UI thread afterwards.
            Task.Run(ExecuteFetch);
        }

        private void EnableInputs(bool enable)
        {
            radioButtonLocal.Enabled = enable;
            radioButtonRemote.Enabled = enable;
            // Even when enabling, the combo and OK stay disabled while the list is empty.
            comboBoxBranches.Enabled = enable && SomeBranchesAvailable;
            buttonOK.Enabled = enable && SomeBranchesAvailable;
            buttonClose.Enabled = enable;
            buttonRefresh.Enabled = enable;
        }

        private bool SomeBranchesAvailable => comboBoxBranches.Items.Count > 0;

        private void SwitchBranchLoad(object sender, EventArgs e)
        {
            // Opening the dialog triggers a fetch and fill exactly as if Refresh were clicked.
            ButtonRefreshClick(sender, e);
        }

        private void FetchAll()
        {
            try
            {
                // Fetch failures are only logged, so the list is still built from the branches
                // already known locally.
                gitIntegration.Fetch(_currentDirectory);
            }
            catch (Exception exception)
            {
                _logger.Warn(exception);
            }
        }

        
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SwitchBranch));
            this.comboBoxBranches = new System.Windows.Forms.ComboBox();
            this.buttonClose = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.groupBoxCurrentBranch = new System.Windows.Forms.GroupBox();
            this.comboBoxCurrentBranch = new System.Windows.Forms.ComboBox();
            this.groupBoxBranches = new System.Windows.Forms.GroupBox();
            this.radioButtonRemote = new System.Windows.Forms.RadioButton();
            this.radioButtonLocal = new System.Windows.Forms.RadioButton();
            this.buttonRefresh = new System.Windows.Forms.Button();
            this.pictureBoxLoader = new System.Windows.Forms.PictureBox();
            this.groupBoxCurrentBranch.SuspendLayout();
            this.groupBoxBranches.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLoader)).BeginInit();
            this.SuspendLayout();
            // 
            // comboBoxBranches
            // 
            this.comboBoxBranches.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxBranches.FormattingEnabled = true;
            this.comboBoxBranches.Location = new System.Drawing.Point(23, 121);
            this.comboBoxBranches.Name = "comboBoxBranches";
            this.comboBoxBranches.Size = new System.Drawing.Size(563, 33);
            this.comboBoxBranches.TabIndex = 0;
            // 
            // buttonClose
            // 
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Location = new System.Drawing.Point(512, 359);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(125, 44);
            this.buttonClose.TabIndex = 1;
            this.buttonClose.Text = "Close";
            this.buttonClose.UseVisualStyleBackColor = true;
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(377, 359);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(125, 44);
            this.buttonOK.TabIndex = 2;
            this.buttonOK.Text = "Switch";
            this.buttonOK.UseVisualStyleBackColor = true;
            // 
            // groupBoxCurrentBranch
            // 
            this.groupBoxCurrentBranch.Controls.Add(this.comboBoxCurrentBranch);
            this.groupBoxCurrentBranch.Location = new System.Drawing.Point(29, 30);
            this.groupBoxCurrentBranch.Name = "groupBox1";
            this.groupBoxCurrentBranch.Size = new System.Drawing.Size(608, 104);
            this.groupBoxCurrentBranch.TabIndex = 4;
            this.groupBoxCurrentBranch.TabStop = false;
            this.groupBoxCurrentBranch.Text = "Current Branch:";
            // 
            // comboBoxCurrentBranch
            // 
            this.comboBoxCurrentBranch.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
            this.comboBoxCurrentBranch.Enabled = false;
            this.comboBoxCurrentBranch.FormattingEnabled = true;
            this.comboBoxCurrentBranch.Location = new System.Drawing.Point(23, 45);
            this.comboBoxCurrentBranch.Name = "comboBoxCurrentBranch";
            this.comboBoxCurrentBranch.Size = new System.Drawing.Size(563, 33);
            this.comboBoxCurrentBranch.TabIndex = 1;
            // 
            // groupBoxBranches
            // 
            this.groupBoxBranches.Controls.Add(this.radioButtonRemote);
            this.groupBoxBranches.Controls.Add(this.radioButtonLocal);
            this.groupBoxBranches.Controls.Add(this.comboBoxBranches);
            this.groupBoxBranches.Location = new System.Drawing.Point(29, 157);
            this.groupBoxBranches.Name = "groupBox2";
            this.groupBoxBranches.Size = new System.Drawing.Size(608, 183);
            this.groupBoxBranches.TabIndex = 5;
            this.groupBoxBranches.TabStop = false;
            this.groupBoxBranches.Text = "Switch To:";
            // 
            // radioButtonRemote
            // 
            this.radioButtonRemote.AutoSize = true;
            this.radioButtonRemote.Location = new System.Drawing.Point(23, 77);
            this.radioButtonRemote.Name = "radioButtonRemote";
            this.radioButtonRemote.Size = new System.Drawing.Size(156, 29);
            this.radioButtonRemote.TabIndex = 2;
            this.radioButtonRemote.Text = "Remote Branch";
            this.radioButtonRemote.UseVisualStyleBackColor = true;
            this.radioButtonRemote.CheckedChanged += new System.EventHandler(this.RadioButtonRemoteCheckedChanged);
            // 
            // radioButtonLocal
            // 
            this.radioButtonLocal.AutoSize = true;
            this.radioButtonLocal.Checked = true;
            this.radioButtonLocal.Location = new System.Drawing.Point(23, 40);
            this.radioButtonLocal.Name = "radioButtonLocal";
            this.radioButtonLocal.Size = new System.Drawing.Size(135, 29);
            this.radioButtonLocal.TabIndex = 1;
            this.radioButtonLocal.TabStop = true;
            this.radioButtonLocal.Text = "Local Branch";
            this.radioButtonLocal.UseVisualStyleBackColor = true;
            this.radioButtonLocal.CheckedChanged += new System.EventHandler(this.RadioButtonLocalCheckedChanged);
            // 
            // buttonRefresh
            // 
            this.buttonRefresh.Location = new System.Drawing.Point(29, 359);
            this.buttonRefresh.Name = "buttonRefresh";
            this.buttonRefresh.Size = new System.Drawing.Size(125, 44);
            this.buttonRefresh.TabIndex = 6;
            this.buttonRefresh.Text = "Refresh";
            this.buttonRefresh.UseVisualStyleBackColor = true;
            this.buttonRefresh.Click += new System.EventHandler(this.ButtonRefreshClick);
            // 
            // pictureBoxLoader
            // 
            this.pictureBoxLoader.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxLoader.Image")));
            this.pictureBoxLoader.Location = new System.Drawing.Point(164, 366);
            this.pictureBoxLoader.Name = "pictureBoxLoader";
            this.pictureBoxLoader.Size = new System.Drawing.Size(32, 32);
            this.pictureBoxLoader.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxLoader.TabIndex = 7;
            this.pictureBoxLoader.TabStop = false;
            this.pictureBoxLoader.Visible = false;
            // 
            // SwitchBranch
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 25F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(658, 426);
            this.Controls.Add(this.pictureBoxLoader);
            this.Controls.Add(this.buttonRefresh);
            this.Controls.Add(this.groupBoxBranches);
            this.Controls.Add(this.groupBoxCurrentBranch);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonClose);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(680, 422);
            this.Name = "SwitchBranch";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Switch Branch - AlraNex";
            this.Load += new System.EventHandler(this.SwitchBranchLoad);
            this.groupBoxCurrentBranch.ResumeLayout(false);
            this.groupBoxBranches.ResumeLayout(false);
            this.groupBoxBranches.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLoader)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ComboBox comboBoxBranches;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.GroupBox groupBoxCurrentBranch;
        private System.Windows.Forms.ComboBox comboBoxCurrentBranch;
        private System.Windows.Forms.GroupBox groupBoxBranches;
        private System.Windows.Forms.RadioButton radioButtonRemote;
        private System.Windows.Forms.RadioButton radioButtonLocal;
        private System.Windows.Forms.Button buttonRefresh;
        private System.Windows.Forms.PictureBox pictureBoxLoader;
        #endregion

        private bool ShowRemote(Branch selected)
        {
            return (radioButtonRemote.Checked && !selected.IsRemote) || (radioButtonLocal.Checked && selected.IsRemote);
        }

        private void ExecuteFetch()
        {
            FetchAll();
            // Invoke runs the rest on the form's thread, which is needed because controls may only
            // be touched from the thread that created them.
            Invoke(new Action(ExecuteInvokeAfterFetch));
        }

        private void ExecuteInvokeAfterFetch()
        {
            try
            {
                PopulateBranches();
            }
            catch (Exception exception)
            {
                _logger.Warn(exception);
            }
            finally
            {
                // In finally so the inputs come back and the loader hides even if repopulation
                // throws.
                EnableInputs(true);
                buttonRefresh.Text = "Refresh";
                pictureBoxLoader.Visible = false;
            }
        }
    }
}
