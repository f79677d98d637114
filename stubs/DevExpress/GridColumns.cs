// Part of the DevExpress stand-in: grid columns, their collection and sort settings (DevExpress.XtraGrid.Columns).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid.Columns
{
    /// <summary>
    /// A column of a grid view: shows the row value at FieldName (a property path, dots allowed)
    /// or, when UnboundType is set, the value given by the view's CustomUnboundColumnData.
    /// VisibleIndex -1 means hidden; setting an index moves the column there among the visible ones.
    /// </summary>
    [ToolboxItem(false)]
    public class GridColumn : Component
    {
        private string caption = string.Empty;
        private string fieldName = string.Empty;
        private int width = 75;
        private UnboundColumnType unboundType;
        private RepositoryItem columnEdit;

        public GridColumn()
        {
            this.VisibleIndexCore = -1;
            this.AppearanceCell = new AppearanceObject();
            this.OptionsColumn = new OptionsColumn();
            this.OptionsFilter = new OptionsColumnFilter();
        }

        /// <summary>The owning view; set when the column is added to its Columns.</summary>
        public GridView View { get; internal set; }

        public string Name { get; set; }

        public string Caption
        {
            get { return this.caption; }
            set { this.caption = value; this.Changed(); }
        }

        public string FieldName
        {
            get { return this.fieldName; }
            set { this.fieldName = value ?? string.Empty; this.Changed(); }
        }

        public bool Visible
        {
            get
            {
                return this.VisibleIndexCore >= 0;
            }

            set
            {
                if (value != this.Visible)
                {
                    this.VisibleIndex = value ? int.MaxValue : -1;
                }
            }
        }

        public int VisibleIndex
        {
            get
            {
                return this.VisibleIndexCore;
            }

            set
            {
                if (this.View == null)
                {
                    this.VisibleIndexCore = value;
                }
                else
                {
                    this.View.MoveColumn(this, value);
                }
            }
        }

        public int Width
        {
            get { return this.width; }
            set { this.width = value; this.Changed(); }
        }

        public UnboundColumnType UnboundType
        {
            get { return this.unboundType; }
            set { this.unboundType = value; this.Changed(); }
        }

        public RepositoryItem ColumnEdit
        {
            get { return this.columnEdit; }
            set { this.columnEdit = value; this.Changed(); }
        }

        public AppearanceObject AppearanceCell { get; private set; }

        public OptionsColumn OptionsColumn { get; private set; }

        public OptionsColumnFilter OptionsFilter { get; private set; }

        /// <summary>Always -1: the stand-in does not group.</summary>
        public int GroupIndex
        {
            get { return -1; }
        }

        /// <summary>Type of the column's values; never null (object when unknown).</summary>
        public Type ColumnType
        {
            get { return this.View != null ? this.View.GetColumnType(this) : typeof(object); }
        }

        /// <summary>The stored visible index, set without moving other columns.</summary>
        internal int VisibleIndexCore { get; set; }

        /// <summary>Width set by the user resizing the column on screen.</summary>
        internal int WidthCore
        {
            set { this.width = value; }
        }

        /// <summary>
        /// Copies the settings of another column (not its view). Visible indices are copied as
        /// stored; the owning view orders its columns afterwards.
        /// </summary>
        public virtual void Assign(GridColumn column)
        {
            this.Name = column.Name;
            this.caption = column.Caption;
            this.fieldName = column.FieldName;
            this.width = column.Width;
            this.unboundType = column.UnboundType;
            this.columnEdit = column.ColumnEdit;
            this.VisibleIndexCore = column.VisibleIndexCore;
            this.AppearanceCell = (AppearanceObject)column.AppearanceCell.Clone();
            OptionsCopier.Copy(column.OptionsColumn, this.OptionsColumn);
            OptionsCopier.Copy(column.OptionsFilter, this.OptionsFilter);
            this.Changed();
        }

        private void Changed()
        {
            this.View?.OnColumnsChanged();
        }
    }

    /// <summary>
    /// The columns of a view. Add() makes its columns through CreateColumn, so a derived
    /// collection yields its own column type.
    /// </summary>
    public class GridColumnCollection : ICollection
    {
        private readonly List<GridColumn> list = new List<GridColumn>();

        public GridColumnCollection(GridView view)
        {
            this.View = view;
        }

        public GridView View { get; private set; }

        public int Count
        {
            get { return this.list.Count; }
        }

        bool ICollection.IsSynchronized
        {
            get { return false; }
        }

        object ICollection.SyncRoot
        {
            get { return this; }
        }

        public GridColumn this[int index]
        {
            get { return this.list[index]; }
        }

        public GridColumn Add()
        {
            GridColumn column = this.CreateColumn();
            this.Add(column);
            return column;
        }

        /// <summary>Adds the column to the view; a column with a visible index is placed there.</summary>
        public void Add(GridColumn column)
        {
            this.list.Add(column);
            column.View = this.View;
            if (column.VisibleIndexCore >= 0)
            {
                this.View.MoveColumn(column, column.VisibleIndexCore);
            }

            this.View.OnColumnsChanged();
        }

        public void AddRange(GridColumn[] columns)
        {
            foreach (GridColumn column in columns)
            {
                this.Add(column);
            }
        }

        public void Clear()
        {
            foreach (GridColumn column in this.list)
            {
                column.View = null;
            }

            this.list.Clear();
            this.View.OnColumnsChanged();
        }

        public int IndexOf(GridColumn column)
        {
            return this.list.IndexOf(column);
        }

        public void CopyTo(Array array, int index)
        {
            ((ICollection)this.list).CopyTo(array, index);
        }

        public IEnumerator GetEnumerator()
        {
            return this.list.GetEnumerator();
        }

        protected virtual GridColumn CreateColumn()
        {
            return new GridColumn();
        }
    }

    public class GridColumnSortInfo
    {
        public GridColumnSortInfo(GridColumn column, ColumnSortOrder sortOrder)
        {
            this.Column = column;
            this.SortOrder = sortOrder;
        }

        public GridColumn Column { get; private set; }

        public ColumnSortOrder SortOrder { get; private set; }
    }

    /// <summary>The sort columns of a view, first one first; a change re-sorts the rows.</summary>
    public class GridColumnSortInfoCollection : IEnumerable
    {
        private readonly List<GridColumnSortInfo> list = new List<GridColumnSortInfo>();
        private readonly GridView view;

        public GridColumnSortInfoCollection(GridView view)
        {
            this.view = view;
        }

        public int Count
        {
            get { return this.list.Count; }
        }

        public void AddRange(GridColumnSortInfo[] sortInfos)
        {
            this.list.AddRange(sortInfos);
            this.view.RefreshData();
        }

        public void Clear()
        {
            this.list.Clear();
            this.view.RefreshData();
        }

        /// <summary>The sort order of the column, None when it does not sort.</summary>
        public ColumnSortOrder GetSortOrder(GridColumn column)
        {
            GridColumnSortInfo info = this.list.Find(i => i.Column == column);
            return info == null ? ColumnSortOrder.None : info.SortOrder;
        }

        public IEnumerator GetEnumerator()
        {
            return this.list.GetEnumerator();
        }
    }

    public class OptionsColumn
    {
        public OptionsColumn()
        {
            this.AllowFocus = this.AllowMove = this.AllowShowHide = this.AllowSize = this.ShowCaption = true;
        }

        public bool AllowFocus { get; set; }

        public bool AllowMove { get; set; }

        public bool AllowShowHide { get; set; }

        public bool AllowSize { get; set; }

        public bool FixedWidth { get; set; }

        public bool ShowCaption { get; set; }

        public DefaultBoolean AllowSort { get; set; }
    }

    public class OptionsColumnFilter
    {
        public OptionsColumnFilter()
        {
            this.AllowAutoFilter = this.AllowFilter = true;
        }

        public bool AllowAutoFilter { get; set; }

        public bool AllowFilter { get; set; }
    }
}
