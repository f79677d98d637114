/*
 * A picture editor registered under its own editor name with a repository item that turns off
 * focus and the context menu by default. Both static constructors call the same registration, so
 * the editor is known to the editor registry whichever of the two types is touched first.
 * Properties exposes the base repository item as the Bib subtype.
 */
using System.ComponentModel;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;

namespace TELRAVIK.Bib.Controls
{
    public class BibPictureEdit : PictureEdit
    {
        static BibPictureEdit()
        {
            // Registration must run before an instance is created so the editor name below can be
            // resolved.
            BibRepositoryItemPictureEdit.RegisterBibRepositoryItemPictureEdit();
        }

        public BibPictureEdit() { }

        /// <summary>
        /// This name is the key used in the registration, so the two must stay equal.
        /// </summary>
        public override string EditorTypeName { get { return typeof(BibPictureEdit).Name; } }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new BibRepositoryItemPictureEdit Properties
        {
            // The as-cast gives null if the base holds a repository item of another type.
            get { return base.Properties as BibRepositoryItemPictureEdit; }
        }

        [UserRepositoryItem("RegisterBibRepositoryItemPictureEdit")]
        public class BibRepositoryItemPictureEdit : RepositoryItemPictureEdit
        {
            private const bool DefaultAllowFocused = false;
            private const bool DefaultShowMenu = false;

            /// <summary>
            /// Runs when only the repository item is used, without a BibPictureEdit being
            /// constructed.
            /// </summary>
            static BibRepositoryItemPictureEdit()
            {
                RegisterBibRepositoryItemPictureEdit();
            }

            public BibRepositoryItemPictureEdit()
            {
                // These go through the hiding properties, which match their DefaultValue
                // attributes, so the designer omits the unchanged values.
                AllowFocused = DefaultAllowFocused;
                ShowMenu = DefaultShowMenu;
            }

            public override string EditorTypeName { get { return typeof(BibPictureEdit).Name; } }

            #region Properties
            [DefaultValue(DefaultAllowFocused)]
            public new bool AllowFocused
            {
                get { return base.AllowFocused; }
                set { base.AllowFocused = value; }
            }
            
            [DefaultValue(DefaultShowMenu)]
            public new bool ShowMenu
            {
                get { return base.ShowMenu; }
                set { base.ShowMenu = value; }
            }
            #endregion

            /// <summary>
            /// Maps the editor name to the editor class, its repository item, the stock picture
            /// view info and a new picture painter. Drawing is therefore the same as a standard
            /// picture editor.
            /// </summary>
            public static void RegisterBibRepositoryItemPictureEdit()
            {
                EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo(typeof(BibPictureEdit).Name,
                    typeof(BibPictureEdit), typeof(BibRepositoryItemPictureEdit), typeof(PictureEditViewInfo),
                    new PictureEditPainter(), true));
            }
        }
    }
}
