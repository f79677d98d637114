/*
 * Error dialog for a failed batch installer build. The constructor stores the installer name and
 * log path, Load fills the message and error icon, and OK can open Explorer at the log.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TELRAVIK.Bib.Controls;
using TELRAVIK.Wia.Toolbox;

namespace TELRAVIK.Bib.MainUI
{
    public partial class FrmBuildBatchInstallerError : BibForm
    {
        public FrmBuildBatchInstallerError(string batchInstallerName, string logFullPath)
        {
            InitializeComponent();
            BatchInstallerName = batchInstallerName;
            LogFullPath = logFullPath;
        }

        private string BatchInstallerName { get; set; }
        private string LogFullPath { get; set; }

        private void BtnOk_Click(object sender, EventArgs e)
        {
            // This runs on the OK click, which also closes the dialog through the button's OK
            // result; Explorer opens only if the box is ticked.
            if (chkOpenLogDirectory.Checked)
            {
                MetaToolbox.OpenExplorerWindowWithSelection(LogFullPath);
            }
        }

        private void FrmBuildBatchInstallerError_Load(object sender, EventArgs e)
        {
            // Replaces the designer placeholder text with a localized message that has the
            // installer name formatted in.
            lblUnexpectedError.Text = Program.BibStringLocalizer.GetFormattedString("FrmBuildBatchInstallerError.lblUnexpectedError", BatchInstallerName);
            imgIcon.Image = SystemIcons.Error.ToBitmap();
        }
    }
}
