/*
 * Extends the grid view with project defaults, saved layouts, an optional checkbox column,
 * indicator text taken from row objects and localized placeholder texts. Data source and list
 * changes pass through DoDataSourceUpdatedTasks, which drops the cached object-to-handle map,
 * decides whether the auto filter row shows and measures the indicator width that BibGridViewInfo
 * later uses as a minimum. Layouts are written to and read from application settings under a key
 * built from the owning form or lookup, the view name and an optional postfix. RestoreLayout must
 * run before saving on lost focus starts. The nested option classes replace the base option
 * objects through the Create overrides, so the view starts with different defaults, and the nested
 * handler adds click and keyboard expansion of master and group rows.
 */
using TELRAVIK.Bib.Common;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.Menu;
using DevExpress.Utils.Serializing;
using DevExpress.Utils.ToolTip;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Container;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Dragging;
using DevExpress.XtraGrid.Drawing;
using DevExpress.XtraGrid.Filter;
using DevExpress.XtraGrid.Filter.Design;
using DevExpress.XtraGrid.Localization;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Skins;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Base.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.Handler;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraEditors.Filtering;
using DevExpress.XtraGrid.Filter.Controls;
using DevExpress.XtraGrid.Views.Grid.Filter;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace TELRAVIK.Bib.Controls
{
    public class BibGridView : GridView
    {
        public const string BibViewName = "BibGridView";

        /// <summary>
        /// Each Default constant feeds both Init and the matching DefaultValue attribute. The two
        /// must agree, or the designer writes or leaves out the property wrongly.
        /// </summary>
        private const BorderStyles DefaultBorderStyle = BorderStyles.NoBorder;
        private const int DefaultColumnPanelRowHeight = 23;
        private const int DefaultDetailHeight = 204;
        private const DrawFocusRectStyle DefaultFocusRectStyle = DrawFocusRectStyle.None;
        private const int DefaultGroupRowHeight = 21;
        private const int DefaultLevelIndent = 21;
        /// <summary>
        /// Upper bound for indicator text width. CalcIndicatorSize wraps text at this value minus
        /// 15 pixels of padding.
        /// </summary>
        private const int DefaultMaxIndicatorWidth = -1;
        private const int DefaultRowHeight = 20;
        private const ShowButtonModeEnum DefaultShowButtonMode = ShowButtonModeEnum.ShowOnlyInEditor;
        private const bool DefaultSynchronizeClones = false;

        /// <summary>
        /// Set after the first Assign. Later calls skip re-adding the columns that existed before
        /// the copy.
        /// </summary>
        private bool viewAssigned;
        /// <summary>
        /// Lazily built cache from row object to data row handle. Null means it is rebuilt on the
        /// next access.
        /// </summary>
        private Hashtable hashOfRowObjectToRowHandleInternal;
        /// <summary>
        /// Text editor item created in Init. RequestCellEditor compares the base editor against it
        /// by reference for filter row cells.
        /// </summary>
        private RepositoryItemTextEdit blankEdit;
        /// <summary>
        /// Set by ConfigureGridView or copied in Assign. DoDataSourceUpdatedTasks shows the auto
        /// filter row only when this is true and the source has rows.
        /// </summary>
        private bool showAutoFilterRowIfData;
        /// <summary>
        /// False until RestoreLayout finishes, so OnLostFocus does not save before a stored layout
        /// has been applied.
        /// </summary>
        private bool autoSaveLayout;
        /// <summary>
        /// Null until ConfigureGridView runs. The assertion there allows it to be set only once.
        /// </summary>
        private GridConfigurationType? gridConfigurationType;
        /// <summary>
        /// Indicator width measured from row objects, or 0 when IndicatorWidth is not -1.
        /// BibGridViewInfo.CalcMinIndicatorWidth uses it as a floor.
        /// </summary>
        private int customIndicatorWidth;
        /// <summary>
        /// Appended to the settings key. RestoreLayout sets it, and every later SaveLayout reuses
        /// it.
        /// </summary>
        private string layoutNamePostfix;
        private BibGridColumn checkboxColumn;
        /// <summary>
        /// Row objects whose checkbox is ticked, compared by the objects' own equality. Null until
        /// AddCheckboxColumn runs.
        /// </summary>
        private HashSet<object> checkedObjects;
        private RepositoryItemCheckEdit checkboxEdit;
        private RepositoryItemTextEdit checkboxBlankEdit;

        public BibGridView()
        {
            this.Init();
        }

        public BibGridView(BibGridControl ownerGrid)
            : base(ownerGrid)
        {
            this.Init();
        }

        public delegate void DoubleClickDataRowEventHandler(object sender, RowClickEventArgs e);

        [Description("Occurs when a data row is double-clicked.")]
        [Category("Action")]
        public event DoubleClickDataRowEventHandler DoubleClickDataRow;

        /// <summary>
        /// Counts rows in the underlying list, not rows left after filtering or grouping.
        /// DoDataSourceUpdatedTasks uses it, so a filter that hides every row still keeps the
        /// filter row visible.
        /// </summary>
        public int TotalRowCount
        {
            get
            {
                return this.DataController.ListSourceRowCount;
            }
        }

        [DefaultValue(DefaultMaxIndicatorWidth)]
        [Description("Enables you to specify the maximum width for the indicator column.")]
        public int MaxIndicatorWidth
        {
            get; set;
        }

        /// <summary>
        /// Each new property in this group re-declares the base property only to attach this
        /// class's default value, so the designer leaves unchanged values out of generated code.
        /// </summary>
        [DefaultValue(DefaultBorderStyle)]
        public new BorderStyles BorderStyle
        {
            get { return base.BorderStyle; }
            set { base.BorderStyle = value; }
        }

        [DefaultValue(DefaultColumnPanelRowHeight)]
        public new int ColumnPanelRowHeight
        {
            get { return base.ColumnPanelRowHeight; }
            set { base.ColumnPanelRowHeight = value; }
        }

        [DefaultValue(DefaultDetailHeight)]
        public new int DetailHeight
        {
            get { return base.DetailHeight; }
            set { base.DetailHeight = value; }
        }

        [DefaultValue(DefaultFocusRectStyle)]
        public new DrawFocusRectStyle FocusRectStyle
        {
            get { return base.FocusRectStyle; }
            set { base.FocusRectStyle = value; }
        }

        [DefaultValue(DefaultGroupRowHeight)]
        public new int GroupRowHeight
        {
            get { return base.GroupRowHeight; }
            set { base.GroupRowHeight = value; }
        }

        [DefaultValue(DefaultLevelIndent)]
        public new int LevelIndent
        {
            get { return base.LevelIndent; }
            set { base.LevelIndent = value; }
        }

        [DefaultValue(DefaultRowHeight)]
        public new int RowHeight
        {
            get { return base.RowHeight; }
            set { base.RowHeight = value; }
        }

        [DefaultValue(DefaultShowButtonMode)]
        public new ShowButtonModeEnum ShowButtonMode
        {
            get { return base.ShowButtonMode; }
            set { base.ShowButtonMode = value; }
        }

        [DefaultValue(DefaultSynchronizeClones)]
        public new bool SynchronizeClones
        {
            get { return base.SynchronizeClones; }
            set { base.SynchronizeClones = value; }
        }

        /// <summary>
        /// The cast requires the view's info object to be a BibGridViewInfo.
        /// CalcBestFitIndicatorWidth and RaiseRowHeight borrow graphics from its cache.
        /// </summary>
        public new BibGridViewInfo ViewInfo
        {
            get { return (BibGridViewInfo)base.ViewInfo; }
        }

        /// <summary>
        /// Rebuilt on the first read after being set to null: each data row handle from 0 to
        /// DataRowCount-1 is stored under its row object. When two rows hold equal objects,
        /// Hashtable.Add throws on the second and the assertion reports it. The first handle is
        /// kept, so LocateByObject finds only the earlier row.
        /// </summary>
        protected Hashtable HashOfRowObjectToRowHandle
        {
            get
            {
                if (this.hashOfRowObjectToRowHandleInternal == null)
                {
                    this.hashOfRowObjectToRowHandleInternal = new Hashtable(this.DataRowCount);

                    for (int i = 0; i < this.DataRowCount; i++)
                    {
                        try
                        {
                            this.hashOfRowObjectToRowHandleInternal.Add(this.GetRow(i), i);
                        }
                        catch (ArgumentException)
                        {
                            Assert.AssertMessage("Could not add {0} to hash table because of a duplicate entry", this.GetRow(i));
                        }
                    }
                }

                return this.hashOfRowObjectToRowHandleInternal;
            }

            // Setting null, as DoDataSourceUpdatedTasks does, forces a rebuild on the next read.
            set
            {
                this.hashOfRowObjectToRowHandleInternal = value;
            }
        }

        /// <summary>
        /// Settings key for this view's layout. Example: a form named OrdersForm, a view named
        /// gridView1 and no postfix give OrdersFormgridView1Layout, because concatenating a null
        /// postfix adds nothing.
        /// </summary>
        protected string LayoutSettingName
        {
            get { return this.LayoutOwnerName + this.Name + this.layoutNamePostfix + "Layout"; }
        }

        /// <summary>
        /// Lookup views take their owner name from the lookup's owning editor. Other views use the
        /// containing form's name, so the view must already sit on a form when the key is built.
        /// </summary>
        protected string LayoutOwnerName
        {
            get
            {
                if (this.LookUpOwner == null)
                {
                    return this.GridControl.FindForm().Name;
                }

                return ControlUtils.GetResourceOwnerLookup(this.LookUpOwner.OwnerEdit);
            }
        }

        protected override string ViewName
        {
            get
            {
                return BibViewName;
            }
        }

        /// <summary>
        /// Reads a public WaitingForAsyncUpdate property through reflection, so any source type
        /// that exposes one can report that it is loading. Sources without the property count as
        /// not waiting. The property's value must be a bool, or the cast throws.
        /// </summary>
        private bool IsDataSourceWaitingForAsyncUpdate
        {
            get
            {
                bool waiting = false;
                if (this.DataSource != null)
                {
                    PropertyInfo property = this.DataSource.GetType().GetProperty("WaitingForAsyncUpdate");
                    if (property != null)
                    {
                        waiting = (bool)property.GetGetMethod().Invoke(this.DataSource, null);
                    }
                }

                return waiting;
            }
        }

        /// <summary>
        /// Copies settings from another BibGridView while keeping this view's own name and, on the
        /// first call, its own columns. v must be a BibGridView, or the cast below throws after the
        /// base copy has already run.
        /// </summary>
        public override void Assign(BaseView v, bool copyEvents)
        {
            if (v == null)
            {
                return;
            }

            // Captured before base.Assign so both can be put back after it.
            string name = this.Name;
            ArrayList old = new ArrayList(this.Columns);

            base.Assign(v, copyEvents);

            // An empty original name is not restored, so in that case the copied name stays.
            if (!string.IsNullOrEmpty(name))
            {
                this.Name = name;
            }

            BibGridView view = (BibGridView)v;
            this.showAutoFilterRowIfData = view.showAutoFilterRowIfData;
            this.gridConfigurationType = view.gridConfigurationType;
            this.MaxIndicatorWidth = view.MaxIndicatorWidth;

            // On the first assignment the earlier columns are appended after the copied ones, each
            // taking the next visible index. Example: two copied columns and one old column give
            // the old column VisibleIndex 2. Every old column must be a BibGridColumn for the
            // foreach cast.
            if (!this.viewAssigned)
            {
                foreach (BibGridColumn column in old)
                {
                    column.VisibleIndex = this.Columns.Count;
                    this.Columns.Add(column);
                }
            }
            else
            {
                // A repeat assignment adds no columns. It is expected only for lookup views.
                Assert.AssertNotNull(this.LookUpOwner, "Generally, assign isn't called multiple times on the same view unless it is a lookup edit");
            }

            this.viewAssigned = true;
        }

        /// <summary>
        /// Applies one preset, and the assertion requires that no preset was applied before. All
        /// three presets enable the data-dependent auto filter row, which takes effect at the next
        /// data source or list change.
        /// </summary>
        public void ConfigureGridView(GridConfigurationType type)
        {
            Assert.AssertTrue(!this.gridConfigurationType.HasValue);
            this.gridConfigurationType = type;
            switch (this.gridConfigurationType)
            {
                case GridConfigurationType.NormalMode:
                    this.showAutoFilterRowIfData = true;
                    break;

                case GridConfigurationType.NormalNoMultiSelectMode:
                    this.showAutoFilterRowIfData = true;
                    this.OptionsSelection.MultiSelect = false;
                    break;

                case GridConfigurationType.MainViewMode: // Has different fonts
                    this.showAutoFilterRowIfData = true;
                    // Builds a bold variant of the current header font and leaves the original
                    // font object as it is.
                    this.Appearance.HeaderPanel.Font = new Font(this.Appearance.HeaderPanel.Font, FontStyle.Bold);
                    break;

                default:
                    Assert.AssertMessage("Unknown GridConfigurationType [{0}]", this.gridConfigurationType);
                    break;
            }
        }

        /// <summary>
        /// Hides columns by setting visible index -1. Each column must be a BibGridColumn for the
        /// loop cast.
        /// </summary>
        public void HideAllColumns()
        {
            foreach (BibGridColumn column in this.Columns)
            {
                column.VisibleIndex = -1;
            }
        }

        /// <summary>
        /// Serializes the layout into a memory stream, stores the stream object itself in the
        /// settings under LayoutSettingName, then saves the settings.
        /// </summary>
        public void SaveLayout()
        {
            MemoryStream layoutStream = new MemoryStream();
            this.SaveLayoutToStream(layoutStream);
            // Rewinds so the stored stream is read from the start. RestoreLayout also rewinds
            // before reading.
            layoutStream.Seek(0, SeekOrigin.Begin);
            Properties.Settings.Default[this.LayoutSettingName] = layoutStream;
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Loads a stored layout if one exists, otherwise best-fits the columns when asked to. It
        /// then moves to the first row with nothing selected. The postfix is stored first because
        /// LayoutSettingName depends on it. autoSaveLayout is set last, so saving on lost focus
        /// starts only after the restore.
        /// </summary>
        public void RestoreLayout(bool autoSaveLayout, bool bestFitByDefault, string layoutNamePostfix = null)
        {
            this.layoutNamePostfix = layoutNamePostfix;

            MemoryStream layoutStream = Properties.Settings.Default[this.LayoutSettingName] as MemoryStream;
            if (layoutStream != null)
            {
                layoutStream.Seek(0, SeekOrigin.Begin);
                this.RestoreLayoutFromStream(layoutStream);
                // A restored filter stays in the layout but is switched off, so the grid opens
                // unfiltered.
                this.ActiveFilterEnabled = false;
            }
            else if (bestFitByDefault)
            {
                this.BestFitColumns();
            }

            this.MoveFirst();
            this.ClearSelection();
            this.autoSaveLayout = autoSaveLayout;
        }

        /// <summary>
        /// Finds the data row handle of an object through the cached map, using the object's Equals
        /// and GetHashCode. Null or unknown objects give InvalidRowHandle.
        /// </summary>
        public int LocateByObject(object rowObject)
        {
            if (rowObject != null)
            {
                int? rowHandle = this.HashOfRowObjectToRowHandle[rowObject] as int?;
                if (!rowHandle.HasValue)
                {
                    return GridControl.InvalidRowHandle;
                }

                return rowHandle.Value;
            }

            return GridControl.InvalidRowHandle;
        }

        /// <summary>
        /// Keeps only data rows from the selection, dropping group rows and other non-data handles,
        /// in the order GetSelectedRows returns them.
        /// </summary>
        public int[] GetSelectedDataRows()
        {
            List<int> dataRows = new List<int>(this.SelectedRowsCount);
            int[] selectedRows = this.GetSelectedRows();
            foreach (int rowHandle in selectedRows)
            {
                if (this.IsDataRow(rowHandle))
                {
                    dataRows.Add(rowHandle);
                }
            }

            return dataRows.ToArray();
        }

        /// <summary>
        /// Maps each selected data row handle to its row object through GetRow.
        /// </summary>
        public IList<object> GetSelectedRowObjects()
        {
            return this.GetSelectedDataRows().Select(rowHandle => this.GetRow(rowHandle)).ToList();
        }

        /// <summary>
        /// When the source's IEnumerable&lt;T&gt; element type implements IIndicatorProvider,
        /// measures the indicator text of every data row and returns the widest result. Otherwise
        /// it returns 0. Each row object must then be an IIndicatorProvider, since
        /// CalcIndicatorSize uses it directly.
        /// </summary>
        public int CalcBestFitIndicatorWidth()
        {
            int width = 0;
            if (typeof(IIndicatorProvider).IsAssignableFrom(TypeUtils.GetGenericInterfaceArgument(this.DataSource, typeof(IEnumerable<>))))
            {
                int maxWidth = 0;
                // One graphics context is borrowed for all rows and released after the loop.
                Graphics gr = this.ViewInfo.GInfo.AddGraphics(null);
                for (int i = 0; i < this.DataRowCount; i++)
                {
                    int rowWidth = CalcIndicatorSize(this.GetRow(i) as IIndicatorProvider, gr).Width;
                    maxWidth = Math.Max(maxWidth, rowWidth);
                }

                this.ViewInfo.GInfo.ReleaseGraphics();
                width = maxWidth;
            }

            return width;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        /// <summary>
        /// Saves the layout on every focus loss once RestoreLayout has turned on auto saving, but
        /// not while the view or its grid is being disposed.
        /// </summary>
        protected override void OnLostFocus()
        {
            if (this.autoSaveLayout && !this.ViewDisposing && !this.GridControl.GridDisposing)
            {
                this.SaveLayout();
            }

            base.OnLostFocus();
        }

        protected override void RaiseDragObjectOver(DragObjectOverEventArgs e)
        {
            // Prevent grouping if we don't have a datasource
            if (this.DataSource == null && (e.DragObject as GridColumn).GroupIndex != -1)
            {
                e.DropInfo.Valid = false;
            }

            base.RaiseDragObjectOver(e);
        }

        /// <summary>
        /// Runs after the base has restored the filters, turning enum names back into enum values
        /// in the active filter and the MRU filters.
        /// </summary>
        protected override void RestoreLayoutCore(XtraSerializer serializer, object path, DevExpress.Utils.OptionsLayoutBase options)
        {
            base.RestoreLayoutCore(serializer, path, options);
            this.UpdateFilterStringsWithActualEnums();
        }

        /// <summary>
        /// Raises the <see cref="BibGridView.DoubleClickDataRow"/> event.
        /// </summary>
        /// <remarks>
        /// By default this method is called from
        /// <see cref="BibGridView.RaiseRowClick"/> when a data row is double-clicked.
        /// </remarks>
        /// <param name="sender">The sender passed on to the event.</param>
        /// <param name="e">
        /// The <see cref="DevExpress.XtraGrid.Views.Grid.RowClickEventArgs"/>
        /// instance containing the event data.
        /// </param>
        protected void OnDoubleClickDataRow(object sender, RowClickEventArgs e)
        {
            if (this.DoubleClickDataRow != null)
            {
                this.DoubleClickDataRow(sender, e);
            }
        }

        /// <summary>
        /// When focused-row appearance is on and this row is focused, a copy of the appearance gets
        /// the selected-row appearance merged in, so the focused row looks selected. Cloning keeps
        /// the change off the appearance object that was passed in.
        /// </summary>
        protected override AppearanceObject RaiseGetRowStyle(
            int rowHandle,
            GridRowCellState state,
            AppearanceObject appearance,
            out bool highPriority)
        {
            // Disable focused row highlighting. See http://www.devexpress.com/Support/Center/Question/Details/AQ118748 .
            if (this.OptionsSelection.EnableAppearanceFocusedRow && state.HasFlag(GridRowCellState.Focused))
            {
                appearance = (AppearanceObject)appearance.Clone();
                appearance.Combine(this.PaintAppearance.SelectedRow);
            }

            return base.RaiseGetRowStyle(rowHandle, state, appearance, out highPriority);
        }

        /// <summary>
        /// Clears the indicator image for every row indicator cell. Data rows whose object
        /// implements IIndicatorProvider get its IndicatorValue as wrapped, vertically centered
        /// text. Other rows show no image and keep the base text.
        /// </summary>
        protected override void RaiseCustomDrawRowIndicator(RowIndicatorCustomDrawEventArgs e)
        {
            if (e.Info.IsRowIndicator)
            {
                e.Info.ImageIndex = -1;
                if (this.IsDataRow(e.RowHandle))
                {
                    if (this.GetRow(e.RowHandle) is IIndicatorProvider)
                    {
                        FormatAppearanceForIndicator(e.Appearance);
                        e.Info.DisplayText = (this.GetRow(e.RowHandle) as IIndicatorProvider).IndicatorValue;
                    }
                }
            }

            base.RaiseCustomDrawRowIndicator(e);
        }

        /// <summary>
        /// With a bound source and no rows, draws a localized loading or no-data message centered
        /// in the empty rows area before the base drawing. No message appears when DataSource is
        /// null.
        /// </summary>
        protected override void RaiseCustomDrawEmptyForeground(CustomDrawEventArgs e)
        {
            if (this.DataSource != null)
            {
                if (this.RowCount == 0)
                {
                    string text = Program.BibStringLocalizer.GetString(this.IsDataSourceWaitingForAsyncUpdate ? "Global.LoadingData" : "Global.NoData");
                    using (StringFormat format = new StringFormat())
                    {
                        format.LineAlignment = StringAlignment.Center;
                        format.Alignment = StringAlignment.Center;
                        e.Graphics.DrawString(text, e.Appearance.Font, SystemBrushes.ControlDark, this.ViewInfo.ViewRects.EmptyRows, format);
                    }
                }
            }

            base.RaiseCustomDrawEmptyForeground(e);
        }

        /// <summary>
        /// Filter row cells get the normal row background. Text in the selected-row color is
        /// switched back to the normal row text color.
        /// </summary>
        protected override void RaiseCustomDrawCell(RowCellCustomDrawEventArgs e)
        {
            if (this.IsFilterRow(e.RowHandle))
            {
                // Don't highlight filter row (except for column) like other devexpress grids
                e.Appearance.BackColor = this.PaintAppearance.Row.BackColor;
                if (e.Appearance.ForeColor == this.PaintAppearance.SelectedRow.ForeColor)
                {
                    e.Appearance.ForeColor = this.PaintAppearance.Row.ForeColor;
                }
            }

            base.RaiseCustomDrawCell(e);
        }

        protected override AppearanceObject GetEditorAppearance()
        {
            // Prevent color change of inplace editor when grid color is changed.
            return this.ViewInfo.PaintAppearance.FocusedCell;
        }

        /// <summary>
        /// Empty auto filter cells show a localized search prompt. Only Text columns are handled.
        /// Date or Combo columns reach the assertion and keep their base display text.
        /// </summary>
        protected override void RaiseCustomColumnDisplayText(CustomColumnDisplayTextEventArgs e)
        {
            if (this.IsFilterRow(e.RowHandle) && e.Column.OptionsFilter.AllowAutoFilter && e.Value == null)
            {
                AutoFilterRowType type = GetAutoFilterRowType(e.Column);
                if (type == AutoFilterRowType.Text)
                {
                    e.DisplayText = Program.BibStringLocalizer.GetString("Global.Search");
                }
                else
                {
                    Assert.AssertMessage("Unknown AutoFilterRowType");
                }
            }

            base.RaiseCustomColumnDisplayText(e);
        }

        /// <summary>
        /// Empty filter row cells are drawn gray, matching the prompt text set in
        /// RaiseCustomColumnDisplayText so that it reads as a hint.
        /// </summary>
        protected override AppearanceObject RaiseGetRowCellStyle(int rowHandle, GridColumn column, GridRowCellState state, AppearanceObject appearance)
        {
            if (this.IsFilterRow(rowHandle) && this.GetRowCellValue(rowHandle, column) == null)
            {
                appearance.ForeColor = Color.Gray;
            }

            return base.RaiseGetRowCellStyle(rowHandle, column, state, appearance);
        }

        /// <summary>
        /// Swaps in the column's own editor only when the base returns this view's blankEdit item
        /// for a filter row cell. In every other case the base choice stands.
        /// </summary>
        protected override RepositoryItem RequestCellEditor(GridCellInfo cell)
        {
            // Prevent autofilter row from using usual cell editor
            RepositoryItem edit = base.RequestCellEditor(cell);
            if (this.IsFilterRow(cell.RowHandle) && edit == this.blankEdit)
            {
                edit = cell.Column.ColumnEdit;
            }

            return edit;
        }

        /// <summary>
        /// Base handling runs first. DoubleClickDataRow then fires only for a left double-click on
        /// a data row that is the single selected row.
        /// </summary>
        protected override void RaiseRowClick(RowClickEventArgs e)
        {
            base.RaiseRowClick(e);
            if (e.Button == MouseButtons.Left && e.Clicks == 2 && this.IsDataRow(e.RowHandle) && this.SelectedRowsCount == 1 && this.IsRowSelected(e.RowHandle))
            {
                // Ignore master detail and empty clicks
                GridHitInfo hitInfo = this.CalcHitInfo(e.Location);
                // A double-click on the row indicator counts as well as one on the row or a row
                // cell.
                if (hitInfo.HitTest == GridHitTest.Row ||
                    hitInfo.HitTest == GridHitTest.RowCell ||
                    hitInfo.HitTest == GridHitTest.RowIndicator)
                {
                    this.OnDoubleClickDataRow(this, e);
                }
            }
        }

        /// <summary>
        /// Group rows with a null or empty value show the localized None text formatted through
        /// GroupFormat. Its arguments are the column caption, the value and the group summary text,
        /// so the None text fills the value slot.
        /// </summary>
        protected override void RaiseCustomDrawGroupRow(RowObjectCustomDrawEventArgs e)
        {
            GridGroupRowInfo info = e.Info as GridGroupRowInfo;
            if (info.EditValue == null || info.EditValue.ToString().Length == 0)
            {
                string emptyValue = Program.BibStringLocalizer.GetString("Global.None");
                info.GroupText = StringUtils.FormatUserInterface(this.GroupFormat, new object[] { info.Column.Caption, emptyValue, this.GetGroupSummaryText(e.RowHandle) });
            }

            base.RaiseCustomDrawGroupRow(e);
        }

        /// <summary>
        /// Reshapes the column and group header menus. Footer summary items are hidden and a
        /// separator goes above Column Customization. Separators before Group By, Sort Descending
        /// and Clear Sorting are removed, and Group By is hidden when the group panel is off.
        /// e.Menu must be a DXSubMenuItem, and every item's Tag must be a GridStringId, for the
        /// casts.
        /// </summary>
        protected override void RaisePopupMenuShowing(PopupMenuShowingEventArgs e)
        {
            if (e.MenuType == GridMenuType.Column || e.MenuType == GridMenuType.Group)
            {
                ArrayList hideItems = new ArrayList();
                hideItems.Add(GridStringId.MenuFooterSum);
                hideItems.Add(GridStringId.MenuFooterAverage);
                hideItems.Add(GridStringId.MenuFooterCount);
                hideItems.Add(GridStringId.MenuFooterMin);
                hideItems.Add(GridStringId.MenuFooterMax);

                ArrayList groupItems = new ArrayList();
                groupItems.Add(GridStringId.MenuColumnColumnCustomization);

                ArrayList separators = new ArrayList();
                separators.Add(GridStringId.MenuColumnGroup);
                separators.Add(GridStringId.MenuColumnSortDescending);
                separators.Add(GridStringId.MenuColumnClearSorting);
                foreach (DXMenuItem m in ((DXSubMenuItem)e.Menu).Items)
                {
                    GridStringId id = (GridStringId)m.Tag;
                    if (hideItems.Contains(id))
                    {
                        m.Visible = false;
                    }

                    if (groupItems.Contains(id))
                    {
                        m.BeginGroup = true;
                    }

                    if (separators.Contains(id))
                    {
                        m.BeginGroup = false;
                    }

                    if (id == GridStringId.MenuColumnGroup && !this.OptionsView.ShowGroupPanel)
                    {
                        m.Visible = false;
                    }

                    if (id == GridStringId.MenuColumnFilterEditor)
                    {
                        m.Image = GridMenuImages.Column.Images[6]; // DevExpress shows it with the wrong image
                    }
                }
            }

            base.RaisePopupMenuShowing(e);
        }

        /// <summary>
        /// When the column has no filter values, the date list is emptied, so the popup offers no
        /// date entries.
        /// </summary>
        protected override void RaiseFilterPopupDate(DateFilterPopup filterPopup, List<FilterDateElement> list)
        {
            object[] vals = this.GetFilterPopupValues(filterPopup.Column, true, null);
            if (vals == null || vals.Length == 0)
            {
                list.Clear();
            }

            base.RaiseFilterPopupDate(filterPopup, list);
        }

        /// <summary>
        /// In checked-list filter popups, items with empty text get the localized Blank label, and
        /// the assertion checks that their value is empty as well. Every item's Value must be a
        /// FilterItem.
        /// </summary>
        protected override void RaiseFilterPopupEvent(FilterPopup filterPopup)
        {
            if (filterPopup is CheckedColumnFilterPopup)
            {
                foreach (CheckedListBoxItem item in (filterPopup as CheckedColumnFilterPopup).Item.Items)
                {
                    FilterItem filter = item.Value as FilterItem;
                    if (string.IsNullOrEmpty(filter.Text))
                    {
                        Assert.AssertTrue(string.IsNullOrEmpty(filter.Value.ToString()));
                        item.Description = Program.BibStringLocalizer.GetString("Global.Blank");
                    }
                }
            }

            base.RaiseFilterPopupEvent(filterPopup);
        }

        /// <summary>
        /// Raises a row's height to fit its wrapped indicator text. Example: a row height of 20 and
        /// text measured 30 high give 37 after CalcIndicatorSize adds 7, so the base receives 37.
        /// </summary>
        protected override int RaiseRowHeight(int rowHandle, int rowHeight)
        {
            IIndicatorProvider indicatorProvider = this.GetRow(rowHandle) as IIndicatorProvider;
            if (indicatorProvider != null)
            {
                Graphics gr = this.ViewInfo.GInfo.AddGraphics(null);
                int indicatorHeight = CalcIndicatorSize(indicatorProvider, gr).Height;
                this.ViewInfo.GInfo.ReleaseGraphics();
                if (indicatorHeight > rowHeight)
                {
                    rowHeight = indicatorHeight;
                }
            }

            return base.RaiseRowHeight(rowHandle, rowHeight);
        }

        protected override void RaiseShownEditor()
        {
            // Memory based inplace editors (e.g., combobox) can change the focused row, so reacquire it
            if (this.IsDataRow(this.FocusedRowHandle))
            {
                this.SelectRow(this.FocusedRowHandle);
            }

            base.RaiseShownEditor();
        }

        /// <summary>
        /// Refreshes the row map, filter row visibility and indicator width before the base method
        /// runs, so the base handling sees the refreshed state.
        /// </summary>
        protected override void RaiseDataSourceChanged()
        {
            this.DoDataSourceUpdatedTasks();
            base.RaiseDataSourceChanged();
        }

        /// <summary>
        /// Every list change, including rows added or removed, repeats the same refresh. The row
        /// map is then rebuilt lazily on the next lookup.
        /// </summary>
        protected override void OnDataController_ListChanged(object sender, ListChangedEventArgs e)
        {
            this.DoDataSourceUpdatedTasks();
            base.OnDataController_ListChanged(sender, e);
        }

        /// <summary>
        /// Supplies the project column collection. Assign, HideAllColumns and AddCheckboxColumn
        /// cast its columns to BibGridColumn.
        /// </summary>
        protected override GridColumnCollection CreateColumnCollection()
        {
            return new BibGridColumn.BibGridColumnCollection(this);
        }

        protected override BaseViewAppearanceCollection CreateAppearances()
        {
            return new BibGridViewAppearanceCollection(this);
        }

        /// <summary>
        /// Each Create override from here on substitutes a nested option class, so the view's
        /// option objects start from this class's defaults.
        /// </summary>
        protected override ColumnViewOptionsBehavior CreateOptionsBehavior()
        {
            return new BibGridOptionsBehavior();
        }

        protected override GridOptionsCustomization CreateOptionsCustomization()
        {
            return new BibGridOptionsCustomization();
        }

        protected override GridOptionsDetail CreateOptionsDetail()
        {
            return new BibGridOptionsDetail();
        }

        protected override ColumnViewOptionsFilter CreateOptionsFilter()
        {
            return new BibColumnViewOptionsFilter();
        }

        protected override OptionsLayoutBase CreateOptionsLayout()
        {
            return new BibOptionsLayoutGrid();
        }

        protected override ViewPrintOptionsBase CreateOptionsPrint()
        {
            return new BibGridOptionsPrint();
        }

        protected override ColumnViewOptionsSelection CreateOptionsSelection()
        {
            return new BibGridOptionsSelection();
        }

        protected override ColumnViewOptionsView CreateOptionsView()
        {
            return new BibGridOptionsView();
        }

        protected override ColumnViewOptionsFind CreateOptionsFind()
        {
            return new BibGridViewOptionsFind();
        }

        protected override GridOptionsMenu CreateOptionsMenu()
        {
            return new BibGridOptionsMenu();
        }

        /// <summary>
        /// Classifies a column's filter cell by its editor type name. No editor means Text, the two
        /// listed names map to Date and Combo, and any other editor asserts and falls back to Text.
        /// </summary>
        private static AutoFilterRowType GetAutoFilterRowType(GridColumn column)
        {
            if (column.ColumnEdit != null)
            {
                if (column.ColumnEdit.EditorTypeName == "VlmDateEdit")
                {
                    return AutoFilterRowType.Date;
                }
                else if (column.ColumnEdit.EditorTypeName == "ImageComboBoxEdit")
                {
                    return AutoFilterRowType.Combo;
                }

                Assert.AssertMessage("Unknown Column Type");
                return AutoFilterRowType.Text;
            }

            return AutoFilterRowType.Text;
        }

        /// <summary>
        /// Shared by drawing and measuring, so indicator text wraps and centers the same way in
        /// both.
        /// </summary>
        private static void FormatAppearanceForIndicator(AppearanceObject appearance)
        {
            appearance.TextOptions.WordWrap = WordWrap.Wrap;
            appearance.TextOptions.VAlignment = VertAlignment.Center;
        }

        /// <summary>
        /// Applies the Default constants to the re-declared properties and creates the blank editor
        /// item. A no-op handler is attached to CustomDrawCell, so the event has a subscriber from
        /// the start.
        /// </summary>
        private void Init()
        {
            this.BorderStyle = DefaultBorderStyle;
            this.ColumnPanelRowHeight = DefaultColumnPanelRowHeight;
            this.DetailHeight = DefaultDetailHeight;
            this.FocusRectStyle = DefaultFocusRectStyle;
            this.GroupRowHeight = DefaultGroupRowHeight;
            this.LevelIndent = DefaultLevelIndent;
            this.MaxIndicatorWidth = DefaultMaxIndicatorWidth;
            this.RowHeight = DefaultRowHeight;
            this.ShowButtonMode = DefaultShowButtonMode;
            this.SynchronizeClones = DefaultSynchronizeClones;
            this.blankEdit = new RepositoryItemTextEdit();
            this.CustomDrawCell += (sender, args) => { };
        }

        /// <summary>
        /// Runs on every data source or list change.
        /// </summary>
        private void DoDataSourceUpdatedTasks()
        {
            this.HashOfRowObjectToRowHandle = null;
            this.OptionsView.ShowAutoFilterRow = this.showAutoFilterRowIfData && this.TotalRowCount > 0;
            // An IndicatorWidth of -1 leaves the width automatic, so the width is measured from
            // the rows. An explicit width sets the custom minimum to 0.
            this.customIndicatorWidth = this.IndicatorWidth == -1 ? this.CalcBestFitIndicatorWidth() : 0;
        }

        /// <summary>
        /// Measures indicator text with the header appearance, word wrap and the provider's font
        /// style, then adds 15 pixels of width and 7 of height. Example: a MaxIndicatorWidth of 100
        /// wraps text at 85, and text measuring 60 by 14 returns 75 by 21. The font created here is
        /// disposed before returning.
        /// </summary>
        private Size CalcIndicatorSize(IIndicatorProvider indicatorProvider, Graphics graphics)
        {
            AppearanceObject appearance = (AppearanceObject)this.PaintAppearance.HeaderPanel.Clone();
            FormatAppearanceForIndicator(appearance);
            appearance.Font = new Font(appearance.Font, indicatorProvider.IndicatorStyle);

            // So for some reason CalcTextSize doesn't take into account TextWrap even if it is specified in the AppearanceObject alone. For it to be taken into account you must give it a maximum width.
            Size size = appearance.CalcTextSize(graphics, indicatorProvider.IndicatorValue, this.MaxIndicatorWidth - 15).ToSize();
            size.Width += 15;
            size.Height += 7;
            appearance.Font.Dispose();
            return size;
        }

        // This is really bad, but there is a DevExpress bug where we can't modify filter enums after serializing
        //   The worst part is if we don't restore the layout, then foreach custom fitler, when you modify the string it will throw an InvalidFilterCriteriaException. Yuck.s
        private void UpdateFilterStringsWithActualEnums()
        {
            // Collects the enum type of every column, repeats included, then converts string
            // operands in the active filter and in each MRU filter.
            List<Type> enumTypes = new List<Type>();
            foreach (GridColumn column in this.Columns)
            {
                Type type = column.ColumnType;
                if (type.IsEnum)
                {
                    enumTypes.Add(type);
                }
            }

            this.UpdateFilterStringsWithActualEnumsRecursive(this.ActiveFilterCriteria, enumTypes);
            foreach (ViewFilter filter in this.MRUFilters)
            {
                this.UpdateFilterStringsWithActualEnumsRecursive(filter.Criteria, enumTypes);
            }
        }

        /// <summary>
        /// Walks group operators recursively. For a binary operator whose right side is a string
        /// constant, replaces that string with the matching value of the first collected enum that
        /// has a member of that name. Example: an enum column with members Open and Closed turns
        /// [Status] = 'Open' into the enum value Open. Matching ignores which column the operator
        /// targets, and other operator kinds are left unchanged.
        /// </summary>
        private void UpdateFilterStringsWithActualEnumsRecursive(DevExpress.Data.Filtering.CriteriaOperator filter, IEnumerable<Type> enumTypes)
        {
            if (filter is DevExpress.Data.Filtering.GroupOperator)
            {
                foreach (DevExpress.Data.Filtering.CriteriaOperator childOperator in (filter as DevExpress.Data.Filtering.GroupOperator).Operands)
                {
                    this.UpdateFilterStringsWithActualEnumsRecursive(childOperator, enumTypes);
                }
            }
            else if (filter is DevExpress.Data.Filtering.BinaryOperator)
            {
                DevExpress.Data.Filtering.BinaryOperator binary = filter as DevExpress.Data.Filtering.BinaryOperator;
                if (binary.RightOperand is DevExpress.Data.Filtering.OperandValue)
                {
                    DevExpress.Data.Filtering.OperandValue val = binary.RightOperand as DevExpress.Data.Filtering.OperandValue;
                    if (val.Value is string)
                    {
                        foreach (Type enumType in enumTypes)
                        {
                            // Enum.IsDefined with a string checks member names, case-sensitively,
                            // and the first enum type that defines the name wins.
                            if (Enum.IsDefined(enumType, val.Value))
                            {
                                val.Value = Enum.Parse(enumType, val.Value as string);
                                return;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Options to configure the grid view with,
        /// based on previous configuration mechanism.
        /// </summary>
        public enum GridConfigurationType
        {
            /// <summary>
            /// Default configuration.
            /// </summary>
            NormalMode,

            /// <summary>
            /// DEPRECATED: Prevents multiple selection of cells/rows.
            /// </summary>
            NormalNoMultiSelectMode,

            /// <summary>
            /// DEPRECATED: The view for the main view, which has different display characteristics
            /// </summary>
            MainViewMode
        }

        /// <summary>
        /// Used only to classify filter cells in RaiseCustomColumnDisplayText, where only Text gets
        /// display handling.
        /// </summary>
        protected enum AutoFilterRowType
        {
            Date,
            Combo,
            Text
        }

        #region Checkbox
        /// <summary>
        /// True once AddCheckboxColumn has run.
        /// </summary>
        [Browsable(false)]
        public bool HasCheckBoxColumn
        {
            get { return this.checkboxColumn != null; }
        }

        /// <summary>
        /// Live set of checked row objects, not a copy. Null before AddCheckboxColumn runs.
        /// </summary>
        [Browsable(false)]
        public ICollection<object> CheckedObjects
        {
            get
            {
                return this.checkedObjects;
            }
        }

        /// <summary>
        /// Runs once per view, and later calls do nothing. Adds an unbound boolean column at the
        /// first position and backs its values with checkedObjects through CustomUnboundColumnData.
        /// It also wires the mouse, keyboard, drag and drawing handlers that toggle and render the
        /// boxes.
        /// </summary>
        public void AddCheckboxColumn()
        {
            if (!this.HasCheckBoxColumn)
            {
                this.checkboxColumn = Columns.Add() as BibGridColumn;
                this.checkedObjects = new HashSet<object>();
                // Both repository items are registered on the grid control, so the view must
                // already belong to a grid.
                this.checkboxEdit = this.GridControl.RepositoryItems.Add("CheckEdit") as RepositoryItemCheckEdit;
                this.checkboxBlankEdit = this.GridControl.RepositoryItems.Add("TextEdit") as RepositoryItemTextEdit;

                this.checkboxColumn.FieldName = "CheckMarkSelection";
                this.checkboxColumn.ResourceLookupForCaption = "Global.EmptyString";
                this.checkboxColumn.ColumnEdit = this.checkboxEdit;
                this.checkboxColumn.OptionsFilter.AllowAutoFilter = false;
                this.checkboxColumn.OptionsFilter.AllowFilter = false;
                // The column cannot take focus, so clicks and the space key toggle values through
                // the handlers below rather than through an editor.
                this.checkboxColumn.OptionsColumn.AllowFocus = false;
                this.checkboxColumn.OptionsColumn.AllowMove = false;
                this.checkboxColumn.OptionsColumn.AllowSize = false;
                this.checkboxColumn.OptionsColumn.AllowShowHide = false;
                this.checkboxColumn.OptionsColumn.AllowSort = DefaultBoolean.False;
                this.checkboxColumn.OptionsColumn.FixedWidth = true;
                this.checkboxColumn.OptionsColumn.ShowCaption = false;
                this.checkboxColumn.UnboundType = UnboundColumnType.Boolean;
                this.checkboxColumn.Visible = true;
                this.checkboxColumn.VisibleIndex = 0;
                // Square column as wide as the default row height of 20 pixels.
                this.checkboxColumn.Width = DefaultRowHeight;

                // Read-only text item shown in the checkbox column's filter row cell.
                this.checkboxBlankEdit.ReadOnly = true;

                this.MouseDown += this.BibGridView_MouseDown;
                this.KeyPress += this.BibGridView_KeyPress;
                this.DragObjectOver += this.BibGridView_DragObjectOver;
                this.CustomUnboundColumnData += this.BibGridView_CustomUnboundColumnData;
                this.CustomRowCellEdit += this.BibGridView_CustomRowCellEdit;
                this.CustomDrawColumnHeader += this.BibGridView_CustomDrawColumnHeader;
                this.CustomDrawCell += this.BibGridView_CustomDrawCell;
            }
        }

        /// <summary>
        /// Sets every enabled data row, handles 0 to DataRowCount-1, to the given state inside one
        /// update batch. Each write goes through CustomUnboundColumnData and updates
        /// checkedObjects. Does nothing without a checkbox column.
        /// </summary>
        public void SetAllCheckboxes(bool isChecked)
        {
            if (this.HasCheckBoxColumn)
            {
                this.BeginUpdate();
                for (int i = 0; i < this.DataRowCount; i++)
                {
                    if (this.IsRowEnabled(i))
                    {
                        this.SetRowCellValue(i, this.checkboxColumn, isChecked);
                    }
                }

                this.EndUpdate();
            }
        }

        /// <summary>
        /// Rows whose object does not implement ICheckType count as enabled.
        /// </summary>
        private bool IsRowEnabled(int rowHandle)
        {
            ICheckType checker = this.GetRow(rowHandle) as ICheckType;
            return checker == null || checker.CheckType == CheckType.Enabled;
        }

        /// <summary>
        /// Flips the box of an enabled row and forces a layout refresh so the new value is drawn.
        /// The cell value must be a bool, as CustomUnboundColumnData supplies.
        /// </summary>
        private void ToggleCheckboxIfEnabled(int rowHandle)
        {
            if (this.IsRowEnabled(rowHandle))
            {
                bool current = (bool)this.GetRowCellValue(rowHandle, this.checkboxColumn);
                this.SetRowCellValue(rowHandle, this.checkboxColumn, !current);
                this.LayoutChanged();
            }
        }

        /// <summary>
        /// The toggle happens on mouse down, not on click, and only over the checkbox cell of a
        /// data row.
        /// </summary>
        private void BibGridView_MouseDown(object sender, MouseEventArgs e)
        {
            GridHitInfo hi = this.CalcHitInfo(e.Location);

            // Try and toggle on a click of row cell with multi-selection
            if (hi.HitTest == GridHitTest.RowCell && hi.Column == this.checkboxColumn && this.IsDataRow(hi.RowHandle))
            {
                this.ToggleCheckboxIfEnabled(hi.RowHandle);
            }
        }

        /// <summary>
        /// Space toggles the focused data row's box, whichever column is focused.
        /// </summary>
        private void BibGridView_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == ' ' && this.IsDataRow(this.FocusedRowHandle))
            {
                this.ToggleCheckboxIfEnabled(this.FocusedRowHandle);
            }
        }

        /// <summary>
        /// Forbids dropping any column header at position 0 outside the group panel, which keeps
        /// the checkbox column first.
        /// </summary>
        private void BibGridView_DragObjectOver(object sender, DragObjectOverEventArgs e)
        {
            ColumnPositionInfo info = e.DropInfo as ColumnPositionInfo;
            if (info != null && info.Index == 0 && !info.InGroupPanel)
            {
                info.Valid = false;
            }
        }

        #region CheckBoxGridView
        /// <summary>
        /// Supplies and stores the checkbox column's values. A read returns membership in
        /// checkedObjects, overridden to true or false for rows marked DisabledAlwaysChecked or
        /// DisabledAlwaysUnchecked. A write adds or removes the row object only for enabled rows.
        /// Writes to other rows are dropped, so their shown value never changes.
        /// </summary>
        private void BibGridView_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            if (e.Column == this.checkboxColumn)
            {
                if (e.IsGetData)
                {
                    e.Value = this.checkedObjects.Contains(e.Row);

                    ICheckType checker = e.Row as ICheckType;
                    if (checker != null)
                    {
                        if (checker.CheckType == CheckType.DisabledAlwaysChecked)
                        {
                            e.Value = true;
                        }
                        else if (checker.CheckType == CheckType.DisabledAlwaysUnchecked)
                        {
                            e.Value = false;
                        }
                    }
                }
                else
                {
                    if (e.Row is ICheckType && (e.Row as ICheckType).CheckType != CheckType.Enabled)
                    {
                        // Don't store in checkedObjects
                    }
                    else
                    {
                        if ((bool)e.Value)
                        {
                            this.checkedObjects.Add(e.Row);
                        }
                        else
                        {
                            this.checkedObjects.Remove(e.Row);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The filter row shows a read-only text cell instead of a checkbox.
        /// </summary>
        private void BibGridView_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            if (e.Column == this.checkboxColumn && this.IsFilterRow(e.RowHandle))
            {
                e.RepositoryItem = this.checkboxBlankEdit;
            }
        }

        /// <summary>
        /// The header is always drawn in its normal state, without hover or pressed looks.
        /// </summary>
        private void BibGridView_CustomDrawColumnHeader(object sender, ColumnHeaderCustomDrawEventArgs e)
        {
            if (e.Column == this.checkboxColumn)
            {
                e.Info.State = ObjectState.Normal;
            }
        }

        /// <summary>
        /// For checkbox cells, rows that are not enabled get a disabled box and the Hot flag is
        /// cleared. The view info is recalculated only when the state actually changed. Other cells
        /// of disabled data rows get gray text, or light gray when selected.
        /// </summary>
        private void BibGridView_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            // Used to render inactive checkboxes
            if (e.Column == this.checkboxColumn)
            {
                CheckEditViewInfo viewInfo = (e.Cell as GridCellInfo).ViewInfo as CheckEditViewInfo;
                if (viewInfo != null)
                {
                    ObjectState newState = viewInfo.State;

                    // Draw the checkbox disabled for rows that can't be toggled
                    if (!this.IsRowEnabled(e.RowHandle))
                    {
                        newState = ObjectState.Disabled;
                    }

                    // Hot-tracking colorizing of the checkbox is weird
                    if (newState.HasFlag(ObjectState.Hot))
                    {
                        // Clears only the Hot bit and keeps any other flags such as Disabled.
                        newState &= ~ObjectState.Hot;
                    }

                    if (newState != viewInfo.State)
                    {
                        // The override takes effect only with AllowOverridedState set, and
                        // CalcViewInfo recomputes the drawing info with it.
                        viewInfo.AllowOverridedState = true;
                        viewInfo.OverridedState = newState;
                        viewInfo.CalcViewInfo(e.Graphics);
                    }
                }
            }
            else if (this.IsDataRow(e.RowHandle) && !this.IsRowEnabled(e.RowHandle))
            {
                // Only gray out if not selected, so we don't annihilate the row contrast
                if (!this.IsRowSelected(e.RowHandle))
                {
                    e.Appearance.ForeColor = Color.Gray;
                }
                else
                {
                    e.Appearance.ForeColor = Color.LightGray;
                }
            }
        }
        #endregion
        #endregion

        /// <summary>
        /// View info that caps best-fit column widths, narrows the indent and adds border lines for
        /// expanded details, enforces a minimum detail height and honors the view's measured
        /// indicator width.
        /// </summary>
        public class BibGridViewInfo : GridViewInfo
        {
            private const int MasterDetailLevelIndent = 18;
            private const int MinimumMasterDetailHeight = 71;

            public BibGridViewInfo(BibGridView gridView)
                : base(gridView)
            {
            }

            /// <summary>
            /// Valid because the constructor accepts only a BibGridView.
            /// </summary>
            public new BibGridView View
            {
                get { return (BibGridView)base.View; }
            }

            /// <summary>
            /// Zero when the footer is hidden, so CalcDetailRowHeight adds nothing for it.
            /// </summary>
            public int FooterPanelHeight
            {
                get
                {
                    if (!this.View.OptionsView.ShowFooter)
                    {
                        return 0;
                    }

                    return this.GetFooterPanelHeight();
                }
            }

            /// <summary>
            /// Caps the best-fit width at 40% of the view width. Example: a view 800 wide caps at
            /// 320, so a column whose best width is 450 gets 320.
            /// </summary>
            public override int CalcColumnBestWidth(GridColumn column)
            {
                const double MaxColumnRatio = 0.4;

                int maxWidth = (int)Math.Round(column.View.ViewRect.Width * MaxColumnRatio);
                int bestWidth = base.CalcColumnBestWidth(column);
                if (bestWidth > maxWidth)
                {
                    bestWidth = maxWidth;
                }

                return bestWidth;
            }

            /// <summary>
            /// Expanded master rows lay out their detail with an indent of 18 instead of the
            /// current one, which is restored right after. The detail area then gets a one-pixel
            /// bottom line and right line drawn with the horizontal and vertical line appearances.
            /// </summary>
            protected override void CalcRowMasterInfo(GridDataRowInfo ri)
            {
                if (ri.IsMasterRow && View.GetMasterRowExpanded(ri.RowHandle))
                {
                    int originalLevelIndent = this.LevelIndent;
                    this.LevelIndent = MasterDetailLevelIndent;
                    base.CalcRowMasterInfo(ri);
                    this.LevelIndent = originalLevelIndent;
                    ri.AddLineInfo(null, ri.DetailBounds.Left, ri.DetailBounds.Bottom - 1, ri.DetailBounds.Width, 1, this.PaintAppearance.HorzLine);
                    ri.AddLineInfo(null, ri.DetailBounds.Right - 1, ri.DetailBounds.Top, 1, ri.DetailBounds.Height, this.PaintAppearance.VertLine);
                }
                else
                {
                    base.CalcRowMasterInfo(ri);
                }
            }

            /// <summary>
            /// Non-zero detail heights are raised to at least 71, plus the detail view's footer
            /// height when the detail is a BibGridView. Example: a base of 50 with a 22-high footer
            /// gives 93. Zero stays zero.
            /// </summary>
            protected override int CalcDetailRowHeight(int rowHandle)
            {
                int height = base.CalcDetailRowHeight(rowHandle);
                if (height > 0)
                {
                    int minHeight = MinimumMasterDetailHeight;
                    BibGridView detail = this.View.GetVisibleDetailView(rowHandle) as BibGridView;
                    if (detail != null)
                    {
                        minHeight += detail.ViewInfo.FooterPanelHeight;
                    }

                    if (height < minHeight)
                    {
                        height = minHeight;
                    }
                }

                return height;
            }

            /// <summary>
            /// Returns the larger of the base minimum and the view's measured customIndicatorWidth.
            /// </summary>
            protected override int CalcMinIndicatorWidth()
            {
                int minWidth = base.CalcMinIndicatorWidth();
                if (this.View.customIndicatorWidth > minWidth)
                {
                    minWidth = this.View.customIndicatorWidth;
                }

                return minWidth;
            }
        }

        /// <summary>
        /// Input handler that adds click and keyboard expansion of master and group rows.
        /// </summary>
        public class BibGridHandler : GridHandler
        {
            public BibGridHandler(BibGridView view)
                : base(view)
            {
            }

            public new BibGridView View
            {
                get { return (BibGridView)base.View; }
            }

            /// <summary>
            /// A press on the detail button focuses the view, flips the row's expanded state and
            /// marks the event handled. The base handler still runs afterwards.
            /// </summary>
            protected override bool OnMouseDown(MouseEventArgs e)
            {
                GridHitInfo hitInfo = this.View.CalcHitInfo(e.Location);
                if (hitInfo.HitTest == GridHitTest.DetailButton)
                {
                    this.View.Focus();
                    this.View.SetMasterRowExpanded(hitInfo.RowHandle, !this.View.GetMasterRowExpanded(hitInfo.RowHandle));
                    (e as DevExpress.Utils.DXMouseEventArgs).Handled = true;
                }

                return base.OnMouseDown(e);
            }

            /// <summary>
            /// On a focused master or group row, numeric keypad plus or the right arrow expands and
            /// keypad minus or the left arrow collapses, and the key is marked handled. Base
            /// handling runs in every case.
            /// </summary>
            protected override void OnKeyDown(KeyEventArgs e)
            {
                if (this.View.IsMasterRow(this.View.FocusedRowHandle))
                {
                    if (e.KeyCode == Keys.Add || e.KeyCode == Keys.Right)
                    {
                        this.View.ExpandMasterRow(this.View.FocusedRowHandle);
                        e.Handled = true;
                    }
                    else if (e.KeyCode == Keys.Subtract || e.KeyCode == Keys.Left)
                    {
                        this.View.CollapseMasterRow(this.View.FocusedRowHandle);
                        e.Handled = true;
                    }
                }
                else if (this.View.IsGroupRow(this.View.FocusedRowHandle))
                {
                    if (e.KeyCode == Keys.Add || e.KeyCode == Keys.Right)
                    {
                        this.View.ExpandGroupRow(this.View.FocusedRowHandle);
                        e.Handled = true;
                    }
                    else if (e.KeyCode == Keys.Subtract || e.KeyCode == Keys.Left)
                    {
                        this.View.CollapseGroupRow(this.View.FocusedRowHandle);
                        e.Handled = true;
                    }
                }

                base.OnKeyDown(e);
            }
        }

        public class BibGridViewAppearanceCollection : GridViewAppearances
        {
            public BibGridViewAppearanceCollection(BibGridView view)
                : base(view)
            {
            }

            /// <summary>
            /// The GroupRow appearance gets a fresh parent with a bold font in place of the one
            /// passed in, so group rows default to bold. Other appearances keep their given
            /// parents.
            /// </summary>
            protected override AppearanceObject CreateAppearance(string name, AppearanceObject parent)
            {
                const string GroupRow = "GroupRow";
                if (name == GroupRow)
                {
                    parent = new AppearanceObject();
                    parent.Font = new Font(parent.Font, FontStyle.Bold);
                }

                return base.CreateAppearance(name, parent);
            }
        }

        /// <summary>
        /// Views start read-only, so Editable must be turned on explicitly.
        /// </summary>
        public class BibGridOptionsBehavior : GridOptionsBehavior
        {
            private const bool DefaultEditable = false;

            public BibGridOptionsBehavior()
            {
                this.Editable = DefaultEditable;
            }

            [DefaultValue(DefaultEditable)]
            public new bool Editable
            {
                get { return base.Editable; }
                set { base.Editable = value; }
            }
        }

        public class BibGridOptionsCustomization : GridOptionsCustomization
        {
            private const bool DefaultAllowQuickHideColumns = false;

            public BibGridOptionsCustomization()
            {
                this.AllowQuickHideColumns = DefaultAllowQuickHideColumns;
            }

            /// <summary>
            /// Gets or sets a value indicating whether to allow column header
            /// context menu to quickly hide columns one at a time. This way
            /// all columns are stored to the gridview for serialization.
            /// Default is <see cref="DefaultAllowQuickHideColumns"/>.
            /// </summary>
            [DefaultValue(DefaultAllowQuickHideColumns)]
            public new bool AllowQuickHideColumns
            {
                get { return base.AllowQuickHideColumns; }
                set { base.AllowQuickHideColumns = value; }
            }
        }

        /// <summary>
        /// By default empty details can be expanded and zooming into a detail is off.
        /// </summary>
        public class BibGridOptionsDetail : GridOptionsDetail
        {
            private const bool DefaultAllowExpandEmptyDetails = true;
            private const bool DefaultAllowZoomDetail = false;

            public BibGridOptionsDetail()
            {
                this.AllowExpandEmptyDetails = DefaultAllowExpandEmptyDetails;
                this.AllowZoomDetail = DefaultAllowZoomDetail;
            }

            [DefaultValue(DefaultAllowExpandEmptyDetails)]
            public new bool AllowExpandEmptyDetails
            {
                get { return base.AllowExpandEmptyDetails; }
                set { base.AllowExpandEmptyDetails = value; }
            }

            [DefaultValue(DefaultAllowZoomDetail)]
            public new bool AllowZoomDetail
            {
                get { return base.AllowZoomDetail; }
                set { base.AllowZoomDetail = value; }
            }
        }

        /// <summary>
        /// The newer custom filter dialog is used by default.
        /// </summary>
        public class BibColumnViewOptionsFilter : ColumnViewOptionsFilter
        {
            private const bool DefaultUseNewCustomFilterDialog = true;

            public BibColumnViewOptionsFilter()
            {
                this.UseNewCustomFilterDialog = DefaultUseNewCustomFilterDialog;
            }

            [DefaultValue(DefaultUseNewCustomFilterDialog)]
            public new bool UseNewCustomFilterDialog
            {
                get { return base.UseNewCustomFilterDialog; }
                set { base.UseNewCustomFilterDialog = value; }
            }
        }

        public class BibOptionsLayoutGrid : OptionsLayoutGrid
        {
            private const bool DefaultStoreVisualOptions = false;

            public BibOptionsLayoutGrid()
            {
                this.StoreVisualOptions = DefaultStoreVisualOptions;
                // Stamps saved layouts with the application's long version string.
                this.LayoutVersion = VersionUtils.LongVersionString;
            }

            /// <summary>
            /// Gets or sets a value indicating whether to store skinnable appearances.
            /// Default is <see cref="DefaultStoreVisualOptions"/>.
            /// </summary>
            [DefaultValue(DefaultStoreVisualOptions)]
            public new bool StoreVisualOptions
            {
                get { return base.StoreVisualOptions; }
                set { base.StoreVisualOptions = value; }
            }

            /// <summary>
            /// Gets the layout version. Set to prevent DevExpress version updates from resetting the layout.
            /// </summary>
            [Browsable(false)]
            [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
            public new string LayoutVersion
            {
                get { return base.LayoutVersion; }
                set { base.LayoutVersion = value; }
            }
        }

        /// <summary>
        /// Printing expands and includes all details by default.
        /// </summary>
        public class BibGridOptionsPrint : GridOptionsPrint
        {
            private const bool DefaultExpandAllDetails = true;
            private const bool DefaultPrintDetails = true;

            public BibGridOptionsPrint()
            {
                this.ExpandAllDetails = DefaultExpandAllDetails;
                this.PrintDetails = DefaultPrintDetails;
            }

            [DefaultValue(DefaultExpandAllDetails)]
            public new bool ExpandAllDetails
            {
                get { return base.ExpandAllDetails; }
                set { base.ExpandAllDetails = value; }
            }

            [DefaultValue(DefaultPrintDetails)]
            public new bool PrintDetails
            {
                get { return base.PrintDetails; }
                set { base.PrintDetails = value; }
            }
        }

        /// <summary>
        /// Selection defaults: multi-select on, with focused-cell highlight, hide-selection
        /// appearance and indicator selection off.
        /// </summary>
        public class BibGridOptionsSelection : GridOptionsSelection
        {
            private const bool DefaultEnableAppearanceFocusedCell = false;
            private const bool DefaultEnableAppearanceHideSelection = false;
            private const bool DefaultMultiSelect = true;
            private const bool DefaultUseIndicatorForSelection = false;

            public BibGridOptionsSelection()
            {
                this.EnableAppearanceFocusedCell = DefaultEnableAppearanceFocusedCell;
                this.EnableAppearanceHideSelection = DefaultEnableAppearanceHideSelection;
                this.MultiSelect = DefaultMultiSelect;
                this.UseIndicatorForSelection = DefaultUseIndicatorForSelection;
            }

            [DefaultValue(DefaultEnableAppearanceFocusedCell)]
            public new bool EnableAppearanceFocusedCell
            {
                get { return base.EnableAppearanceFocusedCell; }
                set { base.EnableAppearanceFocusedCell = value; }
            }

            [DefaultValue(DefaultEnableAppearanceHideSelection)]
            public new bool EnableAppearanceHideSelection
            {
                get { return base.EnableAppearanceHideSelection; }
                set { base.EnableAppearanceHideSelection = value; }
            }

            [DefaultValue(DefaultMultiSelect)]
            public new bool MultiSelect
            {
                get { return base.MultiSelect; }
                set { base.MultiSelect = value; }
            }

            [DefaultValue(DefaultUseIndicatorForSelection)]
            public new bool UseIndicatorForSelection
            {
                get { return base.UseIndicatorForSelection; }
                set { base.UseIndicatorForSelection = value; }
            }
        }

        /// <summary>
        /// The indicator and group panel are hidden by default. The group panel setting also hides
        /// Group By in header menus.
        /// </summary>
        public class BibGridOptionsView : GridOptionsView
        {
            private const bool DefaultShowIndicator = false;
            private const bool DefaultShowGroupPanel = false;

            public BibGridOptionsView()
            {
                this.ShowIndicator = DefaultShowIndicator;
                this.ShowGroupPanel = DefaultShowGroupPanel;
            }

            [DefaultValue(DefaultShowIndicator)]
            public new bool ShowIndicator
            {
                get { return base.ShowIndicator; }
                set { base.ShowIndicator = value; }
            }

            [DefaultValue(DefaultShowGroupPanel)]
            public new bool ShowGroupPanel
            {
                get { return base.ShowGroupPanel; }
                set { base.ShowGroupPanel = value; }
            }
        }

        /// <summary>
        /// The find panel is off by default.
        /// </summary>
        public class BibGridViewOptionsFind : GridViewOptionsFind
        {
            private const bool DefaultAllowFindPanel = false;

            public BibGridViewOptionsFind()
            {
                this.AllowFindPanel = DefaultAllowFindPanel;
            }

            [DefaultValue(DefaultAllowFindPanel)]
            public new bool AllowFindPanel
            {
                get { return base.AllowFindPanel; }
                set { base.AllowFindPanel = value; }
            }
        }

        /// <summary>
        /// The footer menu and the auto filter row menu item are off by default. The filter row's
        /// visibility is set by DoDataSourceUpdatedTasks instead.
        /// </summary>
        public class BibGridOptionsMenu : GridOptionsMenu
        {
            private const bool DefaultEnableFooterMenu = false;
            private const bool DefaultShowAutoFilterRowItem = false;

            public BibGridOptionsMenu()
            {
                this.EnableFooterMenu = DefaultEnableFooterMenu;
                this.ShowAutoFilterRowItem = DefaultShowAutoFilterRowItem;
            }

            [DefaultValue(DefaultEnableFooterMenu)]
            public new bool EnableFooterMenu
            {
                get { return base.EnableFooterMenu; }
                set { base.EnableFooterMenu = value; }
            }

            [DefaultValue(DefaultShowAutoFilterRowItem)]
            public new bool ShowAutoFilterRowItem
            {
                get { return base.ShowAutoFilterRowItem; }
                set { base.ShowAutoFilterRowItem = value; }
            }
        }
    }
}
