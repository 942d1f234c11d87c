// Stand-in for DevExpress 13.1's DXTabControl and DXTabItem (DevExpress.Xpf.Core): the WPF
// TabControl and TabItem under DevExpress's names (SelectedItem, SelectedIndex, Name, FindName).
using System.Windows.Controls;

namespace DevExpress.Xpf.Core
{
    public class DXTabControl : TabControl
    {
    }

    public class DXTabItem : TabItem
    {
    }
}
