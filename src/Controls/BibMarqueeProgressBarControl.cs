/*
 * A marquee progress bar that adds nothing to its base class.
 */
using DevExpress.XtraEditors;

namespace TELRAVIK.Bib.Controls
{
    public class BibMarqueeProgressBarControl : MarqueeProgressBarControl
    {
    }
}
