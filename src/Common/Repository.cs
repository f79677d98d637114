using TELRAVIK.Bib.Controls;

namespace TELRAVIK.Bib.Common
{
    /// <summary>
    /// Hands out the template grid views kept in RepositoryDesigner, whose columns are shared by
    /// every grid that assigns them.
    /// </summary>
    public static class Repository
    {
        /// <summary>
        /// Owner part of the resource keys of columns that come from the repository.
        /// </summary>
        public const string RepositoryIdentifier = "Repository";

        private static RepositoryDesigner designer;

        /// <summary>
        /// Made on first use, so it is created on the UI thread that first asks for a view.
        /// </summary>
        private static RepositoryDesigner Designer
        {
            get
            {
                if (designer == null)
                {
                    designer = new RepositoryDesigner();
                }

                return designer;
            }
        }

        public static class Views
        {
            public static BibGridView SourceInstallerView
            {
                get { return Designer.viewSourceInstallersDefault; }
            }

            public static BibGridView BatchInstallerSpecificationView
            {
                get { return Designer.viewBatchInstallerSpecificationsDefault; }
            }
        }
    }
}
