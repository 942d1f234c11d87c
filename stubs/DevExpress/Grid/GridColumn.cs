// Stand-in for DevExpress 13.1's GridColumn and GridColumnCollection (DevExpress.Xpf.Grid): a
// column bound to the row property named by FieldName, shown as text and edited in a text box, or,
// when its EditSettings are ComboBoxEditSettings, shown and edited in a combo box, or with
// CheckEditSettings in a check box; the collection finds a column by its field name.
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using DevExpress.Xpf.Editors.Settings;

namespace DevExpress.Xpf.Grid
{
    public class GridColumn : DataGridBoundColumn
    {
        private string strFieldName;

        public string FieldName
        {
            get { return this.strFieldName; }
            set
            {
                this.strFieldName = value;
                this.Binding = string.IsNullOrEmpty(value) ? null : new Binding(value);
                if (this.Header == null)
                {
                    this.Header = value;
                }
            }
        }

        public BaseEditSettings EditSettings { get; set; }

        protected override FrameworkElement GenerateElement(DataGridCell cell, object dataItem)
        {
            ComboBox objComboBox = this.GenerateComboBox();
            if (objComboBox != null)
            {
                objComboBox.IsHitTestVisible = false;
                objComboBox.Focusable = false;
                return objComboBox;
            }
            CheckBox objCheckBox = this.GenerateCheckBox();
            if (objCheckBox != null)
            {
                objCheckBox.IsHitTestVisible = false;
                objCheckBox.Focusable = false;
                return objCheckBox;
            }
            TextBlock objTextBlock = new TextBlock();
            objTextBlock.Margin = new Thickness(2, 0, 2, 0);
            this.ApplyFieldBinding(objTextBlock, TextBlock.TextProperty);
            return objTextBlock;
        }

        protected override FrameworkElement GenerateEditingElement(DataGridCell cell, object dataItem)
        {
            ComboBox objComboBox = this.GenerateComboBox();
            if (objComboBox != null)
            {
                return objComboBox;
            }
            CheckBox objCheckBox = this.GenerateCheckBox();
            if (objCheckBox != null)
            {
                return objCheckBox;
            }
            TextBox objTextBox = new TextBox();
            this.ApplyFieldBinding(objTextBox, TextBox.TextProperty);
            return objTextBox;
        }

        protected override object PrepareCellForEdit(FrameworkElement editingElement, RoutedEventArgs editingEventArgs)
        {
            editingElement.Focus();
            TextBox objTextBox = editingElement as TextBox;
            if (objTextBox != null)
            {
                objTextBox.SelectAll();
            }
            // The click that starts editing a check cell also toggles it.
            CheckBox objCheckBox = editingElement as CheckBox;
            if (objCheckBox != null && editingEventArgs is MouseButtonEventArgs)
            {
                objCheckBox.IsChecked = objCheckBox.IsChecked != true;
            }
            return null;
        }

        /// <summary>
        /// Posts the editor's value to its row as the cell's edit ends, then raises the view's
        /// HiddenEditor, as DevExpress does when an editor closes: inside a row the field binding
        /// joins the row's binding group and would otherwise update only when the row commits, and
        /// the row is validated (ValidateRow) only after its editor has closed.
        /// </summary>
        protected override bool CommitCellEdit(FrameworkElement editingElement)
        {
            BindingExpression objExpression = editingElement.GetBindingExpression(editingElement is ComboBox
                ? System.Windows.Controls.Primitives.Selector.SelectedValueProperty : TextBox.TextProperty);
            if (objExpression != null && objExpression.IsDirty)
            {
                objExpression.UpdateSource();
            }
            if (!base.CommitCellEdit(editingElement))
            {
                return false;
            }
            GridControl objGrid = this.DataGridOwner as GridControl;
            if (objGrid != null && objGrid.View != null)
            {
                objGrid.View.RaiseHiddenEditor(new EditorEventArgs(editingElement.DataContext));
            }
            return true;
        }

        private CheckBox GenerateCheckBox()
        {
            if (!(this.EditSettings is CheckEditSettings))
            {
                return null;
            }
            CheckBox objCheckBox = new CheckBox();
            objCheckBox.HorizontalAlignment = HorizontalAlignment.Center;
            // A tick reaches the row at once, as DevExpress's check column does; a default trigger
            // would wait for the grid's row edit to commit (a row binding group updates explicitly).
            if (!string.IsNullOrEmpty(this.FieldName))
            {
                BindingOperations.SetBinding(objCheckBox, System.Windows.Controls.Primitives.ToggleButton.IsCheckedProperty,
                    new Binding(this.FieldName) { UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged });
            }
            return objCheckBox;
        }

        private ComboBox GenerateComboBox()
        {
            ComboBoxEditSettings objSettings = this.EditSettings as ComboBoxEditSettings;
            if (objSettings == null)
            {
                return null;
            }
            ComboBox objComboBox = new ComboBox();
            objComboBox.DisplayMemberPath = objSettings.DisplayMember;
            objComboBox.SelectedValuePath = objSettings.ValueMember;
            BindingBase objItemsBinding = BindingOperations.GetBindingBase(objSettings, ComboBoxEditSettings.ItemsSourceProperty);
            if (objItemsBinding != null)
            {
                objComboBox.SetBinding(ItemsControl.ItemsSourceProperty, objItemsBinding);
            }
            else
            {
                objComboBox.ItemsSource = objSettings.ItemsSource;
            }
            this.ApplyFieldBinding(objComboBox, System.Windows.Controls.Primitives.Selector.SelectedValueProperty);
            return objComboBox;
        }

        private void ApplyFieldBinding(DependencyObject target, DependencyProperty property)
        {
            if (this.Binding != null)
            {
                BindingOperations.SetBinding(target, property, this.Binding);
            }
        }
    }

    public class GridColumnCollection : ObservableCollection<GridColumn>
    {
        /// <summary>The column whose FieldName is the given name, or null.</summary>
        public GridColumn this[string fieldName]
        {
            get
            {
                foreach (GridColumn objColumn in this)
                {
                    if (objColumn.FieldName == fieldName)
                    {
                        return objColumn;
                    }
                }
                return null;
            }
        }
    }
}
