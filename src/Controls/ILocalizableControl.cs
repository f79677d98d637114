/*
 * Controls carry a settable resource lookup key string, named for their text.
 */
namespace TELRAVIK.Bib.Controls
{
    public interface ILocalizableControl
    {
        string ResourceLookupForText { get; set; }
    }
}
