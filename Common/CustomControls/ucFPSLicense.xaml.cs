/*
 * A WPF panel for an FPS header's licence row, with a bank group and a licence group that are each
 * editable only when their own flag and edit mode are both on. LoadLicenseData starts an
 * asynchronous bank list load once and fetches the licence row synchronously; the grid binds to
 * the control itself. Save re-reads the stored header, adds the edited licence row and the
 * document's workflow activities, and sends them through FPSHeaderEditForInspection. SetEnabled
 * recomputes the groups and the Edit, Save and Cancel buttons whenever a flag changes, while
 * EnableDisableInspectionButtonControl and IsEnabledBtnPrintLicense set buttons directly.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using Common.ServiceAgent.FPSWCFAgent;
using Common.ServiceAgent.MasterWCFAgent;
using Common.SmartePDSService;

namespace Common.CustomControls
{
    /// <summary>
    /// The licence panel of a shop's document: the bank (fee) details and the licence details,
    /// each editable at its own workflow step, saved with the panel's own Edit, Save and Cancel;
    /// the view model prints the licence from btnPrintFPSLicense.
    /// </summary>
    public partial class ucFPSLicense : UserControl, INotifyPropertyChanged
    {
        #region Declarations
        private FPSWCFAgent Agent = new FPSWCFAgent();
        /// <summary>
        /// Zero until LoadLicenseData runs; btnEdit_Click refuses while it is zero.
        /// </summary>
        private int intHeaderId = 0;
        private int intBPId = 0;

        public event PropertyChangedEventHandler PropertyChanged;
        private void RaisePropertyChanged(string strPropertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(strPropertyName));
        }

        private dbmlFPSLicenseDetail _rowFPSLicense;
        /// <summary>
        /// Null until the first successful load, and btnEdit_Click refuses while it is null. A
        /// failed load leaves the previous row in place.
        /// </summary>
        public dbmlFPSLicenseDetail rowFPSLicense
        {
            get { return _rowFPSLicense; }
            set { _rowFPSLicense = value; RaisePropertyChanged("rowFPSLicense"); }
        }

        /// <summary>The document's workflow activities, sent along when the panel saves.</summary>
        public ObservableCollection<dbmlWorkFlowActivityView> objdbmlWorkFlowActivityView { get; set; }

        private bool _IsEdit = false;
        /// <summary>True while the panel holds an edit that is not saved.</summary>
        public bool IsEdit
        {
            get { return _IsEdit; }
            private set { _IsEdit = value; SetEnabled(); }
        }

        private bool _IsBankDetail = false;
        /// <summary>Whether the bank details may be edited (the bank step).</summary>
        public bool IsBankDetail
        {
            get { return _IsBankDetail; }
            set { _IsBankDetail = value; SetEnabled(); }
        }

        private bool _IsLicenseDetail = false;
        /// <summary>Whether the licence details may be edited (the licence step).</summary>
        public bool IsLicenseDetail
        {
            get { return _IsLicenseDetail; }
            set { _IsLicenseDetail = value; SetEnabled(); }
        }

        private bool _IsEnabledEdit = false;
        /// <summary>Whether the user may edit the panel (its Edit button).</summary>
        public bool IsEnabledEdit
        {
            get { return _IsEnabledEdit; }
            set { _IsEnabledEdit = value; SetEnabled(); }
        }

        private bool _EnableControl = false;
        /// <summary>Whether the fields are editable outside the panel's own edit.</summary>
        public bool EnableControl
        {
            get { return _EnableControl; }
            set { _EnableControl = value; SetEnabled(); }
        }

        /// <summary>
        /// Reads and writes the button itself, with no backing field. SetEnabled never touches the
        /// print button, so only this and EnableDisableInspectionButtonControl change it.
        /// </summary>
        public bool IsEnabledBtnPrintLicense
        {
            get { return btnPrintFPSLicense.IsEnabled; }
            set { btnPrintFPSLicense.IsEnabled = value; }
        }
        #endregion

        public ucFPSLicense()
        {
            InitializeComponent();
            // Bindings inside grdLicense resolve against this control, so they see rowFPSLicense
            // and its PropertyChanged.
            grdLicense.DataContext = this;
        }

        #region Public Functions
        /// <summary>Loads the header's licence row (a new one when there is none) before it returns.</summary>
        public void LoadLicenseData(int intFPSHeaderId, int intBusinessProcessId)
        {
            try
            {
                intHeaderId = intFPSHeaderId;
                intBPId = intBusinessProcessId;
                // The bank list is requested only while the combo has no source, so it is fetched
                // once per control. Until BankGetAllCompleted runs the combo is empty, even though
                // the licence row below is already bound.
                if (cmbBank.ItemsSource == null)
                {
                    new MasterWCFagent().BankGetAll(BankGetAllCompleted);
                }
                returndbmlFPSDetail objreturndbmlFPSDetail = Agent.FPSHeaderGetByHeaderId(intFPSHeaderId);
                if (objreturndbmlFPSDetail != null && objreturndbmlFPSDetail.objdbmlStatus.StatusId == (int)CommonEnumAndInts.StatusIds.OK)
                {
                    // A missing licence row becomes a new one already tied to the header, so Edit
                    // and Save work on a header that has no licence yet.
                    rowFPSLicense = objreturndbmlFPSDetail.objdbmlLicenseDetail.FirstOrDefault() ?? new dbmlFPSLicenseDetail() { FPSHeaderId = intFPSHeaderId };
                }
                else if (objreturndbmlFPSDetail != null)
                {
                    commonStatic.MessageBoxError(objreturndbmlFPSDetail.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>Sets the panel's buttons directly: Edit, Save, Cancel and Print.</summary>
        public void EnableDisableInspectionButtonControl(bool blnEdit, bool blnSave, bool blnCancel, bool blnPrint)
        {
            // These settings last only until a flag setter next calls SetEnabled, which overwrites
            // Edit, Save and Cancel but leaves Print as set here.
            btnEdit.IsEnabled = blnEdit;
            btnSave.IsEnabled = blnSave;
            btnCancel.IsEnabled = blnCancel;
            btnPrintFPSLicense.IsEnabled = blnPrint;
        }
        #endregion

        #region Private Functions
        private void BankGetAllCompleted(object sender, BankGetAllCompletedEventArgs e)
        {
            try
            {
                returndbmlBank objreturndbmlBank = e.Result;
                if (objreturndbmlBank != null && objreturndbmlBank.objdbmlStatus.StatusId == (int)CommonEnumAndInts.StatusIds.OK)
                {
                    // A failed or null result is ignored without a message. The combo's source
                    // stays null, so the next LoadLicenseData requests the list again.
                    cmbBank.ItemsSource = objreturndbmlBank.objdbmlBank;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        private void SetEnabled()
        {
            // Example: during an edit with IsBankDetail true and IsLicenseDetail false, only the
            // bank group is enabled. With EnableControl true, both groups are enabled whatever the
            // other flags are.
            grpBankDetail.IsEnabled = _EnableControl || (_IsEdit && _IsBankDetail);
            grpLicenseDetail.IsEnabled = _EnableControl || (_IsEdit && _IsLicenseDetail);
            // Unlike the inspection panel, Edit here depends on no header-edit flag, only on
            // IsEnabledEdit and on no edit being in progress.
            btnEdit.IsEnabled = _IsEnabledEdit && !_IsEdit;
            btnSave.IsEnabled = _IsEdit;
            btnCancel.IsEnabled = _IsEdit;
        }

        private void btnEdit_Click(object sender, RoutedEventArgs e)
        {
            // Both a loaded header and a row are needed; rowFPSLicense is null only before the
            // first successful load.
            if (intHeaderId == 0 || rowFPSLicense == null)
            {
                commonStatic.MessageBoxInformation("Save the document first.");
                return;
            }
            IsEdit = true;
        }

        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                rowFPSLicense.FPSHeaderId = intHeaderId;
                // If the re-read of the header below returns null, reading its objdbmlHeader
                // throws and the catch shows the message, so nothing is sent.
                returndbmlFPSDetail objreturndbmlFPSDetail = new returndbmlFPSDetail();
                // The header goes along as stored, so that its visit date and time stay as they are.
                objreturndbmlFPSDetail.objdbmlHeader = Agent.FPSHeaderGetByHeaderId(intHeaderId).objdbmlHeader;
                objreturndbmlFPSDetail.objdbmlLicenseDetail = new ObservableCollection<dbmlFPSLicenseDetail>() { rowFPSLicense };
                objreturndbmlFPSDetail.objdbmlWorkFlowActivityView = objdbmlWorkFlowActivityView;
                // The same service call the inspection panel uses, carrying the stored header and
                // the licence row but no inspection row.
                returndbmlFPSDetail objreturndbmlFPSDetailSaved = Agent.FPSHeaderEditForInspection(objreturndbmlFPSDetail);
                if (objreturndbmlFPSDetailSaved != null && objreturndbmlFPSDetailSaved.objdbmlStatus.StatusId == (int)CommonEnumAndInts.StatusIds.OK)
                {
                    // Keeps the edited row if the response has no licence row. Edit mode ends only
                    // on an OK status, so a failed save leaves the edit open.
                    rowFPSLicense = objreturndbmlFPSDetailSaved.objdbmlLicenseDetail.FirstOrDefault() ?? rowFPSLicense;
                    IsEdit = false;
                    commonStatic.MessageBoxInformation("Licence Details Saved Successfully!");
                }
                else if (objreturndbmlFPSDetailSaved != null)
                {
                    commonStatic.MessageBoxError(objreturndbmlFPSDetailSaved.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            // Leaving edit mode and reloading from the server discards unsaved changes. The bank
            // list is not requested again once the combo has a source.
            IsEdit = false;
            LoadLicenseData(intHeaderId, intBPId);
        }
        #endregion
    }
}
