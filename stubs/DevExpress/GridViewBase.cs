// Part of the DevExpress stand-in: the view base, its options and event arguments (DevExpress.XtraGrid.Views.Base).
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Serializing;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid
{
    /// <summary>Copies the public read/write settings of one options object onto another.</summary>
    internal static class OptionsCopier
    {
        public static void Copy(object from, object to)
        {
            foreach (PropertyInfo property in from.GetType().GetProperties())
            {
                if (property.CanRead && property.CanWrite && property.GetIndexParameters().Length == 0 && property.DeclaringType.IsInstanceOfType(to))
                {
                    property.SetValue(to, property.GetValue(from, null), null);
                }
            }
        }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    /// <summary>
    /// A view shown by a GridControl. Not a control itself: the grid passes keys, mouse and focus to it.
    /// </summary>
    [ToolboxItem(false)]
    public class BaseView : Component, ISupportInitialize
    {
        private const string LayoutHeader = "DevExpressStandInGridLayout2";

        private GridControl gridControl;
        private int updateCount;

        public BaseView()
        {
            this.OptionsLayout = this.CreateOptionsLayout();
            // The print options are built and then dropped, because this stub has no OptionsPrint
            // property, unlike DevExpress views, which expose one.
            this.CreateOptionsPrint();
            this.Appearances = this.CreateAppearances();
        }

        public event KeyEventHandler KeyDown;

        public event KeyPressEventHandler KeyPress;

        /// <summary>Raised with DXMouseEventArgs in view (grid client) coordinates.</summary>
        public event MouseEventHandler MouseDown;

        public string Name { get; set; }

        /// <summary>The grid showing this view; setting it adds the view to the grid's views.</summary>
        public GridControl GridControl
        {
            get
            {
                return this.gridControl;
            }

            set
            {
                if (this.gridControl != value)
                {
                    this.gridControl?.ViewCollection.Remove(this);
                    this.gridControl = value;
                    value?.ViewCollection.Add(this);
                    this.OnGridControlChanged();
                }
            }
        }

        public bool ViewDisposing { get; private set; }

        public BorderStyles BorderStyle { get; set; }

        public OptionsLayoutBase OptionsLayout { get; private set; }

        public Rectangle ViewRect
        {
            get { return this.gridControl != null ? this.gridControl.ClientRectangle : Rectangle.Empty; }
        }

        /// <summary>True between BeginUpdate/BeginDataUpdate and the matching end.</summary>
        internal bool IsLocked
        {
            get { return this.updateCount > 0; }
        }

        internal BaseViewAppearanceCollection Appearances { get; private set; }

        protected virtual string ViewName
        {
            get { return "BaseView"; }
        }

        /// <summary>
        /// BeginInit and EndInit do nothing in this stub, unlike DevExpress, whose views finish
        /// their initialization in EndInit.
        /// </summary>
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        public void BeginUpdate()
        {
            this.updateCount++;
        }

        public void EndUpdate()
        {
            this.updateCount--;
            this.LayoutChanged();
        }

        public virtual void BeginDataUpdate()
        {
            this.BeginUpdate();
        }

        public virtual void EndDataUpdate()
        {
            this.EndUpdate();
        }

        /// <summary>Shows the view again after its settings or values changed.</summary>
        public void LayoutChanged()
        {
            if (this.gridControl != null && !this.IsLocked)
            {
                this.gridControl.RefreshTable(this);
            }
        }

        public void Focus()
        {
            this.gridControl?.FocusTable();
        }

        /// <summary>Copies the settings of another view; the derived views copy their own parts.</summary>
        public virtual void Assign(BaseView v, bool copyEvents)
        {
            this.BorderStyle = v.BorderStyle;
        }

        /// <summary>Writes the column layout (visibility, order, width), the sort order and the auto-filter texts.</summary>
        public void SaveLayoutToStream(Stream stream)
        {
            using (BinaryWriter writer = new BinaryWriter(stream, System.Text.Encoding.UTF8, true))
            {
                writer.Write(LayoutHeader);
                this.WriteLayout(writer);
            }
        }

        /// <summary>Reads a layout written by SaveLayoutToStream, through RestoreLayoutCore.</summary>
        public void RestoreLayoutFromStream(Stream stream)
        {
            this.RestoreLayoutCore(new XtraSerializer(), stream, this.OptionsLayout);
        }

        internal virtual void WriteLayout(BinaryWriter writer)
        {
        }

        internal virtual void ReadLayout(BinaryReader reader)
        {
        }

        internal void RaiseKeyDown(KeyEventArgs e)
        {
            this.KeyDown?.Invoke(this, e);
        }

        internal void RaiseKeyPress(KeyPressEventArgs e)
        {
            this.KeyPress?.Invoke(this, e);
        }

        internal void RaiseMouseDown(MouseEventArgs e)
        {
            this.MouseDown?.Invoke(this, e);
        }

        internal virtual void OnGridControlChanged()
        {
        }

        /// <summary>Applies a layout; path is the stream given to RestoreLayoutFromStream.</summary>
        protected virtual void RestoreLayoutCore(XtraSerializer serializer, object path, OptionsLayoutBase options)
        {
            Stream stream = path as Stream;
            using (BinaryReader reader = new BinaryReader(stream, System.Text.Encoding.UTF8, true))
            {
                if (stream.Length - stream.Position > 0 && reader.ReadString() == LayoutHeader)
                {
                    this.ReadLayout(reader);
                }
            }

            this.LayoutChanged();
        }

        /// <summary>Called when the grid showing this view loses the focus.</summary>
        protected internal virtual void OnLostFocus()
        {
        }

        protected virtual BaseViewAppearanceCollection CreateAppearances()
        {
            return new BaseViewAppearanceCollection();
        }

        protected virtual OptionsLayoutBase CreateOptionsLayout()
        {
            return new OptionsLayoutBase();
        }

        protected virtual ViewPrintOptionsBase CreateOptionsPrint()
        {
            return new ViewPrintOptionsBase();
        }

        protected override void Dispose(bool disposing)
        {
            this.ViewDisposing = true;
            base.Dispose(disposing);
        }
    }

    /// <summary>Named appearances of a view; each is made once by CreateAppearance.</summary>
    public class BaseViewAppearanceCollection
    {
        protected virtual AppearanceObject CreateAppearance(string name, AppearanceObject parent)
        {
            return new AppearanceObject(parent);
        }
    }

    public class ViewPrintOptionsBase
    {
    }

    public class ColumnViewOptionsBehavior
    {
        public ColumnViewOptionsBehavior()
        {
            this.Editable = true;
        }

        public bool Editable { get; set; }
    }

    public class ColumnViewOptionsSelection
    {
        public bool MultiSelect { get; set; }
    }

    public class ColumnViewOptionsView
    {
        public ColumnViewOptionsView()
        {
            this.ShowGroupPanel = true;
        }

        public bool ShowGroupPanel { get; set; }
    }

    public class ColumnViewOptionsFilter
    {
        public bool UseNewCustomFilterDialog { get; set; }
    }

    /// <summary>
    /// This class is empty in this stub, while the DevExpress find-panel options carry settings
    /// such as AlwaysVisible.
    /// </summary>
    public class ColumnViewOptionsFind
    {
    }

    public class CustomColumnDataEventArgs : EventArgs
    {
        public CustomColumnDataEventArgs(GridColumn column, object row, object value, bool isGetData)
        {
            this.Column = column;
            this.Row = row;
            this.Value = value;
            this.IsGetData = isGetData;
        }

        public GridColumn Column { get; private set; }

        public object Row { get; private set; }

        public object Value { get; set; }

        public bool IsGetData { get; private set; }
    }

    public delegate void CustomColumnDataEventHandler(object sender, CustomColumnDataEventArgs e);

    public class CustomColumnDisplayTextEventArgs : EventArgs
    {
        public CustomColumnDisplayTextEventArgs(GridColumn column, int rowHandle, object value, string displayText)
        {
            this.Column = column;
            this.RowHandle = rowHandle;
            this.Value = value;
            this.DisplayText = displayText;
        }

        public GridColumn Column { get; private set; }

        public int RowHandle { get; private set; }

        public object Value { get; private set; }

        public string DisplayText { get; set; }
    }

    public class CustomDrawEventArgs : EventArgs
    {
        public CustomDrawEventArgs(Graphics graphics, AppearanceObject appearance)
        {
            this.Graphics = graphics;
            this.Appearance = appearance;
        }

        public Graphics Graphics { get; private set; }

        public AppearanceObject Appearance { get; private set; }
    }

    public class RowCellCustomDrawEventArgs : CustomDrawEventArgs
    {
        public RowCellCustomDrawEventArgs(Graphics graphics, AppearanceObject appearance, GridColumn column, int rowHandle, object cell)
            : base(graphics, appearance)
        {
            this.Column = column;
            this.RowHandle = rowHandle;
            this.Cell = cell;
        }

        public GridColumn Column { get; private set; }

        public int RowHandle { get; private set; }

        public object Cell { get; private set; }
    }

    public delegate void RowCellCustomDrawEventHandler(object sender, RowCellCustomDrawEventArgs e);

    public class FocusedRowChangedEventArgs : EventArgs
    {
        /// <summary>
        /// prevFocusedRowHandle is ignored in this stub, unlike DevExpress, whose event arguments
        /// expose it as PrevFocusedRowHandle.
        /// </summary>
        public FocusedRowChangedEventArgs(int prevFocusedRowHandle, int focusedRowHandle)
        {
            this.FocusedRowHandle = focusedRowHandle;
        }

        public int FocusedRowHandle { get; private set; }
    }

    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);
}
