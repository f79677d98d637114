/*
 * Helpers for WinForms controls: a depth-first walk that runs an action on every descendant of a
 * given type, a lookup of the name of the nearest enclosing UserControl or form, and a setup of
 * culture, DevExpress localizers, skin and tooltip controller. The walk and the lookup are
 * extension methods on Control. A thread-static flag lets the setup run once per thread, so later
 * calls on the same thread do nothing.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars.Ribbon.Helpers;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Localization;
using DevExpress.XtraGrid.Views.Grid;
using TELRAVIK.Bib.Controls;

namespace TELRAVIK.Bib.Common
{
    public static class ControlUtils
    {
        /// <summary>
        /// Thread-static, so each thread starts with false and runs the setup once on its own.
        /// </summary>
        [ThreadStatic]
        static bool threadInitialized;

        /// <summary>
        /// Recursively crawls through a controls children and invokes an action for controls of that type
        /// </summary>
        /// <typeparam name="T">The type to cast children to for running the action</typeparam>
        /// <param name="self"></param>
        /// <param name="action">Action to perform on the children.</param>
        public static void PerformActionOnChildren<T>(this Control self, Action<T> action)
            where T : Control
        {
            // The control itself is never passed to the action, only its descendants, and children
            // of a matched control are still visited.
            PerformActionOnChildrenRecursive(self, action);
        }

        public static string GetResourceOwnerLookup(this Control control)
        {
            // A minimized ribbon popup is a form of its own, so the lookup restarts from the
            // ribbon that owns the popup.
            if (control.FindForm() is MinimizedRibbonPopupForm)
            {
                control = ((RibbonBasePopupForm)control.FindForm()).Control.Manager.Ribbon;
            }

            // The walk starts at the parent, so a UserControl passed in returns its container's
            // name, not its own; with no UserControl above, the form name is used, and with no
            // form the result is null.
            for (Control parent = control.Parent; parent != null; parent = parent.Parent)
            {
                if (parent is UserControl)
                {
                    return parent.Name;
                }
            }

            if (control.FindForm() != null)
            {
                return control.FindForm().Name;
            }

            // No resource owner found
            return null;
        }

        public static void PerformUIThreadInitialization()
        {
            if (!threadInitialized)
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = Program.Locale;
                System.Threading.Thread.CurrentThread.CurrentUICulture = Program.Locale;

                // localize DevExpress Editors
                Localizer.Active = new BibEditorsLocalizer(Program.BibStringLocalizer);

                // localize DevExpress Grid
                GridLocalizer.Active = new BibGridLocalizer(Program.BibStringLocalizer);

                // set DevExpress look and feel skin
                BibLookAndFeel.SetDefaultLookAndFeel();

                BibToolTipController.SetDefaultToolTipController();
                threadInitialized = true;
            }
        }

        static void PerformActionOnChildrenRecursive<T>(Control parentControl, Action<T> action)
           where T : Control
        {
            foreach (Control currentChild in parentControl.Controls)
            {
                if (currentChild is T)
                {
                   action.Invoke(currentChild as T);
                }

                if (currentChild.HasChildren)
                {
                    PerformActionOnChildrenRecursive(currentChild, action);
                }
            }
        }
    }
}
