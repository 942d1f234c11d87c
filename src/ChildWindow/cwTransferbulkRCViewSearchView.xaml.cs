using System;
using System.Windows;
using System.Windows.Controls;

namespace FPSModule.ChildWindow
{
    /// <summary>
    /// Provides InDialog window to search the saved bulk ration card transfers. The hosting view
    /// model fills the list the grid shows and opens the double-clicked row.
    /// </summary>
    public partial class cwTransferbulkRCViewSearchView : UserControl
    {
        UIElement _parent;

        private bool _hideRequest = false;
        private bool _result = false;

        public cwTransferbulkRCViewSearchView()
        {
            InitializeComponent();
        }

        public void SetParent(UIElement parent)
        {
            _parent = parent;
        }

        #region HideShowHandlerDialog
        /// <summary>
        /// Shows the window and stays modal until HideHandlerDialog is called.
        /// </summary>
        public bool ShowHandlerDialog()
        {
            this.Visibility = Visibility.Visible;
            if (_parent != null)
                _parent.IsEnabled = false;

            _hideRequest = false;
            DialogLoop.Run(this.Dispatcher, () => _hideRequest);
            return _result;
        }

        /// <summary>
        /// Safe to call when the window is not open.
        /// </summary>
        public void HideHandlerDialog()
        {
            _hideRequest = true;
            this.Visibility = Visibility.Hidden;
            if (_parent != null)
                _parent.IsEnabled = true;
        }
        #endregion

        private void BtnClose_Click(object sender, RoutedEventArgs e)
        {
            HideHandlerDialog();
        }
    }
}
