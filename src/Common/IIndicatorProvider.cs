/*
 * Read-only indicator text, paired with a System.Drawing font style for rendering it.
 */
using System.Drawing;

namespace TELRAVIK.Bib.Common
{
    public interface IIndicatorProvider
    {
        string IndicatorValue { get; }
        FontStyle IndicatorStyle { get; }
    }
}
