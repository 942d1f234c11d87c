using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Common.CustomControls
{
    /// <summary>
    /// Shared by the in-view dialogs (submit, change status, report viewer): while a dialog is
    /// shown, the other children of the panel that hosts it are disabled, and enabled again when
    /// it is hidden. Only the children that were enabled are touched.
    /// </summary>
    internal static class ucDialogHelper
    {
        public static List<UIElement> DisableSiblings(FrameworkElement objDialog)
        {
            List<UIElement> lstDisabled = new List<UIElement>();
            Panel objPanel = (objDialog.Parent ?? VisualTreeHelper.GetParent(objDialog)) as Panel;
            if (objPanel != null)
            {
                foreach (UIElement objChild in objPanel.Children)
                {
                    if (objChild != objDialog && objChild.IsEnabled)
                    {
                        objChild.IsEnabled = false;
                        lstDisabled.Add(objChild);
                    }
                }
            }
            return lstDisabled;
        }

        public static void EnableSiblings(List<UIElement> lstDisabled)
        {
            if (lstDisabled == null)
                return;
            foreach (UIElement objChild in lstDisabled)
            {
                objChild.IsEnabled = true;
            }
            lstDisabled.Clear();
        }
    }
}
