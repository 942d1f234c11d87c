// Stand-in for DevExpress 13.1's CheckEdit (DevExpress.Xpf.Editors): a WPF CheckBox (IsChecked,
// Checked/Unchecked) whose EditValue (two-way by default) follows IsChecked and the other way round.
using System;
using System.Windows;
using System.Windows.Controls;

namespace DevExpress.Xpf.Editors
{
    public class CheckEdit : CheckBox
    {
        public static readonly DependencyProperty EditValueProperty =
            DependencyProperty.Register("EditValue", typeof(object), typeof(CheckEdit),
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

        private static void OnEditValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            CheckEdit objEdit = (CheckEdit)d;
            if (!objEdit.blnSyncing)
            {
                objEdit.blnSyncing = true;
                objEdit.SetCurrentValue(IsCheckedProperty, e.NewValue == null ? (bool?)null : Convert.ToBoolean(e.NewValue));
                objEdit.blnSyncing = false;
            }
            if (objEdit.EditValueChanged != null)
            {
                objEdit.EditValueChanged(objEdit, new EditValueChangedEventArgs(e.OldValue, e.NewValue));
            }
        }

        protected override void OnChecked(RoutedEventArgs e)
        {
            this.SyncEditValue();
            base.OnChecked(e);
        }

        protected override void OnUnchecked(RoutedEventArgs e)
        {
            this.SyncEditValue();
            base.OnUnchecked(e);
        }

        protected override void OnIndeterminate(RoutedEventArgs e)
        {
            this.SyncEditValue();
            base.OnIndeterminate(e);
        }

        private void SyncEditValue()
        {
            if (!this.blnSyncing)
            {
                this.blnSyncing = true;
                this.SetCurrentValue(EditValueProperty, this.IsChecked);
                this.blnSyncing = false;
            }
        }
    }
}
