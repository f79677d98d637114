using System;
using TELRAVIK.Bib.Controls;
using TELRAVIK.Wia.Toolbox;

namespace TELRAVIK.Bib.MainUI
{
    /// <summary>
    /// Dialog displaying success information after a batch installer has been built
    /// </summary>
    public partial class FrmBuildBatchInstallerSuccess : BibForm
    {
        /// <summary>
        /// Set once in the constructor and shown as the link text on Load; clicking the link opens
        /// Explorer on this same path.
        /// </summary>
        private readonly string buildOutputDirectory;

        public FrmBuildBatchInstallerSuccess(string buildOutputDirectory)
        {
            InitializeComponent();

            this.buildOutputDirectory = buildOutputDirectory;
        }

        /// <summary>
        /// Gets the build output directory.
        /// </summary>
        private string BuildOutputDirectory => buildOutputDirectory;

        /// <summary>
        /// Handler for the <see cref="FrmBuildBatchInstallerSuccess"/> form's Load event.
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="e">Event arguments.</param>
        private void FrmBuildBatchInstallerSuccess_Load(object sender, EventArgs e)
        {
            // The designer text is a placeholder; the link shows the path passed to the
            // constructor, and the label grows vertically with word wrap when the path is long.
            linkOutputDirectory.Text = BuildOutputDirectory;
        }

        /// <summary>
        /// Clicked handler for the output directory link.  Opens an Explorer window
        /// at the build output directory.
        /// </summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">Event args</param>
        private void LinkOutputDirectory_Clicked(object sender, EventArgs e)
        {
            // Clicking the link does not close the dialog; only btnDone, with DialogResult OK,
            // does.
            MetaToolbox.OpenExplorerWindowWithSelection(BuildOutputDirectory);
        }
    }
}
