// Stand-in for DevExpress 13.1's GridColumn.EditSettings (DevExpress.Xpf.Grid): a column whose
// EditSettings is a ComboBoxEditSettings shows and edits its field with a combo box.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using DevExpress.Xpf.Editors.Settings;

namespace DevExpress.Xpf.Grid
{
    public partial class GridColumn
    {
        public BaseEditSettings EditSettings { get; set; }

        protected override FrameworkElement GenerateElement(DataGridCell cell, object dataItem)
        {
            ComboBoxEditSettings objSettings = this.EditSettings as ComboBoxEditSettings;
            if (objSettings == null)
            {
                return base.GenerateElement(cell, dataItem);
            }
            ComboBox objComboBox = CreateComboBox(objSettings);
            objComboBox.IsHitTestVisible = false;
            objComboBox.Focusable = false;
            return objComboBox;
        }

        protected override FrameworkElement GenerateEditingElement(DataGridCell cell, object dataItem)
        {
            ComboBoxEditSettings objSettings = this.EditSettings as ComboBoxEditSettings;
            if (objSettings == null)
            {
                return base.GenerateEditingElement(cell, dataItem);
            }
            return CreateComboBox(objSettings);
        }

        private ComboBox CreateComboBox(ComboBoxEditSettings objSettings)
        {
            ComboBox objComboBox = new ComboBox();
            objComboBox.DisplayMemberPath = objSettings.DisplayMember;
            objComboBox.SelectedValuePath = objSettings.ValueMember;
            BindingOperations.SetBinding(objComboBox, ItemsControl.ItemsSourceProperty, new Binding("ItemsSource") { Source = objSettings });
            BindingOperations.SetBinding(objComboBox, Selector.SelectedValueProperty, new Binding(this.FieldName) { Mode = BindingMode.TwoWay, UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged });
            return objComboBox;
        }
    }
}
