using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using FPSModule.ViewModels;

namespace FPSModule.Views
{
    /// <summary>
    /// View of the bulk transfer of ration cards between shops.
    /// </summary>
    public partial class TransferbulkRationCardView : UserControl
    {
        public TransferbulkRationCardView(TransferbulkRationCardViewModel objViewModel)
        {
            InitializeComponent();
            this.Tag = objViewModel;
            this.Loaded += (s, e) => { if (this.DataContext == null) this.DataContext = objViewModel; };

            // The search popup disables the screen's content while it is shown.
            objcwTransferbulkRCViewSearchView.SetParent(LayoutRoot);

            // A card's tick reaches its row only when the grid's row edit is committed; the move
            // buttons lie outside the grids, so the edit is committed as the focus leaves a grid.
            grdSourceRC.IsKeyboardFocusWithinChanged += CardGrid_IsKeyboardFocusWithinChanged;
            grdDestinationRC.IsKeyboardFocusWithinChanged += CardGrid_IsKeyboardFocusWithinChanged;
        }

        private void CardGrid_IsKeyboardFocusWithinChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            DataGrid objGrid = (DataGrid)sender;
            if (!(bool)e.NewValue)
            {
                objGrid.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() => objGrid.CommitEdit(DataGridEditingUnit.Row, true)));
            }
        }
    }
}
