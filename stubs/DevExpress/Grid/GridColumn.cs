// Stand-in for DevExpress 13.1's GridColumn and GridColumnCollection (DevExpress.Xpf.Grid): a
// text column bound to the row property named by FieldName; the collection finds a column by
// its field name.
using System.Collections.ObjectModel;
using System.Windows.Controls;
using System.Windows.Data;

namespace DevExpress.Xpf.Grid
{
    public class GridColumn : DataGridTextColumn
    {
        private string strFieldName;

        public string FieldName
        {
            get { return this.strFieldName; }
            set
            {
                this.strFieldName = value;
                this.Binding = string.IsNullOrEmpty(value) ? null : new Binding(value);
                if (this.Header == null)
                {
                    this.Header = value;
                }
            }
        }
    }

    public class GridColumnCollection : ObservableCollection<GridColumn>
    {
        /// <summary>The column whose FieldName is the given name, or null.</summary>
        public GridColumn this[string fieldName]
        {
            get
            {
                foreach (GridColumn objColumn in this)
                {
                    if (objColumn.FieldName == fieldName)
                    {
                        return objColumn;
                    }
                }
                return null;
            }
        }
    }
}
