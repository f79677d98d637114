using System;
using System.Collections.Generic;
using System.IO;

namespace TELRAVIK.Wia.Toolbox
{
    /// <summary>
    /// Volume copying and AutoPlay suppression. There is no AutoPlay host here, so only the suppression count is kept.
    /// </summary>
    public static class MetaToolboxUnmanaged
    {
        private static readonly object autoPlayLock = new object();
        private static int autoPlaySuppressionCount;

        /// <summary>
        /// Copies the whole tree of <paramref name="sourceRootDirectory"/> into <paramref name="destinationRootDirectory"/>,
        /// logging each file and error to <paramref name="logFileFullPath"/> (overwritten). Returns 0 on success,
        /// 1 for bad arguments or a missing source, 2 for an IO error, 3 for a full disk; on failure the copied
        /// entries are deleted. Never throws.
        /// </summary>
        public static int CopyDistributionVolume(string sourceRootDirectory, string destinationRootDirectory, string logFileFullPath)
        {
            TextWriter log = TextWriter.Null;
            var created = new List<string>();
            try
            {
                try
                {
                    log = new StreamWriter(logFileFullPath, false);
                }
                catch (Exception)
                {
                    // Copying goes on without a log.
                }

                if (string.IsNullOrEmpty(sourceRootDirectory) || string.IsNullOrEmpty(destinationRootDirectory) || !Directory.Exists(sourceRootDirectory))
                {
                    log.WriteLine("Error: bad arguments or missing source '{0}'.", sourceRootDirectory);
                    return 1;
                }

                try
                {
                    CopyTree(sourceRootDirectory, destinationRootDirectory, created, log);
                    return 0;
                }
                catch (Exception e)
                {
                    log.WriteLine("Error: {0}", e.Message);
                    for (int i = created.Count - 1; i >= 0; i--)
                    {
                        try
                        {
                            if (File.Exists(created[i]))
                            {
                                File.Delete(created[i]);
                            }
                            else
                            {
                                Directory.Delete(created[i]);
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }

                    // ERROR_HANDLE_DISK_FULL (39) or ERROR_DISK_FULL (112).
                    int win32Error = e.HResult & 0xFFFF;
                    return e is IOException && (win32Error == 39 || win32Error == 112) ? 3 : 2;
                }
            }
            finally
            {
                log.Dispose();
            }
        }

        /// <summary>
        /// Increments the suppression count.
        /// </summary>
        public static bool SuppressAutoPlay()
        {
            lock (autoPlayLock)
            {
                autoPlaySuppressionCount++;
                return true;
            }
        }

        /// <summary>
        /// Decrements the suppression count if above 0; true iff it is 0 afterwards.
        /// </summary>
        public static bool UnsuppressAutoPlay()
        {
            lock (autoPlayLock)
            {
                if (autoPlaySuppressionCount > 0)
                {
                    autoPlaySuppressionCount--;
                }

                return autoPlaySuppressionCount == 0;
            }
        }

        /// <summary>
        /// Resets the suppression count to 0; true iff it was above 0.
        /// </summary>
        public static bool ReleaseAutoPlay()
        {
            lock (autoPlayLock)
            {
                bool wasSuppressed = autoPlaySuppressionCount > 0;
                autoPlaySuppressionCount = 0;
                return wasSuppressed;
            }
        }

        private static void CopyTree(string source, string destination, List<string> created, TextWriter log)
        {
            if (!Directory.Exists(destination))
            {
                Directory.CreateDirectory(destination);
                created.Add(destination);
            }

            foreach (string file in Directory.GetFiles(source))
            {
                string target = Path.Combine(destination, Path.GetFileName(file));
                File.Copy(file, target, false);
                created.Add(target);
                File.SetAttributes(target, File.GetAttributes(target) & ~FileAttributes.ReadOnly);
                log.WriteLine("Copied {0} -> {1}", file, target);
            }

            foreach (string directory in Directory.GetDirectories(source))
            {
                CopyTree(directory, Path.Combine(destination, Path.GetFileName(directory)), created, log);
            }
        }
    }
}
