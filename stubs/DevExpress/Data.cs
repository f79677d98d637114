// Part of the DevExpress stand-in: the grid's data layer (DevExpress.Data, DevExpress.Data.Filtering).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

namespace DevExpress.Data
{
    public enum ColumnSortOrder { None, Ascending, Descending }

    public enum UnboundColumnType { Bound, Boolean }

    /// <summary>
    /// Holds the list a view shows and passes on its ListChanged notifications.
    /// </summary>
    public class DataController
    {
        private object listSource;

        /// <summary>Raised for each ListChanged of a bound IBindingList.</summary>
        internal event ListChangedEventHandler ListChanged;

        /// <summary>Rows in the bound list.</summary>
        public int ListSourceRowCount
        {
            get
            {
                if (this.listSource is ICollection)
                {
                    return ((ICollection)this.listSource).Count;
                }

                int count = 0;
                if (this.listSource is IEnumerable)
                {
                    foreach (object row in (IEnumerable)this.listSource)
                    {
                        count++;
                    }
                }

                return count;
            }
        }

        /// <summary>The bound list (an IList, IBindingList or any IEnumerable); null when unbound.</summary>
        internal object ListSource
        {
            get
            {
                return this.listSource;
            }

            set
            {
                if (this.listSource is IBindingList)
                {
                    ((IBindingList)this.listSource).ListChanged -= this.OnListChanged;
                }

                this.listSource = value;
                if (value is IBindingList)
                {
                    ((IBindingList)value).ListChanged += this.OnListChanged;
                }
            }
        }

        /// <summary>The rows of the bound list in list order.</summary>
        internal List<object> GetRows()
        {
            List<object> rows = new List<object>();
            if (this.listSource is IEnumerable)
            {
                foreach (object row in (IEnumerable)this.listSource)
                {
                    rows.Add(row);
                }
            }

            return rows;
        }

        private void OnListChanged(object sender, ListChangedEventArgs e)
        {
            this.ListChanged?.Invoke(sender, e);
        }
    }

    public class SelectionChangedEventArgs : EventArgs
    {
    }

    public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);
}

namespace DevExpress.Data.Filtering
{
    /// <summary>A node of a filter expression; the stand-in never builds filters.</summary>
    public abstract class CriteriaOperator
    {
    }

    public class BinaryOperator : CriteriaOperator
    {
        public CriteriaOperator RightOperand { get; set; }
    }

    public class GroupOperator : CriteriaOperator
    {
        public GroupOperator()
        {
            this.Operands = new List<CriteriaOperator>();
        }

        public List<CriteriaOperator> Operands { get; private set; }
    }

    public class OperandValue : CriteriaOperator
    {
        public object Value { get; set; }
    }
}
