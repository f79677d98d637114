// Part of the DevExpress stand-in: the grid's inert helper types (menus, localizer, filter popups, dragging, drawing).
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.Utils.Menu
{
    /// <summary>A menu item; the stand-in shows it as a ToolStripMenuItem (a null click leaves it disabled).</summary>
    public class DXMenuItem
    {
        public DXMenuItem(string caption = null, System.EventHandler click = null)
        {
            this.Caption = caption;
            this.Click = click;
            this.Visible = true;
        }

        public string Caption { get; set; }

        /// <summary>
        /// Click is a settable delegate property in this stub, so assigning it replaces any earlier
        /// handler. In DevExpress, Click is an event that handlers are added to.
        /// </summary>
        public System.EventHandler Click { get; set; }

        public bool BeginGroup { get; set; }

        public bool Visible { get; set; }

        public object Tag { get; set; }

        public Image Image { get; set; }
    }

    public class DXMenuItemCollection : Collection<DXMenuItem>
    {
    }

    public class DXSubMenuItem : DXMenuItem
    {
        public DXSubMenuItem()
        {
            this.Items = new DXMenuItemCollection();
        }

        public DXMenuItemCollection Items { get; private set; }
    }

    public class DXPopupMenu : DXSubMenuItem
    {
    }
}

namespace DevExpress.Utils.Serializing
{
    /// <summary>Passed along a layout restore; the view itself reads the layout stream.</summary>
    public class XtraSerializer
    {
    }
}

namespace DevExpress.XtraGrid.Localization
{
    public enum GridStringId
    {
        MenuColumnClearSorting,
        MenuColumnColumnCustomization,
        MenuColumnFilterEditor,
        MenuColumnGroup,
        MenuColumnSortAscending,
        MenuColumnSortDescending,
        MenuFooterAverage,
        MenuFooterCount,
        MenuFooterMax,
        MenuFooterMin,
        MenuFooterSum
    }

    /// <summary>Gives the grid's own texts; Active is the one in use.</summary>
    public class GridLocalizer
    {
        static GridLocalizer()
        {
            Active = new GridLocalizer();
        }

        public static GridLocalizer Active { get; set; }

        /// <summary>
        /// Gives the enum member's name, such as "MenuColumnSortAscending", in this stub. The
        /// default DevExpress localizer gives display text for the menu captions instead.
        /// </summary>
        public virtual string GetLocalizedString(GridStringId id)
        {
            return id.ToString();
        }
    }
}

namespace DevExpress.XtraGrid.Menu
{
    public static class GridMenuImages
    {
        static GridMenuImages()
        {
            Column = new GridMenuImagesList();
        }

        public static GridMenuImagesList Column { get; private set; }
    }

    public class GridMenuImagesList
    {
        public GridMenuImagesList()
        {
            this.Images = new List<Image>();
        }

        public List<Image> Images { get; private set; }
    }
}

namespace DevExpress.XtraGrid.Filter
{
    public class FilterPopup
    {
        public GridColumn Column { get; set; }
    }

    public class CheckedColumnFilterPopup : FilterPopup
    {
        public CheckedColumnFilterPopup()
        {
            this.Item = new CheckedFilterItems();
        }

        public CheckedFilterItems Item { get; private set; }
    }

    public class CheckedFilterItems
    {
        public CheckedFilterItems()
        {
            this.Items = new List<CheckedListBoxItem>();
        }

        public List<CheckedListBoxItem> Items { get; private set; }
    }

    public class DateFilterPopup : FilterPopup
    {
    }

    public class FilterDateElement
    {
    }

    public class FilterItem
    {
        public object Value { get; set; }

        public string Text { get; set; }
    }
}

namespace DevExpress.XtraGrid.Dragging
{
    public class PositionInfo
    {
        public bool Valid { get; set; }
    }

    public class ColumnPositionInfo : PositionInfo
    {
        public bool InGroupPanel { get; set; }

        public int Index { get; set; }
    }

    public class DragObjectOverEventArgs : System.EventArgs
    {
        public DragObjectOverEventArgs(object dragObject, PositionInfo dropInfo)
        {
            this.DragObject = dragObject;
            this.DropInfo = dropInfo;
        }

        public object DragObject { get; private set; }

        public PositionInfo DropInfo { get; private set; }
    }

    public delegate void DragObjectOverEventHandler(object sender, DragObjectOverEventArgs e);
}

namespace DevExpress.XtraGrid.Drawing
{
    public class GridColumnInfoArgs
    {
        public ObjectState State { get; set; }
    }
}

namespace DevExpress.XtraGrid.Views.Base.ViewInfo
{
    /// <summary>Placeholder: the namespace is only imported.</summary>
    internal static class Placeholder
    {
    }
}

namespace DevExpress.XtraGrid.Views.Layout
{
    /// <summary>Placeholder: the namespace is only imported.</summary>
    internal static class Placeholder
    {
    }
}

namespace DevExpress.XtraGrid.Views.Grid.Filter
{
    /// <summary>Placeholder: the namespace is only imported.</summary>
    internal static class Placeholder
    {
    }
}

namespace DevExpress.XtraGrid.Filter.Design
{
    /// <summary>Placeholder: the namespace is only imported.</summary>
    internal static class Placeholder
    {
    }
}

namespace DevExpress.XtraGrid.Filter.Controls
{
    /// <summary>Placeholder: the namespace is only imported.</summary>
    internal static class Placeholder
    {
    }
}

namespace DevExpress.XtraGrid.Skins
{
    /// <summary>Placeholder: the namespace is only imported.</summary>
    internal static class Placeholder
    {
    }
}
