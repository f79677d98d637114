/*
 * Shows a modal prompt with a caption, a text above a path edit box and a note below it. The edit
 * box's button opens a folder browser. Callers use the static ShowPrompt. It builds the form from
 * its arguments, shows it and passes the edit box text back through the ref parameter. Only an OK
 * close returns true. The constructor only stores the arguments. The Load handler copies them into
 * the caption, the labels and the folder browser, and fills the edit box only when prePopulatePath
 * is set.
 */
using System;
using System.Windows.Forms;

using System.ComponentModel;
using TELRAVIK.Bib.Common;

namespace TELRAVIK.Bib.MainUI
{
    /// <summary>
    /// Prompt form.
    /// </summary>
    public class FrmPrompt : TELRAVIK.Bib.Controls.BibForm
    {
        #region private member fields / properties

        /// <summary>
        /// These values are kept from ShowPrompt until FrmPrompt_Load applies them to the controls.
        /// </summary>
        private readonly string defaultDirectory;
        private readonly string title;
        private readonly string text;
        private readonly string note;
        private readonly bool prePopulatePath;

        private IContainer components;

        private Controls.BibLabelControl lblText;
        private Controls.BibButtonEdit bedtPath;
        private FolderBrowserDialog folderBrowserDialog;
        private Controls.BibPanelControl pnlBottom;
        private Controls.BibSimpleButton btnCancel;
        private Controls.BibSimpleButton btnOk;
        private Controls.BibLabelControl lblNote;
        private Controls.BibPanelControl pnlMain;
        private Controls.BibPanelControl pnlBottomButtonSeparator;

        #endregion

        #region constructors

        private FrmPrompt(string title, string text, string note, string defaultDirectory, bool prePopulatePath)
        {
            InitializeComponent();

            this.defaultDirectory = defaultDirectory;
            this.title = title;
            this.text = text;
            this.note = note;
            this.prePopulatePath = prePopulatePath;
        }

        /// <summary>
        /// This constructor exists only for the designer; reaching it at run time goes through
        /// Assert.AssertMessage.
        /// </summary>
        private FrmPrompt()
        {
            InitializeComponent();
            Assert.AssertMessage("This constructor is for the designer only");
        }

        /// <summary>
        /// Shows a modal prompt, returns true if the user confirmed it and false otherwise.
        /// </summary>
        /// <param name="window">IWin32 window.</param>
        /// <param name="title">Title of the prompt.</param>
        /// <param name="text">Prompt text above the edit box.</param>
        /// <param name="note">Note text below the edit box.</param>
        /// <param name="selectedDirectory">ref param of default directory on input and the path entered in the edit box on return.</param>
        /// <param name="prePopulatePath">Flag to indicate whether the path input should be pre-populated.</param>
        public static bool ShowPrompt(IWin32Window window, string title, string text, string note, ref string selectedDirectory, bool prePopulatePath = false)
        {
            using (var frmPrompt = new FrmPrompt(title, text, note, selectedDirectory, prePopulatePath))
            {
                var dialogResult = frmPrompt.ShowDialog(window);

                // The text is read after the dialog closes but before the form is disposed. It is
                // written back on Cancel as well, so callers should use it only when the method
                // returns true.
                selectedDirectory = frmPrompt.bedtPath.Text;
                return dialogResult == DialogResult.OK;
            }

        }

        #endregion

        #region formEvents

        private void FrmPrompt_Load(object sender, EventArgs e)
        {
            folderBrowserDialog.Description = Program.BibStringLocalizer.GetString("Global.SelectRequiredFilesLocation");
            // The browser starts at the default directory even when the edit box is left empty.
            folderBrowserDialog.SelectedPath = defaultDirectory;

            Hide();

            Text = title;
            lblText.Text = text;
            lblNote.Text = note;
            if (prePopulatePath)
            {
                bedtPath.Text = defaultDirectory;
            }

            // This records the size after the caption and labels are filled in as the smallest
            // size the form may take.
            MinimumSize = Size;

            Show();
        }

        /// <summary>
        /// The browser opens at the typed path if one is present. Otherwise it opens at its
        /// previous selection, which is the default directory at first. Cancelling the browser
        /// leaves the edit box unchanged.
        /// </summary>
        private void BedtPath_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(bedtPath.Text))
            {
                folderBrowserDialog.SelectedPath = bedtPath.Text;
            }

