using System.Windows.Controls;
using GalaSoft.MvvmLight.Messaging;
using FPSModule.ViewModels;

namespace FPSModule.Views
{
    /// <summary>
    /// View of vendor registration (and of termination when navigated with its business process).
    /// </summary>
    public partial class VendorRegistrationView : UserControl
    {
        public VendorRegistrationView(VendorRegistrationViewModel objViewModel)
        {
            InitializeComponent();
            this.Tag = objViewModel;
            this.Loaded += (s, e) => { if (this.DataContext == null) this.DataContext = objViewModel; };

            // The popups disable the form while they are open.
            objcwVendorSearchView.SetParent(LayoutRoot);
            objcwSearchActiveVendorForTermination.SetParent(LayoutRoot);

            // The view model asks for the focus on the first field when a vendor is added.
            Messenger.Default.Register<string>(this, "UserViewFocus", strMessage =>
            {
                if (strMessage == "focus")
                    txtVendorCode.Focus();
            });
        }
    }
}
