/*
 * A navigation bar with its own defaults: navigation pane paint style, selected links allowed per
 * group, no drag and drop, no selection on press, and no group hints. Each default lives in one
 * constant, which the constructor assigns and a hiding property repeats in its DefaultValue
 * attribute. The three factory overrides make the bar create Bib-specific pane options, groups and
 * items. So groups and items built through the collections carry localized hints and the
 * group-level rule for selected links. A nested options class likewise turns off the expand
 * button, overflow panel and splitter by default.
 */
using System.ComponentModel;
using DevExpress.XtraNavBar;

namespace TELRAVIK.Bib.Controls
{
    public class BibNavBarControl : NavBarControl
    {
        /// <summary>
        /// Each constant is used twice, once in the constructor and once in DefaultValue. Changing
        /// only one of the two makes the designer write or omit the value wrongly.
        /// </summary>
        private const bool DefaultAllowSelectedLink = true;
        private const bool DefaultEachGroupHasSelectedLink = true;
        private const NavBarDragDrop DefaultDragDropFlags = NavBarDragDrop.None;
        private const NavBarViewKind DefaultPaintStyleKind = NavBarViewKind.NavigationPane;
        private const bool DefaultSelectLinkOnPress = false;
        private const bool DefaultShowGroupHint = false;
        private const int DefaultShowHintInterval = 500;

        /// <summary>
        /// These assignments go through the hiding properties, which forward to the base. The
        /// constructor values and the DefaultValue attributes therefore describe the same state.
        /// </summary>
        public BibNavBarControl() 
        {
            AllowSelectedLink = DefaultAllowSelectedLink;
            EachGroupHasSelectedLink = DefaultEachGroupHasSelectedLink;
            DragDropFlags = DefaultDragDropFlags;
            PaintStyleKind = DefaultPaintStyleKind;
            SelectLinkOnPress = DefaultSelectLinkOnPress;
            ShowGroupHint = DefaultShowGroupHint;
            ShowHintInterval = DefaultShowHintInterval;
        }
        
        #region Properties

        /// <summary>
        /// A hiding property exists only to carry a DefaultValue equal to the constructor's value.
        /// The designer then treats that value as the default and does not serialize it.
        /// </summary>
        [DefaultValue(DefaultAllowSelectedLink)]
        public new bool AllowSelectedLink
        {
            get { return base.AllowSelectedLink; }
            set { base.AllowSelectedLink = value; }
        }

        [DefaultValue(DefaultEachGroupHasSelectedLink)]
        public new bool EachGroupHasSelectedLink
        {
            get { return base.EachGroupHasSelectedLink; }
            set { base.EachGroupHasSelectedLink = value; }
        }

        [DefaultValue(DefaultDragDropFlags)]
        public new NavBarDragDrop DragDropFlags
        {
            get { return base.DragDropFlags; }
            set { base.DragDropFlags = value; }
        }

        [DefaultValue(DefaultPaintStyleKind)]
        public new NavBarViewKind PaintStyleKind
        {
            get { return base.PaintStyleKind; }
            set { base.PaintStyleKind = value; }
        }

        [DefaultValue(DefaultSelectLinkOnPress)]
        public new bool SelectLinkOnPress
        {
            get { return base.SelectLinkOnPress; }
            set { base.SelectLinkOnPress = value; }
        }
        
        [DefaultValue(DefaultShowGroupHint)]
        public new bool ShowGroupHint
        {
            get { return base.ShowGroupHint; }
            set { base.ShowGroupHint = value; }
        }

        [DefaultValue(DefaultShowHintInterval)]
        public new int ShowHintInterval
        {
            get { return base.ShowHintInterval; }
            set { base.ShowHintInterval = value; }
        }
        #endregion

        /// <summary>
        /// The base calls this factory when it builds its pane options, so every instance uses the
        /// Bib option defaults below.
        /// </summary>
        protected override OptionsNavPane CreateOptionsNavPane()
        {
            return new BibOptionsNavPane(this);
        }
        protected override NavGroupCollection CreateGroupCollection()
        {
            // Groups made through this collection's CreateItem are BibNavBarGroup. That is where
            // AllowSelectedLink filtering of SelectedLinkIndex and the localized Hint take effect.
            return new BibNavBarGroup.BibNavGroupCollection(this);
        }
        protected override NavItemCollection CreateItemCollection()
        {
            // Items created through the collection are BibNavBarItem, which the tooltip controller
            // later reads for caption and hint.
            return new BibNavBarItem.BibNavItemCollection(this);
        }

        /// <summary>
        /// Pane options that hide the expand button, overflow panel and splitter from construction
        /// on. Each property carries a DefaultValue matching its constant, following the same
        /// pattern as the outer control.
        /// </summary>
        protected class BibOptionsNavPane : OptionsNavPane
        {
            private const bool DefaultShowExpandButton = false;
            private const bool DefaultShowOverflowPanel = false;
            private const bool DefaultShowSplitter = false;

            public BibOptionsNavPane(BibNavBarControl control) : base(control)
            {
                ShowExpandButton = DefaultShowExpandButton;
                ShowOverflowPanel = DefaultShowOverflowPanel;
                ShowSplitter = DefaultShowSplitter;
            }
            #region Properties

            [DefaultValue(DefaultShowExpandButton)]
            public new bool ShowExpandButton
            {
                get { return base.ShowExpandButton; }
                set { base.ShowExpandButton = value; }
            }
            
            [DefaultValue(DefaultShowOverflowPanel)]
            public new bool ShowOverflowPanel
            {
                get { return base.ShowOverflowPanel; }
                set { base.ShowOverflowPanel = value; }
            }

            [DefaultValue(DefaultShowSplitter)]
            public new bool ShowSplitter
            {
                get { return base.ShowSplitter; }
                set { base.ShowSplitter = value; }
            }
            #endregion
        }
    }
}
