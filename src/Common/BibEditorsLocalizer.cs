/*
 * Supplies DevExpress editor strings from the application's StringLocalizer.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using TELRAVIK.Wia.CommonCode;

namespace TELRAVIK.Bib.Common
{
    public class BibEditorsLocalizer : Localizer
    {
        private readonly StringLocalizer localizer;

        public BibEditorsLocalizer(StringLocalizer bibLocalizer)
        {
            localizer = bibLocalizer;
        }

        public override string GetLocalizedString(StringId id)
        {
            // The key is "StringId." plus the enum member name. A null lookup falls back to
            // DevExpress's default text.
            string idToLocalizeOn = string.Format("StringId.{0}", id);
            return localizer.GetString(idToLocalizeOn) ?? base.GetLocalizedString(id);
        }
    }
}