            if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                bedtPath.Text = folderBrowserDialog.SelectedPath;
            }

        }

        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Both labels allow HTML strings, so markup in the text and note arguments is rendered.
        /// The folder browser hides its new-folder button. OK is the AcceptButton.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmPrompt));
            this.lblNote = new TELRAVIK.Bib.Controls.BibLabelControl();
            this.bedtPath = new TELRAVIK.Bib.Controls.BibButtonEdit();
            this.lblText = new TELRAVIK.Bib.Controls.BibLabelControl();
            this.folderBrowserDialog = new FolderBrowserDialog();
            this.pnlBottom = new TELRAVIK.Bib.Controls.BibPanelControl();
            this.btnCancel = new TELRAVIK.Bib.Controls.BibSimpleButton();
            this.btnOk = new TELRAVIK.Bib.Controls.BibSimpleButton();
            this.pnlMain = new TELRAVIK.Bib.Controls.BibPanelControl();
            this.pnlBottomButtonSeparator = new TELRAVIK.Bib.Controls.BibPanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.bedtPath.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlBottom)).BeginInit();
            this.pnlBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlMain)).BeginInit();
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlBottomButtonSeparator)).BeginInit();
            this.SuspendLayout();
            // 
            // lblNote
            // 
            this.lblNote.AllowHtmlString = true;
            this.lblNote.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblNote.Dock = DockStyle.Top;
            this.lblNote.Location = new System.Drawing.Point(10, 47);
            this.lblNote.Name = "lblNote";
            this.lblNote.Padding = new Padding(0, 4, 0, 0);
            this.lblNote.ResourceLookupForText = "Global.EmptyString";
            this.lblNote.Size = new System.Drawing.Size(574, 17);
            this.lblNote.TabIndex = 2;
            this.lblNote.Text = "lblNote";
            // 
            // bedtPath
            // 
            this.bedtPath.Dock = DockStyle.Top;
            this.bedtPath.Location = new System.Drawing.Point(10, 27);
            this.bedtPath.Name = "bedtPath";
            this.bedtPath.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.bedtPath.Size = new System.Drawing.Size(574, 20);
            this.bedtPath.TabIndex = 1;
            this.bedtPath.ButtonClick += this.BedtPath_ButtonClick;
            // 
            // lblText
            // 
            this.lblText.AllowHtmlString = true;
            this.lblText.AllowHtmlTextInToolTip = DevExpress.Utils.DefaultBoolean.True;
            this.lblText.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblText.Dock = DockStyle.Top;
            this.lblText.Location = new System.Drawing.Point(10, 10);
            this.lblText.Name = "lblText";
            this.lblText.Padding = new Padding(0, 0, 0, 4);
            this.lblText.ResourceLookupForText = "Global.EmptyString";
            this.lblText.Size = new System.Drawing.Size(574, 17);
            this.lblText.TabIndex = 0;
            this.lblText.Text = "lblText";
            // 
            // folderBrowserDialog
            // 
            this.folderBrowserDialog.ShowNewFolderButton = false;
            // 
            // pnlBottom
            // 
            this.pnlBottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlBottom.Controls.Add(this.btnCancel);
            this.pnlBottom.Controls.Add(this.btnOk);
            this.pnlBottom.Dock = DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 69);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Padding = new Padding(10, 10, 10, 8);
            this.pnlBottom.Size = new System.Drawing.Size(594, 39);
            this.pnlBottom.TabIndex = 0;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(504, 8);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.ResourceLookupForText = "Global.Cancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "btnCancel";
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.btnOk.DialogResult = DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(417, 8);
            this.btnOk.Name = "btnOk";
            this.btnOk.ResourceLookupForText = "Global.OK";
            this.btnOk.Size = new System.Drawing.Size(80, 23);
            this.btnOk.TabIndex = 0;
            this.btnOk.Text = "btnOk";
            // 
            // pnlMain
            // 
            this.pnlMain.AutoSize = true;
            this.pnlMain.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlMain.Controls.Add(this.lblNote);
            this.pnlMain.Controls.Add(this.bedtPath);
            this.pnlMain.Controls.Add(this.lblText);
            this.pnlMain.Dock = DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Padding = new Padding(10, 10, 10, 20);
            this.pnlMain.Size = new System.Drawing.Size(594, 67);
            this.pnlMain.TabIndex = 1;
            // 
            // pnlBottomButtonSeparator
            // 
            this.pnlBottomButtonSeparator.Dock = DockStyle.Bottom;
            this.pnlBottomButtonSeparator.Location = new System.Drawing.Point(0, 67);
            this.pnlBottomButtonSeparator.Name = "pnlBottomButtonSeparator";
            this.pnlBottomButtonSeparator.Size = new System.Drawing.Size(594, 2);
            this.pnlBottomButtonSeparator.TabIndex = 2;
            // 
            // FrmPrompt
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(594, 108);
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.pnlBottomButtonSeparator);
            this.Controls.Add(this.pnlBottom);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmPrompt";
            this.ResourceLookupForText = "Global.EmptyString";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "FrmPrompt";
            this.Load += this.FrmPrompt_Load;
            ((System.ComponentModel.ISupportInitialize)(this.bedtPath.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlBottom)).EndInit();
            this.pnlBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlMain)).EndInit();
            this.pnlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlBottomButtonSeparator)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}
