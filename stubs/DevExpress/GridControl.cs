// Part of the DevExpress stand-in: the grid control, which shows its main view in a DataGridView (DevExpress.XtraGrid).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Data.Filtering;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Registrator;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.Handler;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid
{
    /// <summary>
    /// Shows its MainView (a GridView) and passes keys, mouse and focus to it. The views it can
    /// make are registered by name (RegisterAvailableViewsCore); a view's ViewInfo and handler
    /// come from the registrator of the view's ViewName.
    /// </summary>
    public class GridControl : Control, ISupportInitialize
    {
        public const int InvalidRowHandle = int.MinValue;

        public const int AutoFilterRowHandle = -999997;

        private readonly List<GridInfoRegistrator> registrators = new List<GridInfoRegistrator>();
        private BaseView mainView;
        private object dataSource;
        private int initCount;

        public GridControl()
        {
            this.ViewCollection = new ViewCollection(this);
            this.RepositoryItems = new GridRepositoryItemCollection();
            this.Table = new GridTable(this);
            this.Controls.Add(this.Table);
            this.RegisterAvailableViewsCore(this.registrators);
        }

        public event EventHandler DataSourceChanged;

        public ViewCollection ViewCollection { get; private set; }

        public ViewCollection Views
        {
            get { return this.ViewCollection; }
        }

        public GridRepositoryItemCollection RepositoryItems { get; private set; }

        public bool GridDisposing { get; private set; }

        public BaseView MainView
        {
            get
            {
                return this.mainView;
            }

            set
            {
                this.mainView = value;
                if (value != null)
                {
                    this.ViewCollection.Add(value);
                }

                this.RefreshTable(value);
            }
        }

        /// <summary>The list shown (IBindingList followed through ListChanged, or any IEnumerable).</summary>
        public object DataSource
        {
            get
            {
                return this.dataSource;
            }

            set
            {
                this.dataSource = value;
                GridView view = this.EnsureMainView() as GridView;
                view?.BindDataSource(value);
                this.DataSourceChanged?.Invoke(this, EventArgs.Empty);
                view?.OnGridDataSourceChanged();
            }
        }

        internal GridTable Table { get; private set; }

        public GridInfoRegistrator GetRegistrator(string viewName)
        {
            return this.registrators.Find(r => r.ViewName == viewName);
        }

        /// <summary>Makes the main view now if there is none.</summary>
        public void ForceInitialize()
        {
            this.EnsureMainView();
        }

        public void BeginInit()
        {
            this.initCount++;
        }

        public void EndInit()
        {
            if (--this.initCount == 0)
            {
                this.EnsureMainView();
                this.RefreshTable(this.mainView);
            }
        }

        /// <summary>Shows the view's columns, rows and selection again, if it is the main view on screen.</summary>
        internal void RefreshTable(BaseView view)
        {
            GridView gridView = view as GridView;
            if (gridView != null && view == this.mainView && this.initCount == 0 && this.Table.IsHandleCreated && !this.GridDisposing)
            {
                this.Table.Fill(gridView);
            }
        }

        internal void FocusTable()
        {
            this.Table.Focus();
        }

        /// <summary>
        /// Only the GridView registrator is added in this stub. DevExpress also registers its other
        /// views, such as CardView and BandedGridView, so in this stub GetRegistrator finds nothing
        /// and gives null for those view names.
        /// </summary>
        protected virtual void RegisterAvailableViewsCore(ICollection<GridInfoRegistrator> collection)
        {
            collection.Add(new GridInfoRegistrator());
        }

        /// <summary>The view made when the grid needs a main view and has none.</summary>
        protected virtual BaseView CreateDefaultView()
        {
            return this.GetRegistrator("GridView").CreateView(this);
        }

        protected override void Dispose(bool disposing)
        {
            this.GridDisposing = true;
            if (disposing)
            {
                foreach (BaseView view in this.ViewCollection.Cast<BaseView>().ToList())
                {
                    view.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        private BaseView EnsureMainView()
        {
            if (this.mainView == null)
            {
                this.MainView = this.CreateDefaultView();
            }

            return this.mainView;
        }
    }

    /// <summary>The views of a grid; adding a view sets its GridControl.</summary>
    public class ViewCollection : IEnumerable
    {
        private readonly List<BaseView> list = new List<BaseView>();
        private readonly GridControl grid;

        internal ViewCollection(GridControl grid)
        {
            this.grid = grid;
        }

        public int Count
        {
            get { return this.list.Count; }
        }

        public BaseView this[int index]
        {
            get { return this.list[index]; }
        }

        public void Add(BaseView view)
        {
            if (!this.list.Contains(view))
            {
                this.list.Add(view);
                view.GridControl = this.grid;
            }
        }

        public void AddRange(BaseView[] views)
        {
            foreach (BaseView view in views)
            {
                this.Add(view);
            }
        }

        public IEnumerator GetEnumerator()
        {
            return this.list.GetEnumerator();
        }

        internal void Remove(BaseView view)
        {
            this.list.Remove(view);
        }
    }

    /// <summary>Cell editors of a grid; Add(name) makes the repository item registered under the editor name.</summary>
    public class GridRepositoryItemCollection : Collection<RepositoryItem>
    {
        public RepositoryItem Add(string editorName)
        {
            RepositoryItem item = (RepositoryItem)Activator.CreateInstance(EditorRegistrationInfo.Default.Editors[editorName].PropertiesType);
            this.Add(item);
            return item;
        }
    }

    public class OptionsLayoutGrid : OptionsLayoutBase
    {
        public bool StoreVisualOptions { get; set; }
    }

    public class ViewFilter
    {
        public CriteriaOperator Criteria { get; set; }
    }

    /// <summary>
    /// The table on screen: a virtual-mode DataGridView whose columns are the view's visible
    /// columns and whose rows are the view's rows, below the auto-filter (search) row while the
    /// view shows it. Only search cells can be edited; their text filters the view as it is typed.
    /// The view keeps the selection; clicks on rows go to the view's handler, keyboard moves made
    /// by the table are taken back.
    /// </summary>
    internal sealed class GridTable : DataGridView
    {
        private readonly GridControl grid;
        private bool syncing;
        private bool viewMouse;
        private bool filterRowShown;
        private GridColumn searchColumn;

        public GridTable(GridControl grid)
        {
            this.grid = grid;
            this.Dock = DockStyle.Fill;
            this.VirtualMode = true;
            this.AllowUserToAddRows = false;
            this.AllowUserToDeleteRows = false;
            this.AllowUserToResizeRows = false;
            this.RowHeadersVisible = false;
            this.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.BackgroundColor = SystemColors.Window;
            this.BorderStyle = BorderStyle.None;
            this.StandardTab = true;
            // Columns share the width (see Fill), so there is no horizontal scrolling, as with DevExpress' automatic column width.
            this.ScrollBars = ScrollBars.Vertical;
        }

        private GridView View
        {
            get { return this.grid.MainView as GridView; }
        }

        /// <summary>Shows the view's visible columns, its rows, focused row and selection.</summary>
        public void Fill(GridView view)
        {
            this.syncing = true;
            List<GridColumn> columns = view.GetVisibleColumns();
            if (this.Columns.Count != columns.Count || columns.Where((c, i) => this.Columns[i].Tag != c).Any())
            {
                this.Columns.Clear();
                foreach (GridColumn column in columns)
                {
                    bool checkBox = column.ColumnEdit is RepositoryItemCheckEdit || column.UnboundType == UnboundColumnType.Boolean;
                    // Each cell shows only as text or a check box in this stub. DevExpress paints
                    // each column through its own repository editor, such as a combo box or a spin
                    // edit.
                    DataGridViewColumn tableColumn = checkBox ? (DataGridViewColumn)new DataGridViewCheckBoxColumn() : new DataGridViewTextBoxColumn();
                    tableColumn.Tag = column;
                    tableColumn.SortMode = DataGridViewColumnSortMode.Programmatic;
                    this.Columns.Add(tableColumn);
                }
            }

            for (int i = 0; i < columns.Count; i++)
            {
                GridColumn column = columns[i];
                DataGridViewColumn tableColumn = this.Columns[i];
                tableColumn.HeaderText = column.OptionsColumn.ShowCaption ? column.Caption : string.Empty;
                // As with DevExpress' automatic column width, columns share the view's width in
                // proportion to their widths; fixed-width columns keep theirs.
                if (column.OptionsColumn.FixedWidth)
                {
                    tableColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                    tableColumn.Width = Math.Max(column.Width, tableColumn.MinimumWidth);
                }
                else
                {
                    tableColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    tableColumn.FillWeight = Math.Max(column.Width, 1);
                }

                bool resizable = column.OptionsColumn.AllowSize && !column.OptionsColumn.FixedWidth && view.OptionsCustomization.AllowColumnResizing;
                tableColumn.Resizable = resizable ? DataGridViewTriState.True : DataGridViewTriState.False;
                ColumnSortOrder order = view.SortInfo.GetSortOrder(column);
                tableColumn.HeaderCell.SortGlyphDirection = order == ColumnSortOrder.Ascending ? SortOrder.Ascending : order == ColumnSortOrder.Descending ? SortOrder.Descending : SortOrder.None;
                HorzAlignment alignment = column.AppearanceCell.TextOptions.HAlignment;
                tableColumn.DefaultCellStyle.Alignment = alignment == HorzAlignment.Center ? DataGridViewContentAlignment.MiddleCenter : alignment == HorzAlignment.Far ? DataGridViewContentAlignment.MiddleRight : DataGridViewContentAlignment.MiddleLeft;
            }

            this.MultiSelect = view.OptionsSelection.MultiSelect;
            this.BorderStyle = view.BorderStyle == BorderStyles.NoBorder ? BorderStyle.None : BorderStyle.FixedSingle;
            this.DefaultCellStyle.Font = view.Appearance.Row.Font;
            this.ColumnHeadersDefaultCellStyle.Font = view.Appearance.HeaderPanel.Font;
            if (view.RowHeight > 0)
            {
                this.RowTemplate.Height = view.RowHeight;
            }

            if (view.ColumnPanelRowHeight > 0)
            {
                this.ColumnHeadersHeight = view.ColumnPanelRowHeight;
            }

            this.filterRowShown = view.OptionsView.ShowAutoFilterRow && this.Columns.Count > 0;
            int rowCount = this.Columns.Count == 0 ? 0 : view.RowCount + (this.filterRowShown ? 1 : 0);
            if (this.RowCount != rowCount)
            {
                this.RowCount = rowCount;
            }

            // A search cell being typed in stays current.
            int focusedRow = this.TableRowOf(view.FocusedRowHandle);
            if (this.CurrentCell == null || this.CurrentCell.RowIndex != focusedRow)
            {
                this.CurrentCell = focusedRow >= 0 && focusedRow < this.RowCount ? this[0, focusedRow] : null;
            }

            this.ClearSelection();
            foreach (int rowHandle in view.GetSelectedRows())
            {
                this.Rows[this.TableRowOf(rowHandle)].Selected = true;
            }

            this.Invalidate();
            this.syncing = false;
        }

        public GridHitInfo CalcHitInfo(Point pt)
        {
            HitTestInfo hit = this.HitTest(pt.X, pt.Y);
            GridColumn column = hit.ColumnIndex >= 0 ? (GridColumn)this.Columns[hit.ColumnIndex].Tag : null;
            switch (hit.Type)
            {
                case DataGridViewHitTestType.Cell:
                    return new GridHitInfo(GridHitTest.RowCell, this.RowHandleOf(hit.RowIndex), column);
                case DataGridViewHitTestType.RowHeader:
                    return new GridHitInfo(GridHitTest.RowIndicator, this.RowHandleOf(hit.RowIndex), null);
                case DataGridViewHitTestType.ColumnHeader:
                    return new GridHitInfo(GridHitTest.Column, GridControl.InvalidRowHandle, column);
                default:
                    return new GridHitInfo(this.RowCount > 0 ? GridHitTest.EmptyRow : GridHitTest.None, GridControl.InvalidRowHandle, null);
            }
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            this.grid.RefreshTable(this.grid.MainView);
        }

        protected override void OnCellValueNeeded(DataGridViewCellValueEventArgs e)
        {
            base.OnCellValueNeeded(e);
            DataGridViewColumn tableColumn = this.Columns[e.ColumnIndex];
            int rowHandle = this.RowHandleOf(e.RowIndex);
            if (this.View != null && (this.View.IsDataRow(rowHandle) || this.View.IsFilterRow(rowHandle)))
            {
                e.Value = this.View.GetCellValue(rowHandle, (GridColumn)tableColumn.Tag, tableColumn is DataGridViewCheckBoxColumn);
            }
        }

        /// <summary>Search cells are never drawn selected.</summary>
        protected override void OnCellFormatting(DataGridViewCellFormattingEventArgs e)
        {
            base.OnCellFormatting(e);
            int rowHandle = this.RowHandleOf(e.RowIndex);
            if (this.View != null && (this.View.IsDataRow(rowHandle) || this.View.IsFilterRow(rowHandle)))
            {
                AppearanceObject appearance = this.View.GetCellAppearance(rowHandle, (GridColumn)this.Columns[e.ColumnIndex].Tag);
                if (this.View.IsFilterRow(rowHandle))
                {
                    e.CellStyle.ForeColor = e.CellStyle.SelectionForeColor = appearance.ForeColor;
                    e.CellStyle.BackColor = e.CellStyle.SelectionBackColor = appearance.BackColor;
                }
                else if (this.View.IsRowSelected(rowHandle))
                {
                    e.CellStyle.SelectionForeColor = appearance.ForeColor;
                }
                else
                {
                    e.CellStyle.ForeColor = appearance.ForeColor;
                }
            }
        }

        /// <summary>A search cell whose editor is not a check box shows no check box.</summary>
        protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
        {
            base.OnCellPainting(e);
            if (this.View != null && e.ColumnIndex >= 0 && this.View.IsFilterRow(this.RowHandleOf(e.RowIndex)) && this.Columns[e.ColumnIndex] is DataGridViewCheckBoxColumn
                && !(this.View.GetAutoFilterEditor((GridColumn)this.Columns[e.ColumnIndex].Tag) is RepositoryItemCheckEdit))
            {
                e.PaintBackground(e.ClipBounds, false);
                e.Handled = true;
            }
        }

        /// <summary>Only search cells of columns that allow it, with an editor that takes text, are edited.</summary>
        protected override void OnCellBeginEdit(DataGridViewCellCancelEventArgs e)
        {
            base.OnCellBeginEdit(e);
            GridColumn column = (GridColumn)this.Columns[e.ColumnIndex].Tag;
            bool search = this.View != null && this.View.IsFilterRow(this.RowHandleOf(e.RowIndex)) && column.OptionsFilter.AllowAutoFilter;
            RepositoryItem editor = search ? this.View.GetAutoFilterEditor(column) : null;
            // Data cells are never edited in place in this stub. In DevExpress they can be, when
            // the view's OptionsBehavior.Editable is on, and it is on by default.
            e.Cancel |= !search || editor is RepositoryItemCheckEdit || (editor != null && editor.ReadOnly);
        }

        /// <summary>The edit box starts with the typed search text (not the placeholder); each change filters the view.</summary>
        protected override void OnEditingControlShowing(DataGridViewEditingControlShowingEventArgs e)
        {
            base.OnEditingControlShowing(e);
            GridColumn column = (GridColumn)this.CurrentCell.OwningColumn.Tag;
            e.Control.Text = this.View.GetRowCellValue(GridControl.AutoFilterRowHandle, column) as string ?? string.Empty;
            e.Control.TextChanged -= this.OnSearchTextChanged;
            e.Control.TextChanged += this.OnSearchTextChanged;
            this.searchColumn = column;
        }

        protected override void OnCellEndEdit(DataGridViewCellEventArgs e)
        {
            this.searchColumn = null;
            base.OnCellEndEdit(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (this.View != null && this.View.RowCount == 0)
            {
                int top = (this.ColumnHeadersVisible ? this.ColumnHeadersHeight : 0) + (this.filterRowShown ? this.Rows[0].Height : 0);
                this.View.DrawEmptyForeground(e.Graphics, new Rectangle(0, top, this.ClientSize.Width, this.ClientSize.Height - top));
            }
        }

        protected override void OnSelectionChanged(EventArgs e)
        {
            base.OnSelectionChanged(e);
            if (!this.syncing && this.View != null)
            {
                List<int> selection = this.SelectedRows.Cast<DataGridViewRow>().Select(r => this.RowHandleOf(r.Index)).ToList();
                this.View.PullSelection(selection, this.CurrentCellAddress.Y >= 0 ? this.RowHandleOf(this.CurrentCellAddress.Y) : this.View.FocusedRowHandle);
            }
        }

        protected override void OnColumnWidthChanged(DataGridViewColumnEventArgs e)
        {
            base.OnColumnWidthChanged(e);
            if (!this.syncing)
            {
                ((GridColumn)e.Column.Tag).WidthCore = e.Column.Width;
            }
        }

        protected override void OnColumnHeaderMouseClick(DataGridViewCellMouseEventArgs e)
        {
            base.OnColumnHeaderMouseClick(e);
            GridColumn column = (GridColumn)this.Columns[e.ColumnIndex].Tag;
            if (e.Button == MouseButtons.Left && column.OptionsColumn.AllowSort != DefaultBoolean.False && this.View != null)
            {
                this.View.SortByColumn(column);
            }
            else if (e.Button == MouseButtons.Right && this.View != null)
            {
                this.View.ShowColumnMenu(column, this, this.PointToClient(Control.MousePosition));
            }
        }

        /// <summary>The table's own binding may move its current cell; the view's focus is shown again.</summary>
        protected override void OnBindingContextChanged(EventArgs e)
        {
            this.syncing = true;
            base.OnBindingContextChanged(e);
            this.syncing = false;
            this.grid.RefreshTable(this.grid.MainView);
        }

        /// <summary>The table's own entering may move its current cell; the view's focus is shown again.</summary>
        protected override void OnEnter(EventArgs e)
        {
            this.syncing = true;
            base.OnEnter(e);
            this.syncing = false;
            this.grid.RefreshTable(this.grid.MainView);
        }

        protected override void Dispose(bool disposing)
        {
            this.syncing = true;
            base.Dispose(disposing);
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            this.grid.MainView?.OnLostFocus();
        }

        /// <summary>
        /// Any click focuses the grid, headers too (Mono's table does not), as the view saves its
        /// layout on losing focus. A click on a search cell starts typing there.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            this.Focus();
            this.viewMouse = this.View != null && this.InRowArea(e.Location);
            if (!this.viewMouse)
            {
                base.OnMouseDown(e);
                if (this.filterRowShown && this.CurrentCellAddress.Y == 0 && this.HitTest(e.X, e.Y).RowIndex == 0)
                {
                    this.BeginEdit(true);
                }

                return;
            }

            this.View.ProcessMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (!this.viewMouse)
            {
                base.OnMouseUp(e);
                return;
            }

            this.viewMouse = false;
            this.View?.ProcessMouseUp();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (!this.viewMouse)
            {
                base.OnMouseMove(e);
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            if (!this.InRowArea(e.Location))
            {
                base.OnMouseClick(e);
            }
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            if (!this.InRowArea(e.Location))
            {
                base.OnMouseDoubleClick(e);
            }
        }

        /// <summary>Keys go to the view first; the table itself acts only on the other keys (moving the row).</summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            this.View?.ProcessKeyDown(e);
            if (!e.Handled && e.KeyCode != Keys.Enter && e.KeyCode != Keys.Space && e.KeyCode != Keys.Delete)
            {
                base.OnKeyDown(e);
            }
        }

        /// <summary>Enter ends typing in a search cell; otherwise it goes to the view.</summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            if ((keyData & Keys.KeyCode) == Keys.Enter && this.IsCurrentCellInEditMode)
            {
                this.EndEdit();
                return true;
            }

            if ((keyData & Keys.KeyCode) == Keys.Enter)
            {
                this.OnKeyDown(new KeyEventArgs(keyData));
                return true;
            }

            return base.ProcessDialogKey(keyData);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            this.View?.RaiseKeyPress(e);
            if (!e.Handled)
            {
                base.OnKeyPress(e);
            }
        }

        /// <summary>True on data rows (and below them), where the view handles the mouse.</summary>
        private bool InRowArea(Point pt)
        {
            HitTestInfo hit = this.HitTest(pt.X, pt.Y);
            bool row = hit.Type == DataGridViewHitTestType.Cell || hit.Type == DataGridViewHitTestType.RowHeader;
            return (row && !(this.filterRowShown && hit.RowIndex == 0)) || hit.Type == DataGridViewHitTestType.None;
        }

        /// <summary>The view's row handle of a table row: the search row first, while it is shown.</summary>
        private int RowHandleOf(int tableRow)
        {
            return !this.filterRowShown ? tableRow : tableRow == 0 ? GridControl.AutoFilterRowHandle : tableRow - 1;
        }

        private int TableRowOf(int rowHandle)
        {
            return rowHandle == GridControl.AutoFilterRowHandle ? (this.filterRowShown ? 0 : -1) : rowHandle + (this.filterRowShown ? 1 : 0);
        }

        private void OnSearchTextChanged(object sender, EventArgs e)
        {
            if (this.searchColumn != null && this.View != null)
            {
                this.View.SetRowCellValue(GridControl.AutoFilterRowHandle, this.searchColumn, ((Control)sender).Text);
            }
        }
    }
}

namespace DevExpress.XtraGrid.Registrator
{
    /// <summary>Makes a kind of view, its view info and its handler; a grid holds one per view name.</summary>
    public class GridInfoRegistrator
    {
        public virtual string ViewName
        {
            get { return "GridView"; }
        }

        public virtual BaseView CreateView(GridControl grid)
        {
            return new GridView(grid);
        }

        public virtual GridViewInfo CreateViewInfo(GridView view)
        {
            return new GridViewInfo(view);
        }

        public virtual GridHandler CreateHandler(GridView view)
        {
            return new GridHandler(view);
        }
    }
}
