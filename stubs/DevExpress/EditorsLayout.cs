// Part of the DevExpress stand-in: forms, panels, labels and buttons (XtraEditors) on WinForms controls.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.Text;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors
{
    public enum LabelAutoSizeMode { Default, None, Horizontal, Vertical }

    public enum ImageAlignToText { None, LeftTop }

    public class XtraForm : Form
    {
    }

    public class XtraUserControl : UserControl
    {
    }

    /// <summary>A panel; BorderStyles.NoBorder draws no border, any other style a single line.</summary>
    public class PanelControl : Panel, ISupportInitialize
    {
        private BorderStyles borderStyle;

        public PanelControl()
        {
            this.Appearance = new AppearanceObject();
            base.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        }

        public AppearanceObject Appearance { get; private set; }

        public new BorderStyles BorderStyle
        {
            get { return this.borderStyle; }
            set
            {
                this.borderStyle = value;
                base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle;
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class GroupViewInfo
    {
        /// <summary>
        /// Never assigned in this stub, so it stays an empty rectangle, while DevExpress computes
        /// it from the caption layout.
        /// </summary>
        public Rectangle CaptionImageBounds { get; internal set; }
    }

    /// <summary>A panel with its Text as a caption bar at the top.</summary>
    public class GroupControl : PanelControl
    {
        private const int CaptionHeight = 22;
        private readonly GroupViewInfo viewInfo = new GroupViewInfo();

        public GroupControl()
        {
            this.LookAndFeel = new UserLookAndFeel(this);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
        }

        public UserLookAndFeel LookAndFeel { get; private set; }

        public override Rectangle DisplayRectangle
        {
            get
            {
                Rectangle rect = base.DisplayRectangle;
                return new Rectangle(rect.X, rect.Y + CaptionHeight, rect.Width, Math.Max(0, rect.Height - CaptionHeight));
            }
        }

        protected GroupViewInfo ViewInfo
        {
            get { return this.viewInfo; }
        }

        protected virtual ObjectPainter CreatePainter()
        {
            return null;
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            this.Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle caption = new Rectangle(0, 0, this.ClientSize.Width, CaptionHeight);
            e.Graphics.FillRectangle(SystemBrushes.ControlLight, caption);
            caption.Inflate(-6, 0);
            // The caption is a plain filled bar with bold text rather than a skinned DevExpress
            // caption, and no caption image is drawn.
            TextRenderer.DrawText(e.Graphics, this.Text, new Font(this.Font, FontStyle.Bold), caption, SystemColors.ControlText, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
        }
    }

    /// <summary>A push button; DialogResult closes a modal form as a Button does.</summary>
    public class BaseButton : Button
    {
    }

    public class SimpleButton : BaseButton
    {
        public Size CalcBestSize()
        {
            return this.GetPreferredSize(Size.Empty);
        }
    }

    public class LabelViewInfo
    {
        /// <summary>Bounds of the drawn text, in client coordinates.</summary>
        public Rectangle TextRect { get; internal set; }
    }

    /// <summary>
    /// Draws its Text with Appearance (HTML tags removed when AllowHtmlString) and sizes itself by
    /// AutoSizeMode: Horizontal (and Default) fits the text on one line, Vertical fits the height
    /// to the text wrapped at the width.
    /// </summary>
    public class LabelControl : Control
    {
        private const int ImageGap = 3;
        private readonly LabelViewInfo viewInfo = new LabelViewInfo();
        private LabelAutoSizeMode autoSizeMode;
        private bool allowHtmlString;

        public LabelControl()
        {
            this.Appearance = new AppearanceObject();
            this.SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.Selectable, false);
            this.BackColor = Color.Transparent;
        }

        public AppearanceObject Appearance { get; private set; }

        public bool AllowHtmlString
        {
            get { return this.allowHtmlString; }
            set
            {
                this.allowHtmlString = value;
                this.UpdateLayout();
            }
        }

        /// <summary>
        /// Stored but never read in this stub, while DevExpress uses it to allow HTML formatting in
        /// the label's tooltip.
        /// </summary>
        public DefaultBoolean AllowHtmlTextInToolTip { get; set; }

        /// <summary>
        /// Stored but never read when drawing: the image always sits at the top-left corner inside
        /// the padding, while DevExpress places it relative to the text according to this setting.
        /// </summary>
        public ImageAlignToText ImageAlignToText { get; set; }

        public LabelAutoSizeMode AutoSizeMode
        {
            get { return this.autoSizeMode; }
            set
            {
                this.autoSizeMode = value;
                this.UpdateLayout();
            }
        }

        protected LabelViewInfo ViewInfo
        {
            get { return this.viewInfo; }
        }

        private string DisplayText
        {
            // Tags are stripped and the text is drawn plain, while DevExpress renders the HTML
            // formatting.
            get { return this.allowHtmlString ? StringPainter.Default.RemoveFormat(this.Text) : this.Text ?? string.Empty; }
        }

        private bool Wraps
        {
            get { return this.autoSizeMode == LabelAutoSizeMode.Vertical || this.Appearance.TextOptions.WordWrap == WordWrap.Wrap; }
        }

        private TextFormatFlags Flags
        {
            get
            {
                TextFormatFlags flags = this.Wraps ? TextFormatFlags.WordBreak : TextFormatFlags.SingleLine;
                if (this.Appearance.TextOptions.HAlignment == HorzAlignment.Center)
                    flags |= TextFormatFlags.HorizontalCenter;
                else if (this.Appearance.TextOptions.HAlignment == HorzAlignment.Far)
                    flags |= TextFormatFlags.Right;
                if (this.Appearance.TextOptions.VAlignment == VertAlignment.Center)
                    flags |= TextFormatFlags.VerticalCenter;
                return flags | TextFormatFlags.NoPrefix;
            }
        }

        private int ImageWidth
        {
            get { return this.Appearance.Image != null ? this.Appearance.Image.Width + ImageGap : 0; }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            this.UpdateLayout();
            this.Invalidate();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            this.UpdateLayout();
        }

        protected override void OnPaddingChanged(EventArgs e)
        {
            base.OnPaddingChanged(e);
            this.UpdateLayout();
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            this.UpdateLayout();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            this.UpdateLayout();
            if (this.Appearance.Image != null)
                e.Graphics.DrawImage(this.Appearance.Image, this.Padding.Left, this.Padding.Top, this.Appearance.Image.Width, this.Appearance.Image.Height);
            Color color = !this.Enabled ? SystemColors.GrayText : this.Appearance.ForeColor.IsEmpty ? this.ForeColor : this.Appearance.ForeColor;
            TextRenderer.DrawText(e.Graphics, this.DisplayText, this.Appearance.Font, this.TextArea(), color, this.Flags);
        }

        /// <summary>The client area the text is laid out in.</summary>
        private Rectangle TextArea()
        {
            Rectangle area = Rectangle.FromLTRB(this.Padding.Left + this.ImageWidth, this.Padding.Top, this.ClientSize.Width - this.Padding.Right, this.ClientSize.Height - this.Padding.Bottom);
            area.Width = Math.Max(area.Width, 1);
            area.Height = Math.Max(area.Height, 1);
            return area;
        }

        /// <summary>Resizes by AutoSizeMode and computes TextRect.</summary>
        private void UpdateLayout()
        {
            if (this.Appearance == null)
                return;
            string text = this.DisplayText;
            Font font = this.Appearance.Font;
            int imageHeight = this.Appearance.Image != null ? this.Appearance.Image.Height : 0;
            // A docked edge keeps the size the docking gives it.
            bool dockedWidth = this.Dock == DockStyle.Top || this.Dock == DockStyle.Bottom || this.Dock == DockStyle.Fill;
            bool dockedHeight = this.Dock == DockStyle.Left || this.Dock == DockStyle.Right || this.Dock == DockStyle.Fill;
            if (this.autoSizeMode == LabelAutoSizeMode.Default || this.autoSizeMode == LabelAutoSizeMode.Horizontal)
            {
                Size size = TextRenderer.MeasureText(text, font, Size.Empty, this.Flags);
                this.Size = new Size(dockedWidth ? this.Width : size.Width + this.ImageWidth + this.Padding.Horizontal, dockedHeight ? this.Height : Math.Max(size.Height, imageHeight) + this.Padding.Vertical);
            }
            else if (this.autoSizeMode == LabelAutoSizeMode.Vertical && !dockedHeight)
            {
                Size size = TextRenderer.MeasureText(text, font, new Size(this.TextArea().Width, int.MaxValue), this.Flags);
                this.Height = Math.Max(size.Height, imageHeight) + this.Padding.Vertical;
            }
            Rectangle area = this.TextArea();
            Size textSize = TextRenderer.MeasureText(text, font, new Size(area.Width, int.MaxValue), this.Flags);
            int width = Math.Min(textSize.Width, area.Width);
            int height = Math.Min(textSize.Height, area.Height);
            int x = (this.Flags & TextFormatFlags.Right) != 0 ? area.Right - width : (this.Flags & TextFormatFlags.HorizontalCenter) != 0 ? area.X + (area.Width - width) / 2 : area.X;
            int y = (this.Flags & TextFormatFlags.VerticalCenter) != 0 ? area.Y + (area.Height - height) / 2 : area.Y;
            this.viewInfo.TextRect = new Rectangle(x, y, width, height);
        }
    }
}
