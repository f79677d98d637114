/*
 * Keeps one look-and-feel per thread that uses the VlmSkin skin. It is built lazily on first
 * access, right after the assembly holding that skin is registered. SetDefaultLookAndFeel copies
 * its settings onto the application-wide default.
 */
using System;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.UserSkins;

namespace TELRAVIK.Bib.Controls
{
    public static class BibLookAndFeel
    {
        /// <summary>
        /// ThreadStatic gives each thread its own instance, so the skin assembly is registered
        /// again on each thread's first access.
        /// </summary>
        [ThreadStatic]
        private static UserLookAndFeel lookAndFeelInternal;

        private static UserLookAndFeel LookAndFeel
        {
            get 
            {
                if (lookAndFeelInternal == null)
                {
                    SkinManager.Default.RegisterAssembly(typeof(VlmSkin).Assembly);

                    lookAndFeelInternal = new UserLookAndFeel(null);
                    lookAndFeelInternal.SkinName = "VlmSkin";
                }

                return lookAndFeelInternal;
            }
        }

        public static void SetDefaultLookAndFeel()
        {
            UserLookAndFeel.Default.Assign(LookAndFeel);
        }
    }
}
