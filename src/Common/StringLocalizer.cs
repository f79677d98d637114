using System;
using System.Globalization;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraNavBar;
using TELRAVIK.Bib.Controls;
using System.Diagnostics.CodeAnalysis;

namespace TELRAVIK.Bib.Common
{
    // Class exists so forms can be localized without designer support
    // Class requires forms to properly implement ILocalizableControl
    public class StringLocalizer
    {
        // Specifically meant to be set 
        // on a control's ResourceOwnerLookup property for designer support.
        public const string DesignTimeDefault = "[Default]";

        #region Static GetLookupString methods

        /// <summary>
        /// Builds the resource key for a control: a stored key wins, otherwise it is "&lt;owner
        /// lookup&gt;.&lt;control name&gt;" taken from the control itself. A null control leaves
        /// both parts null, so the result is null at runtime.
        /// </summary>
        public static string GetLookupString(string storedLookupString, Control control, LookupStringType type = LookupStringType.Primary)
        {
            string resourceOwnerLookup = null;
            string controlName = null;
            if (control != null)
            {
                resourceOwnerLookup = control.GetResourceOwnerLookup();
                controlName = control.Name;
            }

            return GetLookupStringInternal(storedLookupString, resourceOwnerLookup, controlName, type);
        }

        /// <summary>
        /// Nav elements have no resource owner of their own, so the owning NavBar supplies it.
        /// Without a NavBar no key can be derived.
        /// </summary>
        public static string GetLookupString(string storedLookupString, NavElement navElement, LookupStringType type = LookupStringType.Primary)
        {
            string resourceOwnerLookup = null;
            string controlName = null;
            if (navElement != null && navElement.NavBar != null)
            {
                resourceOwnerLookup = navElement.NavBar.GetResourceOwnerLookup();
                controlName = navElement.Name;
            }

            return GetLookupStringInternal(storedLookupString, resourceOwnerLookup, controlName, type);
        }

        /// <summary>
        /// Bar items take their owner lookup from the form of their BarManager. A missing manager
        /// or form yields a null key at runtime.
        /// </summary>
        public static string GetLookupString(string storedLookupString, BarItem barItem, LookupStringType type = LookupStringType.Primary)
        {
            string resourceOwnerLookup = null;
            string controlName = null;
            if (barItem != null && barItem.Manager != null && barItem.Manager.Form != null)
            {
                resourceOwnerLookup = barItem.Manager.Form.GetResourceOwnerLookup();
                controlName = barItem.Name;
            }

            return GetLookupStringInternal(storedLookupString, resourceOwnerLookup, controlName, type);
        }

        /// <summary>
        /// Columns from the shared repository use the repository identifier as owner, so one
        /// resource entry serves every grid that reuses them.
        /// </summary>
        public static string GetLookupString(string storedLookupString, BibGridColumn gridColumn, LookupStringType type = LookupStringType.Primary)
        {
            string resourceOwnerLookup = null;
            string columnName = null;

            if (gridColumn != null && gridColumn.View != null && gridColumn.View.GridControl != null)
            {
                // A repository column ignores which grid hosts it; the key depends only on the
                // column name.
                resourceOwnerLookup = gridColumn.FromRepository ? Repository.RepositoryIdentifier : gridColumn.View.GridControl.GetResourceOwnerLookup();
                columnName = gridColumn.Name;
            }

            return GetLookupStringInternal(storedLookupString, resourceOwnerLookup, columnName, type);
        }

        #endregion

        #region Internal members
        
        /// <summary>
        /// Rules: a stored key other than DesignTimeDefault always wins. At design time the result
        /// is always DesignTimeDefault. At runtime it is null when either name part is null.
        /// </summary>
        private static string GetLookupStringInternal(string storedLookupString, string formName, string controlName, LookupStringType type)
        {
            // Use lookup string that was stored in control if it is not an empty string or null
            if (!string.IsNullOrEmpty(storedLookupString) && storedLookupString != DesignTimeDefault) return storedLookupString;

            // If a stored lookup string cannot be found, base the lookup string on the form
            // owning the control as well as the control name.

            // Do not ever use this mechanism at design time; 
            // this mechanism is only for runtime, so we will return the special design-time DesignTimeDefault resource string
            string lookupString = null;
            if (Program.IsDesignTime)
            {
                lookupString = DesignTimeDefault;
            }
            else if (formName != null && controlName != null)
            {
                // Invariant formatting keeps keys independent of the user's culture. For example,
                // form "MainForm" and control "btnAdd" with type HoverHelp give
                // "MainForm.btnAdd.HoverHelp".
                lookupString = StringUtils.FormatInternal("{0}.{1}", formName, controlName);
                
                // Primary adds no suffix, so its key is just "<owner>.<name>".
                switch (type)
                {
                    case LookupStringType.HoverHelp:
                        lookupString += ".HoverHelp";
                        break;
                    case LookupStringType.DescriptionText:
                        lookupString += ".DescriptionText";
                        break;
                    case LookupStringType.Multiple:
                        lookupString += ".Multiple";
                        break;
                    case LookupStringType.SortByTotal:
                        lookupString += ".SortByTotal";
                        break;
                }
            }

            return lookupString;
        }

        #endregion

        #region Control Localization

        /// <summary>
        /// Every lookup goes through BibResourceManager, so a missing key raises an assertion
        /// instead of failing silently.
        /// </summary>
        private readonly BibResourceManager resourceStrings;

