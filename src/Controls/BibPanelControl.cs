/*
 * A panel that can cover itself with a lazily created WaitSpinner while disabling its other child
 * controls, then undo both. Show and hide are meant to be paired. The set of children disabled by
 * the spinner is shared between the two calls, so only those children are re-enabled. Resizing
 * keeps an existing spinner centered.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace TELRAVIK.Bib.Controls
{
    public class BibPanelControl : PanelControl
    {
        private WaitSpinner waitSpinnerInternal;
        /// <summary>
        /// This set carries state from ShowWaitSpinner to HideWaitSpinner. Entries are removed as
        /// they are re-enabled, so a matching hide empties it for children that are still present.
        /// </summary>
        private readonly HashSet<Control> childrenDisabledBySpinner = new HashSet<Control>();

        private WaitSpinner WaitSpinner
        {
            // The spinner is built on first show, which also makes it one of this panel's
            // Controls.
            get { return waitSpinnerInternal ?? (waitSpinnerInternal = new WaitSpinner(this)); }
        }
        public void ShowWaitSpinner()
        {
            WaitSpinner.Show();
            SetChildrenEnableState(false);
            // DoEvents processes pending window messages, so the spinner and disabled children
            // repaint before control returns to a caller that may then block.
            Application.DoEvents();
        }
        public void HideWaitSpinner()
        {
            SetChildrenEnableState(true);
            WaitSpinner.Hide();
        }
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // The backing field is checked here, not the property, so a resize never creates a
            // spinner.
            if (waitSpinnerInternal != null)
            {
                waitSpinnerInternal.CenterInParent();
            }
        }
        private void SetChildrenEnableState(bool state)
        {
            foreach (Control control in Controls)
            {
                // The spinner is skipped so it stays enabled. Only the children that were enabled
                // are disabled, and only those are enabled again.
                if (control != waitSpinnerInternal && (state ? childrenDisabledBySpinner.Remove(control) : control.Enabled && childrenDisabledBySpinner.Add(control)))
                control.Enabled = state;
            }
        }
    }
}
