using System.ComponentModel;
using DevExpress.XtraBars;

namespace TELRAVIK.Bib.Controls
{
    /// <summary>
    /// Bar manager kept as its own type, so hover handling can tell the program's menus apart.
    /// </summary>
    public class BibBarManager : BarManager
    {
        public BibBarManager(IContainer container) : base(container)
        {
        }
    }
}
