using System.Collections.Generic;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Registrator;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.Handler;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace TELRAVIK.Bib.Controls
{
    /// <summary>
    /// Grid that knows the Bib view: its default view is a BibGridView, and BibGridViews get
    /// their view info and handler from the Bib registrator.
    /// </summary>
    public class BibGridControl : GridControl
    {
        public BibGridControl() { }

        protected override void RegisterAvailableViewsCore(ICollection<GridInfoRegistrator> collection)
        {
            base.RegisterAvailableViewsCore(collection);
            collection.Add(new BibGridInfoRegistrator());
        }

        protected override BaseView CreateDefaultView()
        {
            return new BibGridView(this);
        }

        /// <summary>
        /// Registered under BibGridView.BibViewName, the name every BibGridView reports.
        /// </summary>
        private class BibGridInfoRegistrator : GridInfoRegistrator
        {
            public override string ViewName
            {
                get { return BibGridView.BibViewName; }
            }

            public override BaseView CreateView(GridControl grid)
            {
                return new BibGridView((BibGridControl)grid);
            }

            public override GridViewInfo CreateViewInfo(GridView view)
            {
                return new BibGridView.BibGridViewInfo((BibGridView)view);
            }

            public override GridHandler CreateHandler(GridView view)
            {
                return new BibGridView.BibGridHandler((BibGridView)view);
            }
        }
    }
}
