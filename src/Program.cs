using System;
using System.Globalization;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

using DevExpress.Skins;
using DevExpress.Utils.Drawing.Helpers;

using TELRAVIK.Bib.Common;
using TELRAVIK.Bib.MainUI;

namespace TELRAVIK.Bib
{
    static class Program
    {
        // Localizer for user interface strings.
        static readonly StringLocalizer bibStringLocalizer =
            new StringLocalizer("TELRAVIK.Bib.ResourceStrings.ResourceStrings", Assembly.GetExecutingAssembly());
        // Localizer for user interface images.
        static readonly ImageLocalizer bibImageLocalizer =
            new ImageLocalizer("TELRAVIK.Bib.ResourceImages.ResourceImages", Assembly.GetExecutingAssembly());
        /// <summary>
        /// Captured once when the class is first touched, so a later change to the thread culture
        /// is not seen through Locale.
        /// </summary>
        static CultureInfo locale = Thread.CurrentThread.CurrentCulture;

        static FrmMain mainForm;

        /// <summary>
        /// Stays false until Main runs, so any code loaded by a designer, where Main never runs,
        /// reports design time.
        /// </summary>
        static bool applicationRunning = false;

        internal static StringLocalizer BibStringLocalizer
        {
            get
            {
                return bibStringLocalizer;
            }
        }

        internal static ImageLocalizer BibImageLocalizer
        {
            get
            {
                return bibImageLocalizer;
            }
        }

        internal static CultureInfo Locale
        {
            get
            {
                return locale;
            }
        }

        /// <summary>
        /// Is the code being executed in the main application?
        /// </summary>
        /// <returns>false when we are in the main application. The application may not ever get back into designtime after leaving designtime and before the app exits.</returns>
        /// <seealso cref="Common.Style.StyleController.IsDesignTime"/>
        internal static bool IsDesignTime
        {
            get
            {
                return !applicationRunning;
            }
        }

        [STAThread]
        public static int Main()
        {
            // Set before anything else so that every form and control built below already sees
            // IsDesignTime as false.
            applicationRunning = true;

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            ControlUtils.PerformUIThreadInitialization();

            // Enable the DevExpress skin on XP.  Vista has enabled skin mode by default.
            if (!(NativeVista.IsCompositionEnabled()))
            {
                // We would call this on Vista too, but that causes us to use a different font
                // and our Designer_UI display is off.
                SkinManager.EnableFormSkins();
            }

            // [BRITTLE]
            Assert.AssertTrue(true != Constants.VerifyDcsDevExpressAssemblyRevisionNumbersAreSynchronizedExceptForLaps, "The DevExpress Version has changed. Verify all code marked '[BRITTLE]'.");

            // If the engine does not load, the process exits before any form is created; the exit
            // code is 0 on this path too.
            if (!Engine.LoadEngine())
            {
                return 0;
            }

            mainForm = new FrmMain();

            Application.Run(mainForm);

            // Runs only after the main form has closed and Run has returned, so the engine
            // outlives every window that uses it.
            Engine.UnloadEngine();
            return 0;
        }
    }
}
