/*
 * Lists the application's UI modes, seven values in all.
 */
namespace TELRAVIK.Bib.Controls
{
    public enum BibUIMode
    {
        Setup,
        Maintenance,
        User,
        ServicePlanner,
        RevisionMgmt,
        ProductReleaseDefinition,
        Statistics
    }
}
