/*
 * Builds distribution and suite folders on disk with Dist and Suite and reads them through
 * SourceInstaller and SuiteImporter. The tests check the values read, file names matched without
 * regard to case, volume counts from nidist.id or setup.ini, fallback names, and the exception
 * type or issue raised for input that cannot be used. Only the suite listing runs inside Start,
 * and it first puts one distribution into the library with Add.
 */
using System;
using System.IO;
using System.Linq;
using TELRAVIK.Bib.Common;
using TELRAVIK.Wia.CommonCode;
using Xunit;
using Assert = Xunit.Assert;
using Importer = TELRAVIK.Bib.Common.MultiInstallerImporter.MultiInstallerImporterException;
using Issue = TELRAVIK.Bib.Common.SourceInstaller.SourceInstallerException.IssueType;
using Source = TELRAVIK.Bib.Common.SourceInstaller.InstallerSource;

namespace TELRAVIK.Bib.Tests
{
    /// <summary>Distributions and suites read through the program's callers of the Wia readers.</summary>
    public class ReaderTests : BibTest
    {
        [Fact]
        public void SourceInstallerReadsSingleAndMultiVolumeDistributions()
        {
            var single = new SourceInstaller(Dist("single", "{P-1}", updateInfoExtra: "<name language=\"1031\">Alpha DE</name>"), Source.Shortcut);
            // The tuple reads the package GUID, display name, volume count, multi-volume flag,
            // size and longest path in one comparison.
            Assert.Equal(("{P-1}", "Alpha", 1, false, 100L, 50),
                (single.DistributionPackageGuid, single.InstallerDisplayName.Text, single.NumberOfVolumes, single.IsMultipleVolume, single.Size, single.LongestPath));
            // The German name comes from the extra element with language 1031.
            Assert.Equal("Alpha DE", single.InstallerNames[MetaLanguage.Language.German]);

            // File names inside a distribution are matched without regard to case.
            string volume1 = Dist("v1", "{P-2}", 1, "2"), volume2 = Dist("v2", "{P-2}", 2, "2");
            File.Move(Path.Combine(volume1, "nidist.id"), Path.Combine(volume1, "NIDIST.ID"));
            File.Move(Path.Combine(volume1, "UpdateInfo.xml"), Path.Combine(volume1, "updateinfo.XML"));
            // Only the first volume is passed in; the total of "2" makes it a multi-volume
            // distribution.
            var multi = new SourceInstaller(volume1, Source.Copy);
            Assert.Equal((2, true), (multi.NumberOfVolumes, multi.IsMultipleVolume));
            // The second folder is accepted as volume 2 of the same package.
            Assert.True(multi.IsExpectedVolumeOfDistribution(volume2, 2));
            // A folder from another distribution is rejected, even as volume 1.
            Assert.False(multi.IsExpectedVolumeOfDistribution(single.RootDirectoryFullPath, 1));

            // A folder holding no distribution files throws ArgumentException instead of a
            // SourceInstallerException.
            Assert.Throws<ArgumentException>(() => new SourceInstaller(Directory.CreateDirectory(P("empty")).FullName, Source.Copy));
        }

        [Fact]
        public void SourceInstallerRulesForOldNamelessAndBadDistributions()
        {
            // Without a volume count in nidist.id, setup.ini beside setup.exe decides.
            File.WriteAllText(Path.Combine(Dist("old", "{O-1}", total: null), "setup.ini"), "[Setup]\r\nVolume=1\r\n");
            Assert.Equal(1, new SourceInstaller(P("old"), Source.Copy).NumberOfVolumes);
            // A setup.ini stating two volumes, written with a lowercase key, ends in
            // UnsupportedNIInstaller; with no setup.ini at all the result is ArgumentException.
            File.WriteAllText(Path.Combine(Dist("oldMulti", "{O-2}", total: null), "setup.ini"), "[Setup]\r\nvolume=2\r\n");
            Assert.Equal(Issue.UnsupportedNIInstaller, Assert.Throws<SourceInstaller.SourceInstallerException>(() => new SourceInstaller(P("oldMulti"), Source.Copy)).Issue);
            Assert.Throws<ArgumentException>(() => new SourceInstaller(Dist("oldNoIni", "{O-3}", total: null), Source.Copy));

            // A distribution without a name takes the given one, else it is unsupported.
            string nameless = Dist("nameless", "{O-4}", name: null);
            Assert.Equal("Given", new SourceInstaller(nameless, Source.Copy, new LanguageTextPair(MetaLanguage.Language.English, "Given")).InstallerDisplayName.Text);
            Assert.Equal(Issue.UnsupportedNIInstaller, Assert.Throws<SourceInstaller.SourceInstallerException>(() => new SourceInstaller(nameless, Source.Copy)).Issue);

            // Unknown language "9999" and a volume total of "0" are both refused with
            // ArgumentException.
            Assert.Throws<ArgumentException>(() => new SourceInstaller(Dist("noLanguage", "{O-5}", languages: "9999"), Source.Copy));
            Assert.Throws<ArgumentException>(() => new SourceInstaller(Dist("noVolumes", "{O-6}", total: "0"), Source.Copy));
        }

