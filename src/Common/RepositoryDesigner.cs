/*
 * Builds a control with one grid holding two preset views, for batch installer specifications and
 * source installers, then flags every column of both views with FromRepository.
 */
using TELRAVIK.Bib.Controls;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Layout;
using TELRAVIK.Wia.CommonCode;

namespace TELRAVIK.Bib.Common
{
    [ToolboxItem(false)]
    public partial class RepositoryDesigner : DevExpress.XtraEditors.XtraUserControl
    {
        public RepositoryDesigner()
        {
            InitializeComponent();

            // Forces the grid to finish initializing before its views and columns are walked
            // below.
            gridRepository.ForceInitialize();
            foreach (BibGridView view in gridRepository.ViewCollection)
            {
                foreach (BibGridColumn col in view.Columns)
                {
                    col.FromRepository = true;
                }
            }
        }
    }
}
