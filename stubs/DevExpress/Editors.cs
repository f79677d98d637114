// Part of the DevExpress stand-in: data editors (XtraEditors) built on WinForms controls.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// Base of the editors: holds EditValue and the Properties made from the repository item type
    /// registered under EditorTypeName.
    /// </summary>
    public abstract class BaseEdit : Control
    {
        private readonly RepositoryItem properties;
        private object editValue;

        protected BaseEdit()
        {
            EditorClassInfo info = EditorRegistrationInfo.Default.Editors[this.EditorTypeName];
            this.properties = (RepositoryItem)Activator.CreateInstance(info.PropertiesType);
            this.properties.OwnerEdit = this;
            this.properties.Changed += (sender, e) => this.OnPropertiesChanged();
        }

        /// <summary>Name the editor is registered under in EditorRegistrationInfo.Default.</summary>
        public abstract string EditorTypeName { get; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public RepositoryItem Properties
        {
            get { return this.properties; }
        }

        public object EditValue
        {
            get { return this.editValue; }
            set
            {
                if (object.Equals(this.editValue, value))
                    return;
                // Only the virtual hook runs after a change; unlike the DevExpress BaseEdit, which
                // raises EditValueChanging and EditValueChanged events, this stub raises no
                // value-change events.
                this.editValue = value;
                this.OnEditValueChanged();
            }
        }

        /// <summary>Shows the new value.</summary>
        protected virtual void OnEditValueChanged()
        {
        }

        /// <summary>Called when a shown setting of Properties changes.</summary>
        protected virtual void OnPropertiesChanged()
        {
        }

        /// <summary>Adds a filling inner control whose mouse events are raised by this editor too.</summary>
        internal void AddInner(Control inner)
        {
            inner.Dock = DockStyle.Fill;
            inner.MouseMove += (sender, e) => this.OnMouseMove(e);
            inner.MouseLeave += (sender, e) => this.OnMouseLeave(e);
            this.Controls.Add(inner);
        }
    }

    /// <summary>A single-line text box; Text and EditValue are kept in sync.</summary>
    public class TextEdit : BaseEdit
    {
        private readonly Control box;

        public TextEdit()
        {
            this.box = this.CreateBox();
            this.AddInner(this.box);
            this.box.TextChanged += (sender, e) => this.OnBoxTextChanged();
            this.Size = new Size(100, this.box.PreferredSize.Height);
        }

        public override string EditorTypeName
        {
            get { return "TextEdit"; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemTextEdit Properties
        {
            get { return (RepositoryItemTextEdit)base.Properties; }
        }

        public override string Text
        {
            get { return this.box.Text; }
            set { this.box.Text = value; }
        }

        /// <summary>The inner control that shows and edits the text.</summary>
        internal Control Box
        {
            get { return this.box; }
        }

        internal virtual Control CreateBox()
        {
            return new TextBox();
        }

        internal virtual void OnBoxTextChanged()
        {
            this.EditValue = this.box.Text;
            this.OnTextChanged(EventArgs.Empty);
        }

        protected override void OnEditValueChanged()
        {
            this.ShowEditValue();
            base.OnEditValueChanged();
        }

        /// <summary>Shows EditValue in the inner control.</summary>
        internal virtual void ShowEditValue()
        {
            string text = Convert.ToString(this.EditValue);
            if (this.box.Text != text)
                this.box.Text = text;
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            this.box.Focus();
        }
    }

    /// <summary>A multi-line text box.</summary>
    public class MemoEdit : TextEdit
    {
        public override string EditorTypeName
        {
            get { return "MemoEdit"; }
        }

        internal override Control CreateBox()
        {
            return new TextBox { Multiline = true, ScrollBars = ScrollBars.Vertical };
        }
    }

    /// <summary>A text box with the buttons of Properties.Buttons at its right; a press raises ButtonClick.</summary>
    public class ButtonEdit : TextEdit
    {
        private readonly FlowLayoutPanel buttonPanel;

        public ButtonEdit()
        {
            this.buttonPanel = new FlowLayoutPanel { Dock = DockStyle.Right, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, Padding = Padding.Empty, Margin = Padding.Empty, WrapContents = false };
            this.Controls.Add(this.buttonPanel);
        }

        public override string EditorTypeName
        {
            get { return "ButtonEdit"; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemButtonEdit Properties
        {
            get { return (RepositoryItemButtonEdit)base.Properties; }
        }

        public event ButtonPressedEventHandler ButtonClick;

        /// <summary>Whether the Buttons of Properties are shown as buttons.</summary>
        internal virtual bool ShowsButtons
        {
            get { return true; }
        }

        protected override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            if (this.buttonPanel == null || !this.ShowsButtons)
                return;
            this.buttonPanel.Controls.Clear();
            foreach (EditorButton editorButton in this.Properties.Buttons)
            {
                EditorButton pressed = editorButton;
                Button button = new Button { Text = editorButton.DisplayText, Width = 24, Height = this.Box.PreferredSize.Height, Margin = Padding.Empty, FlatStyle = FlatStyle.System };
                button.Click += (sender, e) => this.ButtonClick?.Invoke(this, new ButtonPressedEventArgs(pressed));
                this.buttonPanel.Controls.Add(button);
            }
        }
    }

    /// <summary>
    /// A drop-down list of Properties.Items; EditValue is the chosen item's Value.
    /// </summary>
    public class ImageComboBoxEdit : ButtonEdit
    {
        private bool filling;

        public override string EditorTypeName
        {
            get { return "ImageComboBoxEdit"; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemImageComboBox Properties
        {
            get { return (RepositoryItemImageComboBox)base.Properties; }
        }

        internal override bool ShowsButtons
        {
            get { return false; }
        }

        private ComboBox Combo
        {
            get { return (ComboBox)this.Box; }
        }

        internal override Control CreateBox()
        {
            // A plain ComboBox shows each item as text only; unlike the DevExpress
            // ImageComboBoxEdit, which draws each item's image from the Properties image lists, no
            // images are shown here.
            ComboBox combo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            combo.SelectedIndexChanged += (sender, e) =>
            {
                ImageComboBoxItem item = combo.SelectedItem as ImageComboBoxItem;
                if (!this.filling)
                    this.EditValue = item != null ? item.Value : null;
            };
            return combo;
        }

        internal override void OnBoxTextChanged()
        {
            this.OnTextChanged(EventArgs.Empty);
        }

        internal override void ShowEditValue()
        {
            this.SelectItemOfValue();
        }

        protected override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            ComboBox combo = this.Combo;
            this.filling = true;
            combo.BeginUpdate();
            combo.Items.Clear();
            combo.Sorted = this.Properties.Sorted;
            foreach (ImageComboBoxItem item in this.Properties.Items)
                combo.Items.Add(item);
            combo.EndUpdate();
            this.SelectItemOfValue();
            this.filling = false;
        }

        private void SelectItemOfValue()
        {
            ComboBox combo = this.Combo;
            int index = -1;
            for (int i = 0; i < combo.Items.Count; i++)
            {
                if (object.Equals(((ImageComboBoxItem)combo.Items[i]).Value, this.EditValue))
                    index = i;
            }
            if (combo.SelectedIndex != index)
                combo.SelectedIndex = index;
        }
    }

    /// <summary>A check box whose text is Properties.Caption; EditValue is Checked.</summary>
    public class CheckEdit : BaseEdit
    {
        private readonly CheckBox box;

        public CheckEdit()
        {
            this.box = new CheckBox();
            this.AddInner(this.box);
            this.box.CheckedChanged += (sender, e) => this.EditValue = this.box.Checked;
            this.EditValue = false;
            this.Size = new Size(75, 19);
        }

        public override string EditorTypeName
        {
            get { return "CheckEdit"; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemCheckEdit Properties
        {
            get { return (RepositoryItemCheckEdit)base.Properties; }
        }

        public bool Checked
        {
            get { return this.box.Checked; }
            set { this.box.Checked = value; }
        }

        public override string Text
        {
            get { return this.Properties.Caption; }
            set { this.Properties.Caption = value; }
        }

        protected override void OnEditValueChanged()
        {
            this.box.Checked = this.EditValue is bool && (bool)this.EditValue;
            base.OnEditValueChanged();
        }

        protected override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            this.box.Text = this.Properties.Caption;
            this.OnTextChanged(EventArgs.Empty);
        }
    }

    /// <summary>Shows Image (also its EditValue) centred.</summary>
    public class PictureEdit : BaseEdit
    {
        private readonly PictureBox box;

        public PictureEdit()
        {
            // The image is always centred at its own size; the DevExpress PictureEdit takes its
            // sizing from Properties.SizeMode, which this stub never reads.
            this.box = new PictureBox { SizeMode = PictureBoxSizeMode.CenterImage, BackColor = Color.Transparent };
            this.AddInner(this.box);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.BackColor = Color.Transparent;
        }

        public override string EditorTypeName
        {
            get { return "PictureEdit"; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemPictureEdit Properties
        {
            get { return (RepositoryItemPictureEdit)base.Properties; }
        }

        public Image Image
        {
            get { return this.EditValue as Image; }
            set { this.EditValue = value; }
        }

        protected override void OnEditValueChanged()
        {
            this.box.Image = this.EditValue as Image;
            base.OnEditValueChanged();
        }
    }

    /// <summary>A marquee progress bar.</summary>
    public class MarqueeProgressBarControl : BaseEdit
    {
        public MarqueeProgressBarControl()
        {
            // The animation speed is fixed at 30 here; the DevExpress control takes it from
            // Properties.MarqueeAnimationSpeed, which this stub does not apply.
            this.AddInner(new ProgressBar { Style = ProgressBarStyle.Marquee, MarqueeAnimationSpeed = 30 });
        }

        public override string EditorTypeName
        {
            get { return "MarqueeProgressBarControl"; }
        }
    }
}

namespace DevExpress.XtraEditors.ViewInfo
{
    public class BaseEditViewInfo
    {
    }

    /// <summary>Draw state of a check box cell.</summary>
    public class CheckEditViewInfo : BaseEditViewInfo
    {
        private ObjectState state;

        /// <summary>The overridden state while AllowOverridedState, else the own state.</summary>
        public ObjectState State
        {
            get { return this.AllowOverridedState ? this.OverridedState : this.state; }
            set { this.state = value; }
        }

        public bool AllowOverridedState { get; set; }

        public ObjectState OverridedState { get; set; }

        /// <summary>
        /// This does nothing in the stub; in DevExpress it calculates the check box cell's layout
        /// before the cell is painted.
        /// </summary>
        public void CalcViewInfo(Graphics g)
        {
        }
    }

    public class PictureEditViewInfo : BaseEditViewInfo
    {
    }
}
