using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using TELRAVIK.Bib.Common;
using TELRAVIK.Bib.Controls;
using Xunit;
using Xunit.Sdk;

// The Engine is static and keeps its data in one machine-wide folder, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TELRAVIK.Bib.Tests
{
    /// <summary>
    /// Base of every test: an empty BIB data folder, default settings, a temp folder <see cref="T"/>
    /// deleted afterwards, the suite builder where the program looks for it, and program starts in
    /// fresh AppDomains.
    /// </summary>
    public abstract class BibTest : IDisposable
    {
        protected static readonly string DataDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "National Instruments", "BIB");

        // The program runs (and reads the version of) MetaSuiteBuilder.exe in its startup folder,
        // which under the test runner is the runner's folder.
        private readonly string builder = Path.Combine(Application.StartupPath, "MetaSuiteBuilder.exe");
        private readonly bool builderPlaced;

        protected BibTest()
        {
            if (Directory.Exists(DataDir))
                Directory.Delete(DataDir, true);
            AppDomain.CurrentDomain.SetData("temp", Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "BibTest-" + Guid.NewGuid().ToString("N"))).FullName);
            AppDomain.CurrentDomain.SetData("fresh", true);
            if (!File.Exists(this.builder))
            {
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MetaSuiteBuilder.exe"), this.builder);
                this.builderPlaced = true;
            }
        }

        public void Dispose()
        {
            Directory.Delete(T, true);
            if (this.builderPlaced)
                File.Delete(this.builder);
        }

        /// <summary>The test's temp folder, also inside a program start.</summary>
        protected static string T => (string)AppDomain.CurrentDomain.GetData("temp");

        /// <summary>The UI synchronization context of the program start.</summary>
        protected static SynchronizationContext Ui => SynchronizationContext.Current;

        protected static SourceInstallerCollection Library => Engine.SourceInstallerLibraryCollection;

        protected static BatchInstallerSpecificationCollection Specs => Engine.BatchInstallerSpecificationCollection;

        protected static string P(string relativePath) => Path.Combine(T, relativePath);

        /// <summary>Adds a source installer to the library as the program's views do.</summary>
        protected static Engine.AddResultInfo Add(string dir, SourceInstaller.InstallerSource source) => Engine.AddSourceInstallerToLibrary(dir, source, Ui);

        /// <summary>
        /// Runs <paramref name="body"/> (a lambda capturing nothing) as one start of the program, as
        /// Main does it, in a fresh AppDomain so the Engine's static state is new. A failure inside
        /// fails the test with its text.
        /// </summary>
        protected static void Start(CrossAppDomainDelegate body)
        {
            AppDomain domain = AppDomain.CreateDomain("BIB start", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                domain.SetData("temp", T);
                domain.SetData("fresh", AppDomain.CurrentDomain.GetData("fresh"));
                AppDomain.CurrentDomain.SetData("fresh", null);
                domain.SetData("body", body);
                domain.DoCallBack(RunStart);
                if (domain.GetData("failure") != null)
                    throw new XunitException((string)domain.GetData("failure"));
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        private static void RunStart()
        {
            try
            {
                typeof(Program).GetField("applicationRunning", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, true);
                SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
                // A test's first start has the default settings (window bounds, grid layouts).
                if (AppDomain.CurrentDomain.GetData("fresh") != null)
                    Properties.Settings.Default.Reset();
                Xunit.Assert.True(Engine.LoadEngine());
                try
                {
                    ((CrossAppDomainDelegate)AppDomain.CurrentDomain.GetData("body"))();
                }
                finally
                {
                    // UnloadEngine only releases the named mutex; the next start in this process needs it closed.
                    Engine.UnloadEngine();
                    ((IDisposable)typeof(Engine).GetField("bibMutex", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Dispose();
                }
            }
            catch (Exception e)
            {
                AppDomain.CurrentDomain.SetData("failure", e.ToString());
            }
        }

        /// <summary>
        /// Runs <paramref name="show"/>, which shows a modal dialog, and each step in turn when the
        /// program waits for the user, on the form then on top (a step may open or close dialogs);
        /// the wait dialog of a running task closes by itself. A dialog still waiting when the
        /// steps are done is closed, and fails the test.
        /// </summary>
        protected static void Drive(Action show, params Action<Form>[] steps)
        {
            int next = 0;
            string leftOpen = null;
            EventHandler idle = (sender, e) =>
            {
                Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.Modal && !(f is WaitDialogDesigner));
                if (top == null || top.DialogResult != DialogResult.None)
                    return;
                if (next < steps.Length)
                    steps[next++](top);
                else
                {
                    leftOpen = top.GetType().Name;
                    top.Close();
                }
            };
            Application.Idle += idle;
            try
            {
                show();
            }
            finally
            {
                Application.Idle -= idle;
            }

            Xunit.Assert.Equal((steps.Length, null), (next, leftOpen));
        }

        /// <summary>Calls a control's protected event method, such as OnMouseClick, as the window system would.</summary>
        protected static void Raise(Control control, string onEvent, EventArgs e) =>
            control.GetType().GetMethod(onEvent, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { e.GetType() }, null).Invoke(control, new object[] { e });

        protected static MouseEventArgs Left(Point p) => new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0);

        /// <summary>Clicks the cell in <paramref name="column"/> of the grid row showing <paramref name="text"/>.</summary>
        protected static void Click(DataGridView table, string text, int column)
        {
            int row = table.Rows.Cast<DataGridViewRow>().Single(r => r.Cells.Cast<DataGridViewCell>().Any(c => Equals(c.FormattedValue, text))).Index;
            Rectangle cell = table.GetCellDisplayRectangle(column, row, false);
            Raise(table, "OnMouseDown", Left(cell.Location + new Size(cell.Width / 2, cell.Height / 2)));
            Raise(table, "OnMouseUp", Left(cell.Location + new Size(cell.Width / 2, cell.Height / 2)));
        }

        /// <summary>The controls of type <typeparamref name="TControl"/> under <paramref name="parent"/>, shown ones only.</summary>
        protected static IEnumerable<TControl> Shown<TControl>(Control parent) where TControl : Control =>
            parent.Controls.Cast<Control>().Where(c => c.Visible).SelectMany(c => (c is TControl t ? new[] { t } : new TControl[0]).Concat(Shown<TControl>(c)));

        /// <summary>The table on screen of the one grid shown under <paramref name="parent"/>.</summary>
        protected static DataGridView Table(Control parent) => Shown<BibGridControl>(parent).Single().Controls.OfType<DataGridView>().Single();

        /// <summary>The control named <paramref name="name"/> on <paramref name="form"/>.</summary>
        protected static TControl Named<TControl>(Form form, string name) where TControl : Control => (TControl)form.Controls.Find(name, true).Single();

        /// <summary>
        /// Writes a distribution volume in T/<paramref name="folder"/>: nidist.id (no volume count
        /// when <paramref name="total"/> is null), UpdateInfo.xml (no name when <paramref name="name"/>
        /// is null), setup.exe and bin/payload.dat holding pkg and volume. Returns its full path.
        /// </summary>
        protected static string Dist(string folder, string pkg, int volume = 1, string total = "1", string name = "Alpha", string updateInfoExtra = "", string languages = "1033,1031")
        {
            string dir = P(folder);
            Directory.CreateDirectory(Path.Combine(dir, "bin"));
            File.WriteAllText(Path.Combine(dir, "nidist.id"), "[Distribution]\r\nDistributionPackageGuid=" + pkg + "\r\nVolumeNumber=" + volume + "\r\n"
                + (total == null ? string.Empty : "TotalNumberOfVolumesInDistribution=" + total + "\r\n") + "DistributionLanguages=" + languages + "\r\n");
            File.WriteAllText(Path.Combine(dir, "UpdateInfo.xml"), "<UpdateInfo>" + (name == null ? string.Empty : "<name language=\"1033\">" + name + "</name>")
                + "<size>100</size><longestPath>50</longestPath>" + updateInfoExtra + "</UpdateInfo>");
            File.WriteAllText(Path.Combine(dir, "setup.exe"), string.Empty);
            File.WriteAllText(Path.Combine(dir, "bin", "payload.dat"), pkg + volume);
            return dir;
        }

        /// <summary>One distribution entry of a nisuite.xml; <paramref name="roots"/> are its volumes' folders, space separated.</summary>
        protected static string Entry(string pkg, string name, string roots, string attributes = "") =>
            "<distribution id=\"" + pkg + "\" packageGuid=\"" + pkg + "\" suiteVolume=\"1\" " + attributes + ">"
            + string.Concat(roots.Split(' ').Select((root, i) => "<inputRoot distVolume=\"" + (i + 1) + "\">" + root + "</inputRoot>"))
            + "<name language=\"1033\">" + name + "</name></distribution>";

        /// <summary>Writes T/<paramref name="folder"/>/nisuite.xml with the entries; returns the suite folder.</summary>
        protected static string Suite(string folder, string rootAttributes, params string[] entries)
        {
            string dir = Directory.CreateDirectory(P(folder)).FullName;
            File.WriteAllText(Path.Combine(dir, "nisuite.xml"), "<nisuite " + rootAttributes + ">" + string.Concat(entries)
                + "<volumeInfo currentIndex=\"1\"><volume id=\"{AAAA0000-0000-0000-0000-000000000001}\" index=\"1\"/></volumeInfo></nisuite>");
            return dir;
        }

        /// <summary>A path with single '/' separators and none at the end, for comparing paths.</summary>
        protected static string N(string path) => Regex.Replace(path.Replace('\\', '/'), "/+", "/").TrimEnd('/');

        protected static string DataFile(string name) => File.ReadAllText(Path.Combine(DataDir, name));
    }
}
