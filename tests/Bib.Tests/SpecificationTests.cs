/*
 * Adds specifications to Specs and checks that the data file follows each add, edit and remove. It
 * tests the naming used by Copy, then builds suites with BuildBatchInstaller and reads the output
 * back with NISuiteXml. Failed builds are checked for their result and failure text. SpecOf links
 * each distribution into a specification by taking the library's last entry right after adding it.
 */
using System.IO;
using System.Linq;
using TELRAVIK.Bib.Common;
using TELRAVIK.Wia.CommonCode;
using Xunit;
using Assert = Xunit.Assert;
using Build = TELRAVIK.Bib.Common.BatchInstallerSpecification.BuildResultInfo.BuildResult;
using Source = TELRAVIK.Bib.Common.SourceInstaller.InstallerSource;

namespace TELRAVIK.Bib.Tests
{
    /// <summary>Batch installer specifications: kept, copied and built.</summary>
    public class SpecificationTests : BibTest
    {
        /// <summary>Adds the distributions to the library and returns a specification of them all.</summary>
        private static BatchInstallerSpecification SpecOf(string name, Source source, params string[] distributions)
        {
            // Every specification SpecOf makes builds into the same P("out") folder.
            var spec = new BatchInstallerSpecification { Name = name, BuildOutputDirectory = P("out") };
            foreach (string distribution in distributions)
            {
                Assert.True(Add(distribution, source).IsSuccess);
                spec.SourceInstallers.Add(Library.Last());
            }

            return spec;
        }

        [Fact]
        public void SpecificationsAreAddedEditedAndRemovedWithTheFile() => Start(() =>
        {
            var spec = new BatchInstallerSpecification { Name = "Lab Suite" };
            Assert.True(Specs.Add(spec));
            // A name differing only in case counts as a duplicate, so Add returns false.
            Assert.False(Specs.Add(new BatchInstallerSpecification { Name = "LAB SUITE" }));
            Assert.Contains("<Name>Lab Suite</Name>", DataFile("BatchInstallerSpecifications.xml"));

            spec.Subtitle = "Edited subtitle";
            // Setting the property alone rewrites the file; no explicit save is called.
            Assert.Contains("Edited subtitle", DataFile("BatchInstallerSpecifications.xml"));

            Specs.Remove(spec);
            Assert.Empty(Specs);
            Assert.DoesNotContain("Lab Suite", DataFile("BatchInstallerSpecifications.xml"));
        });

        [Fact]
        public void CopyAddsTheCopySuffixUntilTheNameIsUnique() => Start(() =>
        {
            BatchInstallerSpecification suite = SpecOf("Suite", Source.Shortcut, Dist("a", "{K-1}"));
            Specs.Add(suite);
            Specs.Add(new BatchInstallerSpecification { Name = "Suite - Copy" });

            BatchInstallerSpecification copy = suite.Copy();
            // "Suite - Copy" is already taken, so the suffix is added a second time.
            Assert.Equal("Suite - Copy - Copy", copy.Name);
            // A name that is not taken gets the suffix once.
            Assert.Equal("Other - Copy", new BatchInstallerSpecification { Name = "Other" }.Copy().Name);
            // The copy holds its own list, yet that list holds the same installer.
            Assert.NotSame(suite.SourceInstallers, copy.SourceInstallers);
            Assert.Equal("{K-1}", Assert.Single(copy.SourceInstallers).DistributionPackageGuid);
        });

        [Fact]
        public void BuildProducesASuiteThatNISuiteXmlReadsBack() => Start(() =>
        {
            BatchInstallerSpecification spec = SpecOf("Lab Suite", Source.Copy, Dist("a", "{B-1}", name: "Alpha"), Dist("b", "{B-2}", name: "Beta"));
            string log = P("build.log");
            Assert.Equal(Build.Success, spec.BuildBatchInstaller(false, log, Ui).Result);

            var suite = new NISuiteXml(spec.SuiteOutputDirectoryNoTrailingSlash);
            // Distributions come back in specification order, each with its English name.
            Assert.Equal(new[] { "{B-1} Alpha", "{B-2} Beta" }, suite.Distributions.Select(d => d.DistributionPackageGuid + " " + d.Names[MetaLanguage.Language.English]));

            // Building again over an existing suite replaces it.
            File.WriteAllText(Path.Combine(spec.SuiteOutputDirectoryNoTrailingSlash, "stale.txt"), string.Empty);
            // With the flag true, the second build replaces the existing suite, so the stray file
            // is gone.
            Assert.Equal(Build.Success, spec.BuildBatchInstaller(true, log, Ui).Result);
            Assert.False(File.Exists(Path.Combine(spec.SuiteOutputDirectoryNoTrailingSlash, "stale.txt")));
            Assert.Equal(2, new NISuiteXml(spec.SuiteOutputDirectoryNoTrailingSlash).Distributions.Count);
        });

        [Fact]
        public void BuildReportsBuilderFailuresAndInstallersNoLongerThere() => Start(() =>
        {
            // Installers added by shortcut or by copy whose folders are gone are named before the builder runs.
            BatchInstallerSpecification gone = SpecOf("Gone", Source.Shortcut, Dist("drive", "{F-1}", name: "On Drive"));
            Assert.True(Add(Dist("a", "{F-2}", name: "Copied"), Source.Copy).IsSuccess);
            gone.SourceInstallers.Add(Library.Last());
            Directory.Delete(P("drive"), true);
            // Both the shortcut's source folder and the library's copied folder are removed, so
            // neither installer can be reached.
            Directory.Delete(Library.Last().RootDirectoryFullPath, true);
            var result = gone.BuildBatchInstaller(false, P("gone.log"), Ui);
            Assert.Equal(Build.SourceInstallersAddedByShortcutOrCopyNowInaccessible, result.Result);
            // Each missing installer appears on its own line in specification order, trimmed
            // before comparing.
            Assert.Equal(new[] { "On Drive", "Copied" }, result.FailureString.Split('\n').Select(s => s.Trim()));
            // No suite folder is created when the check fails.
            Assert.False(Directory.Exists(gone.SuiteOutputDirectoryNoTrailingSlash));

            // A builder that cannot make the suite folder (the output folder is a file) fails the build.
            BatchInstallerSpecification blocked = SpecOf("Blocked", Source.Shortcut, Dist("b", "{F-3}"));
            File.WriteAllText(P("file"), string.Empty);
            // A file stands where the output folder should be.
            blocked.BuildOutputDirectory = P("file");
            Assert.Equal(Build.MetaSuiteBuilderFailure, blocked.BuildBatchInstaller(false, P("blocked.log"), Ui).Result);
        });
    }
}
