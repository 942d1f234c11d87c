// Stand-in for DevExpress 13.1's DXTabControl and DXTabItem (DevExpress.Xpf.Core): the WPF
// TabControl and TabItem under DevExpress's names (SelectedItem, SelectedIndex, Name, FindName).
// As in DevExpress, SelectionChanged reports the tab control's own selection only: the
// SelectionChanged of lists, grids and combo boxes on its pages stops at it.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace DevExpress.Xpf.Core
{
    public class DXTabControl : TabControl
    {
        static DXTabControl()
        {
            EventManager.RegisterClassHandler(typeof(DXTabControl), Selector.SelectionChangedEvent,
                                              new SelectionChangedEventHandler(OnAnySelectionChanged));
        }

        private static void OnAnySelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.OriginalSource != sender)
            {
                e.Handled = true;
            }
        }
    }

    public class DXTabItem : TabItem
    {
    }
}
