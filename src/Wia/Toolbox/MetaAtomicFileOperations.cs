using System;
using System.IO;
using System.Linq;

namespace TELRAVIK.Wia.Toolbox
{
    /// <summary>
    /// Atomic file replacement through temporary files named <c>&lt;prefix&gt;~&lt;guid&gt;.tmp</c> (backups
    /// <c>.bak</c>) in the target's folder.
    /// </summary>
    public static class MetaAtomicFileOperations
    {
        /// <summary>
        /// Writes one file atomically and recovers it after an interrupted write.
        /// </summary>
        public sealed class MetaAtomicFileWriteAndRecover
        {
            private readonly object fileLock = new object();

            public MetaAtomicFileWriteAndRecover(string destinationFileFullPath, string uniqueFileNamePrefix)
            {
                this.DestinationFileFullPath = MetaToolbox.NormalizeSeparators(destinationFileFullPath);
                this.UniqueFileNamePrefix = uniqueFileNamePrefix;
            }

            internal string DestinationFileFullPath { get; private set; }

            internal string UniqueFileNamePrefix { get; private set; }

            /// <summary>
            /// If the file is missing, moves the newest leftover backup into place; then deletes the leftover
            /// temporary files. Never touches an existing file; never throws.
            /// </summary>
            internal void Recover()
            {
                lock (this.fileLock)
                {
                    try
                    {
                        string directory = Path.GetDirectoryName(this.DestinationFileFullPath);
                        if (!File.Exists(this.DestinationFileFullPath) && Directory.Exists(directory))
                        {
                            FileInfo backup = new DirectoryInfo(directory).GetFiles(this.UniqueFileNamePrefix + "~*.bak")
                                .OrderByDescending(f => f.LastWriteTimeUtc).FirstOrDefault();
                            if (backup != null)
                            {
                                backup.MoveTo(this.DestinationFileFullPath);
                            }
                        }

                        CleanupAtomicTempFiles(directory, this.UniqueFileNamePrefix);
                    }
                    catch (Exception)
                    {
                    }
                }
            }

            /// <summary>
            /// Writes <paramref name="content"/> to a temporary file, then moves it over the file. False on failure.
            /// </summary>
            internal bool Write(Action<Stream> content)
            {
                lock (this.fileLock)
                {
                    string tempFile = null;
                    try
                    {
                        string directory = Path.GetDirectoryName(this.DestinationFileFullPath);
                        Directory.CreateDirectory(directory);
                        tempFile = GetTempFileName(directory, this.UniqueFileNamePrefix, ".tmp");
                        using (var stream = new FileStream(tempFile, FileMode.CreateNew, FileAccess.Write))
                        {
                            content(stream);
                            stream.Flush(true);
                        }

                        MoveOver(tempFile, this.DestinationFileFullPath, this.UniqueFileNamePrefix);
                        return true;
                    }
                    catch (Exception)
                    {
                        TryDelete(tempFile);
                        return false;
                    }
                }
            }
        }

        /// <summary>
        /// Deletes the files <c>&lt;prefix&gt;~*</c> in <paramref name="directory"/>. Never throws.
        /// </summary>
        public static void CleanupAtomicTempFiles(string directory, string uniqueFileNamePrefix)
        {
            try
            {
                foreach (string file in Directory.GetFiles(MetaToolbox.NormalizeSeparators(directory), uniqueFileNamePrefix + "~*"))
                {
                    if (Path.GetFileName(file).StartsWith(uniqueFileNamePrefix + "~", StringComparison.Ordinal))
                    {
                        TryDelete(file);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Copies the file to a new flushed temporary file beside it and returns its path; null when
        /// the file does not exist (nothing to copy).
        /// </summary>
        public static string CopyFileToAtomicTempFile(string sourceFileFullPath, string uniqueFileNamePrefix)
        {
            sourceFileFullPath = MetaToolbox.NormalizeSeparators(sourceFileFullPath);
            if (!File.Exists(sourceFileFullPath))
            {
                return null;
            }

            using (FileStream source = File.OpenRead(sourceFileFullPath))
            {
                string tempFile = GetTempFileName(Path.GetDirectoryName(sourceFileFullPath), uniqueFileNamePrefix, ".tmp");
                using (var target = new FileStream(tempFile, FileMode.CreateNew, FileAccess.Write))
                {
                    source.CopyTo(target);
                    target.Flush(true);
                }

                return tempFile;
            }
        }

        /// <summary>
        /// Moves the temporary file over <paramref name="destinationFileName"/> in <paramref name="directory"/>; does
        /// nothing for a null temporary file (see CopyFileToAtomicTempFile). Throws on failure.
        /// </summary>
        public static void ReplaceFileAtomic(string directory, string atomicTempFileFullPath, string destinationFileName, string uniqueFileNamePrefix)
        {
            if (atomicTempFileFullPath == null)
            {
                return;
            }

            MoveOver(atomicTempFileFullPath, Path.Combine(MetaToolbox.NormalizeSeparators(directory), destinationFileName), uniqueFileNamePrefix);
        }

        private static string GetTempFileName(string directory, string uniqueFileNamePrefix, string extension)
        {
            return Path.Combine(directory, uniqueFileNamePrefix + "~" + Guid.NewGuid().ToString("N") + extension);
        }

        private static void MoveOver(string tempFile, string destinationFile, string uniqueFileNamePrefix)
        {
            if (File.Exists(destinationFile))
            {
                string backup = GetTempFileName(Path.GetDirectoryName(destinationFile), uniqueFileNamePrefix, ".bak");
                File.Replace(tempFile, destinationFile, backup);
                TryDelete(backup);
            }
            else
            {
                File.Move(tempFile, destinationFile);
            }
        }

        private static void TryDelete(string file)
        {
            try
            {
                if (file != null)
                {
                    File.Delete(file);
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
