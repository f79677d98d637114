using DevExpress.XtraEditors;

namespace TELRAVIK.Bib.Controls
{
    /// <summary>
    /// Themed button editor, kept as its own type.
    /// </summary>
    public class BibButtonEdit : ButtonEdit
    {
    }
}
