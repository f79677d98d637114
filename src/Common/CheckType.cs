/*
 * Three values naming one enabled check state and two disabled states, fixed checked or unchecked.
 */
namespace TELRAVIK.Bib.Common
{
    public enum CheckType
    {
        Enabled,
        DisabledAlwaysChecked,
        DisabledAlwaysUnchecked,
    }
}
