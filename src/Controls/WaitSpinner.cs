/*
 * A small control that shows a large loading animation on a vertical gradient built from the
 * current skin's control colors. It attaches itself to the given parent but stays hidden until
 * shown. It centers itself in the parent at construction and whenever CenterInParent is called
 * again. It moves to the front on every visibility change so it draws over its siblings.
 */
using System.Drawing.Drawing2D;
using DevExpress.Skins;
using DevExpress.XtraEditors.Drawing;
using DevExpress.LookAndFeel;

namespace TELRAVIK.Bib.Controls
{
    
    public partial class WaitSpinner : BibUserControl
    {
        public WaitSpinner(System.Windows.Forms.Control parent)
        {
            InitializeComponent();

            
            // Hidden before Parent is set, so attaching it does not display it.
            Hide();
            Parent = parent;

            pnlMain.Appearance.GradientMode = LinearGradientMode.Vertical;
            // Both gradient colors are translated through the skin of the default look-and-feel,
            // so they follow the active skin at construction time.
            pnlMain.Appearance.BackColor = CommonSkins.GetSkin(UserLookAndFeel.Default).TranslateColor(System.Drawing.SystemColors.Control);
            pnlMain.Appearance.BackColor2 = CommonSkins.GetSkin(UserLookAndFeel.Default).TranslateColor(System.Drawing.SystemColors.ControlDark);
            imgSpinner.Image = LoadingAnimator.LoadingImageBig;

            CenterInParent();
        }

        public void CenterInParent()
        {
            // Integer division centers it: in a 300x200 parent, a 100x100 spinner goes to (100,
            // 50).
            Location = new System.Drawing.Point(Parent.Width / 2 - Width / 2, Parent.Height / 2 - Height / 2);
        }

        protected override void OnVisibleChanged(System.EventArgs e)
        {
            base.OnVisibleChanged(e);
            // This runs on both show and hide, keeping the spinner above sibling controls in
            // z-order.
            BringToFront();
        }
    }
}
