// Part of the DevExpress stand-in: appearance, tooltip and drawing helper types (DevExpress.Utils.*).
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { Default, True, False }

    public enum HorzAlignment { Default, Center, Far }

    public enum VertAlignment { Default, Top, Center }

    public enum WordWrap { Default, Wrap }

    /// <summary>
    /// Font, colours and text options; unset values fall back to the parent appearance.
    /// </summary>
    public class AppearanceObject : ICloneable
    {
        private AppearanceObject parentAppearance;
        private Font font;
        private Color foreColor = Color.Empty;
        private Color backColor = Color.Empty;

        public AppearanceObject()
        {
            this.Options = new AppearanceOptions();
            this.TextOptions = new TextOptions();
        }

        public AppearanceObject(AppearanceObject parent) : this()
        {
            this.parentAppearance = parent;
        }

        public AppearanceOptions Options { get; private set; }

        public TextOptions TextOptions { get; private set; }

        /// <summary>Never null: own font, else the parent's, else the default control font.</summary>
        public Font Font
        {
            get { return this.font ?? (this.parentAppearance != null ? this.parentAppearance.Font : Control.DefaultFont); }
            set { this.font = value; }
        }

        public Color ForeColor
        {
            get { return this.foreColor.IsEmpty && this.parentAppearance != null ? this.parentAppearance.ForeColor : this.foreColor; }
            set { this.foreColor = value; }
        }

        public Color BackColor
        {
            get { return this.backColor.IsEmpty && this.parentAppearance != null ? this.parentAppearance.BackColor : this.backColor; }
            set { this.backColor = value; }
        }

        public Color BackColor2 { get; set; }

        public LinearGradientMode GradientMode { get; set; }

        public Image Image { get; set; }

        public object Clone()
        {
            AppearanceObject copy = (AppearanceObject)this.MemberwiseClone();
            copy.Options = new AppearanceOptions { UseBackColor = this.Options.UseBackColor, UseTextOptions = this.Options.UseTextOptions };
            copy.TextOptions = new TextOptions { HAlignment = this.TextOptions.HAlignment, VAlignment = this.TextOptions.VAlignment, WordWrap = this.TextOptions.WordWrap };
            return copy;
        }

        /// <summary>Takes from the other appearance the values this one leaves unset.</summary>
        public void Combine(AppearanceObject appearance)
        {
            if (appearance == null)
                return;
            if (this.font == null)
                this.font = appearance.font;
            if (this.foreColor.IsEmpty)
                this.foreColor = appearance.ForeColor;
            if (this.backColor.IsEmpty)
                this.backColor = appearance.BackColor;
            if (this.Image == null)
                this.Image = appearance.Image;
        }

        public SizeF CalcTextSize(Graphics g, string s, int width)
        {
            return g.MeasureString(s ?? string.Empty, this.Font, width > 0 ? width : int.MaxValue);
        }
    }

    public class AppearanceOptions
    {
        public bool UseBackColor { get; set; }

        public bool UseTextOptions { get; set; }
    }

    public class TextOptions
    {
        public HorzAlignment HAlignment { get; set; }

        public VertAlignment VAlignment { get; set; }

        public WordWrap WordWrap { get; set; }
    }

    /// <summary>Mouse arguments a handler can mark as handled.</summary>
    public class DXMouseEventArgs : MouseEventArgs
    {
        public DXMouseEventArgs(MouseButtons buttons, int clicks, int x, int y, int delta)
            : base(buttons, clicks, x, y, delta)
        {
        }

        public bool Handled { get; set; }
    }

    public class OptionsLayoutBase
    {
        public virtual string LayoutVersion { get; set; }
    }

    public enum ToolTipType { Default, SuperTip }

    public class ToolTipItem
    {
        public string Text { get; set; }
    }

    public class ToolTipTitleItem : ToolTipItem
    {
        public Image Image { get; set; }
    }

    public class SuperToolTipSetupArgs
    {
        public ToolTipTitleItem Title { get; } = new ToolTipTitleItem();

        public ToolTipItem Contents { get; } = new ToolTipItem();
    }

    /// <summary>A tooltip of a title and contents.</summary>
    public class SuperToolTip
    {
        internal string Text { get; private set; }

        public void Setup(SuperToolTipSetupArgs args)
        {
            this.Text = (args.Title.Text + Environment.NewLine + args.Contents.Text).Trim();
        }
    }

    public class ToolTipControllerShowEventArgs : EventArgs
    {
        public ToolTipControllerShowEventArgs(Control selectedControl, object selectedObject)
        {
            this.SelectedControl = selectedControl;
            this.SelectedObject = selectedObject;
        }

        public Control SelectedControl { get; private set; }

        public object SelectedObject { get; private set; }

        public SuperToolTip SuperTip { get; set; }
    }

    /// <summary>
    /// Shows the tooltips of the controls; OnBeforeShow builds each one. The default controller
    /// (private static defaultController) serves the nav bar.
    /// </summary>
    public class ToolTipController : Component
    {
        private static ToolTipController defaultController;
        private readonly System.Windows.Forms.ToolTip toolTip = new System.Windows.Forms.ToolTip();

        public ToolTipController()
        {
        }

        public ToolTipController(IContainer container) : this()
        {
            container?.Add(this);
        }

        public ToolTipType ToolTipType { get; set; }

        public int AutoPopDelay { get; set; } = 5000;

        internal static ToolTipController DefaultController
        {
            get { return defaultController ?? (defaultController = new ToolTipController()); }
        }

        /// <summary>Shows the tooltip OnBeforeShow gives for the object at the point of the control.</summary>
        internal void ShowHint(Control control, object selectedObject, Point location)
        {
            ToolTipControllerShowEventArgs e = new ToolTipControllerShowEventArgs(control, selectedObject);
            this.OnBeforeShow(e);
            if (e.SuperTip != null && !string.IsNullOrEmpty(e.SuperTip.Text))
                this.toolTip.Show(e.SuperTip.Text, control, location.X, location.Y + 20, this.AutoPopDelay);
        }

        internal void HideHint(Control control)
        {
            this.toolTip.Hide(control);
        }

        protected virtual void OnBeforeShow(ToolTipControllerShowEventArgs e)
        {
        }
    }
}

