// Stand-in for DevExpress 13.1's DataViewBase and TableView (DevExpress.Xpf.Grid): the grid's
// view, which here works on the GridControl (a WPF DataGrid) it belongs to: the focused row
// handle (the index of the current row, -1 when none), ShowEditor, CommitEditing, AllowEditing,
// NewItemRowPosition (a row for a new item at the bottom) and the ValidateRow, HiddenEditor and
// FocusedRowChanged events.
using System.Windows;
using System.Windows.Controls;

namespace DevExpress.Xpf.Grid
{
    public abstract class DataViewBase : FrameworkContentElement
    {
        public GridControl Grid { get; internal set; }

        public event GridRowValidationEventHandler ValidateRow;

        public event EditorEventHandler HiddenEditor;

        public event FocusedRowChangedEventHandler FocusedRowChanged;

        /// <summary>
        /// The handle here is the focused item's index in the grid's Items, or -1 when there is
        /// none; DevExpress row handles are not item indices, and group rows there have negative
        /// handles.
        /// </summary>
        public int FocusedRowHandle
        {
            get
            {
                if (this.Grid == null)
                {
                    return -1;
                }
                object objRow = this.Grid.GetFocusedRow();
                return objRow == null ? -1 : this.Grid.Items.IndexOf(objRow);
            }
            set
            {
                if (this.Grid != null)
                {
                    this.Grid.SelectedIndex = value;
                }
            }
        }

        public void ShowEditor()
        {
            if (this.Grid != null)
            {
                this.Grid.BeginEdit();
            }
        }

        public bool CommitEditing(bool forceCommit, bool cleanError)
        {
            return this.Grid == null || this.Grid.CommitEdit(DataGridEditingUnit.Row, true);
        }

        internal virtual void Attach(GridControl grid)
        {
            this.Grid = grid;
        }

        internal void RaiseValidateRow(GridRowValidationEventArgs e)
        {
            if (this.ValidateRow != null)
            {
                this.ValidateRow(this, e);
            }
        }

        internal void RaiseHiddenEditor(EditorEventArgs e)
        {
            if (this.HiddenEditor != null)
            {
                this.HiddenEditor(this, e);
            }
        }

        internal void RaiseFocusedRowChanged(FocusedRowChangedEventArgs e)
        {
            if (this.FocusedRowChanged != null)
            {
                this.FocusedRowChanged(this, e);
            }
        }
    }

    public enum NewItemRowPosition
    {
        None,
        Top,
        Bottom
    }

    public class TableView : DataViewBase
    {
        public static readonly DependencyProperty AllowEditingProperty =
            DependencyProperty.Register("AllowEditing", typeof(bool), typeof(TableView), new PropertyMetadata(true, OnViewPropertyChanged));

        public static readonly DependencyProperty NewItemRowPositionProperty =
            DependencyProperty.Register("NewItemRowPosition", typeof(NewItemRowPosition), typeof(TableView),
                                        new PropertyMetadata(NewItemRowPosition.None, OnViewPropertyChanged));

        public bool AllowEditing
        {
            get { return (bool)GetValue(AllowEditingProperty); }
            set { SetValue(AllowEditingProperty, value); }
        }

        public NewItemRowPosition NewItemRowPosition
        {
            get { return (NewItemRowPosition)GetValue(NewItemRowPositionProperty); }
            set { SetValue(NewItemRowPositionProperty, value); }
        }

        /// <summary>Kept for the XAML; the stand-in grid has no group panel.</summary>
        public bool ShowGroupPanel { get; set; }

        internal override void Attach(GridControl grid)
        {
            base.Attach(grid);
            this.ApplyToGrid();
        }

        private static void OnViewPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((TableView)d).ApplyToGrid();
        }

        private void ApplyToGrid()
        {
            if (this.Grid != null)
            {
                this.Grid.IsReadOnly = !this.AllowEditing;
                // Top gives the same result as Bottom here, because DataGrid always puts its
                // new-item row last; DevExpress shows that row at the top.
                this.Grid.CanUserAddRows = this.NewItemRowPosition != NewItemRowPosition.None;
            }
        }
    }
}
