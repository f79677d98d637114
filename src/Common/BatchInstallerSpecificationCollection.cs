/*
 * Keeps batch installer specifications in a bindable list whose names stay unique, ignoring case,
 * through the specifications' Equals.
 */
using System.ComponentModel;

namespace TELRAVIK.Bib.Common
{
    public sealed class BatchInstallerSpecificationCollection : BindingList<BatchInstallerSpecification>
    {
        public bool Add(BatchInstallerSpecification batchInstallerSpecification)
        {
            // A duplicate name returns false and leaves the list unchanged.
            if (Contains(batchInstallerSpecification))
            {
                return false;
            }

            base.Add(batchInstallerSpecification);
            return true;
        }

        // Useful for checking in the element exists
        public bool Contains(string batchInstallerSpecificationName)
        {
            // A throwaway specification carrying only the name lets Contains reuse Equals. It is
            // never added.
            BatchInstallerSpecification batchInstallerSpecification = new BatchInstallerSpecification();
            batchInstallerSpecification.Name = batchInstallerSpecificationName;

            return Contains(batchInstallerSpecification);
        }
    }
}