        [Fact]
        public void SuiteImporterListsDistributionsWithTheirState() => Start(() =>
        {
            // Because "{S-1}" is already in the library, its suite entry "Zeta" is expected to be
            // checked and locked.
            Assert.True(Add(Dist(@"MySuite/d0", "{S-1}"), Source.Shortcut).IsSuccess);
            string suite = Suite(
                "MySuite",
                "minimumBibVersion=\"1.0\"",
                Entry("{S-1}", "Zeta", "d0"),
                Entry("{S-2}", "Beta", "d1", "downloaded=\"true\""),
                Entry("{S-3}", "Alpha", "d2", "downloaded=\"false\""),
                Entry("{S-4}", "Gamma", "d3", "minimumMetaSuiteBuilderVersion=\"99.0\""),
                Entry("{S-5}", "Driver", @"d4 Drivers\d5", "distGuid=\"{D6FB44F4-CD59-4d6b-856F-66A3D06BCE94}\""));

            var importer = new SuiteImporter(suite, Source.Copy, null, Ui);
            Assert.Equal("MySuite", importer.SuiteName);
            // Expected order: the one Enabled entry first, then the DisabledAlwaysUnchecked ones
            // by name (not downloaded, needs builder 99.0, driver GUID), then Zeta, already in the
            // library.
            Assert.Equal(
                new[] { "Beta Enabled", "Alpha DisabledAlwaysUnchecked", "Driver DisabledAlwaysUnchecked", "Gamma DisabledAlwaysUnchecked", "Zeta DisabledAlwaysChecked" },
                importer.Installers.Select(i => i.InstallerDisplayName.Text + " " + i.CheckType));
            // The driver entry's path is given with a backslash, and N is applied before comparing
            // it with the forward-slash form.
            Assert.Equal("Drivers/d5", N(importer.Installers.Single(i => i.IsDeviceDrivers).RootDirectoriesRelativePath[2]));
        });

        [Fact]
        public void SuiteImporterRefusesSecondaryVolumesNewerSuitesAndNonSuites()
        {
            string secondary = Suite("second", string.Empty);
            // Changing currentIndex from 1 to 2 makes the suite's nisuite.xml describe a later
            // volume.
            File.WriteAllText(Path.Combine(secondary, "nisuite.xml"), File.ReadAllText(Path.Combine(secondary, "nisuite.xml")).Replace("currentIndex=\"1\"", "currentIndex=\"2\""));
            Assert.Equal(Importer.IssueType.SecondaryVolume, Assert.Throws<Importer>(() => new SuiteImporter(secondary, Source.Copy, null, null)).Issue);
            string newer = Suite("newer", "minimumBibVersion=\"99.0\"");
            Assert.Equal(Importer.IssueType.RequiresHigherVersionOfBib, Assert.Throws<Importer>(() => new SuiteImporter(newer, Source.Copy, null, null)).Issue);
            // A plain distribution folder, not a suite, throws ArgumentException rather than an
            // importer issue.
            Assert.Throws<ArgumentException>(() => new SuiteImporter(Dist("dist", "{N-1}"), Source.Copy, null, null));
        }
    }
}
