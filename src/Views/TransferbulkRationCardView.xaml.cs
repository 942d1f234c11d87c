using System.Windows.Controls;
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
        }
    }
}
