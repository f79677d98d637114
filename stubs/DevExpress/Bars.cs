// Part of the DevExpress stand-in: bars (XtraBars) built as a WinForms MenuStrip and StatusStrip; Ribbon types for compiling only.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraBars
{
    [Flags]
    public enum BarCanDockStyle { None = 0, Top = 1, Bottom = 2 }

    public enum BarDockStyle { None, Top, Bottom }

    public enum BarStaticItemSize { None, Spring }

    public class BarShortcut
    {
        public BarShortcut(Keys key)
        {
            this.Key = key;
        }

        public Keys Key { get; private set; }
    }

    /// <summary>A link of a bar or sub-menu to an item; BeginGroup puts a separator before it.</summary>
    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item) : this(item, false)
        {
        }

        public LinkPersistInfo(BarItem item, bool beginGroup)
        {
            this.Item = item;
            this.BeginGroup = beginGroup;
        }

        public BarItem Item { get; private set; }

        public bool BeginGroup { get; private set; }
    }

    public class LinksInfo : List<LinkPersistInfo>
    {
    }

    public class BarOptions
    {
        public bool DrawDragBorder { get; set; }

        public bool DrawSizeGrip { get; set; }

        public bool UseWholeRow { get; set; }
    }

    public class Bar
    {
        public LinksInfo LinksPersistInfo { get; } = new LinksInfo();

        public BarOptions OptionsBar { get; } = new BarOptions();

        public BarCanDockStyle CanDockStyle { get; set; }

        public BarDockStyle DockStyle { get; set; }

        public int DockCol { get; set; }

        public int DockRow { get; set; }

        public string BarName { get; set; }

        public string Text { get; set; }
    }

    public class BarCollection : List<Bar>
    {
    }

    /// <summary>The strip along one edge of the form; holds the built menu or status strip.</summary>
    public class BarDockControl : Control
    {
    }

    public class BarDockControlCollection : List<BarDockControl>
    {
    }

    /// <summary>A shown link of an item: a menu or status strip entry.</summary>
    public class BarItemLink
    {
        internal BarItemLink(BarItem item, bool isLinkInMenu)
        {
            this.Item = item;
            this.IsLinkInMenu = isLinkInMenu;
        }

        public BarItem Item { get; private set; }

        /// <summary>True for a link inside a drop-down menu.</summary>
        public bool IsLinkInMenu { get; private set; }

        internal ToolStripItem StripItem { get; set; }
    }

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item, BarItemLink link)
        {
            this.Item = item;
            this.Link = link;
        }

        public BarItem Item { get; private set; }

        public BarItemLink Link { get; private set; }
    }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class HighlightedLinkChangedEventArgs : EventArgs
    {
        public HighlightedLinkChangedEventArgs(BarItemLink link)
        {
            this.Link = link;
        }

        /// <summary>The highlighted link, or null when none is.</summary>
        public BarItemLink Link { get; private set; }
    }

    public delegate void HighlightedLinkChangedEventHandler(object sender, HighlightedLinkChangedEventArgs e);

    /// <summary>
    /// A command of the bars. Its links (made when the manager builds its strips) follow Caption;
    /// a click on one raises ItemClick.
    /// </summary>
    public class BarItem : Component
    {
        private readonly List<BarItemLink> links = new List<BarItemLink>();
        private string caption = string.Empty;

        public BarManager Manager { get; internal set; }

        public string Name { get; set; }

        public int Id { get; set; }

        public Image Glyph { get; set; }

        public BarShortcut ItemShortcut { get; set; }

        public virtual string Hint { get; set; }

        public string Caption
        {
            get { return this.caption; }
            set
            {
                this.caption = value ?? string.Empty;
                foreach (BarItemLink link in this.links)
                    link.StripItem.Text = this.caption;
            }
        }

        public event ItemClickEventHandler ItemClick;

        /// <summary>Makes the strip entry shown for a link of this item.</summary>
        internal virtual ToolStripItem CreateStripItem(BarItemLink link)
        {
            ToolStripMenuItem menuItem = new ToolStripMenuItem();
            if (this.ItemShortcut != null)
                menuItem.ShortcutKeys = this.ItemShortcut.Key;
            return menuItem;
        }

        internal BarItemLink CreateLink(bool inMenu)
        {
            BarItemLink link = new BarItemLink(this, inMenu);
            ToolStripItem stripItem = this.CreateStripItem(link);
            stripItem.Text = this.caption;
            stripItem.Image = this.Glyph;
            stripItem.Click += (sender, e) => this.ItemClick?.Invoke(this, new ItemClickEventArgs(this, link));
            // Selection (by mouse or keys) repaints a menu entry: that is where highlighting is followed.
            if (inMenu)
                stripItem.Paint += (sender, e) => this.Manager?.OnLinkPainted(link);
            link.StripItem = stripItem;
            this.links.Add(link);
            return link;
        }
    }

    public class BarButtonItem : BarItem
    {
    }

    /// <summary>A menu whose LinksPersistInfo are shown in its drop-down.</summary>
    public class BarSubItem : BarItem
    {
        public LinksInfo LinksPersistInfo { get; } = new LinksInfo();

        internal override ToolStripItem CreateStripItem(BarItemLink link)
        {
            ToolStripMenuItem menuItem = (ToolStripMenuItem)base.CreateStripItem(link);
            this.Manager.AddLinks(menuItem.DropDownItems, this.LinksPersistInfo, true);
            menuItem.DropDownClosed += (sender, e) => this.Manager.OnLinkPainted(null);
            return menuItem;
        }
    }

    /// <summary>A text in the status bar; Spring fills the free width.</summary>
    public class BarStaticItem : BarItem
    {
        public BarStaticItemSize AutoSize { get; set; }

        public BorderStyles Border { get; set; }

        public int Width { get; set; }

        public StringAlignment TextAlignment { get; set; }

        internal override ToolStripItem CreateStripItem(BarItemLink link)
        {
            ToolStripStatusLabel label = new ToolStripStatusLabel { Spring = this.AutoSize == BarStaticItemSize.Spring };
            label.TextAlign = this.TextAlignment == StringAlignment.Near ? ContentAlignment.MiddleLeft : this.TextAlignment == StringAlignment.Far ? ContentAlignment.MiddleRight : ContentAlignment.MiddleCenter;
            return label;
        }
    }

    public class BarItemCollection : IEnumerable<BarItem>
    {
        private readonly List<BarItem> items = new List<BarItem>();
        private readonly BarManager manager;

        internal BarItemCollection(BarManager manager)
        {
            this.manager = manager;
        }

        /// <summary>Adds the items and sets their Manager.</summary>
        public void AddRange(BarItem[] items)
        {
            foreach (BarItem item in items)
            {
                item.Manager = this.manager;
                this.items.Add(item);
            }
        }

        public IEnumerator<BarItem> GetEnumerator()
        {
            return this.items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
    }

    /// <summary>
    /// Builds, once Form is set and EndInit has run (or the form's handle is made), a MenuStrip from
    /// MainMenu in the top dock control and a StatusStrip from StatusBar in the bottom one.
    /// </summary>
    public class BarManager : Component, ISupportInitialize
    {
        private Control form;
        private bool initializing;
        private bool built;

        public BarManager()
        {
            this.Items = new BarItemCollection(this);
        }

        public BarManager(IContainer container) : this()
        {
            container?.Add(this);
        }

        public BarCollection Bars { get; } = new BarCollection();

        public BarItemCollection Items { get; private set; }

        public BarDockControlCollection DockControls { get; } = new BarDockControlCollection();

        public Bar MainMenu { get; set; }

        public Bar StatusBar { get; set; }

        public int MaxItemId { get; set; }

        /// <summary>The link under the mouse or keyboard selection, or null.</summary>
        public BarItemLink HighlightedLink { get; private set; }

        public Control Form
        {
            get { return this.form; }
            set
            {
                this.form = value;
                if (value != null)
                    value.HandleCreated += (sender, e) => this.Build();
            }
        }

        public event HighlightedLinkChangedEventHandler HighlightedLinkChanged;

        public void BeginInit()
        {
            this.initializing = true;
        }

        public void EndInit()
        {
            this.initializing = false;
            this.Build();
        }

        internal void AddLinks(ToolStripItemCollection target, LinksInfo links, bool inMenu)
        {
            foreach (LinkPersistInfo info in links)
            {
                if (info.BeginGroup && target.Count > 0)
                    target.Add(new ToolStripSeparator());
                target.Add(info.Item.CreateLink(inMenu).StripItem);
            }
        }

        /// <summary>Follows the selection state of a repainted link (null: a menu closed).</summary>
        internal void OnLinkPainted(BarItemLink link)
        {
            BarItemLink highlighted = link != null && link.StripItem.Selected ? link : link == null || link == this.HighlightedLink ? null : this.HighlightedLink;
            if (highlighted == this.HighlightedLink)
                return;
            this.HighlightedLink = highlighted;
            this.HighlightedLinkChanged?.Invoke(this, new HighlightedLinkChangedEventArgs(highlighted));
        }

        private void Build()
        {
            if (this.built || this.initializing || this.form == null)
                return;
            this.built = true;
            if (this.MainMenu != null)
            {
                MenuStrip menu = new MenuStrip();
                this.AddLinks(menu.Items, this.MainMenu.LinksPersistInfo, false);
                this.Host(menu, DockStyle.Top);
                if (this.form is Form)
                    ((Form)this.form).MainMenuStrip = menu;
            }
            if (this.StatusBar != null)
            {
                StatusStrip status = new StatusStrip { SizingGrip = this.StatusBar.OptionsBar.DrawSizeGrip };
                this.AddLinks(status.Items, this.StatusBar.LinksPersistInfo, false);
                this.Host(status, DockStyle.Bottom);
            }
        }

        /// <summary>Puts the strip in the dock control of that edge (made, docked first, when missing).</summary>
        private void Host(ToolStrip strip, DockStyle dock)
        {
            Control host = this.DockControls.Find(control => control.Dock == dock);
            if (host == null)
            {
                host = new BarDockControl { Dock = dock };
                this.form.Controls.Add(host);
            }
            strip.Dock = DockStyle.Fill;
            host.Height = strip.GetPreferredSize(Size.Empty).Height;
            host.Controls.Add(strip);
        }
    }
}

namespace DevExpress.XtraBars.Ribbon
{
    public class RibbonControl : Control
    {
    }

    public class RibbonBarManager
    {
        public RibbonControl Ribbon { get; private set; }
    }

    public class RibbonPopupControl
    {
        public RibbonBarManager Manager { get; private set; }
    }

    public class RibbonBasePopupForm : Form
    {
        public RibbonPopupControl Control { get; private set; }
    }

    public class MinimizedRibbonPopupForm : RibbonBasePopupForm
    {
    }
}

namespace DevExpress.XtraBars.Ribbon.Helpers
{
    internal class Placeholder
    {
    }
}
