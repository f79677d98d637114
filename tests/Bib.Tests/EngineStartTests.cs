/*
 * Tests what a program start reads from and writes to DataDir. Each Start runs in a fresh
 * AppDomain, so a second Start in one test sees only what the first left on disk. Data files
 * appear lazily: a first start writes nothing, and each of Preferences.xml,
 * BatchInstallerSpecifications.xml and SourceInstallerLibrary.xml appears when its data first
 * changes. Other tests check that library, specifications and preferences are read back by the
 * next start, and that a configuration file is recovered after an interrupted write.
 */
using System;
using System.IO;
using System.Linq;
using TELRAVIK.Bib.Common;
using Xunit;
using Assert = Xunit.Assert;
using Language = TELRAVIK.Wia.CommonCode.MetaLanguage.Language;
using Source = TELRAVIK.Bib.Common.SourceInstaller.InstallerSource;

namespace TELRAVIK.Bib.Tests
{
    /// <summary>The Engine's start: defaults, data kept between starts, preferences, recovery .</summary>
    public class EngineStartTests : BibTest
    {
        [Fact]
        public void FirstStartUsesDefaultsAndWritesEachFileOnItsFirstChange() => Start(() =>
        {
            // Lists the xml files in DataDir by name, sorted and joined with spaces, so one
            // assertion checks the whole set of files; with no files the result is the empty
            // string.
            Func<string> files = () => string.Join(" ", Directory.GetFiles(DataDir, "*.xml").Select(Path.GetFileName).OrderBy(n => n));
            Preferences preferences = Engine.Preferences;
            // Defaults are the Library and Logs folders under DataDir and English; N turns
            // backslashes into slashes, so the expected paths can be built with '/'.
            Assert.Equal((N(DataDir) + "/Library", N(DataDir) + "/Logs", Language.English), (N(preferences.SourceInstallerLibraryDirectory), N(preferences.BuildLogDirectory), preferences.DefaultBatchInstallerLanguage));
            Assert.True(Directory.Exists(preferences.SourceInstallerLibraryDirectory) && Directory.Exists(preferences.BuildLogDirectory));
            Assert.Empty(Library);
            Assert.Empty(Specs);
            Assert.Equal(string.Empty, files());

            // Each change below adds exactly one file: the language writes the preferences, a new
            // specification writes the specifications file, and an installer writes the library
            // file.
            preferences.DefaultBatchInstallerLanguage = Language.French;
            Assert.Equal("Preferences.xml", files());
            Specs.Add(new BatchInstallerSpecification { Name = "Suite" });
            Assert.Equal("BatchInstallerSpecifications.xml Preferences.xml", files());
            Add(Dist("alpha", "{E-1}"), Source.Shortcut);
            Assert.Equal("BatchInstallerSpecifications.xml Preferences.xml SourceInstallerLibrary.xml", files());
        });

        [Fact]
        public void NextStartReadsBackLibraryAndSpecifications()
        {
            Start(() =>
            {
                Assert.True(Add(Dist("alpha", "{R-1}"), Source.Shortcut).IsSuccess);
                var spec = new BatchInstallerSpecification { Name = "Suite", Subtitle = "Sub", BuildOutputDirectory = P("out"), Language = Language.German };
                spec.SourceInstallers.Add(Library[0]);
                Specs.Add(spec);
            });
            Start(() =>
            {
                // The display name Alpha is the name that Dist writes into UpdateInfo.xml by
                // default.
                SourceInstaller installer = Assert.Single(Library);
                Assert.Equal(("{R-1}", "Alpha", Source.Shortcut, N(P("alpha"))),
                    (installer.DistributionPackageGuid, installer.InstallerDisplayName.Text, installer.Source, N(installer.RootDirectoryFullPath)));
                BatchInstallerSpecification spec = Assert.Single(Specs);
                // BatchInstallerExecutableName is never set in the first start, yet install.exe is
                // expected when the specification is read back.
                Assert.Equal(("Suite", "Sub", N(P("out")), Language.German, "install.exe"),
                    (spec.Name, spec.Subtitle, N(spec.BuildOutputDirectory), spec.Language, spec.BatchInstallerExecutableName));
                // The specification's installer comes back carrying the same GUID as the library
                // entry it was taken from.
                Assert.Equal("{R-1}", Assert.Single(spec.SourceInstallers).DistributionPackageGuid);
            });
        }

        [Fact]
        public void ChangedPreferencesAreReadBackByNextStart()
        {
            Start(() =>
            {
                Engine.Preferences.DefaultBatchInstallerLanguage = Language.German;
                Engine.Preferences.BuildLogDirectory = P("logs");
            });
            Start(() =>
            {
                Assert.Equal((Language.German, N(P("logs"))), (Engine.Preferences.DefaultBatchInstallerLanguage, N(Engine.Preferences.BuildLogDirectory)));
                Assert.True(Directory.Exists(P("logs")));
                // A new specification takes the default language from the preferences, so after
                // the restart it is German.
                Assert.Equal(Language.German, new BatchInstallerSpecification().Language);
            });
        }

        [Fact]
        public void NextStartRecoversAConfigurationFileFromAnInterruptedWrite()
        {
            // A first start writes Japanese, so Preferences.xml exists holding that value.
            Start(() => Engine.Preferences.DefaultBatchInstallerLanguage = Language.Japanese);

            // The write stopped after the file was moved aside: only backups (the newest is the
            // latest content) and a partial temp file are left.
            Func<string, string> temp = extension => Path.Combine(DataDir, "Prf~" + Guid.NewGuid().ToString("N") + extension);
            // older is a backup copy with Japanese replaced by Korean and an old write time. The
            // real file is then moved to a second, newer backup, so only the newest backup still
            // holds Japanese. A start that recovered from the wrong backup would not read
            // Japanese.
            string preferences = Path.Combine(DataDir, "Preferences.xml"), older = temp(".bak");
            File.WriteAllText(older, File.ReadAllText(preferences).Replace("Japanese", "Korean"));
            File.SetLastWriteTimeUtc(older, new DateTime(2000, 1, 1));
            File.Move(preferences, temp(".bak"));
            // A truncated temp file stands for the write that never finished and must not be the
            // file read back.
            File.WriteAllText(temp(".tmp"), "<Preferences");

            // The next start must read Japanese, put Preferences.xml back and remove every Prf~
            // backup and temp file.
            Start(() => Assert.Equal(Language.Japanese, Engine.Preferences.DefaultBatchInstallerLanguage));
            Assert.True(File.Exists(preferences));
            Assert.Empty(Directory.GetFiles(DataDir, "Prf~*"));
        }
    }
}
