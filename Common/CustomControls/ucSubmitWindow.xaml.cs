using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace Common.CustomControls
{
    /// <summary>
    /// The submit dialog: the view model's action list (ActionId), next step (WorkFlowId, enabled by EnabledWF) and remark; its button runs cmdSubmitDoc, which hides it.
    /// It shows over the view that hosts it, whose other content is disabled meanwhile.
    /// </summary>
    public partial class ucSubmitWindow : UserControl
    {
        private List<UIElement> lstDisabled;

        public ucSubmitWindow()
        {
            InitializeComponent();
        }

        #region HideShowHandlerDialog
        public bool ShowHandlerDialog()
        {
            if (this.Visibility != Visibility.Visible)
            {
                lstDisabled = ucDialogHelper.DisableSiblings(this);
                this.Visibility = Visibility.Visible;
            }
            return true;
        }

        public void HideHandlerDialog()
        {
            this.Visibility = Visibility.Hidden;
            ucDialogHelper.EnableSiblings(lstDisabled);
        }
        #endregion

        private void BtnClose_Click(object sender, RoutedEventArgs e)
        {
            HideHandlerDialog();
        }
    }
}
