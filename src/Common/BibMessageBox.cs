/*
 * Shows a modal message box that can remember the user's answer in application settings. When a
 * setting name is given and that setting holds a stored DialogResult, the stored answer is
 * returned without showing anything. When the user ticks the do-not-show-again option, the chosen
 * result is saved under that setting name for later calls.
 */
using System.Windows.Forms;
namespace TELRAVIK.Bib.Common
{
    public static class BibMessageBox
    {
        public enum Buttons
        {
            Ok,
            OkCancel,
            YesNo,
            YesNoCancel,
        }

        public enum Icon
        {
            Error,
            Warning,
            Information,
            Question
        }

        public enum DefaultButton
        {
            Yes,
            No,
            Ok,
            Cancel
        }

        public static DialogResult Show(Form owner, string text, string caption, Buttons buttons, Icon icon, DefaultButton defaultButton = DefaultButton.Ok, string doNotShowAgainSettingName = null, bool allowHtmlString = true)
        {
            if (!string.IsNullOrEmpty(doNotShowAgainSettingName))
            {
                DialogResult doNotShowAgainSetting = (DialogResult)TELRAVIK.Bib.Properties.Settings.Default[doNotShowAgainSettingName];
                // DialogResult.None in the setting means no answer has been remembered yet, so the
                // dialog must still be shown.
                if (doNotShowAgainSetting != DialogResult.None)
                {
                    return doNotShowAgainSetting;
                }
            }

            BibMessageBoxDesigner messageBox = new BibMessageBoxDesigner(owner, text, caption, buttons, icon, defaultButton, doNotShowAgainSettingName, allowHtmlString);
            DialogResult result = messageBox.ShowDialog();
            // DoNotShowAgain is read before Dispose, since the form's state is not used after it
            // is disposed.
            bool doNotShowAgain = messageBox.DoNotShowAgain;
            messageBox.Dispose();

            if (!string.IsNullOrEmpty(doNotShowAgainSettingName))
            {
                if (doNotShowAgain)
                {
                    // Storing the answer (for example DialogResult.Yes) makes every later call
                    // with the same setting name return Yes straight away, until the setting is
                    // set back to None.
                    TELRAVIK.Bib.Properties.Settings.Default[doNotShowAgainSettingName] = result;
                    TELRAVIK.Bib.Properties.Settings.Default.Save();
                }
            }

            return result;
        }
    }
}
