using TELRAVIK.Bib.Common;
using static TELRAVIK.Wia.CommonCode.NISuiteXml;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace TELRAVIK.Bib.Common
{
    /// <summary>
    /// A collection of SourceInstaller objects.
    /// </summary>
    public sealed class SourceInstallerCollection : BindingList<SourceInstaller>
    {
        public SourceInstallerCollection()
        {
        }

        /// <summary>
        /// Duplicates in the input are dropped, keeping only the first occurrence.
        /// </summary>
        public SourceInstallerCollection(IEnumerable<SourceInstaller> enumerableOfSourceInstallers)
        {
            foreach (SourceInstaller installer in enumerableOfSourceInstallers)
            {
                Add(installer);
            }
        }

        /// <summary>
        /// Adds the specified installer to the installer collection. No-op if the installer already exists.
        /// </summary>
        /// <param name="sourceInstaller"></param>
        public new bool Add(SourceInstaller sourceInstaller)
        {
            // Uniqueness rests on Installer.Equals, which compares DistributionPackageGuid
            // case-insensitively, so two instances with the same guid count as duplicates.
            if (base.Contains(sourceInstaller))
            {
                return false;
            }

            base.Add(sourceInstaller);
            return true;
        }

        /// <summary>
        /// Given the specified nidist.id and this SourceInstallerCollection,
        /// returns true if a matching SourceInstaller with the same DistributionPackage Guid exists in this SourceInstallerCollection.
        /// </summary>
        /// <param name="distribution">The Distribution from nidist.id</param>
        /// <returns>true if this collection contains an installer for the specified packageInfo</returns>
        public bool Contains(Distribution distribution)
        {
            if (distribution == null)
            {
                return false;
            }

            // Installer.Equals accepts a Distribution and matches on the package guid ignoring
            // case.
            return this.Any((installer) => installer.Equals(distribution));
        }

        /// <summary>
        /// Makes a deep copy of the installers collection.
        /// </summary>
        /// <returns>A clone of the sourceInstaller collection</returns>
        public SourceInstallerCollection Clone()
        {
            var clonedSourceInstallerCollection = new SourceInstallerCollection();
            foreach (SourceInstaller sourceInstaller in this)
            {
                // Each element is cloned through SourceInstaller.Clone, so changes to the copy do
                // not reach the originals.
                clonedSourceInstallerCollection.Add(sourceInstaller.Clone());
            }

            return clonedSourceInstallerCollection;
        }
    }
}
