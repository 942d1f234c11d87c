/*
 * Validates, prepares and re-permissions an FPS allotment document as it moves through its
 * workflow, and handles its print and inspector-lookup commands. CheckSubmitDocValidate reads the
 * workflow type from the first workflow activity, checks only the fields that step needs when the
 * action is forward or approve, and starts an asynchronous SMS-log lookup for some steps.
 * SetValueDocument fills audit, office and address-type fields on the header and both address rows
 * before saving. SetRightsAfterChangeStatus first turns every edit switch off, then turns back on
 * only those whose element is linked to the current step, using the element list that
 * RefreshWorkFlowElementLink loads. The print commands use objucReportViewerView, which is
 * captured when the viewer control raises its load event.
 */
using System;
using System.Data.Services.Client;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Input;
using Common;
using Common.CustomControls;
using Common.ServiceAgent.FPSWCFAgent;
using Common.ServiceAgent.MasterWCFAgent;
using Common.SmartePDSService;
using GalaSoft.MvvmLight.Command;
using Microsoft.Practices.Prism.Regions;

namespace FPSModule.ViewModels
{
    public partial class NewFPSAllotmentViewModel : VMbase, IConfirmNavigationRequest, INavigationAware 
    {
        #region Methods

        /// <summary>
        /// Returns false and shows a message listing missing fields when the data the current
        /// workflow step needs is incomplete; any other action, or no action, returns true without
        /// checks. For example, on a forward in the create step with a header whose PhoneNo is
        /// empty, the user sees the heading line followed by the mobile number line, and the method
        /// returns false.
        /// </summary>
        private bool CheckSubmitDocValidate()
        {
            // Starts true so that steps with no field checks, such as the approve workflow type,
            // pass.
            bool blnResult = true;
            // Collects missing-field lines for the matched step; any non-empty value is what marks
            // the step as failed.
            string strMsg = string.Empty;
            try
            {
                // The workflow type comes from the current activity's workflow step. If no step
                // matches, FirstOrDefault returns null and the catch turns the exception into a
                // message and a false result.
                intWFTypeId = objdbmlWorkFlow.Where(itm => itm.WorkFlowId == objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId).FirstOrDefault().PropertyId.Value;
                // Checks run only for a forward or approve action; every other action goes
                // straight to returning true.
                if ((((ActionId.HasValue && (ActionId == CommonHardCodeFunctions.GetForwardStatus() || ActionId == CommonHardCodeFunctions.GetApproveStatus())))))
                {
                    if (intWFTypeId == Common.CommonHardCodeFunctions.GetCreateWorkFlowTypeId())
                    {
                        // A missing header is reported as a whole rather than field by field.
                        if(rowFPSHeader != null)
                        {
                            // Null and empty both count as missing; a string of spaces passes.
                            if (rowFPSHeader.PhoneNo == null || rowFPSHeader.PhoneNo == string.Empty)
                            {
                                strMsg += "FPS Application Details -> Mobile No.\n";
                            }
                        }
                        else
                        {
                            strMsg += "Set FPS Application Details.\n";
                        }
                        // Any line added above turns the collected text into one message with a
                        // heading, shown once for the step.
                        if (strMsg != null && strMsg != "")
                        {
                            blnResult = false;
                            strMsg = "FPS Application Details not complete : \n" + strMsg;
                            commonStatic.MessageBoxInformation(strMsg);
                        }
                    }
                    if (intWFTypeId == Common.CommonHardCodeFunctions.GetMarkWorkFlowTypeId())
                    {
                        if (rowFPSHeader != null)
                        {
                            // Passes only when the employee lookup is loaded and an inspector id
                            // other than 0 is set, so an id with no loaded lookup still fails.
                            if (!(DSEmployee != null && rowFPSHeader.InspectionEmpId != null && rowFPSHeader.InspectionEmpId != 0))
                            {
                                strMsg += " Inspection -> Select Inspect By.\n";
                            }
                        }
                        else
                        {
                            strMsg += "Set Inspect Detail.\n";
                        }
                        if (strMsg != null && strMsg != "")
                        {
                            blnResult = false;
                            strMsg = "Inspect details not complete : \n" + strMsg;
                            commonStatic.MessageBoxInformation(strMsg);
                        }
                    }
                    if (intWFTypeId == Common.CommonHardCodeFunctions.GetInspectionWorkFlowTypeId())
                    {
                        // Presence is judged by the inspection control's row, while visit date and
                        // time are read from the header row.
                        if (objucFPSInspection.rowFPSInspection != null)
                        {
                            // A date must be non-null and also not the value IsDateNull treats as
                            // empty.
                            if (!(rowFPSHeader.VisitDate != null && !commonStatic.IsDateNull(rowFPSHeader.VisitDate)))
                            {
                                strMsg += " Inspection -> Select Visit  Date.\n";
                            }
                            if (!(rowFPSHeader.VisitTime != null && !commonStatic.IsDateNull(rowFPSHeader.VisitTime)))
                            {
                                strMsg += " Inspection -> Visit Time.\n";
                            }

                            if (!(objucFPSInspection.rowFPSInspection.TypeOfBuilding != null))
                            {
                                strMsg += " Select Type Of Building. \n";
                            }
                            if (!(objucFPSInspection.rowFPSInspection.DistanceOfGodownFromFPS != null))
                            {
                                strMsg += "Select Distance Of Godown From FPS. \n";
                            }
                            if (!(objucFPSInspection.rowFPSInspection.CapicityOfGodown != null))
                            {
                                strMsg += "Select Capicity Of Godown. \n";
                            }
                            if (!(objucFPSInspection.rowFPSInspection.HygienicCondition != null))
                            {
                                strMsg += "Select Hygienic Condition. \n";
                            }
                            // Zero means no recommend-or-reject choice has been made.
                            if (!(objucFPSInspection.rowFPSInspection.AllotmentRecommendedPropId != 0))
                            {
                                strMsg += "Select Allotment Recommended or Rejected. \n";
                            }
                        }
                        else
                        {
                            strMsg += "Set Inspection Details. \n";
                        }

                        if (strMsg != null && strMsg != "")
                        {
                            blnResult = false;
                            strMsg = "Inspection details not complete : \n" + strMsg;
                            commonStatic.MessageBoxInformation(strMsg);
                        }
                    }
                    if (intWFTypeId == Common.CommonHardCodeFunctions.GetBankDetailWorkFlowTypeId())
                    {
                        // Bank detail and license checks both read the license control's row, each
                        // checking its own fields.
                        if (objucFPSLicense.rowFPSLicense != null)
                        {
                            if (!((objucFPSLicense.rowFPSLicense.BankId != null)))
                            {
                                strMsg += "Select Bank \n";
                            }
                            if (!((objucFPSLicense.rowFPSLicense.ChallanNo != null)))
                            {
                                strMsg += "Select Challan No.\n";
                            }
                            if (!((objucFPSLicense.rowFPSLicense.ChallanDate != null)))
                            {
                                strMsg += "Select Challan Date. \n";
                            }
                            // Amount must be present and non-zero; an entered 0 is reported as
                            // missing.
                            if (!(objucFPSLicense.rowFPSLicense.Amount != 0 && objucFPSLicense.rowFPSLicense.Amount != null))
                            {
                                strMsg += "Select Amount. \n";
                            }
                        }
                        else
                        {
                            strMsg += "Set Challan Detail. \n";
                        }

                        if (strMsg != null && strMsg != "")
                        {
                            blnResult = false;
                            strMsg = "Bank details not complete : \n" + strMsg;
                            commonStatic.MessageBoxInformation(strMsg);
                        }
                    }

                    // The license step checks issue and validity dates only; the license number is
                    // not checked here.
                    if (intWFTypeId == Common.CommonHardCodeFunctions.GetLicenseWorkFlowTypeId())
                    {
                        if (objucFPSLicense.rowFPSLicense != null)
                        {
                            if (!((objucFPSLicense.rowFPSLicense.IssueDate != null)))
                            {
                                strMsg += "Select Issue Date.\n";
                            }
                            if (!((objucFPSLicense.rowFPSLicense.ValidityDate != null)))
                            {
                                strMsg += "Select Validity Date.\n";
                            }
                        }
                        else
                        {
                            strMsg += "Set License Detail.\n";
                        }

                        if (strMsg != null && strMsg != "")
                        {
                            blnResult = false;
                            strMsg = "License details not complete : \n" + strMsg;
                            commonStatic.MessageBoxInformation(strMsg);
                        }
                    }

                    // The SMS-log lookups below start after the field checks whatever their
                    // result; each call returns at once and its outcome arrives in
                    // SMSLogGetByBPIdDocIdSMSNoCompleted, so it does not change the value returned
                    // here.
                    if (intWFTypeId == Common.CommonHardCodeFunctions.GetCreateWorkFlowTypeId())
                    {
                        if (rowFPSHeader != null)
                        {
                            // Create and approve steps query the applicant SMS number for this
                            // header; the mark step below queries the visit-officer number.
                            Agent.SMSLogGetByBPIdDocIdSMSNo(intBusinessProcessId, intPKFPSHeaderId, Common.CommonHardCodeFunctions.GetSMSForApplicantFPS(), new System.EventHandler<SMSLogGetByBPIdDocIdSMSNoCompletedEventArgs>(SMSLogGetByBPIdDocIdSMSNoCompleted));
                        }
                    }
                    if (intWFTypeId == Common.CommonHardCodeFunctions.GetMarkWorkFlowTypeId())
                    {
                        if (rowFPSHeader != null)
                        {
                            // Only an assigned inspector triggers the visit-officer lookup.
                            if (rowFPSHeader.InspectionEmpId != null && rowFPSHeader.InspectionEmpId != 0)
                            {
                                Agent.SMSLogGetByBPIdDocIdSMSNo(intBusinessProcessId, intPKFPSHeaderId, Common.CommonHardCodeFunctions.GetSMSForVisitOfficer(), new System.EventHandler<SMSLogGetByBPIdDocIdSMSNoCompletedEventArgs>(SMSLogGetByBPIdDocIdSMSNoCompleted));
                            }
                        }

                    }
                    if (intWFTypeId == Common.CommonHardCodeFunctions.GetApproveWorkFlowTypeId())
                    {
                        if (rowFPSHeader != null)
                        {
                            // HeaderId 0 is the value a new header carries (see SetValueDocument),
                            // so a header not yet saved gets no lookup.
                            if (rowFPSHeader.HeaderId != 0)
                            {
                                Agent.SMSLogGetByBPIdDocIdSMSNo(intBusinessProcessId, intPKFPSHeaderId, Common.CommonHardCodeFunctions.GetSMSForApplicantFPS(), new System.EventHandler<SMSLogGetByBPIdDocIdSMSNoCompletedEventArgs>(SMSLogGetByBPIdDocIdSMSNoCompleted));
                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // Any exception, including one from finding the workflow type, blocks the submit
                // and shows only the exception message.
                blnResult = false;
                commonStatic.MessageBoxInformation(ex.Message);
            }
            return blnResult;
        }

        /// <summary>
        /// Fills the header and address fields the user does not enter, before saving;
        /// intStatusPropertyId becomes the header status except in the correction business process.
        /// </summary>
        private void SetValueDocument(int intStatusPropertyId)
        {
            try
            {
                // For a new header, ids and the document number are reset to 0 and creation stamps
                // set; both address ids are zeroed too so neither row carries an earlier id.
                if (IsAddHeader)
                {
                    rowFPSHeader.HeaderId = 0;
                    rowFPSHeader.OfficeId = SecurityInfoClient.OfficeId;
                    rowFPSHeader.BPId = intBusinessProcessId;                    
                    rowFPSHeader.DocumentNo = 0;
                    rowFPSHeader.CreateId = SecurityInfoClient.UserId;
                    rowFPSHeader.CreateDate = DateTime.Now; 
                    objucApplicantAddress.objdbmlAddressRow.AddressId = 0;
                    objucFPSAddress.objdbmlAddressRow.AddressId = 0;
                }
                // The correction process keeps the header's existing status and the address rows'
                // existing business process id.
                if (!(intBusinessProcessId == CommonHardCodeFunctions.GetFPSCorrectionBPId()))
                {
                    objucApplicantAddress.objdbmlAddressRow.BPId = intBusinessProcessId;
                    objucFPSAddress.objdbmlAddressRow.BPId = intBusinessProcessId;
                    rowFPSHeader.StatusPropertyId = intStatusPropertyId;
                }

                // Address types are fixed per control: the applicant address is the present
                // address, the other is the FPS address.
                objucApplicantAddress.objdbmlAddressRow.AddressTypePropId = Common.CommonHardCodeFunctions.GetPresentAddressTypeId();
                objucFPSAddress.objdbmlAddressRow.AddressTypePropId = Common.CommonHardCodeFunctions.GetFPSAddressTypeId();
                
                //Set Office Id According to login OfficeId
                rowFPSHeader.OfficeId = SecurityInfoClient.OfficeId;                
                //Set Common Field Values
                rowFPSHeader.UpdateId = SecurityInfoClient.UserId;
                rowFPSHeader.UpdateDate = DateTime.Now;
            }
            catch (Exception)
            {
                
                // Rethrows with the original stack, leaving handling to the caller.
                throw;
            }
        }

        /// <summary>
        /// Sets edit rights and the button mode after a status change. Everything is switched off
        /// first so a right granted in an earlier step cannot remain; then only the owner of the
        /// current activity, with an open status, gets edit rights for each element linked in
        /// objdbmlBPWFElementLinkView.
        /// </summary>
        private void SetRightsAfterChangeStatus()
        {
            try
            {
                // Null when no workflow matches the first activity, in which case the owner branch
                // below is skipped.
                var objWorkFlow = objdbmlWorkFlow.Where(itm => itm.WorkFlowId == objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId).FirstOrDefault();
                objucAttachment.EnabledControl = false;
                objucFPSInspection.IsEnabledEdit = false;
                objucFPSLicense.IsEnabledEdit = false;
                objucFPSLicense.IsBankDetail = false;
                objucFPSLicense.IsLicenseDetail = false;
                objucFPSOwnerPhoto.IsEditFPSOwnerPhoto = false;
                objucFPSLicense.IsEnabledBtnPrintLicense = false;
                IsEnabledCopyAddressess = false;
                // Rights depend on who holds the activity: the current user, nobody (UserId 0), or
                // another user; each maps to a different button mode string.
                if (objWorkFlow != null && objdbmlWorkFlowActivityView.FirstOrDefault().UserId == SecurityInfoClient.UserId)
                {
                    if (objdbmlWorkFlowActivityView.FirstOrDefault().StatusPropertyId == Common.CommonHardCodeFunctions.GetOpenStatus())
                    {
                        // An element counts as granted when at least one link with its id exists
                        // for this business process.
                        if (objdbmlBPWFElementLinkView.Where(itm => itm.ElementId == Common.CommonHardCodeFunctions.GetFPSAttachmentElementId(intBusinessProcessId)).ToList().Count > 0)
                        {
                            objucAttachment.EnabledControl = true;
                        }
                        if (objdbmlBPWFElementLinkView.Where(itm => itm.ElementId == Common.CommonHardCodeFunctions.GetPropsedRationCardElementId(intBusinessProcessId)).ToList().Count > 0)
                        {
                            // EnableControlProposedRationCard is only set true here, not reset
                            // with the switches above; DisableControls is what resets it.
                            EnableControlProposedRationCard = true;
                        }

                    
                        if (objdbmlBPWFElementLinkView.Where(itm => itm.ElementId == Common.CommonHardCodeFunctions.GetFPSHeaderElementId(intBusinessProcessId)).ToList().Count > 0)
                        {
                            objucFPSOwnerPhoto.IsEditFPSOwnerPhoto = true;
                        }
                        if (objdbmlBPWFElementLinkView.Where(itm => itm.ElementId == Common.CommonHardCodeFunctions.GetFPSInspectionElementId(intBusinessProcessId)).ToList().Count > 0)
                        {
                            objucFPSInspection.IsEnabledEdit = true;
                        }
                        // If both bank detail and license detail are linked, the license block
                        // below runs last and decides whether printing is enabled.
                        if (objdbmlBPWFElementLinkView.Where(itm => itm.ElementId == Common.CommonHardCodeFunctions.GetFPSBankDetailElementId(intBusinessProcessId)).ToList().Count > 0)
                        {
                            objucFPSLicense.IsEnabledEdit = true;
                            objucFPSLicense.IsBankDetail = true;
                            objucFPSLicense.IsEnabledBtnPrintLicense = false;


                        }
                        if (objdbmlBPWFElementLinkView.Where(itm => itm.ElementId == Common.CommonHardCodeFunctions.GetFPSLicenseDetailElementId(intBusinessProcessId)).ToList().Count > 0)
                        {
                            objucFPSLicense.IsEnabledEdit = true;
                            objucFPSLicense.IsLicenseDetail = true;
                            // Printing the license needs a license number, issue date and validity
                            // date; a row with an issue date but no validity date keeps the button
                            // disabled.
                            if (objucFPSLicense.rowFPSLicense != null && objucFPSLicense.rowFPSLicense.LicenseNo != null && objucFPSLicense.rowFPSLicense.IssueDate != null && objucFPSLicense.rowFPSLicense.ValidityDate != null)
                            {
                                objucFPSLicense.IsEnabledBtnPrintLicense = true;
                            }
                            else
                            {
                                objucFPSLicense.IsEnabledBtnPrintLicense = false;
                            }
                        }
                        // An open activity owned by the current user puts the buttons in accept
                        // mode; hold and other statuses get their own modes with no edit rights.
                        objucButtonControl.EnableDisableActions("Acceptsearch");
                    }
                    else if (objdbmlWorkFlowActivityView.FirstOrDefault().StatusPropertyId == Common.CommonHardCodeFunctions.GetHoldStatus())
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
                    // For a pending bank detail step the header is reloaded asynchronously;
                    // FPSHeaderGetByHeaderIdCompleted receives it.
                    if (objWorkFlow != null && objWorkFlow.PropertyId == Common.CommonHardCodeFunctions.GetBankDetailWorkFlowTypeId())
                    {
                        FPSAgent.FPSHeaderGetByHeaderId(rowFPSHeader.HeaderId, new System.EventHandler<FPSHeaderGetByHeaderIdCompletedEventArgs>(FPSHeaderGetByHeaderIdCompleted));
                    }
                }
                else
                {
                    objucButtonControl.EnableDisableActions("Othersearch");
                }
            }
            catch (Exception ex)
            {
                // Rethrows so the caller sees the failure; controls stay in whatever state had
                // been reached.
                throw;
            }
        }
        /// <summary>
        /// Loads, through a call that returns its result directly, the element rights for the
        /// current business process and workflow, which SetRightsAfterChangeStatus reads. On a
        /// failed or missing result the previous list is kept and an error is shown; the page-load
        /// button setup runs either way.
        /// </summary>
        private void RefreshWorkFlowElementLink()
        {
            int intWorkFlowId = objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId;
            Common.SmartePDSService.returndbmlBPWFElementLinkView objdbmlBPWFElementLinkViewRoot = Agent.ElementsRightsViewGetByBPIdWorkFlowIdOfficeIdUserId(intBusinessProcessId, intWorkFlowId);
            if (objdbmlBPWFElementLinkViewRoot != null && objdbmlBPWFElementLinkViewRoot.objdbmlStatus.StatusId == (int)CommonEnumAndInts.StatusIds.OK)
            {
                this.objdbmlBPWFElementLinkView = objdbmlBPWFElementLinkViewRoot.objdbmlBPWFElementLinkView;
            }
            else
            {
                // A null result has no status text, so a fixed message is shown instead.
                commonStatic.MessageBoxError(objdbmlBPWFElementLinkViewRoot != null ? objdbmlBPWFElementLinkViewRoot.objdbmlStatus.Status : "No result from the server.");
            }
            // Uses the same first-activity workflow id the rights were loaded for.
            objucButtonControl.EnableDisableActionsPageLoad(intBusinessProcessId, objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId);
        }

        /// <summary>
        /// Turns off header add and edit, general and proposed ration card editing, address copying
        /// and license printing, leaving the document read-only.
        /// </summary>
        private void DisableControls()
        {
            EnableControlProposedRationCard = false;
            EnableControl = false;
            IsAddHeader = false;
            IsEditHeader = false;
            IsEnabledCopyAddressess = false;
            objucFPSLicense.IsEnabledBtnPrintLicense = false;
        }
        #endregion

        #region Command Properties

        /// <summary>
        /// Bound to the acknowledgement print button; raising PropertyChanged lets the view follow
        /// each change.
        /// </summary>
        public bool IsEnablebtnPrintACK
        {
            get { return _IsEnablebtnPrintACK; }
            set { 
                _IsEnablebtnPrintACK = value;
                RaisePropertyChanged("IsEnablebtnPrintACK"); 
            }
        }

      
        public ICommand cmdPrint
        {
            get { return _cmdPrint; }
            private set { _cmdPrint = value; }
        }

        /// <summary>
        /// Prints the acknowledgement only for a saved header; with HeaderId 0 nothing happens. The
        /// report is picked by header id and business process id.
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
                // Errors are reported with assembly, class and method names instead of being
                // thrown to the view.
                Common.ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        public ICommand cmdPrintAutorizationReport
        {
            get { return _cmdPrintAutorizationReport; }
            private set { _cmdPrintAutorizationReport = value; }
        }

        /// <summary>
        /// Prints the authorization letter for a saved header; unlike the acknowledgement it is
        /// picked by header id alone.
        /// </summary>
        private void oncmdPrintAutorizationReport(object obj)
        {
            try
            {
                if (rowFPSHeader.HeaderId != 0)
                {
                    objucReportViewerView.ReportSetting("rptFPSAuthorizedLetter", rowFPSHeader.HeaderId);
                    objucReportViewerView.ShowHandlerDialog();
                }
            }
            catch (Exception ex)
            {
                Common.ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        public RelayCommand<RoutedEventArgs> cmdReportViewerLoad
        {
            get { return _cmdReportViewerLoad; }
            private set { _cmdReportViewerLoad = value; }
        }

        /// <summary>
        /// Keeps the first report viewer control that raises its load event; later loads are
        /// ignored so both print commands keep using the same instance.
        /// </summary>
        private void oncmdReportViewerLoad(RoutedEventArgs obj)
        {
            if (obj != null && objucReportViewerView == null)
            {
                objucReportViewerView = (Common.CustomControls.ucReportViewerView)obj.OriginalSource;
            }
        }

        
        #endregion
        #region Inspector
        /// <summary>
        /// Employee lookup for choosing the inspector; the mark-step check in
        /// CheckSubmitDocValidate requires it to be non-null. Its setter raises no change
        /// notification.
        /// </summary>
        public DataServiceQuery DSEmployee
        {
            get { return _DSEmployee; }
            set { _DSEmployee = value; }
        }
        public ICommand cmdRefreshInspectorlookup
        {
            get { return _cmdRefreshInspectorlookup; }
            private set { _cmdRefreshInspectorlookup = value; }
        }

        /// <summary>
        /// Reloads the inspector lookup and shows any error instead of throwing it.
        /// </summary>
        private void oncmdRefreshInspectorlookup(object obj)
        {
            try
            {
                EmployeeGetByDesignationIdOfficeId();
            }
            catch (Exception ex)
            {
                Common.ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        private void EmployeeGetByDesignationIdOfficeId()
        {
            // Lists employees of one designation in the login office; the as cast leaves
            // DSEmployee null if the result is not a DataServiceQuery, which then fails the
            // mark-step check.
            DSEmployee = Agent.DSEmployeeGetByDesignationIdOfficeId(CommonHardCodeFunctions.GetFICDesignationId(), SecurityInfoClient.OfficeId) as DataServiceQuery;
        }


        #endregion

    }
}
