// Part of the DevExpress stand-in: editor helper types (XtraEditors.Controls/.Drawing and placeholder namespaces).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.Controls
{
    /// <summary>
    /// This stub has only Default and NoBorder, while DevExpress defines further border styles.
    /// </summary>
    public enum BorderStyles { Default, NoBorder }

    public enum ButtonPredefines { Ellipsis, Combo, Delete }

    public class ButtonPressedEventArgs : EventArgs
    {
        public ButtonPressedEventArgs(EditorButton button)
        {
            this.Button = button;
        }

        public EditorButton Button { get; private set; }
    }

    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);

    public class CheckedListBoxItem
    {
        public object Value { get; set; }

        public string Description { get; set; }
    }

    /// <summary>A button of a ButtonEdit.</summary>
    public class EditorButton
    {
        public EditorButton() : this(ButtonPredefines.Ellipsis)
        {
        }

        public EditorButton(ButtonPredefines kind)
        {
            this.Kind = kind;
        }

        public ButtonPredefines Kind { get; private set; }

        internal string DisplayText
        {
            get { return this.Kind == ButtonPredefines.Combo ? "v" : this.Kind == ButtonPredefines.Delete ? "x" : "..."; }
        }
    }

    public class EditorButtonCollection : IEnumerable<EditorButton>
    {
        private readonly List<EditorButton> buttons = new List<EditorButton>();
        private readonly RepositoryItem owner;

        internal EditorButtonCollection(RepositoryItem owner)
        {
            this.owner = owner;
        }

        public void AddRange(EditorButton[] buttons)
        {
            this.buttons.AddRange(buttons);
            this.owner.OnChanged();
        }

        public IEnumerator<EditorButton> GetEnumerator()
        {
            return this.buttons.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
    }

    /// <summary>An entry of an ImageComboBoxEdit: Value, shown as Description.</summary>
    public class ImageComboBoxItem
    {
        public ImageComboBoxItem(object value) : this(Convert.ToString(value), value)
        {
        }

        public ImageComboBoxItem(string description, object value)
        {
            this.Description = description;
            this.Value = value;
        }

        public string Description { get; set; }

        public object Value { get; set; }

        public override string ToString()
        {
            return this.Description;
        }
    }

    public class ImageComboBoxItemCollection : IEnumerable<ImageComboBoxItem>
    {
        private readonly List<ImageComboBoxItem> items = new List<ImageComboBoxItem>();
        private readonly RepositoryItem owner;

        internal ImageComboBoxItemCollection(RepositoryItem owner)
        {
            this.owner = owner;
        }

        public int Add(ImageComboBoxItem item)
        {
            this.items.Add(item);
            this.owner.OnChanged();
            return this.items.Count - 1;
        }

        /// <summary>Adds one item per value of the enum, described by the converter.</summary>
        public void AddEnum<T>(Converter<T, string> displayTextConverter)
        {
            foreach (T value in Enum.GetValues(typeof(T)))
                this.items.Add(new ImageComboBoxItem(displayTextConverter(value), value));
            this.owner.OnChanged();
        }

        public IEnumerator<ImageComboBoxItem> GetEnumerator()
        {
            return this.items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
    }

    public enum StringId { None }

    /// <summary>Texts of the editors; Active is the one in use.</summary>
    public class Localizer
    {
        public static Localizer Active { get; set; } = new Localizer();

        public virtual string GetLocalizedString(StringId id)
        {
            // Returns the enum member's name, whereas the DevExpress localizer returns the display
            // text for the id.
            return id.ToString();
        }
    }
}

namespace DevExpress.XtraEditors.Drawing
{
    public class BaseEditPainter
    {
    }

    public class PictureEditPainter : BaseEditPainter
    {
    }

    public static class LoadingAnimator
    {
        public static Image LoadingImageBig
        {
            // Always null in this stub, while DevExpress returns an animated loading image.
            get { return null; }
        }
    }
}

namespace DevExpress.XtraEditors.Container
{
    internal class Placeholder
    {
    }
}

namespace DevExpress.XtraEditors.Filtering
{
    internal class Placeholder
    {
    }
}
