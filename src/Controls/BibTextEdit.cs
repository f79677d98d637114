/*
 * A text editor that adds nothing to the base TextEdit.
 */
using DevExpress.XtraEditors;

namespace TELRAVIK.Bib.Controls
{
    public class BibTextEdit : TextEdit 
    {
    }
}
