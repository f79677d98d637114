/*
 * A tooltip controller that defaults to super tips and a long auto-pop delay. One instance per
 * thread can be installed as the library's default controller through reflection. Before a tip is
 * shown, it builds a super tip from the hovered item's image, caption and hint. That applies to
 * items in a BibNavBarControl and to links highlighted in a BibBarManager. All other tips pass
 * through to the base unchanged.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using TELRAVIK.Bib.Common;
using DevExpress.Utils;
using DevExpress.XtraNavBar;
using DevExpress.XtraNavBar.ViewInfo;

namespace TELRAVIK.Bib.Controls
{
    public class BibToolTipController : ToolTipController
    {
        private const ToolTipType DefaultToolTipType = ToolTipType.SuperTip;
        private const int DefaultAutoPopDelay = 300000;

        /// <summary>
        /// ThreadStatic gives each thread its own controller, created on first access to
        /// TooltipController.
        /// </summary>
        [ThreadStatic]
        private static BibToolTipController toolTipControllerInternal;


        private static BibToolTipController TooltipController
        {
            get { return toolTipControllerInternal ?? (toolTipControllerInternal = new BibToolTipController()); }
        }

        public static void SetDefaultToolTipController()
        {
            // Writes this thread's instance into the private static defaultController field of
            // ToolTipController. Each call overwrites the field, so the last thread to call it
            // wins.
            typeof(ToolTipController).InvokeMember("defaultController",
                                         BindingFlags.SetField | BindingFlags.NonPublic |
                                         BindingFlags.Static, null, null,
                                         new object[] { TooltipController });
        }

        public BibToolTipController()
        {
            Init();
        }
        public BibToolTipController(System.ComponentModel.IContainer container)
            : base(container)
        {
            Init();
        }
        
        #region Properties
        [DefaultValue(DefaultAutoPopDelay)]
        public new int AutoPopDelay
        {
            get { return base.AutoPopDelay; }
            set { base.AutoPopDelay = value; }
        }

        [DefaultValue(DefaultToolTipType)]
        public new ToolTipType ToolTipType
        {
            get { return base.ToolTipType; }
            set { base.ToolTipType = value; }
        }
        #endregion

        protected override void OnBeforeShow(ToolTipControllerShowEventArgs e)
        { 
            // Only item hints in the nav bar are rebuilt. Group hints and other nav bar hint
            // objects fall through to the base unchanged.
            if (e.SelectedControl is BibNavBarControl && e.SelectedObject is NavBarHintInfo) 
            {
                NavBarHintInfo hintInfo = (NavBarHintInfo)e.SelectedObject;
                if (hintInfo.ObjectType == NavBarHintObjectType.Item)
                {
                    var item = (hintInfo.HintObject as NavBarItemLink).Item;
                    SuperToolTipSetupArgs args = new SuperToolTipSetupArgs();
                    args.Title.Image = item.SmallImage; 
                    args.Title.Text = item.Caption; 
                    // item.Hint is computed from the item's hover-help lookup key, so this text is
                    // localized.
                    args.Contents.Text = item.Hint; 
                    e.SuperTip = new SuperToolTip(); 
                    e.SuperTip.Setup(args); 
                }
            }
            else if (e.SelectedObject is BibBarManager)
            {
                // For bar managers, the tip describes whichever link is highlighted at show time.
                var item = ((BibBarManager)e.SelectedObject).HighlightedLink.Item;
                SuperToolTipSetupArgs args = new SuperToolTipSetupArgs();
                args.Title.Image = item.Glyph;
                args.Title.Text = item.Caption;
                args.Contents.Text = item.Hint;
                e.SuperTip = new SuperToolTip();
                e.SuperTip.Setup(args);
            }

            // The base runs after e.SuperTip has been replaced, so it shows the tip that was built
            // here.
            base.OnBeforeShow(e); 
        }

        private void Init()
        {
            // Both constructors call this method, so instances from the designer container and
            // from code share these defaults.
            ToolTipType = DefaultToolTipType;
            AutoPopDelay = DefaultAutoPopDelay;
        }
    }
}
