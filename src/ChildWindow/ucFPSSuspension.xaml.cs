using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.ComponentModel;
using Common;
using Common.SmartePDSService;

namespace FPSModule.ChildWindow
{
    /// <summary>
    /// The suspension panel: the suspension row of the case and its own attachments. The view
    /// model saves the row with the case, so the panel has no buttons of its own.
    /// </summary>
    public partial class ucFPSSuspension : UserControl, INotifyPropertyChanged
    {
        dbmlFPSSuspension _rowFPSSuspension;
        public dbmlFPSSuspension rowFPSSuspension
        { get { return _rowFPSSuspension; } set { _rowFPSSuspension = value; RaisePropertyChanged("rowFPSSuspension"); } }

        bool _EnableControl = false;
        /// <summary>
        /// Enabling edit mode locks the attachments control, as on the revoke panel.
        /// </summary>
        public bool EnableControl
        {
            get { return _EnableControl; }
            set
            {
                _EnableControl = value; RaisePropertyChanged("EnableControl");
                if (_EnableControl)
                {
                    objucMiscAttachments.EnabledControl = false;
                }
            }
        }
        bool _IsEnabledEdit = false;
        public bool IsEnabledEdit
        {
            get
            {
                return _IsEnabledEdit;
            }
            set
            {
                _IsEnabledEdit = value;
                objucMiscAttachments.EnabledControl = _IsEnabledEdit;
            }
        }

        public ucFPSSuspension()
        {
            InitializeComponent();
            // XAML bindings resolve against this control's own properties.
            DataContext = this;
        }

        public void LoadDocuments(int intFPSHeaderId, int intBusinessProcessId)
        {
            // Kind -2 keeps the suspension attachments apart from the revoke (-3) and
            // cancellation (-4) sets.
            objucMiscAttachments.LoadDocuments(intBusinessProcessId, intFPSHeaderId, -2);
        }
        public void LoadLookUpData()
        {
        }
        /// <summary>
        /// The inspection date is required.
        /// </summary>
        public bool CheckValidate()
        {
            Boolean IsValid = true;
            string Validate = string.Empty;
            try
            {
                if (rowFPSSuspension == null || rowFPSSuspension.InspectionDate == null)
                {
                    Validate = Validate + "Select Inspection Date \n";
                }
                if (Validate != null && Validate != "")
                {
                    IsValid = false; commonStatic.MessageBoxInformation(Validate);
                }
            }
            catch (Exception Ex) { IsValid = false; commonStatic.MessageBoxInformation(Ex.Message); }
            return IsValid;
        }

        public event PropertyChangedEventHandler PropertyChanged;
        private void RaisePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        private void Grid_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            var element = e.OriginalSource as UIElement;
            if (e.Key == Key.Return && element != null)
            {
                e.Handled = true;
                element.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
            }
        }
    }
}
