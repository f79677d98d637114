/*
 * Opens the help file in Windows Forms Help, either at its start page or at a page chosen from a
 * HelpTopic value. The help file's name is looked up as a localized string on every call. Topic
 * values are mapped to page names inside the help file.
 */
using System;
using System.Windows.Forms;

namespace TELRAVIK.Bib.Common
{
    public static class BibHelp
    {
        /// <summary>
        /// Help.ShowHelp needs a parent Control, so each thread lazily creates its own hidden one
        /// and reuses it on later calls.
        /// </summary>
        [ThreadStatic]
        private static Control dummyControl;

        private static Control DummyControl
        {
            get { return dummyControl ?? (dummyControl = new Control()); }
        }

        private static string HelpFileName
        {
            get { return Program.BibStringLocalizer.GetString("Global.HelpFilename"); }
        }

        public static void ShowHelp()
        {
            Help.ShowHelp(DummyControl, HelpFileName);
        }

        public static void ShowHelp(HelpTopic? helpTopic)
        {
            // A null topic opens the help file without choosing a page, as the parameterless
            // overload does.
            if (helpTopic != null)
            {
                Help.ShowHelp(DummyControl, HelpFileName, GetHelpTopicIdentifier((HelpTopic)helpTopic));
            }
            else
            {
                Help.ShowHelp(DummyControl, HelpFileName);
            }
        }

        private static string GetHelpTopicIdentifier(HelpTopic helpTopic)
        {
            switch (helpTopic)
            {
                // AdvancedPreferences is the only topic mapped to a page; every other value
                // asserts and yields an empty identifier.
                case HelpTopic.AdvancedPreferences:
                    return "bib_config.html";
                case HelpTopic.WhatDoYouWantToDo:
                default:
                    Assert.AssertMessage("Unknown HelpTopic [{0}]", helpTopic);
                    return string.Empty;
            }
        }

        public enum HelpTopic
        {
            WhatDoYouWantToDo,
            AdvancedPreferences
        }
    }
}
