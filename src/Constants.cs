namespace TELRAVIK.Bib
{
    /// <summary>
    /// Program-wide constants.
    /// </summary>
    static class Constants
    {
        /// <summary>
        /// Set to true when the DevExpress version changes, so the start-up assertion reminds the
        /// developer to check all code marked '[BRITTLE]'.
        /// </summary>
        public const bool VerifyDcsDevExpressAssemblyRevisionNumbersAreSynchronizedExceptForLaps = false;
    }
}
