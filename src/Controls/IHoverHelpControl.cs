/*
 * Controls carry a settable resource lookup key string, named for their hover help.
 */
namespace TELRAVIK.Bib.Controls
{
    public interface IHoverHelpControl
    {
        string ResourceLookupForHoverHelp { get; set; }
    }
}
