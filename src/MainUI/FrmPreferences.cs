/*
 * Shows a modal preferences dialog where the user picks the default batch installer language from
 * a combo filled with localized Language values. The constructor fills the combo and selects the
 * stored preference. The closing handler writes the choice back only when the dialog closes with
 * OK, which the Apply button sets, so any other way of closing leaves the preference unchanged.
 * The Advanced button opens a second preferences dialog on top of this one.
 */
using System;
using System.Windows.Forms;

using System.ComponentModel;
using TELRAVIK.Bib.Common;
using static TELRAVIK.Wia.CommonCode.MetaLanguage;

namespace TELRAVIK.Bib.MainUI
{
    /// <summary>
    /// Form to display general preferences.
    /// </summary>
    public class FrmPreferences : TELRAVIK.Bib.Controls.BibForm
    {
        #region private member fields / properties

        private IContainer components;

        private Controls.BibSimpleButton btnApply;
        private Controls.BibSimpleButton btnCancel;
        private Controls.BibSimpleButton btnAdvanced;
        private Controls.BibImageComboBoxEdit icboDefaultLanguage;
        private Controls.BibLabelControl lblDefaultLanguage;
        private Controls.BibPanelControl pnlDefaultLanguage;
        private Controls.BibPanelControl pnlBottom;
        private Controls.BibPanelControl pnlMain;

        #endregion

        #region constructor

        /// <summary>
        /// Primary constructor.
        /// </summary>
        public FrmPreferences()
        {
            InitializeComponent();

            // Items are added before the stored preference is assigned, so that preference can be
            // shown as one of the listed entries.
            icboDefaultLanguage.Properties.Items.AddEnum<Language>(MetaLanguageLocalizer.GetLocalizedString);
            icboDefaultLanguage.EditValue = Engine.Preferences.DefaultBatchInstallerLanguage;
        }

        #endregion

        #region formEvents

        private void FrmPreferences_Load(object sender, EventArgs e)
        {
            // Don't allow users to automatically apply on an "enter" press.
            this.ActiveControl = btnCancel;
        }

        private void BtnAdvanced_Click(object sender, EventArgs e)
        {
            // A form shown with ShowDialog is not disposed when it closes, so the using block
            // releases it after it returns.
            using (var frm = new FrmAdvancedPreferences())
            {
                frm.ShowDialog();
            }
        }

