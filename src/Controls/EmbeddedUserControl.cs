/*
 * A user control that fills its parent and starts hidden, so the owner decides when to show it.
 * Dock is re-declared with a DefaultValue of Fill so the designer does not write it.
 */
using System.ComponentModel;
using System.Windows.Forms;
using TELRAVIK.Bib.Common;

namespace TELRAVIK.Bib.Controls
{
    [ToolboxItem(false)]
    public class EmbeddedUserControl : BibUserControl
    {
        private const DockStyle DefaultDock = DockStyle.Fill;
        public EmbeddedUserControl(Control parent)
        {
            // Hide runs before Parent is set, so the control is never shown while it is being
            // attached.
            Hide();
            Dock = DefaultDock;
            Parent = parent;
        }

        protected EmbeddedUserControl()//this constructor is only for making the designer happy
        {
            Assert.AssertMessage("This constructor is for the designer only");
        }

        /// <summary>
        /// The DefaultValue matches DefaultDock, which the constructor assigns.
        /// </summary>
        [DefaultValue(DefaultDock)]
        public new DockStyle Dock
        {
            get { return base.Dock;  }
            set { base.Dock = value; }
        }
    }
}
