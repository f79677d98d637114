using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using TELRAVIK.Bib.Common;
using TELRAVIK.Bib.Properties;

namespace TELRAVIK.Bib.Controls
{
    /// <summary>
    /// Base form: localizes itself when loaded, can remember its window layout and disposes
    /// registered objects together with itself.
    /// </summary>
    public class BibForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// A HashSet, so registering the same object twice still disposes it only once.
        /// </summary>
        private readonly HashSet<IDisposable> toDispose = new HashSet<IDisposable>();
        private bool layoutManagementEnabled;

        public BibForm() { }

        #region Properties

        private string lookupStringForText;

        [DefaultValue("[Default]")] public string ResourceLookupForText
        {
            get
            {
                return StringLocalizer.GetLookupString(lookupStringForText, this, StringLocalizer.LookupStringType.Primary);
            }
            set
            {
                lookupStringForText = value;
            }
        }

        /// <summary>
        /// The bar manager whose items are localized with the form; null when the form has none.
        /// </summary>
        [DefaultValue(null)]
        public BarManager BarManager { get; set; }

        #endregion

        /// <summary>
        /// Restores the window bounds and maximized state from the settings "&lt;Name&gt;Bounds"
        /// and "&lt;Name&gt;Maximized" when the form loads and stores them when it closes.
        /// </summary>
        protected void EnableLayoutManagement()
        {
            layoutManagementEnabled = true;
        }

        protected void AddObjectToDispose(IDisposable obj)
        {
            toDispose.Add(obj);
        }

        /// <summary>
        /// The form is localized before the Load event is raised, so Load handlers can still
        /// replace the localized text.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            if (!Program.IsDesignTime)
            {
                if (layoutManagementEnabled)
                {
                    RestoreLayout();
                }

                Program.BibStringLocalizer.LocalizeForm(this);
            }

            base.OnLoad(e);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            if (layoutManagementEnabled && !Program.IsDesignTime)
            {
                // A maximized or minimized window stores its normal bounds.
                Settings.Default[Name + "Bounds"] = WindowState == FormWindowState.Normal ? Bounds : RestoreBounds;
                Settings.Default[Name + "Maximized"] = WindowState == FormWindowState.Maximized;
                Settings.Default.Save();
            }

            base.OnFormClosed(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                foreach (var disposable in toDispose)
                {
                    disposable.Dispose();
                }

                toDispose.Clear();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Stored bounds that lie on no screen are ignored, so the window cannot open out of
        /// sight.
        /// </summary>
        private void RestoreLayout()
        {
            Rectangle bounds = (Rectangle)Settings.Default[Name + "Bounds"];
            if (!bounds.IsEmpty && Screen.AllScreens.Any(screen => screen.WorkingArea.IntersectsWith(bounds)))
            {
                StartPosition = FormStartPosition.Manual;
                Bounds = bounds;
            }

            if ((bool)Settings.Default[Name + "Maximized"])
            {
                WindowState = FormWindowState.Maximized;
            }
        }
    }
}
