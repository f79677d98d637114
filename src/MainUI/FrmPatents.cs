/*
 * Shows a fixed patent notice with a single OK button. That button is both AcceptButton and
 * CancelButton, so Enter and Esc both close the dialog with DialogResult.OK.
 */
using System.Windows.Forms;

namespace TELRAVIK.Bib.MainUI
{
    /// <summary>
    /// Shows the patent notice (Help > Patents).
    /// </summary>
    public class FrmPatents : TELRAVIK.Bib.Controls.BibForm
    {
        #region private member fields / properties

        private Controls.BibLabelControl lblPatents;
        private Controls.BibPanelControl pnlBottom;
        private Controls.BibSimpleButton btnOk;

        #endregion

        #region constructor

        public FrmPatents()
        {
            InitializeComponent();
        }

        #endregion

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.lblPatents = new TELRAVIK.Bib.Controls.BibLabelControl();
            this.pnlBottom = new TELRAVIK.Bib.Controls.BibPanelControl();
            this.btnOk = new TELRAVIK.Bib.Controls.BibSimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.pnlBottom)).BeginInit();
            this.pnlBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblPatents
            // 
            this.lblPatents.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.lblPatents.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.lblPatents.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblPatents.Dock = DockStyle.Fill;
            this.lblPatents.Location = new System.Drawing.Point(10, 10);
            this.lblPatents.Name = "lblPatents";
            this.lblPatents.Size = new System.Drawing.Size(430, 193);
            this.lblPatents.TabIndex = 0;
            this.lblPatents.Text = "lblPatents";
            // 
            // pnlBottom
            // 
            this.pnlBottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlBottom.Controls.Add(this.btnOk);
            this.pnlBottom.Dock = DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(10, 203);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(430, 37);
            this.pnlBottom.TabIndex = 1;
            // 
            // btnOk
            // 
            this.btnOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnOk.DialogResult = DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(350, 8);
            this.btnOk.Name = "btnOk";
            this.btnOk.ResourceLookupForText = "Global.OK";
            this.btnOk.Size = new System.Drawing.Size(80, 23);
            this.btnOk.TabIndex = 0;
            this.btnOk.Text = "btnOk";
            // 
            // FrmPatents
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnOk;
            this.ClientSize = new System.Drawing.Size(450, 250);
            this.Controls.Add(this.lblPatents);
            this.Controls.Add(this.pnlBottom);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmPatents";
            this.Padding = new Padding(10);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "FrmPatents";
            ((System.ComponentModel.ISupportInitialize)(this.pnlBottom)).EndInit();
            this.pnlBottom.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
