/*
 * Part of the view model for an FPS re-allotment screen: it wires up the screen's commands, shows
 * or hides sections for the current business process, builds the list of workflow steps a user may
 * send the document to, validates the header, address, inspection and licence data before save or
 * submit, and stamps the header row before it is saved. InitializeCommands runs
 * BusinessProcessSettings, so intBusinessProcessId must already hold its value when commands are
 * set up. BindWorkFlow depends on _ActionId, objdbmlWorkFlow, objdbmlWorkFlowActivityView and
 * intWFSequence being loaded beforehand. CheckSubmitDocValidate reads the same workflow data to
 * find the current step's type, and most checks report problems through one message box rather
 * than stopping at the first one.
 */
using Common;
using Common.ServiceAgent.MasterWCFAgent;
using Common.SmartePDSService;
using DevExpress.Xpf.Core;
using FPSModule.ChildWindow;
using GalaSoft.MvvmLight.Command;
using System;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
namespace FPSModule.ViewModels
{
    public partial class FPSReAllotmentViewModel : VMbase, Microsoft.Practices.Prism.Regions.IConfirmNavigationRequest, Microsoft.Practices.Prism.Regions.INavigationAware
    {
        /// <summary>
        /// Creates every command the view binds to, then runs EmployeeGetByDesignationIdOfficeId
        /// and BusinessProcessSettings. The commands mix DevExpress DelegateCommand and MVVM Light
        /// RelayCommand; the RelayCommand ones get their handler's argument type from the generic
        /// parameter, such as the RoutedEventArgs for the report viewer load.
        /// </summary>
        public void InitializeCommands()
        {
            // If any step throws, the steps after it do not run, so later commands stay unassigned
            // and the section visibilities are not applied.
            try
            {
                this.cmdRefreshInspectorlookup = new DevExpress.Xpf.Core.Commands.DelegateCommand<object>(this.oncmdRefreshInspectorlookup);
                this.cmdReportViewerLoad = new GalaSoft.MvvmLight.Command.RelayCommand<System.Windows.RoutedEventArgs>(this.oncmdReportViewerLoad);
                this.cmdPrint = new DevExpress.Xpf.Core.Commands.DelegateCommand<object>(this.oncmdPrint);
                this.cmdAdd = new DevExpress.Xpf.Core.Commands.DelegateCommand<object>(this.oncmdAdd);
                this.cmdEdit = new DevExpress.Xpf.Core.Commands.DelegateCommand<object>(this.oncmdEdit);
                this.cmdDelete = new DevExpress.Xpf.Core.Commands.DelegateCommand<object>(this.oncmdDelete);
                this.cmdSave = new DevExpress.Xpf.Core.Commands.DelegateCommand<object>(this.oncmdSave);
                this.cmdSearch = new DevExpress.Xpf.Core.Commands.DelegateCommand<object>(this.oncmdSearch);
                this.cmdCancel = new DevExpress.Xpf.Core.Commands.DelegateCommand<object>(this.oncmdCancel);
                this.cmdClose = new DevExpress.Xpf.Core.Commands.DelegateCommand<object>(this.oncmdClose);
                this.cmdAccept = new DevExpress.Xpf.Core.Commands.DelegateCommand<object>(this.oncmdAccept);
                this.cmdChangeStatus = new DevExpress.Xpf.Core.Commands.DelegateCommand<object>(this.oncmdChangeStatus);
                this.cmdSubmit = new DevExpress.Xpf.Core.Commands.DelegateCommand<object>(this.oncmdSubmit);
                this.cmdClose = new DevExpress.Xpf.Core.Commands.DelegateCommand<object>(this.oncmdClose);
                this.cmdOldUCLoaded = new RelayCommand<object>(this.oncmdOldUCLoaded);
                this.cmducButtonControl = new RelayCommand<object>(this.oncmducButtonControl);
                this.cmducWorkFlow = new RelayCommand<object>(this.oncmducWorkFlow);
                this.cmducAttachment = new RelayCommand<object>(this.oncmducAttachment);
                this.cmdMouseDoubleClickSearch = new DevExpress.Xpf.Core.Commands.DelegateCommand<object>(this.oncmdMouseDoubleClickSearch);
                this.cmdDocStatusChange = new DevExpress.Xpf.Core.Commands.DelegateCommand<object>(this.oncmdDocStatusChange);
                this.cmdSubmitDoc = new DevExpress.Xpf.Core.Commands.DelegateCommand<object>(this.oncmdSubmitDoc);
                this.cmdRCTabItemChanged = new RelayCommand<object>(this.oncmdRCTabItemChanged);
                this.cmdEditValueChanged = new RelayCommand<object>(this.oncmdEditValueChanged);
                this.cmdCheckedPresentToPermanent = new DevExpress.Xpf.Core.Commands.DelegateCommand<object>(this.oncmdCheckedPresentToPermanent);
                // Runs after all commands exist, so a failure in these calls leaves the commands
                // usable.
                this.EmployeeGetByDesignationIdOfficeId();
                this.BusinessProcessSettings();
            }
            catch (Exception ex)
            {
                // Reports the error with the assembly name, declaring class name, method name and
                // exception message, and does not rethrow, so the caller continues as if
                // initialisation had finished.
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name
                                                                                 , System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString()
                                                                                 , System.Reflection.MethodBase.GetCurrentMethod().Name
                                                                                 , ex.Message.ToString()
                                                                                );
            }
        }
        /// <summary>
        /// Fills dbmlLstWorkFlow with the workflow steps the user can send the document to for the
        /// chosen action, and sets WorkFlowId when there is exactly one obvious target. EnabledWF
        /// is reset to false first and only Revert turns it back on. If _ActionId has no value or
        /// objdbmlWorkFlow is null or empty, only EnabledWF changes and dbmlLstWorkFlow and
        /// WorkFlowId keep their earlier values.
        /// </summary>
        void BindWorkFlow()
        {
            this.EnabledWF = false;
            if ((this._ActionId.HasValue) && (this.objdbmlWorkFlow != null) && (this.objdbmlWorkFlow.Count > 0))
            {
                // This branch covers Forward or Approve when the document's current activity is
                // already at the step with the highest Sequence. There is no later step in that
                // case, so the list is limited to that same last step. Sequence is nullable, so
                // the maximum is read through Value.
                if (((this._ActionId == CommonHardCodeFunctions.GetForwardStatus()) || (this._ActionId == CommonHardCodeFunctions.GetApproveStatus())) && (objdbmlWorkFlowActivityView != null) && (objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId == this.objdbmlWorkFlow.Where(itm => itm.Sequence == this.objdbmlWorkFlow.Max(seq => seq.Sequence).Value).FirstOrDefault().WorkFlowId))
                {
                    this.dbmlLstWorkFlow = new ObservableCollection<dbmlWorkFlow>(this.objdbmlWorkFlow.Where(itm => itm.WorkFlowId == this.objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId));
                    this.WorkFlowId = objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId;
                }
                else
                {
                    // Forward and Approve move one step ahead. For example, with intWFSequence = 2
                    // the list holds only the steps whose Sequence is 3.
                    if ((this._ActionId == CommonHardCodeFunctions.GetForwardStatus()) || (this._ActionId == CommonHardCodeFunctions.GetApproveStatus()))
                    {
                        this.dbmlLstWorkFlow = new ObservableCollection<dbmlWorkFlow>(this.objdbmlWorkFlow.Where(itm => itm.Sequence == this.intWFSequence + 1));

                        // If no step has the next sequence, the list is empty and WorkFlowId keeps
                        // its previous value.
                        if (this.dbmlLstWorkFlow.Count > 0) 
                            this.WorkFlowId = this.dbmlLstWorkFlow.FirstOrDefault().WorkFlowId;
                    }
                    // Revert offers every earlier step. For example, with intWFSequence = 3 the
                    // steps with Sequence 1 and 2 are listed. WorkFlowId is cleared and the
                    // selector enabled, so the user must pick one.
                    if (this._ActionId == CommonHardCodeFunctions.GetRevertStatus())
                    {
                        this.dbmlLstWorkFlow = new ObservableCollection<dbmlWorkFlow>(this.objdbmlWorkFlow.Where(itm => itm.Sequence < this.intWFSequence));
                        this.EnabledWF = true;
                        this.WorkFlowId = null;
                    }
                    // Reject stays on the current sequence. With intWFSequence = 2 the list holds
                    // the Sequence 2 steps, and the first one becomes WorkFlowId.
                    if (this._ActionId == CommonHardCodeFunctions.GetRejectStatus())
                    {
                        this.dbmlLstWorkFlow = new ObservableCollection<dbmlWorkFlow>(this.objdbmlWorkFlow.Where(itm => itm.Sequence == this.intWFSequence));

                        if (this.dbmlLstWorkFlow.Count > 0) 
                            this.WorkFlowId = this.dbmlLstWorkFlow.FirstOrDefault().WorkFlowId;
                    }
                }
            }
        }

