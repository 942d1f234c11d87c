// Stand-in for DevExpress 13.1's grid event arguments (DevExpress.Xpf.Grid) that the view models
// take from the grid's view: ValidateRow, HiddenEditor and FocusedRowChanged.
using System;
using System.Windows;

namespace DevExpress.Xpf.Grid
{
    public delegate void GridRowValidationEventHandler(object sender, GridRowValidationEventArgs e);

    public delegate void EditorEventHandler(object sender, EditorEventArgs e);

    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

    /// <summary>The row being committed; setting IsValid to false keeps the row in edit.</summary>
    public class GridRowValidationEventArgs : RoutedEventArgs
    {
        public GridRowValidationEventArgs(object row)
        {
            this.Row = row;
            this.IsValid = true;
        }

        public object Row { get; private set; }

        public bool IsValid { get; set; }
    }

    /// <summary>The row whose cell editor has just been closed (its value is committed).</summary>
    public class EditorEventArgs : RoutedEventArgs
    {
        public EditorEventArgs(object row)
        {
            this.Row = row;
        }

        public object Row { get; private set; }
    }

    public class FocusedRowChangedEventArgs : RoutedEventArgs
    {
        public FocusedRowChangedEventArgs(object oldRow, object newRow)
        {
            this.OldRow = oldRow;
            this.NewRow = newRow;
        }

        public object OldRow { get; private set; }

        public object NewRow { get; private set; }
    }
}
