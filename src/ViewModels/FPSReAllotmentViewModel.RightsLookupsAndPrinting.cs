/*
 * Controls access and actions on a multi-tab record screen. It turns child-control edit flags and
 * button action sets on or off from the first workflow activity row (its owner and status) and
 * from the element rights list fetched from the server. It also handles tab changes for tracking
 * and older-detail tabs, and prints an acknowledgement through a report viewer captured when it
 * loads. A district choice refreshes the tehsil list, and an employee lookup query can be rebuilt.
 * An SMS-log callback hands off to a per-business-process insert. Most methods read the shared
 * `intBusinessProcessId`, and the rights methods expect `objdbmlWorkFlowActivityView` to hold at
 * least one row.
 */
using Common;
using Common.CustomControls;
using Common.ServiceAgent.MasterWCFAgent;
using Common.SmartePDSService;
using DevExpress.Xpf.Core;
using System;
using System.Data.Services.Client;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Reflection;
using FPSModule.ViewModels;
namespace FPSModule.ViewModels
{
    public partial class FPSReAllotmentViewModel : VMbase, Microsoft.Practices.Prism.Regions.IConfirmNavigationRequest, Microsoft.Practices.Prism.Regions.INavigationAware
    {
        #region  Procedure

        /// <summary>
        /// Rights are rebuilt from scratch: every flag is cleared first, and later branches only
        /// switch flags back on. Edit rights are granted only when a matching workflow row exists,
        /// the first activity belongs to the current user and its status is open. The button action
        /// set is picked by a key string: open and owned gives "Acceptsearch", hold gives
        /// "holdchangestatus", and any other owned status gives "submitsearch". An activity with
        /// UserId 0 gives "Pendingsearch", and anything else gives "Othersearch".
        /// </summary>
        private void SetRightsAfterChangeStatus()
        {
            try
            {
                // `rowWorkFlow` is used only as an existence check in the ownership test below. If
                // it is null, an activity owned by the current user falls through to "Othersearch"
                // (or "Pendingsearch" when UserId is 0).
                dbmlWorkFlow rowWorkFlow = objdbmlWorkFlow.Where(itm => itm.WorkFlowId == objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId).FirstOrDefault();

                // Clearing these flags before granting anything keeps rights from an earlier
                // status from lingering after the status changes.
                objucAttachment.EnabledControl = false;
                objucFPSInspection.IsEnabledEdit = false;
                objucFPSLicense.IsEnabledEdit = false;
                objucFPSLicense.IsBankDetail = false;
                objucFPSLicense.IsLicenseDetail = false;
                objucFPSLicense.IsEnabledBtnPrintLicense = false;
                if (intBusinessProcessId == (int)BusinessProcessEnum.FPSOwnerPhotograph)
                {
                    objucFPSOwnerPhoto.IsEditFPSOwnerPhoto = false;
                }

                DisableControlForEditMode();

                // Example: if the current user's id is 5 and the first activity has UserId 5 with
                // the open status, the element rights are checked. If UserId is 7, the else-if
                // chain below runs instead.
                if (rowWorkFlow != null && objdbmlWorkFlowActivityView.FirstOrDefault().UserId == SecurityInfoClient.UserId)
                {
                    if (objdbmlWorkFlowActivityView.FirstOrDefault().StatusPropertyId == CommonHardCodeFunctions.GetOpenStatus())
                    {
                        // A right counts as granted when any link row carries the element id for
                        // this business process. The rights list is whatever
                        // `RefreshWorkFlowElementLink` last stored.
                        if (objdbmlBPWFElementLinkView.Where(itm => itm.ElementId == CommonHardCodeFunctions.GetFPSAttachmentElementId(intBusinessProcessId)).ToList().Count > 0)
                        {
                            objucAttachment.EnabledControl = true;
                        }

                        if (intBusinessProcessId == (int)BusinessProcessEnum.FPSOwnerPhotograph)
                        {
                            if (objdbmlBPWFElementLinkView.Where(itm => itm.ElementId == CommonHardCodeFunctions.GetFPSHeaderElementId(intBusinessProcessId)).ToList().Count > 0)
                            {
                                objucFPSOwnerPhoto.IsEditFPSOwnerPhoto = true;
                            }
                        }

                        // These checks run in order and each can overwrite `TabControlMainIndex`.
                        // Inspection selects tab 1, and bank or licence detail selects tab 2. So a
                        // user with both inspection and licence rights lands on tab 2.
                        if (objdbmlBPWFElementLinkView.Where(itm => itm.ElementId == CommonHardCodeFunctions.GetFPSInspectionElementId(intBusinessProcessId)).ToList().Count > 0)
                        {
                            objucFPSInspection.IsEnabledEdit = true;

                            TabControlMainIndex = 1;
                        }

                        // Bank and licence detail rights share the licence control. Either one
                        // enables editing, and each adds its own detail flag.
                        if (objdbmlBPWFElementLinkView.Where(itm => itm.ElementId == CommonHardCodeFunctions.GetFPSBankDetailElementId(intBusinessProcessId)).ToList().Count > 0)
                        {
                            objucFPSLicense.IsEnabledEdit = true;
                            objucFPSLicense.IsBankDetail = true;
                            TabControlMainIndex = 2;
                        }

                        if (objdbmlBPWFElementLinkView.Where(itm => itm.ElementId == CommonHardCodeFunctions.GetFPSLicenseDetailElementId(intBusinessProcessId)).ToList().Count > 0)
                        {
                            objucFPSLicense.IsEnabledEdit = true;
                            objucFPSLicense.IsLicenseDetail = true;

                            // The print-licence button needs a licence row whose number, issue
                            // date and validity date are all non-null. If any one is missing, the
                            // button stays disabled.
                            if (objucFPSLicense.rowFPSLicense != null && (objucFPSLicense.rowFPSLicense.LicenseNo != null && objucFPSLicense.rowFPSLicense.IssueDate != null && objucFPSLicense.rowFPSLicense.ValidityDate != null))
                            {
                                objucFPSLicense.IsEnabledBtnPrintLicense = true;
                            }
                            else
                            {
                                objucFPSLicense.IsEnabledBtnPrintLicense = false;
                            }


                            TabControlMainIndex = 2;
                        }
                        objucButtonControl.EnableDisableActions("Acceptsearch");
                    }
                    else if (objdbmlWorkFlowActivityView.FirstOrDefault().StatusPropertyId == CommonHardCodeFunctions.GetHoldStatus())
                    {
                        objucButtonControl.EnableDisableActions("holdchangestatus");
                    }
                    else
                    {
                        objucButtonControl.EnableDisableActions("submitsearch");
                    }
                }
                else if (objdbmlWorkFlowActivityView.FirstOrDefault().UserId == 0)
                {
                    objucButtonControl.EnableDisableActions("Pendingsearch");
                }
                else
                {
                    objucButtonControl.EnableDisableActions("Othersearch");
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Fetches the element rights for this business process and the first activity's workflow
        /// through a direct agent call. It then resets the button actions for page load, whether or
        /// not the fetch succeeded, so the buttons are rebuilt even when the old rights list is
        /// kept.
        /// </summary>
        private void RefreshWorkFlowElementLink()
        {
            int intWorkFlowId = objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId;

            returndbmlBPWFElementLinkView returnBPWFElementLinkView = Agent.ElementsRightsViewGetByBPIdWorkFlowIdOfficeIdUserId(intBusinessProcessId, intWorkFlowId);
            // StatusId 1 means success. On failure, or with no result, the previous rights list
            // is kept and only an error message is shown.
            if (returnBPWFElementLinkView != null && returnBPWFElementLinkView.objdbmlStatus.StatusId == (int)CommonEnumAndInts.StatusIds.OK)
            {
                objdbmlBPWFElementLinkView = returnBPWFElementLinkView.objdbmlBPWFElementLinkView;
            }
            else
            {
                commonStatic.MessageBoxError(returnBPWFElementLinkView != null ? returnBPWFElementLinkView.objdbmlStatus.Status : "No result from the server.");
            }

            objucButtonControl.EnableDisableActionsPageLoad(intBusinessProcessId, objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId);
        }

        /// <summary>
        /// Turns off header add and edit, address copying and the licence, address, inspection and
        /// applicant-address controls. Unlike `SetRightsAfterChangeStatus`, it re-enables nothing,
        /// and the owner-photo edit flag is touched only for the owner-photograph process.
        /// </summary>
        private void DisableControls()
        {
            try
            {
                IsEnabledCopyAddressess = false;
                EnableControl = false;
               IsAddHeader = false; 
               IsEditHeader = false;
                objucFPSLicense.EnableControl = false;
                objucFPSLicense.IsEnabledBtnPrintLicense = false;

                objucFPSAddress.EnabledControl = false;
                objucFPSInspection.EnableControl = false;
                objucApplicantAddress.EnabledControl = false;
               
                if (intBusinessProcessId == (int)BusinessProcessEnum.FPSOwnerPhotograph)
                {
                    objucFPSOwnerPhoto.IsEditFPSOwnerPhoto = false;
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// The photo section is shown only for the owner-photograph process and collapsed for name
        /// change and transfer. Any other process leaves its visibility as it was. Errors are shown
        /// in a message box rather than rethrown.
        /// </summary>
        private void VisibleBPWiseFPSPohoto()
        {
            try
            {
                switch (intBusinessProcessId)
                {
                    case (int)BusinessProcessEnum.FPSOwnerPhotograph:
                        objucFPSOwnerPhoto.IsVisibilityFPSPhoto = Visibility.Visible;
                        break;
                    case (int)BusinessProcessEnum.FPSOwnerNameChange:
                        objucFPSOwnerPhoto.IsVisibilityFPSPhoto = Visibility.Collapsed;
                        break;
                    case (int)BusinessProcessEnum.FPSTransfer:
                        objucFPSOwnerPhoto.IsVisibilityFPSPhoto = Visibility.Collapsed;
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {

                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        #endregion

        #region Command Procedures



        #region cmdEditValueChanged
        public GalaSoft.MvvmLight.Command.RelayCommand<object> cmdEditValueChanged { get; private set; }
        /// <summary>
        /// The command parameter is cast to `EPSLookUpEdit`, and its `EditValue` is taken as a
        /// district id. For example, a boxed 12 or the string "12" becomes 12, and the tehsils for
        /// district 12 are reloaded. A null sender or null value does nothing. A non-numeric value
        /// throws inside `Convert.ToInt32` and ends in the message box handler.
        /// </summary>
        private void oncmdEditValueChanged(object obj)
        {
            try
            {
                if (obj != null)
                {
                    if (((EPSLookUpEdit)obj).EditValue != null)
                    {
                        int intDistrictId = Convert.ToInt32(((EPSLookUpEdit)obj).EditValue);

                        RefreshTehsilByDistrictId(intDistrictId);
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        #endregion

        #region cmdRCTabItemChanged

        public GalaSoft.MvvmLight.Command.RelayCommand<object> cmdRCTabItemChanged { get; private set; }
        /// <summary>
        /// One handler serves both the main and the inner tab controls, which are told apart by
        /// their names in upper case, so name matching ignores case.
        /// </summary>
        private void oncmdRCTabItemChanged(object obj)
        {
            try
            {
                if (obj != null && obj is DXTabControl)
                {
                    DXTabControl objTabControl = (obj as DXTabControl);

                    if (objTabControl.Name.ToUpper() == "TABCONTROLMAIN")
                    {
                        DXTabItem TabItem = (DXTabItem)objTabControl.SelectedItem;

                        // The tracking tab loads history for the first header's `HeaderId`, and
                        // only once details with at least one header are loaded.
                        if (TabItem.Name.ToUpper() == "DXTABITMTRACK")
                        {
                            if (objreturndbmlFPSDetail != null && objreturndbmlFPSDetail.objdbmlHeader != null && objreturndbmlFPSDetail.objdbmlHeader.Count > 0)
                            {
                                objucTrack.LoadData(intBusinessProcessId, objreturndbmlFPSDetail.objdbmlHeader.FirstOrDefault().HeaderId);
                            }
                        }
                        if (TabItem.Name.ToUpper() == "DXTABOLDFPSDETAILS")
                        {
                            object objTabControlOld = TabItem.FindName("TabControlOld");

                            if (objTabControlOld != null && objTabControlOld is DXTabControl)
                            {
                                DXTabControl TabControlOld = objTabControlOld as DXTabControl;

                                // When the inner tab control is not on its first page, it is moved
                                // back to index 0. When it is already on page 0, the "OldHeader"
                                // data is loaded directly.
                                if (TabControlOld.SelectedIndex != 0)
                                    TabControlOld.SelectedIndex = 0;
                                else
                                    LoadOldFPS("OldHeader");
                            }
                        }

                    }

                    // For the inner control, the selected tab item's `Name` is passed through
                    // unchanged as the key for `LoadOldFPS`.
                    if (objTabControl.Name.ToUpper() == "TABCONTROLOLD")
                    {
                        DXTabItem TabItemOld = (DXTabItem)objTabControl.SelectedItem;

                        string strTabNameOld = TabItemOld.Name;

                        LoadOldFPS(strTabNameOld);
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        private void LoadOldFPS(string strTabName)
        {
            try
            {
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }



        #endregion

        #region Ack Print and others

        /// <summary>
        /// `PropertyChanged` is raised on every set, even when the value has not changed.
        /// </summary>
        public bool IsEnablebtnPrintACK
        {
            get
            {
                return _IsEnablebtnPrintACK;
            }
            set
            {
                _IsEnablebtnPrintACK = value;
                this.RaisePropertyChanged("IsEnablebtnPrintACK");
            }
        }

        #region cmdPrint

        public ICommand cmdPrint { get; private set; }

        /// <summary>
        /// Prints only for a saved header, meaning `HeaderId` is not 0. Report settings are loaded
        /// for the "rptFPSAcknowledgement" report by header and business process, and then the
        /// viewer dialog is shown. The viewer must first have been captured by
        /// `oncmdReportViewerLoad`.
        /// </summary>
        private void oncmdPrint(object obj)
        {
            try
            {
                if (rowFPSHeader.HeaderId != 0)
                {
                    objucReportViewerView.ReportSettingGetByHeaderIdBPId("rptFPSAcknowledgement", rowFPSHeader.HeaderId, rowFPSHeader.BPId);
                    objucReportViewerView.ShowHandlerDialog();
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        #endregion

        #region cmdReportViewerLoad

        public GalaSoft.MvvmLight.Command.RelayCommand<RoutedEventArgs> cmdReportViewerLoad { get; private set; }
        /// <summary>
        /// Takes the viewer from the Loaded event's `OriginalSource` on the first load only. Later
        /// loads keep the first instance because of the null check.
        /// </summary>
        private void oncmdReportViewerLoad(RoutedEventArgs obj)
        {
            if (obj != null && objucReportViewerView == null)
            {
                objucReportViewerView = (ucReportViewerView)obj.OriginalSource;
            }
        }

        #endregion

        #endregion

        #region Lookup Action

        /// <summary>
        /// Holds the query that backs the employee lookup. The setter only stores the value.
        /// </summary>
        public DataServiceQuery DSEmployee
        {
            get { return _DSEmployee; }
            set { _DSEmployee = value; }
        }

        #region cmdRefreshInspectorlookup

        public ICommand cmdRefreshInspectorlookup { get; private set; }
        /// <summary>
        /// Rebuilds the employee lookup on request. Failures from the agent call are shown through
        /// the common exception message box.
        /// </summary>
        private void oncmdRefreshInspectorlookup(object obj)
        {
            try
            {
                EmployeeGetByDesignationIdOfficeId();
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        #region Method
        /// <summary>
        /// Queries employees for the designation id from `GetFICDesignationId` within the current
        /// user's office. The `as` cast leaves `DSEmployee` null if the agent returns anything
        /// other than a `DataServiceQuery`.
        /// </summary>
        private void EmployeeGetByDesignationIdOfficeId()
        {
            DSEmployee = Agent.DSEmployeeGetByDesignationIdOfficeId(CommonHardCodeFunctions.GetFICDesignationId(), SecurityInfoClient.OfficeId) as DataServiceQuery;
        }

        #endregion
        #endregion
        #endregion



        /// <summary>
        /// Completion handler for the asynchronous SMS-log request. An OK status stores the result
        /// in `objreturndbmlSMS` and then dispatches the insert by business process. Any other
        /// status shows the server's status text, and nothing is stored.
        /// </summary>
        private void SMSLogGetByBPIdDocIdSMSNoCompleted(object sender, SMSLogGetByBPIdDocIdSMSNoCompletedEventArgs e)
        {
            try
            {
                returndbmlSMS objreturndbmlSMSLocal = e.Result;

                if (objreturndbmlSMSLocal != null && objreturndbmlSMSLocal.objdbmlStatus.StatusId == (int)CommonEnumAndInts.StatusIds.OK)
                {
                    objreturndbmlSMS = objreturndbmlSMSLocal;
                    SMSInsertBPWise();
                }
                else
                {
                    commonStatic.MessageBoxError(objreturndbmlSMSLocal.objdbmlStatus.Status);
                    return; 
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Only the owner-name-change process sends on to `SMSInsertModificaation`. The photograph
        /// process, the transfer process and all others do nothing.
        /// </summary>
        private void SMSInsertBPWise()
        {
            switch (intBusinessProcessId)
            {
                case (int)BusinessProcessEnum.FPSOwnerPhotograph:
                    break;

                case (int)BusinessProcessEnum.FPSOwnerNameChange:
                    this.SMSInsertModificaation();
                    break;
                case (int)BusinessProcessEnum.FPSTransfer:
                    break;
                default:
                    break;
            }
        }

        #endregion
    }
}
