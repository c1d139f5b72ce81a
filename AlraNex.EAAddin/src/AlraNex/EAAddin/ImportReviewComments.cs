/*
 * Takes review comments pasted as semicolon-separated lines and imports them through
 * ReviewCommentsImporter for one owning element given by its GUID. While the text is edited, the
 * dialog shows a live count of lines that look like comments. Clicking Import disables the inputs,
 * then parses the text and runs the import on a pool thread. It then reports the outcome on the UI
 * thread and re-enables the inputs. The connection string and owner GUID go to the importer, while
 * the owner name is only displayed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using AlraNex.Backend.DataContracts.Models;
using AlraNex.Backend.Implementation.Utils;
using AlraNex.EAAddin.Frontend.Services;
using Microsoft.Extensions.Logging;
using NLog;

namespace AlraNex.EAAddin;

public class ImportReviewComments : Form
{
    private readonly Logger logger;
    private readonly string connectionString;
    private readonly string ownerGuid;
    private readonly string ownerName;
    /// <summary>
    /// Starts at zero and is set only when the importer returns something other than -1, so callers
    /// reading ImportCount after the dialog closes see the last stored count.
    /// </summary>
    private int importCount;
    private IContainer components;
    private TextBox textBoxData;
    private Button buttonClose;
    private Button buttonImport;
    private PictureBox pictureBoxLoader;
    private Label labelCommentsFound;
    private GroupBox groupBox1;
    private ComboBox comboBoxElement;
    private GroupBox groupBox2;

    public int ImportCount
    {
        get => importCount;
        private set => importCount = value;
    }

    /// <summary>
    /// With an empty or blank ownerName, the disabled element box shows ownerGuid instead.
    /// </summary>
    public ImportReviewComments(string connectionString, string ownerGuid, string ownerName = "")
    {
        InitializeComponent();
        logger = LogManager.GetCurrentClassLogger();
        this.connectionString = connectionString;
        this.ownerGuid = ownerGuid;
        this.ownerName = ownerName;
    }

    private void OnImportClick(object sender, EventArgs e)
    {
        // Disabling Import and Close while the task runs keeps a second import from starting and
        // the dialog from closing mid-import.
        SetControlsEnabled(false);
        pictureBoxLoader.Visible = true;
        string oldText = buttonImport.Text;
        buttonImport.Text = "Importing...";
        // The task is not awaited, so the click handler returns at once and the form stays
        // responsive; every UI update inside it goes through Invoke.
        Task.Run(() =>
        {
            try
            {
                var importer = new ReviewCommentsImporter(AlraNex.EAAddin.Logging.GetLoggerFactory(), connectionString, ownerGuid);
                // An exception from parsing, from constructing the importer or from ImportComments
                // lands in the catch, is logged as a warning, and the finally block still reports
                // the current ImportCount.
                var reviewComments = ParseReviewComments(textBoxData.Text);
                var result = importer.ImportComments(reviewComments);
                // The importer returns -1 when commented elements are missing from the model.
                // ImportCount then keeps its previous value, so the finally block also shows the
                // "none imported" warning.
                if (result == -1)
                {
                    Invoke(() =>
                    {
                        MessageBox.Show(this, "Not all commented elements have been found in the model.\nAborting the import.", "Import Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    });
                }
                else
                {
                    ImportCount = result;
                }
            }
            catch (Exception ex)
            {
                logger.Warn(ex);
            }
            finally
            {
                // This runs after success, the -1 result or an exception. The UI is always
                // restored on the UI thread through Invoke, because this code runs on a pool
                // thread.
                Invoke(() =>
                {
                    buttonImport.Text = oldText;
                    pictureBoxLoader.Visible = false;
                    if (ImportCount == 0)
                    {
                        MessageBox.Show(this, "No review comments have been imported.", "Import Result", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else
                    {
                        // With ImportCount 1 the verb is "has", and with 3 it is "have".
                        MessageBox.Show(this, $"{ImportCount} Review {Util.Pluralize("Comment", ImportCount)} {(ImportCount != 1 ? "have" : "has")} been imported.", "Import Result", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        // The dialog closes only when something was imported; otherwise it stays
                        // open so the data can be corrected.
                        Close();
                    }

                    // MessageBox.Show blocks until dismissed, so the controls are re-enabled only
                    // after the user has acknowledged the result.
                    SetControlsEnabled(true);
                });
            }
        });
    }

    /// <summary>
    /// Returns an empty list for blank input. If an exception occurs, it is logged and the comments
    /// parsed so far are returned.
    /// </summary>
    private List<ReviewComment> ParseReviewComments(string data, int minimumFieldCount = 5)
    {
        // The list is created before the try so the catch path can still return whatever was added
        // before the failure.
        List<ReviewComment> reviewComments = new List<ReviewComment>();
        try
        {
            if ( !string.IsNullOrWhiteSpace(data) )
            {
                // Environment.NewLine is "\r\n" on Windows, so lines separated only by "\n" stay
                // in one piece.
                string[] lines = data.Split(Environment.NewLine);
                foreach (string line in lines)
                {
                    if ( string.IsNullOrEmpty(line) )
                    {
                        continue;
                    }

                    string[] fields = line.Split(';');
                    // Lines with fewer than five fields are skipped, and fields after the fifth
                    // are ignored. For example, "guid;Name;Value;Author;Date;x" maps its first
                    // five parts.
                    if ( fields.Length < minimumFieldCount )
                    {
                        continue;
                    }

                    // Lines whose first field is not a GUID are dropped without notice.
                    bool isGuid = Guid.TryParse(fields[0], out _);
                    if ( isGuid )
                    {
                        // Fields map in fixed order: GUID, name, value, author, creation date; the
                        // date is kept as text and is not checked here.
                        ReviewComment rc = new ReviewComment
                        {
                            ElementGuid = fields[0],
                            Name = fields[1],
                            Value = fields[2],
                            Author = fields[3],
                            CreationDate = fields[4]
                        };
                        reviewComments.Add(rc);
                    }
                }
            }
        }
        catch (Exception ex)
        {
            logger.Warn(ex.Message);
        }

        return reviewComments;
    }

    /// <summary>
    /// Only Close, Import and the text box are toggled; the element box stays disabled as set in
    /// InitializeComponent.
    /// </summary>
    private void SetControlsEnabled(bool enabled)
    {
        buttonClose.Enabled = enabled;
        buttonImport.Enabled = enabled;
        textBoxData.Enabled = enabled;
    }

    /// <summary>
    /// Recounts on every edit. It counts lines whose first field parses as a GUID and that have at
    /// least four fields. ParseReviewComments requires five fields, so a line such as
    /// "guid;Name;Value;Author" is counted here but not imported.
    /// </summary>
    private void OnDataTextChanged(object sender, EventArgs e)
    {
        int count = 0;
        int minimumFieldCount = 4;
        try
        {
            string text = textBoxData.Text;
            if ( !string.IsNullOrWhiteSpace(text) )
            {
                string[] lines = text.Split(Environment.NewLine);
                foreach (string line in lines)
                {
                    // Split always yields at least one element, so fields[0] exists even for an
                    // empty line.
                    string[] fields = line.Split(';');
                    bool isGuid = Guid.TryParse(fields[0], out _);
                    if ( isGuid && fields.Length >= minimumFieldCount )
                    {
                        count++;
                    }
                }
            }
        }
        catch (Exception ex)
        {
            logger.Warn(ex.Message);
        }
        finally
        {
            // Being in finally, the label is updated even if counting threw, showing the count
            // reached so far; it stays hidden while the count is zero.
            labelCommentsFound.Visible = count > 0;
            labelCommentsFound.Text = $"{count} {Util.Pluralize("Comment", count)} Found";
        }
    }

    private void OnFormLoad(object sender, EventArgs e)
    {
        // Falls back to the GUID when no owner name was given.
        comboBoxElement.Text = string.IsNullOrWhiteSpace(ownerName) ? ownerGuid : ownerName;
    }

    protected override void Dispose(bool disposing)
    {
        if ( disposing && components != null )
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    /// <summary>
    /// Lays out the dialog and wires TextChanged to the counter, Click to the import and Load to
    /// filling the element box. The loader image and window icon are read from the form's
    /// resources. Because the Close button carries DialogResult.Cancel, clicking it ends a modally
    /// shown dialog with Cancel without a handler.
    /// </summary>
    private void InitializeComponent()
    {
        ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(ImportReviewComments));
        textBoxData = new TextBox();
        buttonClose = new Button();
        buttonImport = new Button();
        pictureBoxLoader = new PictureBox();
        labelCommentsFound = new Label();
        groupBox1 = new GroupBox();
        comboBoxElement = new ComboBox();
        groupBox2 = new GroupBox();
        ((ISupportInitialize)pictureBoxLoader).BeginInit();
        groupBox1.SuspendLayout();
        groupBox2.SuspendLayout();
        SuspendLayout();
        textBoxData.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        textBoxData.Location = new Point(18, 31);
        textBoxData.Multiline = true;
        textBoxData.Name = "textBoxData";
        textBoxData.PlaceholderText = "Please paste your review comments as CSV data in here.";
        textBoxData.ScrollBars = ScrollBars.Both;
        textBoxData.Size = new Size(603, 205);
        textBoxData.TabIndex = 0;
        textBoxData.TextChanged += new EventHandler(OnDataTextChanged);
        buttonClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        buttonClose.DialogResult = DialogResult.Cancel;
        buttonClose.Location = new Point(567, 398);
        buttonClose.Margin = new Padding(2);
        buttonClose.Name = "buttonClose";
        buttonClose.Size = new Size(100, 35);
        buttonClose.TabIndex = 2;
        buttonClose.Text = "Close";
        buttonClose.UseVisualStyleBackColor = true;
        buttonImport.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        buttonImport.Location = new Point(443, 398);
        buttonImport.Margin = new Padding(2);
        buttonImport.Name = "buttonImport";
        buttonImport.Size = new Size(114, 35);
        buttonImport.TabIndex = 3;
        buttonImport.Text = "Import";
        buttonImport.UseVisualStyleBackColor = true;
        buttonImport.Click += new EventHandler(OnImportClick);
        pictureBoxLoader.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        pictureBoxLoader.Image = (Image)componentResourceManager.GetObject("pictureBoxLoader.Image");
        pictureBoxLoader.Location = new Point(411, 402);
        pictureBoxLoader.Margin = new Padding(2);
        pictureBoxLoader.Name = "pictureBoxLoader";
        pictureBoxLoader.Size = new Size(26, 26);
        pictureBoxLoader.SizeMode = PictureBoxSizeMode.Zoom;
        pictureBoxLoader.TabIndex = 8;
        pictureBoxLoader.TabStop = false;
        pictureBoxLoader.Visible = false;
        labelCommentsFound.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        labelCommentsFound.AutoSize = true;
        labelCommentsFound.Location = new Point(16, 406);
        labelCommentsFound.Name = "labelCommentsFound";
        labelCommentsFound.Size = new Size(137, 20);
        labelCommentsFound.TabIndex = 9;
        labelCommentsFound.Text = "0 Comments Found";
        labelCommentsFound.Visible = false;
        groupBox1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        groupBox1.Controls.Add(comboBoxElement);
        groupBox1.Location = new Point(23, 24);
        groupBox1.Margin = new Padding(2);
        groupBox1.Name = "groupBox1";
        groupBox1.Padding = new Padding(2);
        groupBox1.Size = new Size(638, 83);
        groupBox1.TabIndex = 10;
        groupBox1.TabStop = false;
        groupBox1.Text = "Owning Element:";
        comboBoxElement.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        comboBoxElement.DropDownStyle = ComboBoxStyle.Simple;
        comboBoxElement.Enabled = false;
        comboBoxElement.FormattingEnabled = true;
        comboBoxElement.Location = new Point(18, 36);
        comboBoxElement.Margin = new Padding(2);
        comboBoxElement.Name = "comboBoxElement";
        comboBoxElement.Size = new Size(603, 27);
        comboBoxElement.TabIndex = 1;
        groupBox2.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        groupBox2.Controls.Add(textBoxData);
        groupBox2.Location = new Point(23, 126);
        groupBox2.Margin = new Padding(2);
        groupBox2.Name = "groupBox2";
        groupBox2.Padding = new Padding(2);
        groupBox2.Size = new Size(638, 254);
        groupBox2.TabIndex = 11;
        groupBox2.TabStop = false;
        groupBox2.Text = "Review Comments:";
        AutoScaleDimensions = new SizeF(8f, 20f);
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new Size(682, 453);
        Controls.Add(groupBox2);
        Controls.Add(groupBox1);
        Controls.Add(labelCommentsFound);
        Controls.Add(pictureBoxLoader);
        Controls.Add(buttonImport);
        Controls.Add(buttonClose);
        Icon = (Icon)componentResourceManager.GetObject("$this.Icon");
        MinimumSize = new Size(500, 350);
        Name = "ImportReviewComments";
        StartPosition = FormStartPosition.CenterScreen;
        Text = "Import Review Comments - AlraNex";
        Load += new EventHandler(OnFormLoad);
        ((ISupportInitialize)pictureBoxLoader).EndInit();
        groupBox1.ResumeLayout(false);
        groupBox2.ResumeLayout(false);
        groupBox2.PerformLayout();
        ResumeLayout(false);
        PerformLayout();
    }
}
