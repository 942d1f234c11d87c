// Stand-in for DevExpress 13.1's DateEdit (DevExpress.Xpf.Editors): a WPF DatePicker whose
// EditValue (two-way by default) follows its SelectedDate and the other way round, with EditValueChanged.
using System;
using System.Windows;
using System.Windows.Controls;

namespace DevExpress.Xpf.Editors
{
    public class DateEdit : DatePicker
    {
        public static readonly DependencyProperty EditValueProperty =
            DependencyProperty.Register("EditValue", typeof(object), typeof(DateEdit),
                                        new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnEditValueChanged));

        private bool blnSyncing;

        /// <summary>
        /// In this stub EditValueChanged is a plain event raised only on this editor, so a handler
        /// set on a parent element never receives it; in DevExpress it is a routed event that
        /// bubbles up the tree.
        /// </summary>
        public event EditValueChangedEventHandler EditValueChanged;

        public DateEdit()
        {
            this.SelectedDateChanged += (s, e) =>
            {
                if (!this.blnSyncing)
                {
                    this.blnSyncing = true;
                    this.SetCurrentValue(EditValueProperty, this.SelectedDate);
                    this.blnSyncing = false;
                }
            };
        }

        public static readonly DependencyProperty DisplayFormatStringProperty =
            DependencyProperty.Register("DisplayFormatString", typeof(string), typeof(DateEdit));

        /// <summary>Kept for the XAML (it may be bound); the date shows in the culture's short date format.</summary>
        public string DisplayFormatString
        {
            get { return (string)GetValue(DisplayFormatStringProperty); }
            set { SetValue(DisplayFormatStringProperty, value); }
        }

        public object EditValue
        {
            get { return GetValue(EditValueProperty); }
            set { SetValue(EditValueProperty, value); }
        }

        private static void OnEditValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            DateEdit objEdit = (DateEdit)d;
            if (!objEdit.blnSyncing)
            {
                objEdit.blnSyncing = true;
                objEdit.SetCurrentValue(SelectedDateProperty, e.NewValue == null ? (DateTime?)null : Convert.ToDateTime(e.NewValue));
                objEdit.blnSyncing = false;
            }
            if (objEdit.EditValueChanged != null)
            {
                objEdit.EditValueChanged(objEdit, new EditValueChangedEventArgs(e.OldValue, e.NewValue));
            }
        }
    }
}
