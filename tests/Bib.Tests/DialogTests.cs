/*
 * Tests three of the program's dialogs, each inside one program start from Start, which gives a
 * fresh Engine in its own AppDomain. Drive shows a modal dialog and, each time the program goes
 * idle, runs the next step on whichever modal form is on top. A step that opens another dialog
 * therefore hands the next step that dialog, and closing a dialog hands it back to the one
 * beneath. Listed reads the first-column text of the one shown grid, dropping any row that reads
 * Search.
 */
using System.Linq;
using System.Windows.Forms;
using TELRAVIK.Bib.Common;
using TELRAVIK.Bib.Controls;
using TELRAVIK.Bib.MainUI;
using Xunit;
using Assert = Xunit.Assert;
using Source = TELRAVIK.Bib.Common.SourceInstaller.InstallerSource;

namespace TELRAVIK.Bib.Tests
{
    /// <summary>The program's dialogs, shown modally and driven through their own controls.</summary>
    public class DialogTests : BibTest
    {
        /// <summary>The names in the grid of the dialog, as shown.</summary>
        private static string[] Listed(Form form) =>
            Table(form).Rows.Cast<DataGridViewRow>()
                .Select(r => (string)r.Cells[0].FormattedValue).Where(t => t != "Search").ToArray();

        /// <summary>
        /// The library holds A, B and C and the specification already holds A, so the add dialog
        /// must offer only B and C. The first add dialog ticks C and is cancelled, which must leave
        /// the editor showing only A. The second add dialog ticks C and adds it, and Save must
        /// leave the specification holding A then C, in that order.
        /// </summary>
        [Fact]
        public void AddInstallersListsTheLibraryInstallersNotInTheSpecificationAndAddsTheChosenOnesOnAdd() => Start(() =>
        {
            foreach (string name in new[] { "A", "B", "C" })
                Assert.True(Add(Dist(name, "{" + name + "}", name: name), Source.Shortcut).IsSuccess);
            // The output folder is created under the test's temp folder so the specification
            // points at a folder that exists.
            var spec = new BatchInstallerSpecification { Name = "Lab", BuildOutputDirectory = System.IO.Directory.CreateDirectory(P("out")).FullName };
            spec.SourceInstallers.Add(Library[0]);
            Specs.Add(spec);

            Drive(
                () => new FrmEditBatchInstallerSpecification(spec).ShowDialog(),
                edit => Named<BibSimpleButton>(edit, "btnAdd").PerformClick(),
                add =>
                {
                    Assert.Equal(new[] { "B", "C" }, Listed(add));
                    // Clicks column 0 of the row reading C, the same cell the second round clicks
                    // before Add, so the only difference between the rounds is Cancel against Add.
                    Click(Table(add), "C", 0);
                    Named<BibSimpleButton>(add, "btnCancel").PerformClick();
                },
                edit =>
                {
                    // A cancelled add dialog leaves the editor's grid listing only A.
                    Assert.Equal(new[] { "A" }, Listed(edit));
                    Named<BibSimpleButton>(edit, "btnAdd").PerformClick();
                },
                add =>
                {
                    Click(Table(add), "C", 0);
                    Named<BibSimpleButton>(add, "btnAdd").PerformClick();
                },
                edit => Named<BibSimpleButton>(edit, "btnSave").PerformClick());
            // The specification changes only through Save, and the added installer comes after the
            // one that was already there.
            Assert.Equal(new[] { "A", "C" }, spec.SourceInstallers.Select(i => i.InstallerDisplayName.Text));
        });

        /// <summary>
        /// Showing the spinner turns the enabled button off. Hiding it must give back (true,
        /// false), so the button that was already disabled stays disabled rather than being
        /// switched on with the other.
        /// </summary>
        [Fact]
        public void HidingThePanelsWaitSpinnerEnablesOnlyTheChildrenItDisabled() => Start(() =>
        {
            using (var panel = new BibPanelControl())
            {
                BibSimpleButton enabled = new BibSimpleButton(), disabled = new BibSimpleButton { Enabled = false };
                panel.Controls.AddRange(new Control[] { enabled, disabled });
                panel.ShowWaitSpinner();
                Assert.False(enabled.Enabled);
                panel.HideWaitSpinner();
                Assert.Equal((true, false), (enabled.Enabled, disabled.Enabled));
            }
        });

        /// <summary>
        /// Runs the dialog twice, Cancel first and then Ok, typing different folders in each round
        /// so the rounds can be told apart. After Cancel both preferences must still equal the
        /// values read before the loop; after Ok they must equal the Ok round's folders.
        /// </summary>
        [Fact]
        public void AdvancedPreferencesStoresBothFoldersOnOkAndNothingOnCancel() => Start(() =>
        {
            string library = Engine.Preferences.SourceInstallerLibraryDirectory, logs = Engine.Preferences.BuildLogDirectory;
            foreach (string button in new[] { "btnCancel", "btnOk" })
            {
                Drive(() => new FrmAdvancedPreferences().ShowDialog(), f =>
                {
                    Named<BibButtonEdit>(f, "bedtSourceInstallerLibraryDirectory").Text = P("lib-" + button);
                    Named<BibButtonEdit>(f, "bedtBuildLogDirectory").Text = P("logs-" + button);
                    Named<BibSimpleButton>(f, button).PerformClick();
                });
                if (button == "btnCancel")
                    Assert.Equal((library, logs), (Engine.Preferences.SourceInstallerLibraryDirectory, Engine.Preferences.BuildLogDirectory));
            }

            // Paths go through N, so backslashes, repeated separators and a trailing separator do
            // not affect the comparison.
            Assert.Equal((N(P("lib-btnOk")), N(P("logs-btnOk"))), (N(Engine.Preferences.SourceInstallerLibraryDirectory), N(Engine.Preferences.BuildLogDirectory)));
        });
    }
}
