/*
 * Checks that each of the program's forms, once shown, has text on every localizable control, grid
 * column, navigation group and item, bar item and its own title. It also checks that no resource
 * key was reported missing while the forms were shown. Untexted walks the control tree
 * recursively, but reads grids and navigation bars through their columns, groups and items instead
 * of their child controls. It does not go below a control whose type carries
 * DoNotLocalizeChildren.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraBars;
using TELRAVIK.Bib.Common;
using TELRAVIK.Bib.Controls;
using TELRAVIK.Bib.MainUI;
using Xunit;
using Assert = Xunit.Assert;

namespace TELRAVIK.Bib.Tests
{
    /// <summary>The program's forms get all their texts from the string resources.</summary>
    public class LocalizationTests : BibTest
    {
        /// <summary>True for a text left empty that its resource key does not mean to be empty.</summary>
        private static bool Blank(string text, string key) => string.IsNullOrEmpty(text) && key != "Global.EmptyString";

        /// <summary>Names the localizable parts under <paramref name="parent"/> left without text, walking them as the localizer does.</summary>
        private static IEnumerable<string> Untexted(Control parent) => parent.Controls.Cast<Control>().SelectMany(c =>
            (c is ILocalizableControl l && Blank(c.Text, l.ResourceLookupForText) ? new[] { c.Name } : new string[0]).Concat(
                c is BibGridControl grid ? grid.ViewCollection.Cast<BibGridView>().SelectMany(v => v.Columns.Cast<BibGridColumn>())
                    .Where(k => Blank(k.Caption, k.ResourceLookupForCaption)).Select(k => k.Name)
                : c is BibNavBarControl nav ? nav.Groups.Cast<BibNavBarGroup>().Where(g => Blank(g.Caption, g.ResourceLookupForCaption)).Select(g => g.Name)
                    .Concat(nav.Items.Cast<BibNavBarItem>().Where(i => Blank(i.Caption, i.ResourceLookupForCaption)).Select(i => i.Name))
                : c.GetType().IsDefined(typeof(StringLocalizer.DoNotLocalizeChildrenAttribute), false) ? new string[0]
                : Untexted(c)));

        /// <summary>Creates a dialog that the program creates only inside its modal Show method.</summary>
        private static BibForm Private<TForm>(params object[] args) =>
            (BibForm)Activator.CreateInstance(typeof(TForm), BindingFlags.NonPublic | BindingFlags.Instance, null, args, null);

        [Fact]
        public void EveryFormShowsTextOnAllItsLocalizableControls() => Start(() =>
        {
            // Assert logs each resource key it could not find to this file.
            string errorsLog = Path.Combine(Application.CommonAppDataPath, "errors.log");
            // An absent log counts as no lines; logLength records how many lines already exist, so
            // only lines written during this test are checked at the end.
            Func<string[]> logLines = () => File.Exists(errorsLog) ? File.ReadAllLines(errorsLog) : new string[0];
            int logLength = logLines().Length;
            // One specification is shared by the forms whose constructors take one.
            var spec = new BatchInstallerSpecification { Name = "Suite" };
            var problems = new List<string>();
            // Dialogs without a public constructor are made through Private with their constructor
            // arguments; if no constructor matches those arguments, creating the dialog throws and
            // the test fails.
            foreach (Func<BibForm> create in new Func<BibForm>[]
            {
                () => new FrmMain(), () => new FrmPreferences(), () => new FrmAdvancedPreferences(), () => new FrmEditBatchInstallerSpecification(),
                () => new FrmEditBatchInstallerSpecification(spec), () => new FrmAddSourceInstallerConnections(spec, "Suite"), () => new FrmAbout(), () => new FrmPatents(),
                () => new FrmBuildBatchInstallerError("Suite", P("build.log")), () => new FrmBuildBatchInstallerSuccess(T),
                () => Private<FrmPrompt>("Title", "Text", "Note", T, false), () => Private<FrmSelectFromSuite>(new NISuiteXmlDistributionInfo[0], "Title", "Explanation", null),
            })
            {
                using (BibForm form = create())
                {
                    form.Show();
                    // Pending messages are processed after Show, before any text is read.
                    Application.DoEvents();
                    // A form without a BarManager contributes no bar items.
                    IEnumerable<BarItem> barItems = form.BarManager == null ? new BarItem[0] : form.BarManager.Items.Cast<BarItem>();
                    // Bar items are cast to ILocalizableControl to read their resource key. A
                    // blank form title counts as (title), and each problem is prefixed with the
                    // form's type name, such as FrmAbout.(title).
                    problems.AddRange(Untexted(form).Concat(barItems.Where(i => Blank(i.Caption, ((ILocalizableControl)i).ResourceLookupForText)).Select(i => i.Name))
                        .Concat(Blank(form.Text, form.ResourceLookupForText) ? new[] { "(title)" } : new string[0]).Select(p => form.GetType().Name + "." + p));
                    form.Close();
                }
            }

            // Any entry names the form and the part that was left blank.
            Assert.Empty(problems);
            Assert.DoesNotContain(logLines().Skip(logLength), line => line.Contains("Not Found In Resource File"));
        });
    }
}
