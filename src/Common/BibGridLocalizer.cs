/*
 * Supplies DevExpress grid strings from the application's StringLocalizer.
 */
using DevExpress.XtraGrid.Localization;
using TELRAVIK.Wia.CommonCode;

namespace TELRAVIK.Bib.Common
{
    public class BibGridLocalizer : GridLocalizer
    {
        private readonly StringLocalizer localizer;

        public BibGridLocalizer(StringLocalizer bibLocalizer)
        {
            localizer = bibLocalizer;
        }

        public override string GetLocalizedString(GridStringId id)
        {
            // The key is "GridStringId." plus the enum member name. A null lookup falls back to
            // DevExpress's default text.
            string idToLocalizeOn = string.Format("GridStringId.{0}", id);
            return localizer.GetString(idToLocalizeOn) ?? base.GetLocalizedString(id);
        }
    }
}
