/*
 * Shows every library installer that the given specification does not yet hold, in a grid set up
 * like the shared source-installer template view. On closing with Add, it copies the selected rows
 * into that specification. The constructor configures the view and binds the filtered list. Load
 * fills in the explanation after localization has run. FormClosing does the transfer, so a
 * cancelled dialog changes nothing.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using TELRAVIK.Bib.Common;
using TELRAVIK.Bib.Controls;

namespace TELRAVIK.Bib.MainUI
{
    /// <summary>
    /// Lets the user pick library installers that a batch installer specification does not hold
    /// yet, and adds them to it.
    /// </summary>
    public class FrmAddSourceInstallerConnections : BibForm
    {
        private readonly BatchInstallerSpecification workingCopy;
        private readonly string batchInstallerNameAsTyped;

        private BibLabelControl lblExplanation;
        private BibGridControl gridSourceInstallers;
        private BibGridView viewSourceInstallers;
        private BibPanelControl pnlMain;
        private BibPanelControl pnlBottom;
        private BibSimpleButton btnAdd;
        private BibSimpleButton btnCancel;

        /// <summary>
        /// The chosen installers are added to workingCopy, the edit dialog's copy, only when the
        /// dialog closes with Add.
        /// </summary>
        public FrmAddSourceInstallerConnections(BatchInstallerSpecification workingCopy, string batchInstallerNameAsTyped)
        {
            this.InitializeComponent();
            this.workingCopy = workingCopy;
            this.batchInstallerNameAsTyped = batchInstallerNameAsTyped;

            // Same columns and set-up as the edit dialog's grid.
            this.viewSourceInstallers.Assign(Repository.Views.SourceInstallerView, true);
            // Makes the grid create its view state now, before the configuration and data source
            // are applied to it.
            this.gridSourceInstallers.ForceInitialize();
            // Brackets the configuration so the view refreshes once at EndDataUpdate.
            this.viewSourceInstallers.BeginDataUpdate();
            this.viewSourceInstallers.ConfigureGridView(BibGridView.GridConfigurationType.NormalMode);
            this.viewSourceInstallers.OptionsMenu.EnableColumnMenu = false;
            this.viewSourceInstallers.EndDataUpdate();

            // Uses Contains to leave out installers already in workingCopy, so none can be added
            // twice. When every installer is already in the specification, the grid is empty.
            this.gridSourceInstallers.DataSource = new BindingList<SourceInstaller>(Engine.SourceInstallerLibraryCollection.Where(installer => !workingCopy.SourceInstallers.Contains(installer)).ToList());
            // Clears any row selected by default, so pressing Add with nothing picked adds
            // nothing.
            this.viewSourceInstallers.ClearSelection();
        }

        private void FrmAddSourceInstallerConnections_Load(object sender, EventArgs e)
        {
            // Set in Load because the form's localization runs first and would overwrite it. The
            // name shown is the one passed in as typed.
            this.lblExplanation.Text = Program.BibStringLocalizer.GetFormattedString("FrmAddSourceInstallerConnections.lblExplanation", this.batchInstallerNameAsTyped);
        }

        private void FrmAddSourceInstallerConnections_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only btnAdd carries OK. Closing with Cancel, Escape or the window's close box leaves
            // workingCopy untouched.
            if (this.DialogResult == DialogResult.OK)
            {
                foreach (SourceInstaller sourceInstaller in this.viewSourceInstallers.GetSelectedRowObjects())
                    this.workingCopy.SourceInstallers.Add(sourceInstaller);
            }
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.lblExplanation = new TELRAVIK.Bib.Controls.BibLabelControl();
            this.gridSourceInstallers = new TELRAVIK.Bib.Controls.BibGridControl();
            this.viewSourceInstallers = new TELRAVIK.Bib.Controls.BibGridView();
            this.pnlMain = new TELRAVIK.Bib.Controls.BibPanelControl();
            this.pnlBottom = new TELRAVIK.Bib.Controls.BibPanelControl();
            this.btnAdd = new TELRAVIK.Bib.Controls.BibSimpleButton();
            this.btnCancel = new TELRAVIK.Bib.Controls.BibSimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.gridSourceInstallers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewSourceInstallers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlMain)).BeginInit();
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlBottom)).BeginInit();
            this.pnlBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblExplanation
            // 
            this.lblExplanation.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblExplanation.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblExplanation.Location = new System.Drawing.Point(10, 10);
            this.lblExplanation.Name = "lblExplanation";
            this.lblExplanation.Padding = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.lblExplanation.ResourceLookupForText = "Global.EmptyString";
            this.lblExplanation.Size = new System.Drawing.Size(574, 17);
            this.lblExplanation.TabIndex = 0;
            this.lblExplanation.Text = "lblExplanation";
            // 
            // gridSourceInstallers
            // 
            this.gridSourceInstallers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridSourceInstallers.Location = new System.Drawing.Point(10, 27);
            this.gridSourceInstallers.MainView = this.viewSourceInstallers;
            this.gridSourceInstallers.Name = "gridSourceInstallers";
            this.gridSourceInstallers.Size = new System.Drawing.Size(574, 323);
            this.gridSourceInstallers.TabIndex = 1;
            this.gridSourceInstallers.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewSourceInstallers});
            // 
            // viewSourceInstallers
            // 
            this.viewSourceInstallers.GridControl = this.gridSourceInstallers;
            this.viewSourceInstallers.Name = "viewSourceInstallers";
            // 
            // pnlMain
            // 
            this.pnlMain.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlMain.Controls.Add(this.gridSourceInstallers);
            this.pnlMain.Controls.Add(this.lblExplanation);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Padding = new System.Windows.Forms.Padding(10);
            this.pnlMain.Size = new System.Drawing.Size(594, 360);
            this.pnlMain.TabIndex = 0;
            // 
            // pnlBottom
            // 
            this.pnlBottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlBottom.Controls.Add(this.btnAdd);
            this.pnlBottom.Controls.Add(this.btnCancel);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 360);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(594, 40);
            this.pnlBottom.TabIndex = 1;
            // 
            // btnAdd
            // 
            this.btnAdd.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnAdd.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnAdd.Location = new System.Drawing.Point(418, 8);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.ResourceLookupForText = "Global.Add";
            this.btnAdd.Size = new System.Drawing.Size(80, 23);
            this.btnAdd.TabIndex = 0;
            this.btnAdd.Text = "btnAdd";
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(504, 8);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.ResourceLookupForText = "Global.Cancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "btnCancel";
            // 
            // FrmAddSourceInstallerConnections
            // 
            this.AcceptButton = this.btnAdd;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(594, 400);
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.pnlBottom);
            this.MinimizeBox = false;
            this.Name = "FrmAddSourceInstallerConnections";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FrmAddSourceInstallerConnections";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmAddSourceInstallerConnections_FormClosing);
            this.Load += new System.EventHandler(this.FrmAddSourceInstallerConnections_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridSourceInstallers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewSourceInstallers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlMain)).EndInit();
            this.pnlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlBottom)).EndInit();
            this.pnlBottom.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
