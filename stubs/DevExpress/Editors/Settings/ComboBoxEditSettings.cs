// Stand-in for DevExpress 13.1's editor settings (DevExpress.Xpf.Editors.Settings): a grid column's
// EditSettings say which editor its cells use. ComboBoxEditSettings makes the cells combo boxes over
// ItemsSource showing DisplayMember, whose value (the row's field) is the chosen item's ValueMember.
using System.Collections;
using System.Windows;

namespace DevExpress.Xpf.Editors.Settings
{
    public abstract class BaseEditSettings : DependencyObject
    {
    }

    public class ComboBoxEditSettings : BaseEditSettings
    {
        public static readonly DependencyProperty ItemsSourceProperty =
            DependencyProperty.Register("ItemsSource", typeof(IEnumerable), typeof(ComboBoxEditSettings));

        /// <summary>The cells' items. A binding set here is applied to each cell's combo box, where it resolves.</summary>
        public IEnumerable ItemsSource
        {
            get { return (IEnumerable)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        public string DisplayMember { get; set; }

        public string ValueMember { get; set; }
    }
}
