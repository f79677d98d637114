/*
 * Opens the main form and drives it through its own controls' handlers instead of real input: nav
 * bar clicks and hovers, menu entries, grid header clicks and the grid's search row. It then
 * checks which view is shown, the status strip text, the grid's row order and filter, and which
 * state survives into a second start. The private helpers locate rows, a nav group caption point
 * and menu entries, so each test finds controls by name, caption or shortcut. Each test body runs
 * inside Start, and Application.DoEvents follows each change so queued handlers run before the
 * asserts.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using TELRAVIK.Bib.Common;
using TELRAVIK.Bib.Controls;
using TELRAVIK.Bib.MainUI;
using Xunit;
using Assert = Xunit.Assert;
using Source = TELRAVIK.Bib.Common.SourceInstaller.InstallerSource;

namespace TELRAVIK.Bib.Tests
{
    /// <summary>The main window's views and grids, shown and driven through their own controls.</summary>
    public class MainWindowTests : BibTest
    {
        /// <summary>
        /// Reads display names in view order, indices 0 to DataRowCount - 1, so sorting and
        /// filtering show in the result; each row is cast to SourceInstaller, so a row of another
        /// type throws InvalidCastException.
        /// </summary>
        private static string[] InstallerNames(BibGridView view) =>
            Enumerable.Range(0, view.DataRowCount).Select(h => ((SourceInstaller)view.GetRow(h)).InstallerDisplayName.Text).ToArray();

        /// <summary>A point on the caption of the nav bar group named <paramref name="name"/>.</summary>
        private static Point Caption(BibNavBarControl nav, string name) =>
            Enumerable.Range(0, nav.Height).Select(y => new Point(20, y)).First(p => nav.CalcHitInfo(p).InGroupCaption && nav.CalcHitInfo(p).Group.Name == name);

        /// <summary>The menu entry of the main menu whose caption or shortcut is given.</summary>
        private static ToolStripMenuItem MenuItem(Form form, string caption, Keys shortcut = Keys.None) =>
            Shown<MenuStrip>(form).Single().Items.Cast<ToolStripMenuItem>().SelectMany(m => new[] { m }.Concat(m.DropDownItems.OfType<ToolStripMenuItem>()))
                .Single(i => shortcut == Keys.None ? i.Text == caption : i.ShortcutKeys == shortcut);

        /// <summary>
        /// Clicks switch between the two views, and hovering a nav caption or selecting a menu
        /// entry writes its help to the status strip until the pointer or menu leaves.
        /// </summary>
        [Fact]
        public void NavGroupsSwitchTheViewAndTheirCaptionsAndMenuEntriesShowHoverHelp() => Start(() =>
        {
            using (var form = new FrmMain())
            {
                form.Show();
                Application.DoEvents();
                var nav = Shown<BibNavBarControl>(form).Single();
                // The first status strip item is the one the hover help is written to, as the
                // asserts below read it.
                ToolStripItem status = Shown<StatusStrip>(form).Single().Items[0];
                // Before any click, the source installer view is the one shown.
                Assert.IsType<EmbMainSourceInstallerView>(Shown<FrmMainView>(form).Single());

                Raise(nav, "OnMouseClick", Left(Caption(nav, "navBarGroupBatchInstallerSpecifications")));
                Assert.IsType<EmbMainBatchInstallerSpecificationView>(Shown<FrmMainView>(form).Single());
                Raise(nav, "OnMouseClick", Left(Caption(nav, "navBarGroupLibrary")));
                Assert.IsType<EmbMainSourceInstallerView>(Shown<FrmMainView>(form).Single());

                // Moving over the caption, not clicking it, is enough to set the help text.
                Raise(nav, "OnMouseMove", Left(Caption(nav, "navBarGroupBatchInstallerSpecifications")));
                Assert.Equal("Create, edit and build batch installer specifications.", status.Text);
                Raise(nav, "OnMouseLeave", EventArgs.Empty);
                Assert.Equal(string.Empty, status.Text);

                // Both entries are found by caption among the top-level items and their
                // first-level drop-down items, and Single throws if a caption matches none or
                // several.
                ToolStripMenuItem file = MenuItem(form, "File"), exit = MenuItem(form, "Exit");
                file.ShowDropDown();
                // Selecting Exit without clicking it shows its help while the form stays open.
                exit.Select();
                Application.DoEvents();
                Assert.Equal("Close Batch Installer Builder.", status.Text);
                // Closing the menu clears the text again, just as leaving the nav bar does.
                file.HideDropDown();
                Application.DoEvents();
                Assert.Equal(string.Empty, status.Text);
            }
        });

        /// <summary>
        /// The first Start arranges state and exits through the menu; the second opens a new form
        /// and expects the bounds and sort order saved on exit.
        /// </summary>
        [Fact]
        public void ExitKeepsTheWindowBoundsAndTheGridLayoutForTheNextStart()
        {
            Start(() =>
            {
                foreach (string name in new[] { "Ab", "Bc" })
                    Assert.True(Add(Dist(name, "{" + name + "}", name: name), Source.Shortcut).IsSuccess);
                // No using block here, because Exit disposes the form, which the assert further
                // down checks.
                var form = new FrmMain();
                form.Show();
                // The bounds are set after Show so the shown form holds them when it exits.
                form.Bounds = new Rectangle(40, 30, 900, 640);
                Application.DoEvents();
                DataGridView table = Table(form);
                // A click on the first header focuses the grid and sorts by it, now descending.
                Rectangle header = table.GetCellDisplayRectangle(0, -1, false);
                Raise(table, "OnMouseDown", Left(header.Location + new Size(5, 5)));
                Raise(table, "OnColumnHeaderMouseClick", new DataGridViewCellMouseEventArgs(0, -1, 5, 5, Left(Point.Empty)));
                // "Bc" before "Ab" is the descending order the header click produced.
                Assert.Equal(new[] { "Bc", "Ab" }, InstallerNames((BibGridView)Shown<BibGridControl>(form).Single().MainView));
                MenuItem(form, "Exit").PerformClick();
                Application.DoEvents();
                Assert.True(form.IsDisposed);
            });
            Start(() =>
            {
                using (var form = new FrmMain())
                {
                    form.Show();
                    Application.DoEvents();
                    // The exact rectangle set before exit comes back, position and size alike.
                    Assert.Equal(new Rectangle(40, 30, 900, 640), form.Bounds);
                    Assert.Equal(new[] { "Bc", "Ab" }, InstallerNames((BibGridView)Shown<BibGridControl>(form).Single().MainView));
                }
            });
        }

        [Fact]
        public void HelpOpensTheHelpFileAndAdvancedPreferencesItsTopic() => Start(() =>
        {
            // The viewer Mono's Help.ShowHelp runs: a script that records its arguments.
            string viewer = P("viewer"), record = P("viewer.txt");
            // The script appends all its arguments as one line to the record file on each run, so
            // every help request adds a line.
            File.WriteAllText(viewer, "#!/bin/sh\necho \"$@\" >> '" + record + "'\n");
            // WaitForExit makes the script executable before any help request can start it.
            Process.Start("chmod", "+x " + viewer).WaitForExit();
            Environment.SetEnvironmentVariable("MONO_HELP_VIEWER", viewer);
            // Polls up to 100 times at 100 ms, about ten seconds, until the record holds at least
            // count lines, then reads it anyway; if the viewer never ran, ReadAllLines throws
            // FileNotFoundException.
            Func<int, string[]> recorded = count =>
            {
                for (int i = 0; i < 100 && (!File.Exists(record) || File.ReadAllLines(record).Length < count); i++)
                    Thread.Sleep(100);
                return File.ReadAllLines(record);
            };

            using (var form = new FrmMain())
            {
                form.Show();
                Application.DoEvents();
                // F1 identifies the help entry here, so its caption is passed as null.
                MenuItem(form, null, Keys.F1).PerformClick();
                Assert.Equal(new[] { "Bib.html" }, recorded(1));
            }

            // The dialog is closed from within the callback so ShowDialog returns and the test
            // goes on.
            Drive(() => new FrmAdvancedPreferences().ShowDialog(), f =>
            {
                var link = Named<BibHyperlinkControl>(f, "linkHelp");
                // The click lands two pixels in from the left edge, halfway down the link.
                Raise(link, "OnMouseClick", Left(new Point(2, link.Height / 2)));
                f.Close();
            });
            // The second line adds the topic after "::" to the same help file.
            Assert.Equal(new[] { "Bib.html", "Bib.html::/bib_config.html" }, recorded(2));
            // Clearing the variable keeps later code in the process from starting the script.
            Environment.SetEnvironmentVariable("MONO_HELP_VIEWER", null);
        });

        /// <summary>
        /// Typing in the search row filters by name prefix, without regard to case, and clearing
        /// the text drops the filter entirely.
        /// </summary>
        [Fact]
        public void LibrarySearchRowKeepsTheInstallersWhoseNameBeginsWithTheTypedText() => Start(() =>
        {
            foreach (string name in new[] { "Ab", "Bcdefghijk", "Cdefghijklmnopq" })
                Assert.True(Add(Dist(name, "{" + name + "}", name: name), Source.Shortcut).IsSuccess);
            using (var form = new FrmMain())
            {
                form.Show();
                Application.DoEvents();
                BibGridControl grid = Shown<BibGridControl>(form).Single();
                var view = (BibGridView)grid.MainView;
                DataGridView table = Table(form);
                // Row 0 of the table is the search row, so data rows start at row 1.
                Assert.Equal("Search", table[0, 0].FormattedValue);

                table.CurrentCell = table[0, 0];
                table.BeginEdit(true);
                // "b" keeps only "Bcdefghijk": it matches the uppercase B, while "Ab" holds a "b"
                // that is not at the start.
                table.EditingControl.Text = "b";
                Assert.Equal(new[] { "Bcdefghijk" }, InstallerNames(view));
                Assert.Equal("Bcdefghijk", table[0, 1].FormattedValue);
                table.EditingControl.Text = string.Empty;
                Assert.Equal(new[] { "Ab", "Bcdefghijk", "Cdefghijklmnopq" }, InstallerNames(view));
                // An empty search leaves no filter criteria at all, not merely an empty one.
                Assert.Null(view.ActiveFilterCriteria);

                // The layout keeps the filter; the program restores it switched off.
                table.EditingControl.Text = "C";
                view.SaveLayout();
                view.RestoreLayout(false, false);
                // After the restore all three rows are back because the filter is switched off,
                // while its criteria are kept.
                Assert.Equal((3, false), (view.DataRowCount, view.ActiveFilterEnabled));
                Assert.NotNull(view.ActiveFilterCriteria);
            }
        });
    }
}