        /// <summary>
        /// Checks the applicant and shop data before saving. Every rule is tested and each failure
        /// adds its own line to one message, so the user sees all missing fields at once. Returns
        /// false if any line was added or if anything throws.
        /// </summary>
        bool CheckValidate()
        {
            bool ReturnValue = true;
            string log = string.Empty;
            try
            {

                // Both the Hindi and the English name are required. Either one being null or empty
                // fails the check.
                if ((string.IsNullOrEmpty(rowFPSHeader.ShopOwnerNameHindi)) || (string.IsNullOrEmpty(rowFPSHeader.ShopOwnerName)))
                {
                    log += "Select Applicant's Name  \n";
                }
                if (string.IsNullOrEmpty(objucApplicantAddress.objdbmlAddressRow.Locality) || string.IsNullOrEmpty(objucApplicantAddress.objdbmlAddressRow.LocalityHindi))
                {
                    log += "Select Applicant's Locality \n";
                }
                // Lookup ids count as unset when they are null or 0. The same rule applies to
                // district, tehsil, village/town and state for both addresses.
                if ((objucApplicantAddress.objdbmlAddressRow.DistrictId == null) || (objucApplicantAddress.objdbmlAddressRow.DistrictId == 0))
                {
                    log += "Select Applicant's District \n";
                }
                if ((objucApplicantAddress.objdbmlAddressRow.TehsilId == null) || (objucApplicantAddress.objdbmlAddressRow.TehsilId == 0))
                {
                    log += "Select Applicant's Tehsil \n";
                }
                if ((objucApplicantAddress.objdbmlAddressRow.VillageTownId == null) || (objucApplicantAddress.objdbmlAddressRow.VillageTownId == 0))
                {
                    log += "Select  Applicant's Village / Town \n";
                }
                if ((objucApplicantAddress.objdbmlAddressRow.StateId == null) || (objucApplicantAddress.objdbmlAddressRow.StateId == 0))
                {
                    log += "Select  Applicant's State \n";
                }
                // The shop checks repeat the applicant checks against objucFPSAddress instead of
                // objucApplicantAddress.
                if ((string.IsNullOrEmpty(rowFPSHeader.ShopNameHindi)) || (string.IsNullOrEmpty(rowFPSHeader.ShopName)))
                {
                    log += "Select Shop's Name \n";
                }
                if (string.IsNullOrEmpty(objucFPSAddress.objdbmlAddressRow.Locality) || string.IsNullOrEmpty(objucFPSAddress.objdbmlAddressRow.LocalityHindi))
                {
                    log += "Select Shop's Locality \n";
                }
                if ((objucFPSAddress.objdbmlAddressRow.DistrictId == null) || (objucFPSAddress.objdbmlAddressRow.DistrictId == 0))
                {
                    log += "Select Shop's District \n";
                }
                if ((objucFPSAddress.objdbmlAddressRow.TehsilId == null) || (objucFPSAddress.objdbmlAddressRow.TehsilId == 0))
                {
                    log += "Select Shop's Tehsil \n";
                }
                if ((objucFPSAddress.objdbmlAddressRow.VillageTownId == null) || (objucFPSAddress.objdbmlAddressRow.VillageTownId == 0))
                {
                    log += "Select  Shop's Village / Town \n";
                }
                if ((objucFPSAddress.objdbmlAddressRow.StateId == null) || (objucFPSAddress.objdbmlAddressRow.StateId == 0))
                {
                    log += "Select  Shop's State \n";
                }

                // A single message box lists every failure collected above.
                if (log != null && log != "")
                {
                    ReturnValue = false;
                    commonStatic.MessageBoxInformation(log);
                }
            }
            catch (Exception ex)
            {
                // An exception, for example from an unloaded address control, is shown as its
                // message text and counted as a failed validation rather than propagated.
                ReturnValue = false;
                Common.commonStatic.MessageBoxInformation(ex.Message);
            }


            return ReturnValue;
        }
        /// <summary>
        /// Validates the data that the current workflow step must have filled in before the
        /// document is forwarded or approved. It first finds the step type (intWFTypeId) from the
        /// workflow entry that matches the document's current activity. It then runs the check
        /// block that applies to the business process and step type. Blocks append to the same log
        /// and it is never cleared between them, so text from an earlier block also appears in a
        /// later block's message if both apply.
        /// </summary>
        bool CheckSubmitDocValidate()
        {
            bool ReturnValue = true;
            string log = string.Empty;
            try
            {
                // Takes PropertyId of the workflow step whose WorkFlowId matches the first
                // activity row. If no row matches, the resulting exception is caught below and the
                // validation fails with its message.
                intWFTypeId = (int)objdbmlWorkFlow.Where(itm => itm.WorkFlowId == this.objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId).FirstOrDefault().PropertyId;

                // All step-specific checks apply only to Forward and Approve. Other actions pass
                // straight to returning true.
                if ((this.ActionId != null) && ((this.ActionId == CommonHardCodeFunctions.GetForwardStatus()) || (this.ActionId == CommonHardCodeFunctions.GetApproveStatus())))
                {
                    if (intBusinessProcessId == (int)BusinessProcessEnum.FPSOwnerPhotograph)
                    {
                        // Owner-photograph documents at a Mark step being forwarded need an
                        // inspecting employee. An InspectionEmpId of null or 0, or DSEmployee
                        // being null, counts as missing.
                        if ((this.intWFTypeId == CommonHardCodeFunctions.GetMarkWorkFlowTypeId()) && (this.ActionId == CommonHardCodeFunctions.GetForwardStatus()))
                        {
                            if (this.rowFPSHeader != null)
                            {
                                if (!(DSEmployee != null && rowFPSHeader.InspectionEmpId != null && rowFPSHeader.InspectionEmpId != 0))
                                {
                                    log += " Inspection -> Select Inspect By.\n";
                                }
                            }
                            else
                            {
                                log += "Set Inspect Detail.\n";
                            }

                            if (log != null && log != "")
	                            {
                                        // Switches the main tab to index 1 before the message is
                                        // shown, so the user lands on the tab holding the missing
                                        // field.
                                        TabControlMainIndex = 1;
		                        ReturnValue = false;
                                                log = "Inspect details not complete : \n" + log;
		                        commonStatic.MessageBoxInformation(log);
                        }
                        }

                    }
                    if (intBusinessProcessId == (int)BusinessProcessEnum.FPSOwnerPhotograph || intBusinessProcessId == (int)BusinessProcessEnum.FPSTransfer)
                        {
                            // This block applies only when an Inspection step is being forwarded,
                            // for both the owner-photograph and the transfer process. The two
                            // processes require different sets of inspection fields.
                            if (this.intWFTypeId == CommonHardCodeFunctions.GetInspectionWorkFlowTypeId() && this.ActionId == CommonHardCodeFunctions.GetForwardStatus())
                            {
                                if (objucFPSInspection.rowFPSInspection != null)
                                {
                                    if (intBusinessProcessId == (int)BusinessProcessEnum.FPSOwnerPhotograph)
                                    {
                                        // The visit date and time must be non-null and must not be
                                        // the empty date as judged by commonStatic.IsDateNull.
                                        if (rowFPSHeader.VisitDate == null || commonStatic.IsDateNull(rowFPSHeader.VisitDate))
                                        {
                                            log += " Inspection -> Select Visit  Date.\n";
                                        }
                                        if (rowFPSHeader.VisitTime == null || commonStatic.IsDateNull(rowFPSHeader.VisitTime))
                                        {
                                            log += " Inspection -> Visit Time.\n";
                                        }
                                        if (objucFPSInspection.rowFPSInspection.TypeOfBuilding == null || objucFPSInspection.rowFPSInspection.TypeOfBuilding == string.Empty)
                                        {
                                            log += " Select Type Of Building. \n";
                                        }
                                        if (objucFPSInspection.rowFPSInspection.DistanceOfGodownFromFPS == null || objucFPSInspection.rowFPSInspection.DistanceOfGodownFromFPS == string.Empty)
                                        {
                                            log += "Select Distance Of Godown From FPS. \n";
                                        }
                                        if (objucFPSInspection.rowFPSInspection.CapicityOfGodown == null || objucFPSInspection.rowFPSInspection.CapicityOfGodown == string.Empty)
                                        {
                                            log += "Select Capicity Of Godown. \n";
                                        }
                                        if (objucFPSInspection.rowFPSInspection.HygienicCondition == null || objucFPSInspection.rowFPSInspection.HygienicCondition == string.Empty)
                                        {
                                            log += "Select Hygienic Condition. \n";
                                        }
                                        // A property id of 0 means neither recommended nor
                                        // rejected has been chosen.
                                        if (objucFPSInspection.rowFPSInspection.AllotmentRecommendedPropId == 0)
                                        {
                                            log += "Select Allotment Recommended or Rejected. \n";
                                        }
                                        if (objucFPSInspection.rowFPSInspection.Remarks == null || objucFPSInspection.rowFPSInspection.Remarks == string.Empty)
                                        {
                                            log += "Select Remark. \n";
                                        }
                                    }
                                    // The transfer process also requires
                                    // ShopVerificationInspection, and it words its date and time
                                    // messages as inspection date and time.
                                    if (intBusinessProcessId == (int)BusinessProcessEnum.FPSTransfer)
                                    {
                                        if (rowFPSHeader.VisitDate == null || commonStatic.IsDateNull(rowFPSHeader.VisitDate))
                                        {
                                            log += " Select Inspection  Date.\n";
                                        }
                                        if (rowFPSHeader.VisitTime == null || commonStatic.IsDateNull(rowFPSHeader.VisitTime))
                                        {
                                            log += "Select Inspection Time.\n";
                                        }
                                        if (objucFPSInspection.rowFPSInspection.ShopVerificationInspection == null || objucFPSInspection.rowFPSInspection.ShopVerificationInspection == string.Empty)
                                        {
                                            log += " Select Shop Verification Inspection. \n";
                                        }
                                        if (objucFPSInspection.rowFPSInspection.TypeOfBuilding == null || objucFPSInspection.rowFPSInspection.TypeOfBuilding == string.Empty)
                                        {
                                            log += " Select Type Of Building. \n";
                                        }
                                        if (objucFPSInspection.rowFPSInspection.DistanceOfGodownFromFPS == null || objucFPSInspection.rowFPSInspection.DistanceOfGodownFromFPS == string.Empty)
                                        {
                                            log += "Select Distance Of Godown From FPS. \n";
                                        }
                                        if (objucFPSInspection.rowFPSInspection.CapicityOfGodown == null || objucFPSInspection.rowFPSInspection.CapicityOfGodown == string.Empty)
                                        {
                                            log += "Select Capicity Of Godown. \n";
                                        }
                                        if (objucFPSInspection.rowFPSInspection.HygienicCondition == null)
                                        {
                                            log += "Select Hygienic Condition. \n";
                                        }
                                        if (objucFPSInspection.rowFPSInspection.Remarks == null || objucFPSInspection.rowFPSInspection.Remarks == string.Empty)
                                        {
                                            log += "Select Remark. \n";
                                        }
                                    }
                                }
                                else
                                {
                                    // Without an inspection row, one general message replaces all
                                    // the field-level ones.
                                    log += "Set Inspection Details. \n";
                                }
                                if (log != null && log != "")
                                {
                                    ReturnValue = false;
                                    log = "Inspection details not complete : \n" + log;
                                    commonStatic.MessageBoxInformation(log);
                                }
                            }
                    }
                    // Owner-photograph documents forwarded from a License step need both an issue
                    // date and a validity date on the licence row.
                    if (intBusinessProcessId == (int)BusinessProcessEnum.FPSOwnerPhotograph && this.intWFTypeId == CommonHardCodeFunctions.GetLicenseWorkFlowTypeId() && this.ActionId == CommonHardCodeFunctions.GetForwardStatus())
                    {
                        if (objucFPSLicense.rowFPSLicense != null)
                        {
                            if (objucFPSLicense.rowFPSLicense.IssueDate == null)
                            {
                                log += "Select Issue Date.\n";
                            }
                            if (objucFPSLicense.rowFPSLicense.ValidityDate == null)
                            {
                                log += "Select Validity Date.\n";
                            }
                        }
                        else
                        {
                            log += "Set License Detail.\n";
                        }
                        if (log != null && log != "")
                        {
                            ReturnValue = false;
                            log = "License details not complete : \n" + log;
                            commonStatic.MessageBoxInformation(log);
                        }
                    }
                    // For a name change at the Create or Approve step, the code starts an
                    // asynchronous SMS log lookup for this business process and header id. Its
                    // result is handled in SMSLogGetByBPIdDocIdSMSNoCompleted, not by this
                    // method's return value, which stays true unless an exception occurs.
                    if (intBusinessProcessId == (int)BusinessProcessEnum.FPSOwnerNameChange)
                    {
                        if (this.intWFTypeId == CommonHardCodeFunctions.GetCreateWorkFlowTypeId())
                        {
                            if (this.rowFPSHeader != null)
                            {
                                Agent.SMSLogGetByBPIdDocIdSMSNo(intBusinessProcessId, intPKFPSHeaderId, CommonHardCodeFunctions.GetSMSForApplicantFPS(), new EventHandler<SMSLogGetByBPIdDocIdSMSNoCompletedEventArgs>(SMSLogGetByBPIdDocIdSMSNoCompleted));
                            }
                        }
                        if (intWFTypeId == CommonHardCodeFunctions.GetApproveWorkFlowTypeId())
                        {
                            if (this.rowFPSHeader != null)
                            {
                                Agent.SMSLogGetByBPIdDocIdSMSNo(intBusinessProcessId, intPKFPSHeaderId, CommonHardCodeFunctions.GetSMSForApplicantFPS(), new EventHandler<SMSLogGetByBPIdDocIdSMSNoCompletedEventArgs>(SMSLogGetByBPIdDocIdSMSNoCompleted));
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, including a failed workflow lookup, makes the submit validation
                // fail and shows the exception message.
                ReturnValue = false;
                Common.commonStatic.MessageBoxInformation(ex.Message);
            }


            return ReturnValue;
        }
        /// <summary>
        /// Stamps the header row before saving. The given status id is stored, and the office and
        /// update fields are set to the current office, current user and local time on every call.
        /// </summary>
        void SetValueDocument(int intStatusPropertyId)
        {
            try
            {
                // For a new header, the header id, document number and both address ids are set to
                // 0. The row gets the creating user and time, and each address gets the business
                // process id and its address type: present address for the applicant, FPS address
                // for the shop.
                if (IsAddHeader == true)
                {
                    rowFPSHeader.HeaderId = 0;
                    rowFPSHeader.OfficeId = SecurityInfoClient.OfficeId;
                    rowFPSHeader.BPId = intBusinessProcessId;
                    rowFPSHeader.DocumentNo = 0;
                    rowFPSHeader.CreateId = SecurityInfoClient.UserId;
                    rowFPSHeader.CreateDate = DateTime.Now;
                    //PresentAddress
                    objucApplicantAddress.objdbmlAddressRow.BPId = intBusinessProcessId;
                    objucApplicantAddress.objdbmlAddressRow.AddressId = 0;
                    objucApplicantAddress.objdbmlAddressRow.AddressTypePropId = CommonHardCodeFunctions.GetPresentAddressTypeId();
                    objucFPSAddress.objdbmlAddressRow.BPId = intBusinessProcessId;
                    objucFPSAddress.objdbmlAddressRow.AddressId = 0;
                    objucFPSAddress.objdbmlAddressRow.AddressTypePropId = CommonHardCodeFunctions.GetFPSAddressTypeId();
                }
                rowFPSHeader.StatusPropertyId = intStatusPropertyId;
                // OfficeId is assigned again outside the new-header branch, so existing documents
                // also take the current user's office.
                rowFPSHeader.OfficeId = SecurityInfoClient.OfficeId;
                rowFPSHeader.UpdateId = SecurityInfoClient.UserId;
                rowFPSHeader.UpdateDate = DateTime.Now;
            }
            catch (Exception)
            {
                // A bare throw passes any exception to the caller with its stack trace intact.
                // This method does not show a message itself.
                throw;
            }
        }
        /// <summary>
        /// Opens the active FPS search dialog when blnShow is true and hides it otherwise. Errors
        /// are reported in a message box instead of being thrown.
        /// </summary>
        void ShowActiveFPSWindow(bool blnShow)
        {
            try
            {
                if (blnShow)
                {
                    objcwActiveFPSSearch.ShowHandlerDialog();
                }
                else
                {
                    objcwActiveFPSSearch.HideHandlerDialog();
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name
                                                                                 , System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString()
                                                                                 , System.Reflection.MethodBase.GetCurrentMethod().Name
                                                                                 , ex.Message.ToString()
                                                                                );
            }
        }
        /// <summary>
        /// Shows or hides the inspection, licence and old-FPS sections according to
        /// intBusinessProcessId. The owner-photograph process and any unlisted process leave all
        /// three visibilities as they already are.
        /// </summary>
        void BusinessProcessSettings()
        {
            try
            {
                switch (intBusinessProcessId)
                {
                    case (int)BusinessProcessEnum.FPSOwnerPhotograph:
                        break;
                    // A name change needs none of the three sections, so all are collapsed.
                    case (int)BusinessProcessEnum.FPSOwnerNameChange:
                        this.FPSInspectionVisibility = System.Windows.Visibility.Collapsed;
                        this.FPSLicenseVisibility = System.Windows.Visibility.Collapsed;
                        this.OldFPSVisibility = System.Windows.Visibility.Collapsed;
                        break;
                    // A transfer keeps the inspection section and collapses the licence and
                    // old-FPS sections. This matches the checks in CheckSubmitDocValidate, where
                    // transfer documents need only inspection data.
                    case (int)BusinessProcessEnum.FPSTransfer:
                        this.FPSInspectionVisibility = System.Windows.Visibility.Visible;
                        this.FPSLicenseVisibility = System.Windows.Visibility.Collapsed;
                        this.OldFPSVisibility = System.Windows.Visibility.Collapsed;
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                // The error is reported with the assembly, class and method names and then
                // swallowed, so initialisation continues with whatever visibilities were already
                // set.
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name
                                                                                 , System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString()
                                                                                 , System.Reflection.MethodBase.GetCurrentMethod().Name
                                                                                 , ex.Message.ToString()
                                                                                );
            }
        }
    }
}
