/*
 * An image combo box editor that adds nothing to the base ImageComboBoxEdit.
 */
using DevExpress.XtraEditors;

namespace TELRAVIK.Bib.Controls
{
    public class BibImageComboBoxEdit : ImageComboBoxEdit 
    {
    }
}
