// Part of the DevExpress stand-in: the grid view with its rows, selection, options and hooks (DevExpress.XtraGrid.Views.Grid).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Data.Filtering;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.Utils.Serializing;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Dragging;
using DevExpress.XtraGrid.Filter;
using DevExpress.XtraGrid.Localization;
using DevExpress.XtraGrid.Registrator;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.Handler;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.Grid
{
    /// <summary>
    /// A table view of the bound list. A row handle is the index of a row in the filtered, sorted
    /// row list; GridControl.AutoFilterRowHandle (-999997) stands for the auto-filter (search) row,
    /// whose cells hold the texts typed there.
    /// </summary>
    public class GridView : BaseView
    {
        private static readonly IComparer<object> ValueComparer = Comparer<object>.Create(CompareValues);

        private List<object> rows = new List<object>();
        private List<int> selectedRows = new List<int>();
        private int focusedRowHandle = GridControl.InvalidRowHandle;
        private int selectionAnchor = GridControl.InvalidRowHandle;
        private readonly Dictionary<GridColumn, string> autoFilterTexts = new Dictionary<GridColumn, string>();
        private bool activeFilterEnabled = true;
        private GridViewInfo viewInfo;
        private GridHandler handler;
        private RowClickEventArgs pendingRowClick;

        public GridView()
        {
            this.DataController = new DataController();
            this.DataController.ListChanged += this.OnDataController_ListChanged;
            this.SortInfo = new GridColumnSortInfoCollection(this);
            this.Columns = this.CreateColumnCollection();
            this.OptionsBehavior = (GridOptionsBehavior)this.CreateOptionsBehavior();
            this.OptionsSelection = (GridOptionsSelection)this.CreateOptionsSelection();
            this.OptionsCustomization = this.CreateOptionsCustomization();
            this.OptionsDetail = this.CreateOptionsDetail();
            this.OptionsFilter = this.CreateOptionsFilter();
            this.OptionsView = (GridOptionsView)this.CreateOptionsView();
            this.OptionsFind = this.CreateOptionsFind();
            this.OptionsMenu = this.CreateOptionsMenu();
            this.MRUFilters = new List<ViewFilter>();
            this.ColumnPanelRowHeight = this.GroupRowHeight = this.LevelIndent = this.RowHeight = -1;
        }

        public GridView(GridControl ownerGrid)
            : this()
        {
            this.GridControl = ownerGrid;
        }

        #region Events
        public event CustomColumnDataEventHandler CustomUnboundColumnData;

        public event FocusedRowChangedEventHandler FocusedRowChanged;

        public event SelectionChangedEventHandler SelectionChanged;

        public event RowCellCustomDrawEventHandler CustomDrawCell;

        /// <summary>Inert: the table draws its own headers.</summary>
        public event ColumnHeaderCustomDrawEventHandler CustomDrawColumnHeader
        {
            // Handlers added here are dropped and never called, unlike DevExpress, where
            // CustomDrawColumnHeader is raised for each column header as it is painted.
            add { }
            remove { }
        }

        public event CustomRowCellEditEventHandler CustomRowCellEdit;

        public event DragObjectOverEventHandler DragObjectOver;
        #endregion

        #region Properties
        public DataController DataController { get; private set; }

        public object DataSource
        {
            get { return this.DataController.ListSource; }
        }

        public GridColumnCollection Columns { get; private set; }

        public GridColumnSortInfoCollection SortInfo { get; private set; }

        public GridOptionsBehavior OptionsBehavior { get; private set; }

        public GridOptionsSelection OptionsSelection { get; private set; }

        public GridOptionsCustomization OptionsCustomization { get; private set; }

        public GridOptionsDetail OptionsDetail { get; private set; }

        public ColumnViewOptionsFilter OptionsFilter { get; private set; }

        public GridOptionsView OptionsView { get; private set; }

        public ColumnViewOptionsFind OptionsFind { get; private set; }

        public GridOptionsMenu OptionsMenu { get; private set; }

        public GridViewAppearances Appearance
        {
            get { return (GridViewAppearances)this.Appearances; }
        }

        /// <summary>
        /// In this stub this is the same object as Appearance, so a change made through either
        /// shows in both; in DevExpress PaintAppearance is a separate set merged from Appearance
        /// and the look-and-feel.
        /// </summary>
        public GridViewAppearances PaintAppearance
        {
            get { return this.Appearance; }
        }

        /// <summary>Made by the registrator of this view's ViewName in its grid, else a plain one.</summary>
        public GridViewInfo ViewInfo
        {
            get
            {
                if (this.viewInfo == null)
                {
                    GridInfoRegistrator registrator = this.Registrator;
                    this.viewInfo = registrator != null ? registrator.CreateViewInfo(this) : new GridViewInfo(this);
                }

                return this.viewInfo;
            }
        }

        /// <summary>
        /// RowCount and DataRowCount both give the number of data rows here; in DevExpress RowCount
        /// also counts group rows when the view is grouped.
        /// </summary>
        public int RowCount
        {
            get { return this.rows.Count; }
        }

        public int DataRowCount
        {
            get { return this.rows.Count; }
        }

        public int FocusedRowHandle
        {
            get
            {
                return this.focusedRowHandle;
            }

            set
            {
                // Focusing a row from code selects it alone, as a click does.
                this.ApplySelection(this.IsDataRow(value) ? new List<int> { value } : new List<int>(), value, true);
                this.selectionAnchor = value;
            }
        }

        public int SelectedRowsCount
        {
            get { return this.selectedRows.Count; }
        }

        /// <summary>Always null: the stand-in has no lookup editors.</summary>
        public RepositoryItem LookUpOwner
        {
            get { return null; }
        }

        /// <summary>Whether the texts typed in the auto-filter row filter the rows.</summary>
        public bool ActiveFilterEnabled
        {
            get
            {
                return this.activeFilterEnabled;
            }

            set
            {
                this.activeFilterEnabled = value;
                this.RefreshData();
            }
        }

        /// <summary>
        /// The texts typed in the auto-filter row, each a begins-with condition on its column, joined
        /// by And; null when nothing is typed.
        /// </summary>
        public CriteriaOperator ActiveFilterCriteria
        {
            get
            {
                if (this.autoFilterTexts.Count == 0)
                {
                    return null;
                }

                GroupOperator criteria = new GroupOperator();
                criteria.Operands.AddRange(this.autoFilterTexts.Values.Select(text => new BinaryOperator { RightOperand = new OperandValue { Value = text } }));
                return criteria;
            }
        }

        public List<ViewFilter> MRUFilters { get; private set; }

        /// <summary>The open column chooser, or null.</summary>
        public Form CustomizationForm { get; private set; }

        /// <summary>
        /// This is fixed at -1 and has no setter in this stub, while DevExpress lets code assign
        /// the indicator width, with -1 meaning it is sized automatically.
        /// </summary>
        public int IndicatorWidth
        {
            get { return -1; }
        }

        /// <summary>
        /// This is a fixed text with no setter here, whereas in DevExpress the group row format can
        /// be assigned.
        /// </summary>
        public string GroupFormat
        {
            get { return "{0}: [#image]{1} {2}"; }
        }

        public int ColumnPanelRowHeight { get; set; }

        public int DetailHeight { get; set; }

        public DrawFocusRectStyle FocusRectStyle { get; set; }

        public int GroupRowHeight { get; set; }

        public int LevelIndent { get; set; }

        public int RowHeight { get; set; }

        public ShowButtonModeEnum ShowButtonMode { get; set; }

        public bool SynchronizeClones { get; set; }

        protected override string ViewName
        {
            get { return "GridView"; }
        }

        internal GridHandler Handler
        {
            get
            {
                if (this.handler == null)
                {
                    GridInfoRegistrator registrator = this.Registrator;
                    this.handler = registrator != null ? registrator.CreateHandler(this) : new GridHandler(this);
                }

                return this.handler;
            }
        }

        private GridInfoRegistrator Registrator
        {
            get { return this.GridControl?.GetRegistrator(this.ViewName); }
        }
        #endregion

        #region Rows and selection
        public bool IsDataRow(int rowHandle)
        {
            return rowHandle >= 0 && rowHandle < this.rows.Count;
        }

        public bool IsFilterRow(int rowHandle)
        {
            return rowHandle == GridControl.AutoFilterRowHandle;
        }

        /// <summary>
        /// This is always false, because rows never group in this stub; DevExpress returns true for
        /// the negative handles of group rows when the view is grouped.
        /// </summary>
        public bool IsGroupRow(int rowHandle)
        {
            return false;
        }

        /// <summary>
        /// This is always false here; in DevExpress it is true for a row that has detail views it
        /// can expand.
        /// </summary>
        public bool IsMasterRow(int rowHandle)
        {
            return false;
        }

        /// <summary>The row object, null for handles that are not data rows.</summary>
        public object GetRow(int rowHandle)
        {
            return this.IsDataRow(rowHandle) ? this.rows[rowHandle] : null;
        }

        /// <summary>The cell's value; in the auto-filter row, the text typed there while the filter is on, else null.</summary>
        public object GetRowCellValue(int rowHandle, GridColumn column)
        {
            if (this.IsFilterRow(rowHandle))
            {
                string text;
                return this.activeFilterEnabled && this.autoFilterTexts.TryGetValue(column, out text) ? text : null;
            }

            return this.IsDataRow(rowHandle) ? this.GetRowValue(this.rows[rowHandle], column) : null;
        }

        /// <summary>
        /// Sets the property at the column's FieldName, or passes the value to CustomUnboundColumnData.
        /// In the auto-filter row it sets the column's search text (empty removes it) and filters the
        /// rows again; a text typed while the filter is off starts a new filter.
        /// </summary>
        public void SetRowCellValue(int rowHandle, GridColumn column, object value)
        {
            if (this.IsFilterRow(rowHandle))
            {
                if (!this.activeFilterEnabled)
                {
                    this.autoFilterTexts.Clear();
                    this.activeFilterEnabled = true;
                }

                string text = Convert.ToString(value);
                if (string.IsNullOrEmpty(text))
                {
                    this.autoFilterTexts.Remove(column);
                }
                else
                {
                    this.autoFilterTexts[column] = text;
                }

                this.RefreshData();
                return;
            }

            object row = this.GetRow(rowHandle);
            if (row == null)
            {
                return;
            }

            if (column.UnboundType != UnboundColumnType.Bound)
            {
                this.CustomUnboundColumnData?.Invoke(this, new CustomColumnDataEventArgs(column, row, value, false));
            }
            else
            {
                string[] path = column.FieldName.Split('.');
                for (int i = 0; i < path.Length - 1 && row != null; i++)
                {
                    row = TypeDescriptor.GetProperties(row)[path[i]]?.GetValue(row);
                }

                PropertyDescriptor property = row == null ? null : TypeDescriptor.GetProperties(row)[path[path.Length - 1]];
                property?.SetValue(row, value);
            }

            this.LayoutChanged();
        }

        public bool IsRowSelected(int rowHandle)
        {
            return this.selectedRows.Contains(rowHandle);
        }

        public int[] GetSelectedRows()
        {
            return this.selectedRows.ToArray();
        }

        public void SelectRow(int rowHandle)
        {
            if (this.IsDataRow(rowHandle))
            {
                List<int> selection = this.OptionsSelection.MultiSelect ? new List<int>(this.selectedRows) : new List<int>();
                selection.Add(rowHandle);
                this.ApplySelection(selection, this.focusedRowHandle, true);
            }
        }

        public void ClearSelection()
        {
            this.ApplySelection(new List<int>(), this.focusedRowHandle, true);
        }

        public void MoveFirst()
        {
            this.FocusedRowHandle = this.rows.Count > 0 ? 0 : GridControl.InvalidRowHandle;
        }

        /// <summary>What is at a point in view (grid client) coordinates.</summary>
        public GridHitInfo CalcHitInfo(Point pt)
        {
            if (this.GridControl != null && this.GridControl.MainView == this)
            {
                return this.GridControl.Table.CalcHitInfo(pt);
            }

            return new GridHitInfo(GridHitTest.None, GridControl.InvalidRowHandle, null);
        }
        #endregion

        #region Inert members (no grouping, details, filtering or menus)
        /// <summary>
        /// Master-detail does nothing in this stub: no row reports as expanded, the expand and
        /// collapse calls below have empty bodies, and GetVisibleDetailView gives null, whereas
        /// DevExpress opens and closes detail views under master rows.
        /// </summary>
        public bool GetMasterRowExpanded(int rowHandle)
        {
            return false;
        }

        public void SetMasterRowExpanded(int rowHandle, bool expanded)
        {
        }

        public void ExpandMasterRow(int rowHandle)
        {
        }

        public void CollapseMasterRow(int rowHandle)
        {
        }

        /// <summary>
        /// This has an empty body because no group rows exist here, while DevExpress expands or
        /// collapses the group row at the handle.
        /// </summary>
        public void ExpandGroupRow(int rowHandle)
        {
        }

        public void CollapseGroupRow(int rowHandle)
        {
        }

        public BaseView GetVisibleDetailView(int rowHandle)
        {
            return null;
        }

        public string GetGroupSummaryText(int rowHandle)
        {
            return string.Empty;
        }

        public object[] GetFilterPopupValues(GridColumn column, bool showAll, object filter)
        {
            return new object[0];
        }
        #endregion

        /// <summary>Sizes each visible column to its caption and texts, through ViewInfo.CalcColumnBestWidth.</summary>
        public void BestFitColumns()
        {
            this.BeginUpdate();
            foreach (GridColumn column in this.GetVisibleColumns())
            {
                column.Width = this.ViewInfo.CalcColumnBestWidth(column);
            }

            this.EndUpdate();
        }

        /// <summary>Copies columns (as new columns of this view's collection), sort and options.</summary>
        public override void Assign(BaseView v, bool copyEvents)
        {
            base.Assign(v, copyEvents);
            GridView view = v as GridView;
            if (view == null)
            {
                return;
            }

            this.BeginUpdate();
            this.Columns.Clear();
            foreach (GridColumn column in view.Columns)
            {
                this.Columns.Add().Assign(column);
            }

            this.NormalizeVisibleIndices();
            List<GridColumnSortInfo> sort = new List<GridColumnSortInfo>();
            foreach (GridColumnSortInfo info in view.SortInfo)
            {
                sort.Add(new GridColumnSortInfo(this.Columns[view.Columns.IndexOf(info.Column)], info.SortOrder));
            }

            this.SortInfo.Clear();
            this.SortInfo.AddRange(sort.ToArray());
            OptionsCopier.Copy(view.OptionsBehavior, this.OptionsBehavior);
            OptionsCopier.Copy(view.OptionsSelection, this.OptionsSelection);
            OptionsCopier.Copy(view.OptionsCustomization, this.OptionsCustomization);
            OptionsCopier.Copy(view.OptionsDetail, this.OptionsDetail);
            OptionsCopier.Copy(view.OptionsFilter, this.OptionsFilter);
            OptionsCopier.Copy(view.OptionsView, this.OptionsView);
            OptionsCopier.Copy(view.OptionsFind, this.OptionsFind);
            OptionsCopier.Copy(view.OptionsMenu, this.OptionsMenu);
            this.EndUpdate();
        }

        #region Internal: data, columns, input
        /// <summary>Visible columns in VisibleIndex order.</summary>
        internal List<GridColumn> GetVisibleColumns()
        {
            return this.Columns.Cast<GridColumn>().Where(c => c.VisibleIndexCore >= 0).OrderBy(c => c.VisibleIndexCore).ToList();
        }

        /// <summary>Puts the column at the index among the visible ones (-1 hides it) and renumbers them.</summary>
        internal void MoveColumn(GridColumn column, int index)
        {
            List<GridColumn> visible = this.GetVisibleColumns();
            visible.Remove(column);
            column.VisibleIndexCore = -1;
            if (index >= 0)
            {
                visible.Insert(Math.Min(index, visible.Count), column);
            }

            this.Renumber(visible);
        }

        internal void NormalizeVisibleIndices()
        {
            this.Renumber(this.GetVisibleColumns());
        }

        internal void OnColumnsChanged()
        {
            this.LayoutChanged();
        }

        internal Type GetColumnType(GridColumn column)
        {
            if (column.UnboundType != UnboundColumnType.Bound)
            {
                return column.UnboundType == UnboundColumnType.Boolean ? typeof(bool) : typeof(object);
            }

            Type type = this.DataSource != null ? ListBindingHelper.GetListItemType(this.DataSource) : null;
            foreach (string part in column.FieldName.Split('.'))
            {
                type = type == null ? null : TypeDescriptor.GetProperties(type)[part]?.PropertyType;
            }

            return type ?? typeof(object);
        }

        /// <summary>The value a cell shows: a bool for check-box cells, else its display text.</summary>
        internal object GetCellValue(int rowHandle, GridColumn column, bool checkBox)
        {
            object value = this.GetRowCellValue(rowHandle, column);
            if (checkBox)
            {
                return value is bool && (bool)value;
            }

            return this.GetDisplayText(rowHandle, column, value);
        }

        /// <summary>The colours of a cell after the GetRowCellStyle and CustomDrawCell hooks.</summary>
        internal AppearanceObject GetCellAppearance(int rowHandle, GridColumn column)
        {
            AppearanceObject appearance = (AppearanceObject)(this.IsRowSelected(rowHandle) ? this.Appearance.SelectedRow : this.Appearance.Row).Clone();
            appearance = this.RaiseGetRowCellStyle(rowHandle, column, rowHandle == this.focusedRowHandle ? GridRowCellState.Focused : GridRowCellState.Default, appearance);
            this.RaiseCustomDrawCell(new RowCellCustomDrawEventArgs(null, appearance, column, rowHandle, new GridCellInfo(column, rowHandle)));
            return appearance;
        }

        /// <summary>The editor of a cell of the auto-filter row.</summary>
        internal RepositoryItem GetAutoFilterEditor(GridColumn column)
        {
            return this.RequestCellEditor(new GridCellInfo(column, GridControl.AutoFilterRowHandle));
        }

        internal void DrawEmptyForeground(Graphics graphics, Rectangle bounds)
        {
            this.ViewInfo.ViewRects.EmptyRows = bounds;
            this.RaiseCustomDrawEmptyForeground(new CustomDrawEventArgs(graphics, (AppearanceObject)this.Appearance.Row.Clone()));
        }

        /// <summary>Binds the list the grid was given; the rows are read and sorted at once.</summary>
        internal void BindDataSource(object dataSource)
        {
            this.DataController.ListSource = dataSource;
            this.RefreshData();
        }

        /// <summary>Raises the hook, then shows the view again (the hook may show or hide the auto-filter row).</summary>
        internal void OnGridDataSourceChanged()
        {
            this.RaiseDataSourceChanged();
            this.LayoutChanged();
        }

        /// <summary>
        /// Reads, filters and sorts the rows again. A row passes the filter when its display text in
        /// each column with a search text begins with that text, ignoring case. Selected and focused
        /// rows stay selected and focused by object; when the focused row is gone, the row now at its
        /// place is focused.
        /// </summary>
        internal void RefreshData()
        {
            List<object> selectedObjects = this.selectedRows.ConvertAll(h => this.rows[h]);
            object focusedObject = this.GetRow(this.focusedRowHandle);
            IEnumerable<object> source = this.DataController.GetRows();
            if (this.activeFilterEnabled)
            {
                foreach (KeyValuePair<GridColumn, string> filter in this.autoFilterTexts)
                {
                    source = source.Where(row => this.GetDisplayText(GridControl.InvalidRowHandle, filter.Key, this.GetRowValue(row, filter.Key)).StartsWith(filter.Value, StringComparison.CurrentCultureIgnoreCase)).ToList();
                }
            }

            IOrderedEnumerable<object> sorted = null;
            foreach (GridColumnSortInfo info in this.SortInfo)
            {
                GridColumn column = info.Column;
                Func<object, object> key = row => this.GetRowValue(row, column);
                if (info.SortOrder == ColumnSortOrder.Ascending)
                {
                    sorted = sorted == null ? source.OrderBy(key, ValueComparer) : sorted.ThenBy(key, ValueComparer);
                }
                else if (info.SortOrder == ColumnSortOrder.Descending)
                {
                    sorted = sorted == null ? source.OrderByDescending(key, ValueComparer) : sorted.ThenByDescending(key, ValueComparer);
                }
            }

            int oldFocus = this.focusedRowHandle;
            this.rows = (sorted ?? source).ToList();
            List<int> selection = selectedObjects.Select(this.IndexOfRow).Where(h => h >= 0).ToList();
            int focus = focusedObject != null ? this.IndexOfRow(focusedObject) : oldFocus;
            if (!this.IsDataRow(focus) && !this.IsFilterRow(focus))
            {
                focus = this.rows.Count == 0 ? GridControl.InvalidRowHandle : focusedObject != null ? Math.Min(oldFocus, this.rows.Count - 1) : 0;
                if (selection.Count == 0 && this.IsDataRow(focus))
                {
                    selection.Add(focus);
                }
            }

            this.ApplySelection(selection, focus, true);
        }

        internal void SortByColumn(GridColumn column, ColumnSortOrder order = ColumnSortOrder.None)
        {
            order = order != ColumnSortOrder.None ? order : this.SortInfo.GetSortOrder(column) == ColumnSortOrder.Ascending ? ColumnSortOrder.Descending : ColumnSortOrder.Ascending;
            this.SortInfo.Clear();
            this.SortInfo.AddRange(new[] { new GridColumnSortInfo(column, order) });
        }

        /// <summary>
        /// The column header menu (sorting, grouping, column chooser), adjusted through
        /// RaisePopupMenuShowing and shown as a context menu; only visible items are shown.
        /// </summary>
        internal void ShowColumnMenu(GridColumn column, Control control, Point location)
        {
            if (!this.OptionsMenu.EnableColumnMenu)
            {
                return;
            }

            bool sort = column.OptionsColumn.AllowSort != DefaultBoolean.False;
            DXPopupMenu menu = new DXPopupMenu();
            Action<GridStringId, EventHandler> add = (id, click) => menu.Items.Add(new DXMenuItem(GridLocalizer.Active.GetLocalizedString(id), click) { Tag = id });
            add(GridStringId.MenuColumnSortAscending, sort ? (s, e) => this.SortByColumn(column, ColumnSortOrder.Ascending) : (EventHandler)null);
            add(GridStringId.MenuColumnSortDescending, sort ? (s, e) => this.SortByColumn(column, ColumnSortOrder.Descending) : (EventHandler)null);
            add(GridStringId.MenuColumnClearSorting, this.SortInfo.Count > 0 ? (s, e) => this.SortInfo.Clear() : (EventHandler)null);
            // The grouping item is added with no click handler, so it shows disabled; in
            // DevExpress this column menu item groups the rows by the column.
            add(GridStringId.MenuColumnGroup, null);
            add(GridStringId.MenuColumnColumnCustomization, (s, e) => this.ShowColumnChooser());
            this.RaisePopupMenuShowing(new PopupMenuShowingEventArgs(GridMenuType.Column, menu));
            ContextMenuStrip strip = new ContextMenuStrip();
            foreach (DXMenuItem item in menu.Items.Where(i => i.Visible))
            {
                if (item.BeginGroup && strip.Items.Count > 0)
                {
                    strip.Items.Add(new ToolStripSeparator());
                }

                strip.Items.Add(new ToolStripMenuItem(item.Caption, item.Image, item.Click) { Enabled = item.Click != null });
            }

            strip.Show(control, location);
        }

        /// <summary>Opens the column chooser (or brings it to the front); it closes with Escape or its close box.</summary>
        internal void ShowColumnChooser()
        {
            if (this.CustomizationForm == null)
            {
                this.CustomizationForm = new ColumnChooserForm(this);
                this.CustomizationForm.FormClosed += (s, e) => this.CustomizationForm = null;
                this.CustomizationForm.Show(this.GridControl.FindForm());
            }

            this.CustomizationForm.Activate();
        }

        /// <summary>Takes the selection the user made with the keyboard on screen.</summary>
        internal void PullSelection(List<int> selection, int focus)
        {
            this.ApplySelection(selection, focus, false);
        }

        /// <summary>A click on a row: alone, with Ctrl toggled, with Shift a range from the last clicked row.</summary>
        internal void ClickRow(int rowHandle, MouseButtons button)
        {
            if (!this.IsDataRow(rowHandle))
            {
                return;
            }

            List<int> selection = new List<int>(this.selectedRows);
            bool multiSelect = this.OptionsSelection.MultiSelect;
            int anchor = this.IsDataRow(this.selectionAnchor) ? this.selectionAnchor : this.focusedRowHandle;
            if (multiSelect && (Control.ModifierKeys & Keys.Control) != 0)
            {
                if (!selection.Remove(rowHandle))
                {
                    selection.Add(rowHandle);
                }

                anchor = rowHandle;
            }
            else if (multiSelect && (Control.ModifierKeys & Keys.Shift) != 0 && this.IsDataRow(anchor))
            {
                selection = Enumerable.Range(Math.Min(anchor, rowHandle), Math.Abs(anchor - rowHandle) + 1).ToList();
            }
            else if (button == MouseButtons.Left || !selection.Contains(rowHandle))
            {
                selection = new List<int> { rowHandle };
                anchor = rowHandle;
            }

            this.ApplySelection(selection, rowHandle, true);
            this.selectionAnchor = anchor;
        }

        internal void ProcessMouseDown(MouseEventArgs e)
        {
            DXMouseEventArgs args = new DXMouseEventArgs(e.Button, e.Clicks, e.X, e.Y, e.Delta);
            this.Handler.OnMouseDown(args);
            GridHitInfo hit = this.CalcHitInfo(e.Location);
            bool onRow = hit.HitTest == GridHitTest.Row || hit.HitTest == GridHitTest.RowCell || hit.HitTest == GridHitTest.RowIndicator;
            this.pendingRowClick = !args.Handled && onRow && this.IsDataRow(hit.RowHandle) ? new RowClickEventArgs(args, hit.RowHandle) : null;
        }

        /// <summary>Raises the row click of the last mouse-down, once its selection is made.</summary>
        internal void ProcessMouseUp()
        {
            RowClickEventArgs click = this.pendingRowClick;
            this.pendingRowClick = null;
            if (click != null)
            {
                this.RaiseRowClick(click);
            }
        }

        internal void ProcessKeyDown(KeyEventArgs e)
        {
            this.Handler.OnKeyDown(e);
        }

        internal override void OnGridControlChanged()
        {
            this.viewInfo = null;
            this.handler = null;
        }

        internal override void WriteLayout(BinaryWriter writer)
        {
            writer.Write(this.Columns.Count);
            foreach (GridColumn column in this.Columns)
            {
                writer.Write(LayoutKey(column));
                writer.Write(column.VisibleIndex);
                writer.Write(column.Width);
            }

            writer.Write(this.SortInfo.Count);
            foreach (GridColumnSortInfo info in this.SortInfo)
            {
                writer.Write(LayoutKey(info.Column));
                writer.Write((int)info.SortOrder);
            }

            writer.Write(this.autoFilterTexts.Count);
            foreach (KeyValuePair<GridColumn, string> filter in this.autoFilterTexts)
            {
                writer.Write(LayoutKey(filter.Key));
                writer.Write(filter.Value);
            }

            writer.Write(this.activeFilterEnabled);
        }

        internal override void ReadLayout(BinaryReader reader)
        {
            this.BeginUpdate();
            for (int count = reader.ReadInt32(); count > 0; count--)
            {
                GridColumn column = this.FindColumn(reader.ReadString());
                int visibleIndex = reader.ReadInt32();
                int width = reader.ReadInt32();
                if (column != null)
                {
                    column.VisibleIndexCore = visibleIndex;
                    column.WidthCore = width;
                }
            }

            this.NormalizeVisibleIndices();
            List<GridColumnSortInfo> sort = new List<GridColumnSortInfo>();
            for (int count = reader.ReadInt32(); count > 0; count--)
            {
                GridColumn column = this.FindColumn(reader.ReadString());
                ColumnSortOrder order = (ColumnSortOrder)reader.ReadInt32();
                if (column != null)
                {
                    sort.Add(new GridColumnSortInfo(column, order));
                }
            }

            this.autoFilterTexts.Clear();
            for (int count = reader.ReadInt32(); count > 0; count--)
            {
                GridColumn column = this.FindColumn(reader.ReadString());
                string text = reader.ReadString();
                if (column != null)
                {
                    this.autoFilterTexts[column] = text;
                }
            }

            this.activeFilterEnabled = reader.ReadBoolean();

            this.SortInfo.Clear();
            this.SortInfo.AddRange(sort.ToArray());
            this.EndUpdate();
        }
        #endregion

        #region Overridable hooks
        protected virtual void OnDataController_ListChanged(object sender, ListChangedEventArgs e)
        {
            this.RefreshData();
        }

        protected virtual void RaiseDataSourceChanged()
        {
        }

        protected virtual void RaiseRowClick(RowClickEventArgs e)
        {
        }

        protected virtual void RaiseCustomColumnDisplayText(CustomColumnDisplayTextEventArgs e)
        {
        }

        protected virtual AppearanceObject RaiseGetRowStyle(int rowHandle, GridRowCellState state, AppearanceObject appearance, out bool highPriority)
        {
            highPriority = false;
            return appearance;
        }

        protected virtual AppearanceObject RaiseGetRowCellStyle(int rowHandle, GridColumn column, GridRowCellState state, AppearanceObject appearance)
        {
            return appearance;
        }

        protected virtual void RaiseCustomDrawCell(RowCellCustomDrawEventArgs e)
        {
            this.CustomDrawCell?.Invoke(this, e);
        }

        protected virtual void RaiseCustomDrawRowIndicator(RowIndicatorCustomDrawEventArgs e)
        {
        }

        protected virtual void RaiseCustomDrawEmptyForeground(CustomDrawEventArgs e)
        {
        }

        protected virtual void RaiseCustomDrawGroupRow(RowObjectCustomDrawEventArgs e)
        {
        }

        protected virtual int RaiseRowHeight(int rowHandle, int rowHeight)
        {
            return rowHeight;
        }

        protected virtual AppearanceObject GetEditorAppearance()
        {
            return this.PaintAppearance.FocusedCell;
        }

        protected virtual RepositoryItem RequestCellEditor(GridCellInfo cell)
        {
            CustomRowCellEditEventArgs e = new CustomRowCellEditEventArgs(cell.Column, cell.RowHandle, cell.Column.ColumnEdit);
            this.CustomRowCellEdit?.Invoke(this, e);
            return e.RepositoryItem;
        }

        protected virtual void RaiseShownEditor()
        {
        }

        protected virtual void RaisePopupMenuShowing(PopupMenuShowingEventArgs e)
        {
        }

        protected virtual void RaiseFilterPopupDate(DateFilterPopup filterPopup, List<FilterDateElement> list)
        {
        }

        protected virtual void RaiseFilterPopupEvent(FilterPopup filterPopup)
        {
        }

        protected virtual void RaiseDragObjectOver(DragObjectOverEventArgs e)
        {
            this.DragObjectOver?.Invoke(this, e);
        }
        #endregion

        #region Factories
        protected virtual GridColumnCollection CreateColumnCollection()
        {
            return new GridColumnCollection(this);
        }

        protected virtual ColumnViewOptionsBehavior CreateOptionsBehavior()
        {
            return new GridOptionsBehavior();
        }

        protected virtual ColumnViewOptionsSelection CreateOptionsSelection()
        {
            return new GridOptionsSelection();
        }

        protected virtual GridOptionsCustomization CreateOptionsCustomization()
        {
            return new GridOptionsCustomization();
        }

        protected virtual GridOptionsDetail CreateOptionsDetail()
        {
            return new GridOptionsDetail();
        }

        protected virtual ColumnViewOptionsFilter CreateOptionsFilter()
        {
            return new ColumnViewOptionsFilter();
        }

        protected virtual ColumnViewOptionsView CreateOptionsView()
        {
            return new GridOptionsView();
        }

        protected virtual ColumnViewOptionsFind CreateOptionsFind()
        {
            return new GridViewOptionsFind();
        }

        protected virtual GridOptionsMenu CreateOptionsMenu()
        {
            return new GridOptionsMenu();
        }

        protected override BaseViewAppearanceCollection CreateAppearances()
        {
            return new GridViewAppearances(this);
        }

        protected override OptionsLayoutBase CreateOptionsLayout()
        {
            return new OptionsLayoutGrid();
        }

        protected override ViewPrintOptionsBase CreateOptionsPrint()
        {
            return new GridOptionsPrint();
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            this.DataController.ListSource = null;
            base.Dispose(disposing);
        }

        private static int CompareValues(object a, object b)
        {
            if (a is IComparable && b != null && a.GetType() == b.GetType())
            {
                return ((IComparable)a).CompareTo(b);
            }

            return string.Compare(Convert.ToString(a), Convert.ToString(b), StringComparison.CurrentCulture);
        }

        private static string LayoutKey(GridColumn column)
        {
            return string.IsNullOrEmpty(column.Name) ? column.FieldName : column.Name;
        }

        private string GetDisplayText(int rowHandle, GridColumn column, object value)
        {
            CustomColumnDisplayTextEventArgs e = new CustomColumnDisplayTextEventArgs(column, rowHandle, value, value == null ? string.Empty : value.ToString());
            this.RaiseCustomColumnDisplayText(e);
            return e.DisplayText;
        }

        private GridColumn FindColumn(string layoutKey)
        {
            return this.Columns.Cast<GridColumn>().FirstOrDefault(c => LayoutKey(c) == layoutKey);
        }

        private object GetRowValue(object row, GridColumn column)
        {
            if (column.UnboundType != UnboundColumnType.Bound)
            {
                CustomColumnDataEventArgs e = new CustomColumnDataEventArgs(column, row, null, true);
                this.CustomUnboundColumnData?.Invoke(this, e);
                return e.Value;
            }

            object value = row;
            foreach (string part in column.FieldName.Split('.'))
            {
                value = value == null ? null : TypeDescriptor.GetProperties(value)[part]?.GetValue(value);
            }

            return value;
        }

        private int IndexOfRow(object row)
        {
            return this.rows.FindIndex(r => ReferenceEquals(r, row));
        }

        private void Renumber(List<GridColumn> visible)
        {
            for (int i = 0; i < visible.Count; i++)
            {
                visible[i].VisibleIndexCore = i;
            }

            this.OnColumnsChanged();
        }

        /// <summary>Sets selection and focus, shows them (unless they came from the screen) and raises the events.</summary>
        private void ApplySelection(List<int> selection, int focus, bool show)
        {
            selection = selection.Where(this.IsDataRow).Distinct().OrderBy(h => h).ToList();
            bool selectionChanged = !selection.SequenceEqual(this.selectedRows);
            int previousFocus = this.focusedRowHandle;
            this.selectedRows = selection;
            this.focusedRowHandle = focus;
            if (show)
            {
                this.LayoutChanged();
            }

            if (previousFocus != focus)
            {
                this.FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(previousFocus, focus));
            }

            if (selectionChanged)
            {
                this.SelectionChanged?.Invoke(this, new SelectionChangedEventArgs());
            }
        }
    }

    /// <summary>
    /// The column chooser: a check box for each column the user may show or hide; a change shows
    /// at once. The grid has no focus meanwhile (and Mono does not close owned forms with their
    /// owner), so each change is told to the view as a focus loss (the program saves its layout then).
    /// </summary>
    internal sealed class ColumnChooserForm : Form
    {
        public ColumnChooserForm(GridView view)
        {
            this.Text = GridLocalizer.Active.GetLocalizedString(GridStringId.MenuColumnColumnCustomization);
            this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            this.ShowInTaskbar = false;
            this.KeyPreview = true;
            this.StartPosition = FormStartPosition.Manual;
            this.Bounds = new Rectangle(view.GridControl.PointToScreen(new Point(Math.Max(0, view.GridControl.Width - 200), Math.Max(0, view.GridControl.Height - 220))), new Size(200, 220));
            CheckedListBox list = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true, IntegralHeight = false, DisplayMember = "Caption" };
            foreach (GridColumn column in view.Columns.Cast<GridColumn>().Where(c => c.OptionsColumn.AllowShowHide))
            {
                list.Items.Add(column, column.Visible);
            }

            list.ItemCheck += (s, e) =>
            {
                ((GridColumn)list.Items[e.Index]).Visible = e.NewValue == CheckState.Checked;
                view.OnLostFocus();
            };
            this.Controls.Add(list);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }
    }

    #region Options
    public class GridOptionsBehavior : ColumnViewOptionsBehavior
    {
    }

    public class GridOptionsSelection : ColumnViewOptionsSelection
    {
        public GridOptionsSelection()
        {
            this.EnableAppearanceFocusedCell = this.EnableAppearanceFocusedRow = true;
        }

        public bool EnableAppearanceFocusedCell { get; set; }

        public bool EnableAppearanceFocusedRow { get; set; }

        public bool EnableAppearanceHideSelection { get; set; }

        public bool UseIndicatorForSelection { get; set; }
    }

    public class GridOptionsView : ColumnViewOptionsView
    {
        public GridOptionsView()
        {
            this.ShowIndicator = true;
        }

        public bool ShowAutoFilterRow { get; set; }

        public bool ShowFooter { get; set; }

        public bool ShowIndicator { get; set; }
    }

    public class GridOptionsCustomization
    {
        public GridOptionsCustomization()
        {
            this.AllowColumnMoving = this.AllowColumnResizing = this.AllowQuickHideColumns = true;
        }

        public bool AllowColumnMoving { get; set; }

        public bool AllowColumnResizing { get; set; }

        public bool AllowQuickHideColumns { get; set; }
    }

    public class GridOptionsDetail
    {
        public bool AllowExpandEmptyDetails { get; set; }

        public bool AllowZoomDetail { get; set; }

        public bool EnableMasterViewMode { get; set; }
    }

    public class GridOptionsMenu
    {
        public GridOptionsMenu()
        {
            this.EnableColumnMenu = true;
        }

        public bool EnableColumnMenu { get; set; }

        public bool EnableFooterMenu { get; set; }

        public bool ShowAutoFilterRowItem { get; set; }
    }

    public class GridOptionsPrint : ViewPrintOptionsBase
    {
        public bool ExpandAllDetails { get; set; }

        public bool PrintDetails { get; set; }
    }

    public class GridViewOptionsFind : ColumnViewOptionsFind
    {
        public bool AllowFindPanel { get; set; }
    }

    /// <summary>The named appearances of a grid view, each made by CreateAppearance; Font is never null.</summary>
    public class GridViewAppearances : BaseViewAppearanceCollection
    {
        private readonly Dictionary<string, AppearanceObject> appearances = new Dictionary<string, AppearanceObject>();

        public GridViewAppearances(GridView gridView)
        {
            foreach (string name in new[] { "Row", "SelectedRow", "FocusedCell", "HeaderPanel", "HorzLine", "VertLine", "GroupRow" })
            {
                this.appearances[name] = this.CreateAppearance(name, null);
            }

            this.Row.ForeColor = SystemColors.WindowText;
            this.Row.BackColor = SystemColors.Window;
            this.SelectedRow.ForeColor = SystemColors.HighlightText;
            this.SelectedRow.BackColor = SystemColors.Highlight;
        }

        public AppearanceObject Row
        {
            get { return this.appearances["Row"]; }
        }

        public AppearanceObject SelectedRow
        {
            get { return this.appearances["SelectedRow"]; }
        }

        public AppearanceObject FocusedCell
        {
            get { return this.appearances["FocusedCell"]; }
        }

        public AppearanceObject HeaderPanel
        {
            get { return this.appearances["HeaderPanel"]; }
        }

        public AppearanceObject HorzLine
        {
            get { return this.appearances["HorzLine"]; }
        }

        public AppearanceObject VertLine
        {
            get { return this.appearances["VertLine"]; }
        }
    }
    #endregion

    #region Enums and event arguments
    /// <summary>
    /// Only None is defined here, unlike DevExpress, which also has row and cell focus styles, so
    /// FocusRectStyle has no other named value to take.
    /// </summary>
    public enum DrawFocusRectStyle { None }

    public enum GridMenuType { Column, Group }

    [Flags]
    public enum GridRowCellState { Default = 0, Focused = 2 }

    public enum ShowButtonModeEnum { Default, ShowOnlyInEditor }

    public class RowClickEventArgs : DXMouseEventArgs
    {
        public RowClickEventArgs(DXMouseEventArgs e, int rowHandle)
            : base(e.Button, e.Clicks, e.X, e.Y, e.Delta)
        {
            this.RowHandle = rowHandle;
        }

        public int RowHandle { get; private set; }
    }

    public delegate void RowClickEventHandler(object sender, RowClickEventArgs e);

    public class ColumnHeaderCustomDrawEventArgs : CustomDrawEventArgs
    {
        public ColumnHeaderCustomDrawEventArgs(Graphics graphics, AppearanceObject appearance, GridColumn column, Drawing.GridColumnInfoArgs info)
            : base(graphics, appearance)
        {
            this.Column = column;
            this.Info = info;
        }

        public GridColumn Column { get; private set; }

        public Drawing.GridColumnInfoArgs Info { get; private set; }
    }

    public delegate void ColumnHeaderCustomDrawEventHandler(object sender, ColumnHeaderCustomDrawEventArgs e);

    public class CustomRowCellEditEventArgs : EventArgs
    {
        public CustomRowCellEditEventArgs(GridColumn column, int rowHandle, RepositoryItem repositoryItem)
        {
            this.Column = column;
            this.RowHandle = rowHandle;
            this.RepositoryItem = repositoryItem;
        }

        public GridColumn Column { get; private set; }

        public int RowHandle { get; private set; }

        public RepositoryItem RepositoryItem { get; set; }
    }

    public delegate void CustomRowCellEditEventHandler(object sender, CustomRowCellEditEventArgs e);

    public class IndicatorObjectInfoArgs
    {
        public bool IsRowIndicator { get; set; }

        public int ImageIndex { get; set; }

        public string DisplayText { get; set; }
    }

    public class RowIndicatorCustomDrawEventArgs : CustomDrawEventArgs
    {
        public RowIndicatorCustomDrawEventArgs(Graphics graphics, AppearanceObject appearance, int rowHandle, IndicatorObjectInfoArgs info)
            : base(graphics, appearance)
        {
            this.RowHandle = rowHandle;
            this.Info = info;
        }

        public int RowHandle { get; private set; }

        public IndicatorObjectInfoArgs Info { get; private set; }
    }

    public class RowObjectCustomDrawEventArgs : CustomDrawEventArgs
    {
        public RowObjectCustomDrawEventArgs(Graphics graphics, AppearanceObject appearance, int rowHandle, object info)
            : base(graphics, appearance)
        {
            this.RowHandle = rowHandle;
            this.Info = info;
        }

        public int RowHandle { get; private set; }

        public object Info { get; private set; }
    }

    public class PopupMenuShowingEventArgs : EventArgs
    {
        public PopupMenuShowingEventArgs(GridMenuType menuType, Utils.Menu.DXPopupMenu menu)
        {
            this.MenuType = menuType;
            this.Menu = menu;
        }

        public GridMenuType MenuType { get; private set; }

        public Utils.Menu.DXPopupMenu Menu { get; private set; }
    }
    #endregion
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    /// <summary>Layout figures of a grid view; derived view infos adjust the measurements.</summary>
    public class GridViewInfo
    {
        public GridViewInfo(GridView gridView)
        {
            this.View = gridView;
            this.GInfo = new Utils.Drawing.GraphicsInfo();
            this.ViewRects = new GridViewRects();
        }

        public GridView View { get; private set; }

        public Utils.Drawing.GraphicsInfo GInfo { get; private set; }

        public GridViewAppearances PaintAppearance
        {
            get { return this.View.PaintAppearance; }
        }

        public GridViewRects ViewRects { get; private set; }

        public int LevelIndent { get; set; }

        /// <summary>
        /// This always gives 0 here, even with ShowFooter on, whereas DevExpress measures a footer
        /// panel whenever the footer is shown.
        /// </summary>
        public int GetFooterPanelHeight()
        {
            return 0;
        }

        /// <summary>Width that fits the column's caption and all its cell texts.</summary>
        public virtual int CalcColumnBestWidth(GridColumn column)
        {
            if (column.OptionsColumn.FixedWidth)
            {
                return column.Width;
            }

            int width = TextRenderer.MeasureText(column.Caption ?? string.Empty, this.PaintAppearance.HeaderPanel.Font).Width + 24;
            for (int i = 0; i < this.View.RowCount; i++)
            {
                string text = this.View.GetCellValue(i, column, false) as string;
                width = Math.Max(width, TextRenderer.MeasureText(text, this.PaintAppearance.Row.Font).Width + 12);
            }

            return width;
        }

        protected virtual void CalcRowMasterInfo(GridDataRowInfo ri)
        {
        }

        protected virtual int CalcDetailRowHeight(int rowHandle)
        {
            return 0;
        }

        protected virtual int CalcMinIndicatorWidth()
        {
            return 0;
        }
    }

    public class GridViewRects
    {
        /// <summary>The part of the view below the rows.</summary>
        public Rectangle EmptyRows { get; set; }
    }

    public enum GridHitTest { None, Row, RowCell, RowIndicator, Column, DetailButton, EmptyRow }

    public class GridHitInfo
    {
        public GridHitInfo(GridHitTest hitTest, int rowHandle, GridColumn column)
        {
            this.HitTest = hitTest;
            this.RowHandle = rowHandle;
            this.Column = column;
        }

        public GridHitTest HitTest { get; private set; }

        public int RowHandle { get; private set; }

        public GridColumn Column { get; private set; }
    }

    public class GridCellInfo
    {
        public GridCellInfo(GridColumn column, int rowHandle)
        {
            this.Column = column;
            this.RowHandle = rowHandle;
        }

        public GridColumn Column { get; private set; }

        public int RowHandle { get; private set; }

        /// <summary>The cell editor's view info; null, as the stand-in draws cells itself.</summary>
        public XtraEditors.ViewInfo.BaseEditViewInfo ViewInfo { get; set; }
    }

    public class GridRowInfo
    {
        public int RowHandle { get; set; }
    }

    public class GridDataRowInfo : GridRowInfo
    {
        public bool IsMasterRow { get; set; }

        public Rectangle DetailBounds { get; set; }

        public void AddLineInfo(object line, int x, int y, int width, int height, AppearanceObject appearance)
        {
        }
    }

    public class GridGroupRowInfo : GridRowInfo
    {
        public GridColumn Column { get; set; }

        public object EditValue { get; set; }

        public string GroupText { get; set; }
    }
}

namespace DevExpress.XtraGrid.Views.Grid.Handler
{
    /// <summary>Turns the mouse and keys the grid receives into view actions.</summary>
    public class GridHandler
    {
        public GridHandler(GridView gridView)
        {
            this.View = gridView;
        }

        public GridView View { get; private set; }

        /// <summary>Raises the view's MouseDown, then (unless handled) selects the clicked row.</summary>
        protected internal virtual bool OnMouseDown(MouseEventArgs e)
        {
            DXMouseEventArgs args = (DXMouseEventArgs)e;
            if (!args.Handled)
            {
                this.View.RaiseMouseDown(e);
            }

            if (args.Handled)
            {
                return true;
            }

            this.View.ClickRow(this.View.CalcHitInfo(e.Location).RowHandle, e.Button);
            return false;
        }

        /// <summary>Raises the view's KeyDown.</summary>
        protected internal virtual void OnKeyDown(KeyEventArgs e)
        {
            this.View.RaiseKeyDown(e);
        }
    }
}
