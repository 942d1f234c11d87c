// Stand-in for DevExpress 13.1's LookUpEdit (DevExpress.Xpf.Editors): a WPF ComboBox over
// ItemsSource that shows DisplayMember and whose EditValue (two-way by default) is the chosen
// row's ValueMember (SelectedValue), with EditValueChanged. A value set before the rows arrive is
// selected when they do.
using System.Collections;
using System.Windows;
using System.Windows.Controls;

namespace DevExpress.Xpf.Editors
{
    public class LookUpEdit : ComboBox
    {
        public static readonly DependencyProperty EditValueProperty =
            DependencyProperty.Register("EditValue", typeof(object), typeof(LookUpEdit),
                                        new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnEditValueChanged));

        private bool blnSyncing;

        /// <summary>
        /// In this stub EditValueChanged is a plain event raised only on this editor, so a handler
        /// set on a parent element never receives it; in DevExpress it is a routed event that
        /// bubbles up the tree.
        /// </summary>
        public event EditValueChangedEventHandler EditValueChanged;

        public object EditValue
        {
            get { return GetValue(EditValueProperty); }
            set { SetValue(EditValueProperty, value); }
        }

        public string DisplayMember
        {
            get { return this.DisplayMemberPath; }
            set { this.DisplayMemberPath = value; }
        }

        public string ValueMember
        {
            get { return this.SelectedValuePath; }
            set { this.SelectedValuePath = value; }
        }

        private static void OnEditValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            LookUpEdit objEdit = (LookUpEdit)d;
            objEdit.SelectEditValue();
            if (objEdit.EditValueChanged != null)
            {
                objEdit.EditValueChanged(objEdit, new EditValueChangedEventArgs(e.OldValue, e.NewValue));
            }
        }

        private void SelectEditValue()
        {
            if (!this.blnSyncing)
            {
                this.blnSyncing = true;
                this.SetCurrentValue(SelectedValueProperty, this.EditValue);
                this.blnSyncing = false;
            }
        }

        protected override void OnItemsSourceChanged(IEnumerable oldValue, IEnumerable newValue)
        {
            this.blnSyncing = true;
            base.OnItemsSourceChanged(oldValue, newValue);
            this.blnSyncing = false;
            this.SelectEditValue();
        }

        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectionChanged(e);
            if (!this.blnSyncing && this.SelectedItem != null)
            {
                this.blnSyncing = true;
                this.SetCurrentValue(EditValueProperty, this.SelectedValue);
                this.blnSyncing = false;
            }
        }
    }
}
