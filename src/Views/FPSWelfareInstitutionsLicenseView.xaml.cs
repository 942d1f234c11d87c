using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using GalaSoft.MvvmLight.Messaging;
using DevExpress.Xpf.Editors.Settings;
using DevExpress.Xpf.Grid;
using FPSModule.ViewModels;

namespace FPSModule.Views
{
    /// <summary>
    /// View of the welfare institution licence screen (issue, renewal and termination).
    /// </summary>
    public partial class FPSWelfareInstitutionsLicenseView : UserControl
    {
        public FPSWelfareInstitutionsLicenseView(FPSWelfareInstitutionsLicenseViewModel objViewModel)
        {
            InitializeComponent();
            this.Tag = objViewModel;

            // The search popups disable the screen's content while they are shown.
            objcwFPSWalfareInstitutionsLicenceSearchView.SetParent(LayoutRoot);
            objcwWelInstiAddSearchView.SetParent(LayoutRoot);

            // A double-click on either search grid opens the row under it.
            objcwFPSWalfareInstitutionsLicenceSearchView.grdWelfareInstitutions.MouseDoubleClick += (s, e) => ExecuteCommand(objViewModel.cmdMouseDoubleClickSearch, objcwFPSWalfareInstitutionsLicenceSearchView.grdWelfareInstitutions);
            objcwWelInstiAddSearchView.grdAddRenewalTermination.MouseDoubleClick += (s, e) => ExecuteCommand(objViewModel.cmdMouseDoubleClickSearch, objcwWelInstiAddSearchView.grdAddRenewalTermination);

            // The commodity grid's view and column lookups are outside the element tree, so they
            // are joined to the view model here.
            tvWalfareInstCommodity.ValidateRow += (s, e) => ExecuteCommand(objViewModel.cmdValidateRow, e);
            tvWalfareInstCommodity.HiddenEditor += (s, e) => ExecuteCommand(objViewModel.cmdHiddenEditor, e);
            BindingOperations.SetBinding(tvWalfareInstCommodity, TableView.AllowEditingProperty, new Binding("AllowGridEdit") { Source = objViewModel });
            BindingOperations.SetBinding(cmbCommodity, ComboBoxEditSettings.ItemsSourceProperty, new Binding("objdbmlCommodityList") { Source = objViewModel });
            BindingOperations.SetBinding(cmbPerCardMember, ComboBoxEditSettings.ItemsSourceProperty, new Binding("objdbmlPropertiesList") { Source = objViewModel });
            BindingOperations.SetBinding(cmbRateCategory, ComboBoxEditSettings.ItemsSourceProperty, new Binding("objdbmlRateCategoryList") { Source = objViewModel });
            BindingOperations.SetBinding(cmbUOM, ComboBoxEditSettings.ItemsSourceProperty, new Binding("objdbmlUOMList") { Source = objViewModel });

            // The view model asks for the focus to move to a named editor.
            Messenger.Default.Register<string>(this, "FPSWelfareInstitutionsLicenseViewModel", strName =>
            {
                IInputElement objElement = this.FindName(strName) as IInputElement;
                if (objElement != null)
                {
                    Keyboard.Focus(objElement);
                }
            });

            this.Loaded += (s, e) => { if (this.DataContext == null) this.DataContext = objViewModel; };
        }

        private void ExecuteCommand(ICommand objCommand, object objParameter)
        {
            if (objCommand != null && objCommand.CanExecute(objParameter))
            {
                objCommand.Execute(objParameter);
            }
        }
    }
}
