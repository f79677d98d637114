/*
 * Shows a modal wait dialog that closes itself once a caller-supplied check reports true. The
 * constructor stores the message, the title and the check. Load puts them on the form and starts a
 * timer, and each timer tick calls the check and closes the form when it returns true. ALT+F4 is
 * suppressed, so the check alone decides when the dialog ends.
 */
using System;
using System.Windows.Forms;
using TELRAVIK.Bib.Controls;
using DialogResult = System.Windows.Forms.DialogResult;
namespace TELRAVIK.Bib.Common
{
    public partial class WaitDialogDesigner : BibForm
    {
        private readonly string text;
        private readonly string caption;

        public delegate bool QueryForClose();
        private readonly QueryForClose queryForClose;

        public WaitDialogDesigner(string text, string caption, QueryForClose queryForClose)
        {
            if (queryForClose == null) throw new ArgumentNullException("queryForClose");
            
            InitializeComponent();
            this.text = text;
            this.caption = caption;
            this.queryForClose = queryForClose;
            // The dialog centres on its parent when another form of this application is active,
            // and on the screen otherwise.
            StartPosition = (ActiveForm != null) ? FormStartPosition.CenterParent : FormStartPosition.CenterScreen;
        }

        /// <summary>
        /// This method is for the Windows Forms Designer and is not called from elsewhere.
        /// </summary>
        private WaitDialogDesigner()
        {
            InitializeComponent();
        }

        private void WaitDialogDesigner_Load(object sender, EventArgs e)
        {
            // An empty caption keeps the title the form already has.
            if (!string.IsNullOrEmpty(caption))
                Text = caption;
            lblText.Text = text;
            tmrCloseQuery.Enabled = true;
        }

        // Otherwise the user can close this form with ALT+F4.
        private void WaitDialogDesigner_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Alt && e.KeyCode == Keys.F4)
            {
                e.Handled = true;
            }
        }

        private void TmrCloseQuery_Tick(object sender, EventArgs e)
        {
            // The timer is stopped while the check runs, so no further tick is processed before
            // the result is known. It is restarted only when the form stays open.
            tmrCloseQuery.Enabled = false;
            if (queryForClose())
            {
                Close();
            }
            else
            {
                tmrCloseQuery.Enabled = true;
            }
        }
    }
}
