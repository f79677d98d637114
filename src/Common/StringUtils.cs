using System.Globalization;
using DevExpress.Utils.Text;

namespace TELRAVIK.Bib.Common
{
    public static class StringUtils
    {
        #region Formatting

        /// <summary>
        /// Format using the invariant culture.
        /// </summary>
        public static string FormatInternal(string formatString, params object[] args)
        {
            // Use for keys, identifiers and anything persisted, so the output does not vary with
            // the machine's culture.
            return string.Format(CultureInfo.InvariantCulture, formatString, args);
        }

        /// <summary>
        /// Format using the current culture.
        /// </summary>
        public static string FormatUserInterface(string formatString, params object[] args)
        {
            // Use only for text shown to the user, where numbers and dates should follow the
            // user's culture.
            return string.Format(CultureInfo.CurrentCulture, formatString, args);
        }

        #endregion

        /// <summary>
        /// Returns the string with any HTML formatting removed (e.g. sets the font bold or italic).
        /// </summary>
        public static string ConvertHtmlToPlainText(string input)
        {
            // Strips the DevExpress HTML-like markup that labels with AllowHtmlString render.
            return StringPainter.Default.RemoveFormat(input);
        }
    }
}
