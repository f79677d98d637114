using System.ComponentModel;
using TELRAVIK.Bib.Common;
using DevExpress.XtraGrid.Columns;

namespace TELRAVIK.Bib.Controls
{
    /// <summary>
    /// Grid column whose caption is resolved through the string localizer.
    /// </summary>
    public class BibGridColumn : GridColumn
    {
        public BibGridColumn() { }

        #region Properties

        /// <summary>
        /// True for columns of the shared repository views; their keys use
        /// Repository.RepositoryIdentifier as owner.
        /// </summary>
        [DefaultValue(false)]
        public bool FromRepository { get; set; }

        private string lookupStringForCaption;

        [DefaultValue("[Default]")] public string ResourceLookupForCaption
        {
            get
            {
                return StringLocalizer.GetLookupString(lookupStringForCaption, this, StringLocalizer.LookupStringType.Primary);
            }
            set
            {
                lookupStringForCaption = value;
            }
        }

        #endregion

        /// <summary>
        /// Also carries the repository flag and the stored lookup string, so a column copied from a
        /// repository view keeps its repository key.
        /// </summary>
        public override void Assign(GridColumn column)
        {
            base.Assign(column);

            BibGridColumn bibColumn = column as BibGridColumn;
            if (bibColumn != null)
            {
                FromRepository = bibColumn.FromRepository;
                lookupStringForCaption = bibColumn.lookupStringForCaption;
            }
        }

        /// <summary>
        /// Makes columns added through the collection BibGridColumn instances.
        /// </summary>
        public class BibGridColumnCollection : GridColumnCollection
        {
            public BibGridColumnCollection(BibGridView view) : base(view)
            {
            }

            protected override GridColumn CreateColumn()
            {
                return new BibGridColumn();
            }
        }
    }
}
