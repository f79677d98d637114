// Part of the DevExpress stand-in: editor property holders and the editor registry (XtraEditors.Repository/.Registrator).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Registrator;

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>
    /// The settings of an editor (its Properties), also used alone as a grid cell editor.
    /// </summary>
    public class RepositoryItem : Component, ISupportInitialize
    {
        public RepositoryItem()
        {
            this.Appearance = new AppearanceObject();
        }

        /// <summary>Name under which the editor is registered in EditorRegistrationInfo.</summary>
        public virtual string EditorTypeName
        {
            get { return string.Empty; }
        }

        public AppearanceObject Appearance { get; private set; }

        public bool ReadOnly { get; set; }

        /// <summary>The editor these settings belong to; null for a stand-alone item.</summary>
        public BaseEdit OwnerEdit { get; internal set; }

        /// <summary>Raised when a setting the owner shows changes.</summary>
        internal event EventHandler Changed;

        internal void OnChanged()
        {
            this.Changed?.Invoke(this, EventArgs.Empty);
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        public override string EditorTypeName
        {
            get { return "TextEdit"; }
        }
    }

    public class RepositoryItemMemoEdit : RepositoryItemTextEdit
    {
        public override string EditorTypeName
        {
            get { return "MemoEdit"; }
        }
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        public RepositoryItemButtonEdit()
        {
            this.Buttons = new EditorButtonCollection(this);
        }

        public override string EditorTypeName
        {
            get { return "ButtonEdit"; }
        }

        public EditorButtonCollection Buttons { get; private set; }
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        private string caption = string.Empty;

        public override string EditorTypeName
        {
            get { return "CheckEdit"; }
        }

        /// <summary>Text shown beside the check box.</summary>
        public string Caption
        {
            get { return this.caption; }
            set
            {
                this.caption = value ?? string.Empty;
                this.OnChanged();
            }
        }
    }

    public class RepositoryItemPictureEdit : RepositoryItem
    {
        public override string EditorTypeName
        {
            get { return "PictureEdit"; }
        }

        public bool AllowFocused { get; set; }

        public bool ShowMenu { get; set; }

        public BorderStyles BorderStyle { get; set; }
    }

    public class RepositoryItemImageComboBox : RepositoryItemButtonEdit
    {
        public RepositoryItemImageComboBox()
        {
            this.Items = new ImageComboBoxItemCollection(this);
        }

        public override string EditorTypeName
        {
            get { return "ImageComboBoxEdit"; }
        }

        public ImageComboBoxItemCollection Items { get; private set; }

        public bool Sorted { get; set; }

        public DefaultBoolean AllowNullInput { get; set; }
    }

    public class RepositoryItemMarqueeProgressBar : RepositoryItem
    {
        public override string EditorTypeName
        {
            get { return "MarqueeProgressBarControl"; }
        }
    }
}

namespace DevExpress.XtraEditors.Registrator
{
    /// <summary>Ties an editor name to its repository item type.</summary>
    public class EditorClassInfo
    {
        public EditorClassInfo(string name, Type editorType, Type propertiesType, Type viewInfoType, BaseEditPainter painter, bool designTimeVisible)
        {
            // Only the name and properties type are kept, and editorType, viewInfoType, painter
            // and designTimeVisible are ignored, while DevExpress keeps all of them on the info.
            this.Name = name;
            this.PropertiesType = propertiesType;
        }

        public string Name { get; private set; }

        public Type PropertiesType { get; private set; }
    }

    public class EditorClassInfoCollection : List<EditorClassInfo>
    {
        /// <summary>The last registration under a name wins.</summary>
        public EditorClassInfo this[string name]
        {
            get { return this.FindLast(info => info.Name == name); }
        }
    }

    /// <summary>The registry editors look their repository item type up in.</summary>
    public class EditorRegistrationInfo
    {
        private static readonly EditorRegistrationInfo defaultInfo = new EditorRegistrationInfo();

        private EditorRegistrationInfo()
        {
            this.Editors = new EditorClassInfoCollection();
            // Only these seven editors are registered up front, while the DevExpress registry
            // holds all of its editors.
            this.Add("TextEdit", typeof(Repository.RepositoryItemTextEdit));
            this.Add("MemoEdit", typeof(Repository.RepositoryItemMemoEdit));
            this.Add("ButtonEdit", typeof(Repository.RepositoryItemButtonEdit));
            this.Add("CheckEdit", typeof(Repository.RepositoryItemCheckEdit));
            this.Add("PictureEdit", typeof(Repository.RepositoryItemPictureEdit));
            this.Add("ImageComboBoxEdit", typeof(Repository.RepositoryItemImageComboBox));
            this.Add("MarqueeProgressBarControl", typeof(Repository.RepositoryItemMarqueeProgressBar));
        }

        public static EditorRegistrationInfo Default
        {
            get { return defaultInfo; }
        }

        public EditorClassInfoCollection Editors { get; private set; }

        private void Add(string name, Type propertiesType)
        {
            this.Editors.Add(new EditorClassInfo(name, null, propertiesType, null, null, true));
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class UserRepositoryItemAttribute : Attribute
    {
        /// <summary>
        /// The method name is discarded here, while DevExpress uses it to find the static method
        /// that registers the custom editor.
        /// </summary>
        public UserRepositoryItemAttribute(string registerMethodName)
        {
        }
    }
}
