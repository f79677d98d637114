using TELRAVIK.Wia.Toolbox;

namespace TELRAVIK.Bib.Common
{
    /// <summary>
    /// Thin wrappers over the unmanaged toolbox, which keeps a suppression count; every successful
    /// SuppressAutoPlay should be matched by an UnsuppressAutoPlay.
    /// </summary>
    public static class AutoPlaySuppression
    {
        /// <summary>
        /// Suppress AutoPlay.
        /// </summary>
        /// <returns>True if AutoPlay was successfully suppressed. False otherwise.</returns>
        public static bool SuppressAutoPlay()
        {
            return MetaToolboxUnmanaged.SuppressAutoPlay();
        }

        /// <summary>
        /// Unsuppress AutoPlay.
        /// </summary>
        /// <returns>True if AutoPlay was successfully unsuppressed due to this call or a prior call to SuppressAutoPlay and the count of suppressions is now 0. False otherwise.</returns>
        public static bool UnsuppressAutoPlay()
        {
            return MetaToolboxUnmanaged.UnsuppressAutoPlay();
        }

        /// <summary>
        /// Releases the AutoPlay suppression and resets the count of suppressions to 0.
        /// </summary>
        /// <returns>True if the count of suppressions was greater than 0. False otherwise.</returns>
        public static bool ReleaseAutoPlay()
        {
            // Clears all outstanding suppressions at once, for example on shutdown, whatever the
            // count.
            return MetaToolboxUnmanaged.ReleaseAutoPlay();
        }
    }
}
