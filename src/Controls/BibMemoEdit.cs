/*
 * A memo editor that adds nothing to the base MemoEdit.
 */
using DevExpress.XtraEditors;

namespace TELRAVIK.Bib.Controls
{
    public class BibMemoEdit : MemoEdit 
    {   
    }
}