        /// <summary>
        /// Initializes a new instance of the StringLocalizer class.
        /// </summary>
        /// <param name="baseName">A root name that is used to construct resource file names.</param>
        /// <param name="assembly">The main assembly for the resources.</param>
        public StringLocalizer(string baseName, Assembly assembly)
        {
            resourceStrings = new BibResourceManager(baseName, assembly);
        }

        /// <summary>
        /// Apply localized strings to some form.
        /// </summary>
        public void LocalizeForm(BibForm form)
        {
            // Apply localized strings to the form itself.
            // Form's title-bar text is held in its .Text property, which will get
            // persisted perfectly well so long as the .Text property is included
            // in localized retreats into and out of the designer
            form.Text = resourceStrings.GetString(form.ResourceLookupForText);

            // Apply resources to the form's bar items, if it has a bar-manager
            if (form.BarManager != null)
            {
                // Apply localized strings
                foreach (BarItem barItem in form.BarManager.Items)
                {
                    ILocalizableControl control = barItem as ILocalizableControl;
                    if (control != null)
                    {
                        // Bar items are not in the form's Controls collection, so they have to be
                        // localized through the BarManager before the child walk.
                        barItem.Caption = resourceStrings.GetString(control.ResourceLookupForText);
                    }
                    else
                    {
                        Assert.AssertMessage("The bar item {0} which is of type {1} is not localizable.", barItem.Name, barItem.GetType());
                    }
                }
            }

            // Children are localized after the form and its bar items; LocalizeChildren only walks
            // the Controls tree.
            LocalizeChildren(form);
        }

        /// <summary>
        /// Apply localized strings to a parent form's children, any children of those children, and so on.
        /// </summary>
        public void LocalizeChildren(Control parentControl)
        {
            // Recursive walk; each control's text is replaced with its resource string, which may
            // be null if the key is missing.
            foreach (Control control in parentControl.Controls)
            {
                ILocalizableControl localizableControl = control as ILocalizableControl;
                if (localizableControl != null)
                {
                    control.Text = resourceStrings.GetString(localizableControl.ResourceLookupForText);
                }

                // Grids and nav bars keep their captions in columns, groups and items, which are
                // not controls, so they are handled separately.
                BibGridControl gridControl = control as BibGridControl;
                if (gridControl != null)
                {
                    LocalizeGridControl(gridControl);
                }
                else
                {
                    BibNavBarControl navBar = control as BibNavBarControl;
                    if (navBar != null)
                    {
                        LocalizeNavBarControl(navBar);
                    }
                }

                // A class marked with DoNotLocalizeChildren stops the recursion. Its children keep
                // whatever text it sets itself.
                if (control.HasChildren && control.GetType().GetCustomAttributes(typeof(DoNotLocalizeChildrenAttribute), false).Length == 0)
                {
                    LocalizeChildren(control);
                }
            }
        }

        public string GetString(string lookup)
        {
            return resourceStrings.GetString(lookup);
        }

        public string GetStringForCulture(string lookup, CultureInfo culture)
        {
            return resourceStrings.GetString(lookup, culture);
        }

        /// <summary>
        /// Returns null instead of formatting when the key is missing. Arguments are formatted with
        /// the user's culture.
        /// </summary>
        public string GetFormattedString(string lookup, params object[] args)
        {
            string formatString = GetString(lookup);
            return formatString != null ? StringUtils.FormatUserInterface(formatString, args) : null;
        }


        private void LocalizeGridControl(BibGridControl gridControl)
        {
            foreach (BaseView view in gridControl.ViewCollection)
            {
                // This cast assumes every view in a BibGridControl is a BibGridView and every
                // column a BibGridColumn; any other type throws.
                foreach (BibGridColumn column in ((BibGridView)view).Columns)
                {
                    column.Caption = resourceStrings.GetString(column.ResourceLookupForCaption);
                }
            }
        }

        // BibNavBarControl Support
        //   Because control collections do not contain header items and group items, these entities must be handled
        //   special, as is done in this method.
        private void LocalizeNavBarControl(BibNavBarControl navBar)
        {
            foreach (BibNavBarGroup group in navBar.Groups)
            {
                group.Caption = resourceStrings.GetString(group.ResourceLookupForCaption);
            }

            foreach (BibNavBarItem item in navBar.Items)
            {
                item.Caption = resourceStrings.GetString(item.ResourceLookupForCaption);
            }
        }
        
        /// <summary>
        /// The only change from ResourceManager is an assertion when a key is missing; the null is
        /// still returned to the caller.
        /// </summary>
        private class BibResourceManager : ResourceManager
        {
            public BibResourceManager(string baseName, Assembly assembly)
                : base(baseName, assembly)
            {
            }

            public override string GetString(string name)
            {
                string lookupString = base.GetString(name);
                Assert.AssertNotNull(lookupString, "Not Found In Resource File: " + name);
                
                return lookupString;
            }
        }
        #endregion

        #region Private attributes
            
        /// <summary>
        /// Put this on a container class whose children must not be overwritten by
        /// LocalizeChildren.
        /// </summary>
        [AttributeUsage(AttributeTargets.Class)]
        public sealed class DoNotLocalizeChildrenAttribute : Attribute
        {
        }
        #endregion

        public enum LookupStringType
        {
            Primary,
            HoverHelp,
            DescriptionText,
            Multiple,
            SortByTotal,
        }
    }
}