        private void FrmPreferences_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Apply carries DialogResult.OK and is also the AcceptButton, so only Apply or Enter
            // saves the choice. Cancel, Escape or the title bar close button discard it.
            if (DialogResult == DialogResult.OK)
            {
                // The cast expects EditValue to hold a Language; the combo is set to refuse null
                // input.
                Engine.Preferences.DefaultBatchInstallerLanguage = (Language)icboDefaultLanguage.EditValue;
            }
        }

        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Child components are released only on an explicit Dispose, not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmPreferences));
            this.btnApply = new TELRAVIK.Bib.Controls.BibSimpleButton();
            this.icboDefaultLanguage = new TELRAVIK.Bib.Controls.BibImageComboBoxEdit();
            this.btnCancel = new TELRAVIK.Bib.Controls.BibSimpleButton();
            this.btnAdvanced = new TELRAVIK.Bib.Controls.BibSimpleButton();
            this.lblDefaultLanguage = new TELRAVIK.Bib.Controls.BibLabelControl();
            this.pnlDefaultLanguage = new TELRAVIK.Bib.Controls.BibPanelControl();
            this.pnlBottom = new TELRAVIK.Bib.Controls.BibPanelControl();
            this.pnlMain = new TELRAVIK.Bib.Controls.BibPanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.icboDefaultLanguage.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlDefaultLanguage)).BeginInit();
            this.pnlDefaultLanguage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlBottom)).BeginInit();
            this.pnlBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlMain)).BeginInit();
            this.pnlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnApply
            // 
            this.btnApply.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnApply.DialogResult = DialogResult.OK;
            this.btnApply.Location = new System.Drawing.Point(208, 8);
            this.btnApply.Name = "btnApply";
            this.btnApply.ResourceLookupForText = "Global.&Apply";
            this.btnApply.Size = new System.Drawing.Size(80, 23);
            this.btnApply.TabIndex = 1;
            this.btnApply.Text = "btnApply";
            // 
            // icboDefaultLanguage
            // 
            this.icboDefaultLanguage.Location = new System.Drawing.Point(0, 3);
            this.icboDefaultLanguage.Name = "icboDefaultLanguage";
            this.icboDefaultLanguage.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.icboDefaultLanguage.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.icboDefaultLanguage.Size = new System.Drawing.Size(127, 20);
            this.icboDefaultLanguage.TabIndex = 0;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(294, 8);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.ResourceLookupForText = "Global.Cancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "btnCancel";
            // 
            // btnAdvanced
            // 
            this.btnAdvanced.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnAdvanced.Location = new System.Drawing.Point(8, 8);
            this.btnAdvanced.Name = "btnAdvanced";
            this.btnAdvanced.Size = new System.Drawing.Size(85, 23);
            this.btnAdvanced.TabIndex = 0;
            this.btnAdvanced.Text = "btnAdvanced";
            this.btnAdvanced.Click += this.BtnAdvanced_Click;
            //
            // lblDefaultLanguage
            //
            this.lblDefaultLanguage.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblDefaultLanguage.Dock = DockStyle.Top;
            this.lblDefaultLanguage.Location = new System.Drawing.Point(8, 8);
            this.lblDefaultLanguage.Name = "lblDefaultLanguage";
            this.lblDefaultLanguage.Padding = new Padding(0, 0, 0, 3);
            this.lblDefaultLanguage.Size = new System.Drawing.Size(366, 16);
            this.lblDefaultLanguage.TabIndex = 0;
            this.lblDefaultLanguage.Text = "lblDefaultLanguage";
            //
            // pnlDefaultLanguage
            //
            this.pnlDefaultLanguage.AutoSize = true;
            this.pnlDefaultLanguage.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlDefaultLanguage.Controls.Add(this.icboDefaultLanguage);
            this.pnlDefaultLanguage.Dock = DockStyle.Top;
            this.pnlDefaultLanguage.Location = new System.Drawing.Point(8, 24);
            this.pnlDefaultLanguage.Name = "pnlDefaultLanguage";
            this.pnlDefaultLanguage.Size = new System.Drawing.Size(366, 26);
            this.pnlDefaultLanguage.TabIndex = 1;
            //
            // pnlBottom
            //
            this.pnlBottom.Controls.Add(this.btnAdvanced);
            this.pnlBottom.Controls.Add(this.btnApply);
            this.pnlBottom.Controls.Add(this.btnCancel);
            this.pnlBottom.Dock = DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 61);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(382, 38);
            this.pnlBottom.TabIndex = 1;
            //
            // pnlMain
            //
            this.pnlMain.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlMain.Controls.Add(this.pnlDefaultLanguage);
            this.pnlMain.Controls.Add(this.lblDefaultLanguage);
            this.pnlMain.Dock = DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Padding = new Padding(8);
            this.pnlMain.Size = new System.Drawing.Size(382, 61);
            this.pnlMain.TabIndex = 0;
            // 
            // FrmPreferences
            // 
            this.AcceptButton = this.btnApply;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(382, 99);
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.pnlBottom);
            this.Icon = (System.Drawing.Icon)(resources.GetObject("$this.Icon"));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmPreferences";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "FrmPreferences";
            this.FormClosing += this.FrmPreferences_FormClosing;
            this.Load += this.FrmPreferences_Load;
            ((System.ComponentModel.ISupportInitialize)(this.icboDefaultLanguage.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlDefaultLanguage)).EndInit();
            this.pnlDefaultLanguage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlBottom)).EndInit();
            this.pnlBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlMain)).EndInit();
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
