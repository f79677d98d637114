/*
 * A user control that disposes registered objects along with itself and lays out again on every
 * size change. Derived controls register objects through AddObjectToDispose, and each is disposed
 * once, when Dispose is called with disposing true.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.XtraEditors;

namespace TELRAVIK.Bib.Controls
{
    [ToolboxItem(false)]
    public class BibUserControl : XtraUserControl
    {
        /// <summary>
        /// Being a HashSet, the same object registered twice is held, and disposed, only once.
        /// </summary>
        private readonly HashSet<IDisposable> toDispose = new HashSet<IDisposable>(); 
        protected override void Dispose(bool disposing)
        {
            // Registered objects are released only on explicit disposal, not on the finalizer
            // path, where disposing is false.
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

        protected void AddObjectToDispose(IDisposable obj)
        {
            toDispose.Add(obj);
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            // PerformLayout runs before base.OnSizeChanged, so layout is already updated when
            // SizeChanged handlers run.
            PerformLayout();
            base.OnSizeChanged(e);
        }
    }
}
