// Stand-in for DevExpress 13.1's GridControl (DevExpress.Xpf.Grid): a WPF DataGrid whose columns
// are the GridColumns in Columns (or generated from the rows when AutoGenerateColumns is not
// None), with a View (a TableView unless one is set), the focused row and its cell values by
// field name, and VisibleRowCount. Rows of an instant-feedback source are read through their
// proxy's properties.
using System;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace DevExpress.Xpf.Grid
{
    public enum AutoGenerateColumnsMode
    {
        None,
        AddNew,
        KeepOld,
        RemoveOld
    }

    public class GridControl : DataGrid
    {
        public static readonly new DependencyProperty AutoGenerateColumnsProperty =
            DependencyProperty.Register("AutoGenerateColumns", typeof(AutoGenerateColumnsMode), typeof(GridControl),
                                        new PropertyMetadata(AutoGenerateColumnsMode.None, OnAutoGenerateColumnsChanged));

        public static readonly DependencyProperty ViewProperty =
            DependencyProperty.Register("View", typeof(DataViewBase), typeof(GridControl), new PropertyMetadata(null, OnViewChanged));

        private readonly GridColumnCollection colColumns = new GridColumnCollection();
        private object objLastFocusedRow;

        public GridControl()
        {
            base.AutoGenerateColumns = false;
            this.CanUserAddRows = false;
            this.CanUserDeleteRows = false;
            this.SelectionMode = DataGridSelectionMode.Single;
            this.colColumns.CollectionChanged += OnGridColumnsChanged;
            this.View = new TableView();
        }

        public new AutoGenerateColumnsMode AutoGenerateColumns
        {
            get { return (AutoGenerateColumnsMode)GetValue(AutoGenerateColumnsProperty); }
            set { SetValue(AutoGenerateColumnsProperty, value); }
        }

        public new GridColumnCollection Columns
        {
            get { return this.colColumns; }
        }

        public DataViewBase View
        {
            get { return (DataViewBase)GetValue(ViewProperty); }
            set { SetValue(ViewProperty, value); }
        }

        public int VisibleRowCount
        {
            get
            {
                int intCount = this.Items.Count;
                if (intCount > 0 && this.Items[intCount - 1] == CollectionView.NewItemPlaceholder)
                {
                    intCount--;
                }
                return intCount;
            }
        }

        /// <summary>
        /// The grid's logical children and its View: the View (a content element outside the visual
        /// tree) is reached through them when the grid's DataContext changes, so that its bindings
        /// and triggers follow the view model the hosting view takes when it loads.
        /// </summary>
        protected override IEnumerator LogicalChildren
        {
            get
            {
                ArrayList lstChildren = new ArrayList();
                IEnumerator objBase = base.LogicalChildren;
                while (objBase != null && objBase.MoveNext())
                {
                    lstChildren.Add(objBase.Current);
                }
                if (this.View != null)
                {
                    lstChildren.Add(this.View);
                }
                return lstChildren.GetEnumerator();
            }
        }

        /// <summary>The selected row (or the current one), null when there is none.</summary>
        public object GetFocusedRow()
        {
            // A selected row wins over the current one, so focus follows selection here;
            // DevExpress keeps the focused row separate from the selected rows.
            object objRow = this.SelectedItem ?? this.CurrentItem;
            return objRow == CollectionView.NewItemPlaceholder ? null : objRow;
        }

        /// <summary>The named property of the focused row, null when no row is focused.</summary>
        public object GetFocusedRowCellValue(string fieldName)
        {
            object objRow = this.GetFocusedRow();
            if (objRow == null)
            {
                return null;
            }
            PropertyDescriptor objProperty = TypeDescriptor.GetProperties(objRow)[fieldName];
            return objProperty == null ? null : objProperty.GetValue(objRow);
        }

        /// <summary>
        /// Any mode but None only turns on DataGrid's own column generation, so AddNew, KeepOld and
        /// RemoveOld act alike and generated columns never enter Columns; DevExpress treats the
        /// three modes differently and adds generated columns to Columns.
        /// </summary>
        private static void OnAutoGenerateColumnsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((DataGrid)d).AutoGenerateColumns = (AutoGenerateColumnsMode)e.NewValue != AutoGenerateColumnsMode.None;
        }

        private static void OnViewChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            GridControl objGrid = (GridControl)d;
            DataViewBase objOldView = e.OldValue as DataViewBase;
            if (objOldView != null)
            {
                objOldView.Grid = null;
                objGrid.RemoveLogicalChild(objOldView);
            }
            DataViewBase objNewView = e.NewValue as DataViewBase;
            if (objNewView != null)
            {
                objGrid.AddLogicalChild(objNewView);
                objNewView.Attach(objGrid);
            }
        }

        private void OnGridColumnsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            DataGrid objDataGrid = this;
            if (e.Action == NotifyCollectionChangedAction.Reset)
            {
                objDataGrid.Columns.Clear();
                foreach (GridColumn objColumn in this.colColumns)
                {
                    objDataGrid.Columns.Add(objColumn);
                }
                return;
            }
            if (e.OldItems != null)
            {
                foreach (GridColumn objColumn in e.OldItems)
                {
                    objDataGrid.Columns.Remove(objColumn);
                }
            }
            if (e.NewItems != null)
            {
                int intIndex = e.NewStartingIndex;
                foreach (GridColumn objColumn in e.NewItems)
                {
                    objDataGrid.Columns.Insert(intIndex < 0 ? objDataGrid.Columns.Count : intIndex++, objColumn);
                }
            }
        }

        protected override void OnRowEditEnding(DataGridRowEditEndingEventArgs e)
        {
            base.OnRowEditEnding(e);
            if (e.EditAction == DataGridEditAction.Commit && this.View != null)
            {
                GridRowValidationEventArgs objArgs = new GridRowValidationEventArgs(e.Row.Item);
                this.View.RaiseValidateRow(objArgs);
                if (!objArgs.IsValid)
                {
                    e.Cancel = true;
                }
            }
        }

        protected override void OnCurrentCellChanged(EventArgs e)
        {
            base.OnCurrentCellChanged(e);
            object objRow = this.GetFocusedRow();
            if (objRow != this.objLastFocusedRow)
            {
                object objOldRow = this.objLastFocusedRow;
                this.objLastFocusedRow = objRow;
                if (this.View != null)
                {
                    this.View.RaiseFocusedRowChanged(new FocusedRowChangedEventArgs(objOldRow, objRow));
                }
            }
        }
    }
}
