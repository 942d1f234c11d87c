// Stand-in for DevExpress 13.1's TextEdit (DevExpress.Xpf.Editors): a WPF TextBox whose EditValue
// (two-way by default) follows its Text and the other way round, with EditValueChanged.
// MaskType="Numeric" lets only digits, a sign and a decimal point be typed, and its EditValue is
// the text's decimal value, or null while the text is not yet a number (such as "-").
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace DevExpress.Xpf.Editors
{
    public enum MaskType
    {
        None,
        Numeric,
        DateTime,
        RegEx,
        Regular,
        Simple
    }

    public class TextEdit : TextBox
    {
        public static readonly DependencyProperty EditValueProperty =
            DependencyProperty.Register("EditValue", typeof(object), typeof(TextEdit),
                                        new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnEditValueChanged));

        public static readonly DependencyProperty MaskTypeProperty =
            DependencyProperty.Register("MaskType", typeof(MaskType), typeof(TextEdit), new PropertyMetadata(MaskType.None));

        private bool blnSyncing;

        public event EditValueChangedEventHandler EditValueChanged;

        public object EditValue
        {
            get { return GetValue(EditValueProperty); }
            set { SetValue(EditValueProperty, value); }
        }

        public MaskType MaskType
        {
            get { return (MaskType)GetValue(MaskTypeProperty); }
            set { SetValue(MaskTypeProperty, value); }
        }

        private static void OnEditValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            TextEdit objEdit = (TextEdit)d;
            if (!objEdit.blnSyncing)
            {
                objEdit.blnSyncing = true;
                objEdit.SetCurrentValue(TextProperty, e.NewValue == null ? string.Empty : e.NewValue.ToString());
                objEdit.blnSyncing = false;
            }
            if (objEdit.EditValueChanged != null)
            {
                objEdit.EditValueChanged(objEdit, new EditValueChangedEventArgs(e.OldValue, e.NewValue));
            }
        }

        protected override void OnTextChanged(TextChangedEventArgs e)
        {
            base.OnTextChanged(e);
            if (!this.blnSyncing)
            {
                this.blnSyncing = true;
                // Only Numeric changes the result here, so DateTime, RegEx, Regular and Simple
                // masks pass the raw text through unchecked; DevExpress checks the text against
                // each of these masks.
                this.SetCurrentValue(EditValueProperty, this.MaskType == MaskType.Numeric ? (object)this.NumericText()
                                     : string.IsNullOrEmpty(this.Text) ? null : this.Text);
                this.blnSyncing = false;
            }
        }

        private decimal? NumericText()
        {
            decimal decValue;
            // The text is parsed in the invariant culture, so '.' is the only decimal separator;
            // DevExpress numeric masks follow the editor's mask culture, which is the current
            // culture by default.
            return decimal.TryParse(this.Text, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint,
                                    CultureInfo.InvariantCulture, out decValue) ? decValue : (decimal?)null;
        }

        protected override void OnPreviewTextInput(TextCompositionEventArgs e)
        {
            if (this.MaskType == MaskType.Numeric)
            {
                foreach (char chr in e.Text)
                {
                    if (!char.IsDigit(chr) && chr != '.' && chr != '-')
                    {
                        e.Handled = true;
                        return;
                    }
                }
            }
            base.OnPreviewTextInput(e);
        }
    }
}
