/*
 * The base for main views that may hold one grid. A derived view registers its grid with
 * SetGridControl, after which data-source changes and selection changes both call UpdateButtons,
 * which every derived view must override. On load, the grid view's saved layout is restored. When
 * the view is hidden, open column customization forms of all descendant grids are closed.
 */
using System.ComponentModel;
using System.Windows.Forms;
using TELRAVIK.Bib.Common;
using DevExpress.XtraGrid.Views.Base;

namespace TELRAVIK.Bib.Controls
{
    [ToolboxItem(false)]
    public class FrmMainView : EmbeddedUserControl
    {
        private BibGridControl bibGridControl;

        public FrmMainView(Control parent) : base (parent){}

        // ReSharper disable once UnusedMember.Local This constructor is used by the designer
        protected FrmMainView()
        {
            Assert.AssertMessage("This constructor is for the designer only");
        }

        public bool ContainsGrid { get { return bibGridControl != null; } }

        protected virtual void UpdateButtons()
        {
            // The base only asserts. Grid events reach this method through UpdateGridButtons, so a
            // derived view without an override triggers the assert on the first data or selection
            // change.
            Assert.AssertMessage("UpdateButtons must be overridden by all descendants");
        }
        protected void SetGridControl(BibGridControl bibGridControl)
        {
            // Only one grid per view is allowed; a second call asserts.
            Assert.AssertTrue(this.bibGridControl == null);
            this.bibGridControl = bibGridControl;

            // The main view is cast with as, which assumes it is a BibGridView, since selection
            // change is subscribed on that type.
            this.bibGridControl.DataSourceChanged += UpdateGridButtons;
            (bibGridControl.MainView as BibGridView).SelectionChanged += UpdateGridButtons;
        }
        protected override void OnLoad(System.EventArgs e)
        {
            // The layout is restored before base.OnLoad, so Load handlers see the restored layout.
            if (ContainsGrid)
            {
                (bibGridControl.MainView as BibGridView).RestoreLayout(true, true);
            }
            
            base.OnLoad(e);
        }

        protected override void OnVisibleChanged(System.EventArgs e)
        {
            // This covers every BibGridControl under the view, not only the registered one.
            if (!Visible)
            {
                ControlUtils.PerformActionOnChildren<BibGridControl>(this, delegate(BibGridControl gridControl)
                    {
                        // close the customization form if its open
                        foreach (BibGridView gridView in gridControl.Views)
                        {
                            var customizeDialog = gridView.CustomizationForm;

                            if (customizeDialog != null)
                                customizeDialog.Close();
                        }
                    });
            }


            base.OnVisibleChanged(e);
        }

        private void UpdateGridButtons(object sender, System.EventArgs e)
        {
            UpdateButtons();
        }

    }


}
