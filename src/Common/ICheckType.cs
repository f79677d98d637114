/*
 * Implementers expose one read-only CheckType value, from the enum's three states.
 */
namespace TELRAVIK.Bib.Common
{
    public interface ICheckType
    {
        CheckType CheckType { get; }
    }
}
