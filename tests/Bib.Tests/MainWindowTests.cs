using System.Collections.Generic;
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
    /// <summary>The main window's views and grids, shown and driven through their own controls.</summary>
    public class MainWindowTests : BibTest
    {
        /// <summary>The controls of type <typeparamref name="TControl"/> under <paramref name="parent"/>, shown ones only.</summary>
        private static IEnumerable<TControl> Shown<TControl>(Control parent) where TControl : Control =>
            parent.Controls.Cast<Control>().Where(c => c.Visible).SelectMany(c => (c is TControl t ? new[] { t } : new TControl[0]).Concat(Shown<TControl>(c)));

        private static string[] InstallerNames(BibGridView view) =>
            Enumerable.Range(0, view.DataRowCount).Select(h => ((SourceInstaller)view.GetRow(h)).InstallerDisplayName.Text).ToArray();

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
                var table = (DataGridView)grid.Controls[0];
                Assert.Equal("Search", table[0, 0].FormattedValue);

                table.CurrentCell = table[0, 0];
                table.BeginEdit(true);
                table.EditingControl.Text = "b";
                Assert.Equal(new[] { "Bcdefghijk" }, InstallerNames(view));
                Assert.Equal("Bcdefghijk", table[0, 1].FormattedValue);
                table.EditingControl.Text = string.Empty;
                Assert.Equal(new[] { "Ab", "Bcdefghijk", "Cdefghijklmnopq" }, InstallerNames(view));
                Assert.Null(view.ActiveFilterCriteria);

                // The layout keeps the filter; the program restores it switched off.
                table.EditingControl.Text = "C";
                view.SaveLayout();
                view.RestoreLayout(false, false);
                Assert.Equal((3, false), (view.DataRowCount, view.ActiveFilterEnabled));
                Assert.NotNull(view.ActiveFilterCriteria);
            }
        });
    }
}
