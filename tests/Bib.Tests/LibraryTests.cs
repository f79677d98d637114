/*
 * Tests the library of source installers: Engine's add, second-volume and delete calls, the suite
 * and update-service importers, and the prompt dialogs that adding from the main form opens. Each
 * test builds distributions under the temp folder with Dist and Suite. Every payload.dat holds the
 * package GUID followed by the volume number, so a copied file can be traced to its source and
 * volume. LibraryFolders lists what sits in the library directory: Copy installers get a folder
 * there, while Shortcut and update-service installers keep their original folder and add none.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using TELRAVIK.Bib.Common;
using TELRAVIK.Bib.Controls;
using TELRAVIK.Bib.MainUI;
using Xunit;
using Assert = Xunit.Assert;
using Result = TELRAVIK.Bib.Common.Engine.AddResultInfo.AddResult;
using Source = TELRAVIK.Bib.Common.SourceInstaller.InstallerSource;

namespace TELRAVIK.Bib.Tests
{
    /// <summary>The library of source installers: adding, importing and deleting.</summary>
    public class LibraryTests : BibTest
    {
        /// <summary>The library's installer folders.</summary>
        private static string[] LibraryFolders() => Directory.GetDirectories(Engine.Preferences.SourceInstallerLibraryDirectory).Select(N).ToArray();

        /// <summary>
        /// Two copies with different GUIDs must land in two distinct library folders. Each folder
        /// holds the copied payload, and the library file records each installer's full root path.
        /// </summary>
        [Fact]
        public void AddingACopyCopiesTheFilesIntoAUniqueLibraryFolder() => Start(() =>
        {
            Assert.Equal(Result.Success, Add(Dist("c1", "{C-1}"), Source.Copy).Result);
            Assert.Equal(Result.Success, Add(Dist("c2", "{C-2}"), Source.Copy).Result);
            Assert.Equal(2, LibraryFolders().Length);
            foreach (SourceInstaller installer in Library)
            {
                Assert.Contains(N(installer.RootDirectoryFullPath), LibraryFolders());
                // Dist writes the GUID followed by the volume, so for {C-1} the copied file reads
                // {C-1}1.
                Assert.Equal(installer.DistributionPackageGuid + "1", File.ReadAllText(Path.Combine(installer.RootDirectoryFullPath, "bin", "payload.dat")));
                Assert.Contains("<RootDirectoryFullPath>" + installer.RootDirectoryFullPath + "</RootDirectoryFullPath>", DataFile("SourceInstallerLibrary.xml"));
            }
        });

        [Fact]
        public void AddingAShortcutKeepsTheOriginalFolder() => Start(() =>
        {
            Assert.True(Add(Dist("drive", "{H-1}"), Source.Shortcut).IsSuccess);
            Assert.Equal(N(P("drive")), N(Assert.Single(Library).RootDirectoryFullPath));
            // A shortcut copies nothing, so the library directory stays empty.
            Assert.Empty(LibraryFolders());
        });

        /// <summary>
        /// Volume 1 of a two-volume distribution is not added at once. Add returns
        /// SecondaryVolumePromptRequired with an installer, which the caller passes to
        /// AddSecondaryVolumeToLibrary together with volume number 2. Offering volume 1 again gives
        /// WrongVolumeInserted; volume 2 with the same GUID completes the add.
        /// </summary>
        [Fact]
        public void AddingATwoVolumeDistributionAsksForTheSecondVolume() => Start(() =>
        {
            string volume1 = Dist("v1", "{M-1}", 1, "2"), volume2 = Dist("v2", "{M-1}", 2, "2");
            Engine.AddResultInfo first = Add(volume1, Source.Copy);
            Assert.Equal(Result.SecondaryVolumePromptRequired, first.Result);
            Assert.Empty(Library);
            Assert.Equal(Result.WrongVolumeInserted, Engine.AddSecondaryVolumeToLibrary(volume1, first.SourceInstaller, 2, Ui).Result);
            Assert.Equal(Result.Success, Engine.AddSecondaryVolumeToLibrary(volume2, first.SourceInstaller, 2, Ui).Result);

            SourceInstaller installer = Assert.Single(Library);
            string folder = Assert.Single(LibraryFolders());
            // A copied two-volume installer gets one library folder with Vol1 and Vol2 inside;
            // SecondaryVolumesRootDirectoriesFullPath is indexed by volume number.
            Assert.Equal((folder + "/Vol1", folder + "/Vol2"), (N(installer.RootDirectoryFullPath), N(installer.SecondaryVolumesRootDirectoriesFullPath[2])));
            // The payload in Vol2 reads {M-1}2, so it was copied from volume 2's folder.
            Assert.Equal("{M-1}2", File.ReadAllText(Path.Combine(folder, "Vol2", "bin", "payload.dat")));
        });

        /// <summary>
        /// Adds a shortcut through the main form's installer view. The prompt first gets volume 2
        /// of a two-volume distribution, and the next dialog must be a message box. Closing it
        /// brings the prompt back still holding that path, and a single-volume distribution then
        /// ends the dialogs with the add.
        /// </summary>
        [Fact]
        public void ThePromptAsksAgainForTheFirstVolumeWhenALaterOneIsGivenAndEndsWithTheAdd() => Start(() =>
        {
            string volume2 = Dist("v2", "{P-2}", 2, "2"), single = Dist("single", "{P-1}");
            // Types a path into the prompt's path box and presses Ok.
            Action<Form, string> enter = (prompt, path) =>
            {
                Named<BibButtonEdit>(prompt, "bedtPath").Text = path;
                Named<BibSimpleButton>(prompt, "btnOk").PerformClick();
            };
            using (var form = new FrmMain())
            {
                // The form is shown because Shown only finds visible controls.
                form.Show();
                Drive(
                    () => Shown<EmbMainSourceInstallerView>(form).Single().ActionAddSourceInstaller(Source.Shortcut),
                    prompt => enter(prompt, volume2),
                    error => Assert.IsType<BibMessageBoxDesigner>(error).Close(),
                    prompt =>
                    {
                        Assert.Equal(volume2, Named<BibButtonEdit>(prompt, "bedtPath").Text);
                        enter(prompt, single);
                    });
            }

            // Only the single-volume installer is in the library; the refused volume 2 added
            // nothing.
            Assert.Equal("{P-1}", Assert.Single(Library).DistributionPackageGuid);
        });

        /// <summary>
        /// Builds a suite of three distributions. The second spans folders d1 and d1v2 as volumes 1
        /// and 2, and the nisuite.xml entries point at these folders.
        /// </summary>
        [Fact]
        public void SuiteImporterAddsTheSelectedDistributions() => Start(() =>
        {
            Dist("Suite/d0", "{I-1}", name: "One");
            Dist("Suite/d1", "{I-2}", 1, "2", "Two");
            Dist("Suite/d1v2", "{I-2}", 2, "2");
            Dist("Suite/d2", "{I-3}", name: "Three");
            string suite = Suite("Suite", string.Empty, Entry("{I-1}", "One", "d0"), Entry("{I-2}", "Two", "d1 d1v2"), Entry("{I-3}", "Three", "d2"));

            // The selection dialog refuses Add with nothing ticked; on Add the ticked installers are selected.
            var importer = new SuiteImporter(suite, Source.Copy, null, Ui);
            Drive(
                () => FrmSelectFromSuite.ShowSelectionDialog(importer),
                select => Named<BibSimpleButton>(select, "btnAdd").PerformClick(),
                refusal => Assert.IsType<BibMessageBoxDesigner>(refusal).Close(),
                select =>
                {
                    // Ticks One and Two by clicking column 0 of their rows; Three stays unticked
                    // and must not reach the library.
                    DataGridView table = Table(select);
                    Click(table, "One", 0);
                    Click(table, "Two", 0);
                    Named<BibSimpleButton>(select, "btnAdd").PerformClick();
                });
            // The dialog only selects; the installers are added by this separate call on the
            // importer.
            Assert.True(importer.AddSelectedInstallersToLibrary().IsSuccess);
            // A task that fails behind the wait dialog fails its caller, not the program.
            Assert.Throws<IOException>(() => RunTaskWithWaitDialog.Run("Adding", "Adding", () => throw new IOException()));

            // The GUIDs are sorted because the order of adding is not asserted. Two library
            // folders means the two-volume Two, like One, was copied into a single folder.
            Assert.Equal(new[] { "{I-1}", "{I-2}" }, Library.Select(i => i.DistributionPackageGuid).OrderBy(g => g));
            Assert.Equal(2, LibraryFolders().Length);
            // Each imported installer keeps the importer's Copy source and reports itself
            // accessible.
            Assert.True(Library.All(i => i.Source == Source.Copy && i.IsSourceInstallerAccessible()));
            Assert.Contains("{I-2}", DataFile("SourceInstallerLibrary.xml"));
        });

        [Fact]
        public void UpdateServiceImporterAddsSelectedCachedDistributions() => Start(() =>
        {
            // The update service's cache holds suites; an entry whose files are not there is not offered,
            // nor again one whose GUID differs only in letter case.
            const string key = @"SOFTWARE\National Instruments\Update Service\CurrentVersion";
            Dist("cache/suiteA/d0", "{U-1}", name: "Cached");
            Suite("cache/suiteA", string.Empty, Entry("{U-1}", "Cached", "d0"), Entry("{U-2}", "Gone", "d1"), Entry("{u-1}", "Cached", "d0"));
            // Points the update-service cache setting in the local machine hive at the temp cache
            // folder; the finally block removes the value again.
            Registry.SetValue(@"HKEY_LOCAL_MACHINE\" + key, "InstallerCacheDir", P("cache"));
            try
            {
                var importer = new UpdateServiceImporter(Ui);
                // Assert.Single checks that exactly one installer is offered and passes it on to
                // be selected.
                importer.SelectedInstallers.Add(Assert.Single(importer.Installers));
                Assert.True(importer.AddSelectedInstallersToLibrary().IsSuccess);

                SourceInstaller installer = Assert.Single(Library);
                // The installer's source is the update service and its root stays in the cache, so
                // no library folder is made.
                Assert.Equal(("{U-1}", Source.NIUpdateService, N(P("cache/suiteA/d0"))), (installer.DistributionPackageGuid, installer.Source, N(installer.RootDirectoryFullPath)));
                Assert.Empty(LibraryFolders());
            }
            finally
            {
                // Removes only the value the test set and leaves the key in place.
                Registry.LocalMachine.OpenSubKey(key, true).DeleteValue("InstallerCacheDir");
            }
        });

        /// <summary>
        /// Builds three installers: a single-volume copy, a two-volume copy and a shortcut. The
        /// library then has three entries but only two folders. Deleting all three must remove both
        /// folders and every GUID from the library file, while the shortcut's original files stay.
        /// </summary>
        [Fact]
        public void DeletingInstallersRemovesThemAndTheirCopiedFiles() => Start(() =>
        {
            Add(Dist("single", "{D-1}"), Source.Copy);
            // The inner Add returns the prompt result, whose SourceInstaller is passed on to add
            // volume 2.
            Engine.AddSecondaryVolumeToLibrary(Dist("v2", "{D-2}", 2, "2"), Add(Dist("v1", "{D-2}", 1, "2"), Source.Copy).SourceInstaller, 2, Ui);
            Add(Dist("drive", "{D-3}"), Source.Shortcut);
            Assert.Equal((3, 2), (Library.Count, LibraryFolders().Length));

            // The argument is a new collection built from a snapshot of Library, not Library
            // itself.
            Assert.True(Engine.DeleteSourceInstallersFromLibrary(new Collection<SourceInstaller>(Library.ToList()), Ui));
            Assert.Empty(Library);
            Assert.Empty(LibraryFolders());
            Assert.True(File.Exists(P("drive/nidist.id")));
            Assert.DoesNotContain("{D-", DataFile("SourceInstallerLibrary.xml"));
        });

        /// <summary>
        /// Each failing add must leave the library as it was. A missing UpdateInfo.xml reads as not
        /// an installer, and volume 2 offered on its own is refused. A GUID that differs from an
        /// existing one only in letter case is a duplicate. A minimum builder version that the
        /// builder in the startup folder does not meet gives
        /// RequiresHigherVersionOfMetaSuiteBuilder.
        /// </summary>
        [Fact]
        public void AddingReportsNonInstallersSecondaryVolumesDuplicatesAndNewerBuilderNeeds() => Start(() =>
        {
            Assert.True(Add(Dist("first", "{X-1}", name: "First"), Source.Copy).IsSuccess);
            File.Delete(Path.Combine(Dist("broken", "{X-2}"), "UpdateInfo.xml"));
            Assert.Equal(Result.NonNIInstallerORReadError, Add(P("broken"), Source.Copy).Result);
            Assert.Equal(Result.AddingSecondaryVolumeFirst, Add(Dist("second", "{X-3}", 2, "2"), Source.Copy).Result);
            Engine.AddResultInfo duplicate = Add(Dist("again", "{x-1}", name: "First again"), Source.Shortcut);
            // FailedInstallerName is the name of the installer being offered, First again, not the
            // name of the one already in the library.
            Assert.Equal((Result.Duplicate, "First again"), (duplicate.Result, duplicate.FailedInstallerName));
            string newer = Dist("newer", "{X-4}", updateInfoExtra: "<minimumMetaSuiteBuilderVersion>99.0</minimumMetaSuiteBuilderVersion>");
            Assert.Equal(Result.RequiresHigherVersionOfMetaSuiteBuilder, Add(newer, Source.Copy).Result);

            // Only the first, successful copy remains, with its one folder.
            Assert.Equal("{X-1}", Assert.Single(Library).DistributionPackageGuid);
            Assert.Single(LibraryFolders());
        });
    }
}