namespace DevExpress.Utils.Text
{
    using System.Text.RegularExpressions;

    /// <summary>Removes the simple HTML formatting tags (line breaks become new lines).</summary>
    public class StringPainter
    {
        public static StringPainter Default { get; } = new StringPainter();

        public string RemoveFormat(string s)
        {
            return Regex.Replace(Regex.Replace(s ?? string.Empty, "<br/?>", "\n", RegexOptions.IgnoreCase), "<[^>]*>", string.Empty);
        }
    }
}

namespace DevExpress.Utils.ToolTip
{
    internal class Placeholder
    {
    }
}

namespace DevExpress.Utils.Drawing
{
    [Flags]
    public enum ObjectState { Normal = 0, Hot = 1, Disabled = 2 }

    /// <summary>Gives a view info graphics to measure with.</summary>
    public class GraphicsInfo
    {
        private Bitmap bitmap;
        private Graphics graphics;

        /// <summary>Returns the graphics given, or one on a small bitmap when null.</summary>
        public Graphics AddGraphics(Graphics g)
        {
            if (g == null)
            {
                this.bitmap = new Bitmap(1, 1);
                g = this.graphics = Graphics.FromImage(this.bitmap);
            }
            return g;
        }

        public void ReleaseGraphics()
        {
            if (this.bitmap != null)
            {
                this.graphics.Dispose();
                this.bitmap.Dispose();
                this.bitmap = null;
            }
        }
    }

    public abstract class ObjectPainter
    {
    }

    public class GroupObjectInfoArgs
    {
    }
}
