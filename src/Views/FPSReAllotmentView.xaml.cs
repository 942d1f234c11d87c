using System.Windows.Controls;
using System.Windows.Input;
using GalaSoft.MvvmLight.Messaging;
using FPSModule.ViewModels;

namespace FPSModule.Views
{
    /// <summary>
    /// View of the shop owner photograph, owner name change and transfer screen.
    /// </summary>
    public partial class FPSReAllotmentView : UserControl
    {
        public FPSReAllotmentView(FPSReAllotmentViewModel objViewModel)
        {
            InitializeComponent();
            this.Tag = objViewModel;

            // The search popups disable the screen's content while they are shown.
            objcwActiveFPSSearch.SetParent(LayoutRoot);
            objcwFPSSearchView.SetParent(LayoutRoot);

            // A double-click on either search grid picks the row under it.
            objcwActiveFPSSearch.grdActiveFPS.MouseDoubleClick += (s, e) => MouseDoubleClickSearch(objViewModel, objcwActiveFPSSearch.grdActiveFPS);
            objcwFPSSearchView.grdFPS.MouseDoubleClick += (s, e) => MouseDoubleClickSearch(objViewModel, objcwFPSSearchView.grdFPS);

            // The view model sends "btnAdd" when the form opens for entry and "btnCancel" when it
            // closes: the first takes the user to the owner's name, the second back to the
            // button bar. Only the view on screen reacts.
            Messenger.Default.Register<string>(this, "FPSReAllotmentViewModel", strMessage =>
            {
                if (!this.IsVisible)
                {
                    return;
                }
                if (strMessage == "btnAdd")
                {
                    dxTabItmFPSDetail.IsSelected = true;
                    txtShopOwnerName.Focus();
                }
                else if (strMessage == "btnCancel")
                {
                    objucButtonControl.MoveFocus(new TraversalRequest(FocusNavigationDirection.First));
                }
            });

            this.Loaded += (s, e) => { if (this.DataContext == null) this.DataContext = objViewModel; };
        }

        private void MouseDoubleClickSearch(FPSReAllotmentViewModel objViewModel, object objGrid)
        {
            ICommand objCommand = objViewModel.cmdMouseDoubleClickSearch;
            if (objCommand != null && objCommand.CanExecute(objGrid))
            {
                objCommand.Execute(objGrid);
            }
        }
    }
}
