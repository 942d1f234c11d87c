using System.Windows.Controls;
using System.Windows.Input;
using FPSModule.ViewModels;

namespace FPSModule.Views
{
    /// <summary>
    /// View of the shop suspension, revoke and cancellation screen.
    /// </summary>
    public partial class FPSSuspensionView : UserControl
    {
        public FPSSuspensionView(FPSSuspensionViewModel objViewModel)
        {
            InitializeComponent();
            this.Tag = objViewModel;

            // The search popups disable the screen's content while they are shown.
            objcwActiveFPSSearch.SetParent(LayoutRoot);
            objcwFPSSearchView.SetParent(LayoutRoot);

            // A double-click on either search grid picks the row under it.
            objcwActiveFPSSearch.grdActiveFPS.MouseDoubleClick += (s, e) => MouseDoubleClickSearch(objViewModel, objcwActiveFPSSearch.grdActiveFPS);
            objcwFPSSearchView.grdFPS.MouseDoubleClick += (s, e) => MouseDoubleClickSearch(objViewModel, objcwFPSSearchView.grdFPS);

            this.Loaded += (s, e) => { if (this.DataContext == null) this.DataContext = objViewModel; };
        }

        private void MouseDoubleClickSearch(FPSSuspensionViewModel objViewModel, object objGrid)
        {
            ICommand objCommand = objViewModel.cmdMouseDoubleClickSearch;
            if (objCommand != null && objCommand.CanExecute(objGrid))
            {
                objCommand.Execute(objGrid);
            }
        }
    }
}
