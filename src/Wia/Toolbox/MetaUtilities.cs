using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace TELRAVIK.Wia.Toolbox
{
    /// <summary>
    /// Collection helpers.
    /// </summary>
    public static class MetaTypeUtils
    {
        /// <summary>
        /// Adds <paramref name="items"/> in order through <see cref="ICollection{T}.Add"/>.
        /// </summary>
        public static void AddMultiple<T, TItem>(this ICollection<T> collection, IEnumerable<TItem> items) where TItem : T
        {
            foreach (TItem item in items)
            {
                collection.Add(item);
            }
        }
    }

    /// <summary>
    /// String helpers.
    /// </summary>
    public static class MetaStringUtils
    {
        /// <summary>
        /// The items' ToString values joined by <paramref name="separator"/>.
        /// </summary>
        public static string ToString<T>(IEnumerable<T> items, string separator)
        {
            return string.Join(separator, items);
        }
    }

    /// <summary>
    /// Zip extraction.
    /// </summary>
    public static class MetaZipFileCompression
    {
        /// <summary>
        /// Extracts every entry of the zip into <paramref name="destinationDirectory"/>. False on any failure;
        /// never throws.
        /// </summary>
        public static bool Uncompress(string zipFileFullPath, string destinationDirectory)
        {
            try
            {
                string root = Path.GetFullPath(MetaToolbox.NormalizeSeparators(destinationDirectory)).AppendDirectorySeparatorCharIfNotPresent();
                Directory.CreateDirectory(root);
                using (ZipArchive zip = ZipFile.OpenRead(zipFileFullPath))
                {
                    foreach (ZipArchiveEntry entry in zip.Entries)
                    {
                        string name = MetaToolbox.NormalizeSeparators(entry.FullName);
                        string target = Path.GetFullPath(Path.Combine(root, name));

                        if (name.EndsWith(Path.DirectorySeparatorChar.ToString(), StringComparison.Ordinal))
                        {
                            Directory.CreateDirectory(target);
                        }
                        else
                        {
                            Directory.CreateDirectory(Path.GetDirectoryName(target));
                            entry.ExtractToFile(target, true);
                        }
                    }
                }

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
