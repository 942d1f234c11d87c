/*
 * Handles the submit and change-status actions of the re-allotment screen, and the setup of its
 * child controls and lookup data. oncmdSubmitDoc checks the chosen action, remark and workflow. It
 * then builds one or two workflow activity rows from the current activity row and sends them
 * through AgentCommon.WorkFlowActivityInsert. oncmdDocStatusChange sends a single change-status
 * row through the same insert and callback, and each sets strSubmitOperation first.
 * oncmducAttachment keeps each loaded control once, and once the attachment and both address
 * controls exist it requests the workflow list and, for a navigated header, the header details.
 * AddSettings resets the form for a new entry and relies on those captured controls.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data.Services.Client;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Input;
using Common;
using Common.CustomControls;
using Common.ServiceAgent.CommonWCFAgent;
using Common.ServiceAgent.FPSWCFAgent;
using Common.ServiceAgent.MasterWCFAgent;
using Common.SmartePDSService;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using Microsoft.Practices.Prism.Regions;
using FPSModule.ChildWindow;

namespace FPSModule.ViewModels
{
    /// <summary>
    /// FPSReAllotmentViewModel View Model to handle all Business Logic related to Add / Edit 
    /// </summary>
    public partial class FPSReAllotmentViewModel : VMbase, IConfirmNavigationRequest, INavigationAware
    {
        /// <summary>
        /// Submit the instructions
        /// </summary>
        /// <param name="obj">O parameter is object</param>
        void oncmdSubmitDoc(object obj)
        {
            // Any exception in the submit path is caught below and shown in a message box through
            // ExceptionHandleClass, so the command never throws back to the UI.
            try
            {
                // A null or zero ActionId means no action was picked; that case goes to the
                // "Select Action" message at the end.
                if (ActionId != null && ActionId != 0)
                {
                    // When CheckSubmitDocValidate returns false the method simply ends here; this
                    // method shows no message of its own for that case.
                    if (CheckSubmitDocValidate())
                    {
                        // Only a revert has to name a target workflow; other actions go on even
                        // when WorkFlowId is null or zero.
                        if (ActionId == CommonHardCodeFunctions.GetRevertStatus() && (WorkFlowId == null || WorkFlowId == 0))
                        {
                            commonStatic.MessageBoxInformation("Select WorkFlow");
                        }
                        else
                        {
                            // Revert and reject both need a remark. Only null is tested here, so
                            // an empty or all-space remark passes, unlike HoldRemark in
                            // oncmdDocStatusChange, which is trimmed.
                            if (ActionId == CommonHardCodeFunctions.GetRevertStatus() || ActionId == CommonHardCodeFunctions.GetRejectStatus())
                            {
                                if (Remark == null)
                                {
                                    commonStatic.MessageBoxInformation("enter Remark");
                                    return;
                                }
                            }


                            #region --- PRINT LETTER ---
                            // For a reject with a loaded header, an SMS log lookup for the
                            // applicant SMS is started. Its result comes back through
                            // SMSLogGetByBPIdDocIdSMSNoCompleted, and this method goes straight on
                            // to build and insert the activity rows.
                            if (ActionId == CommonHardCodeFunctions.GetRejectStatus())
                            {
                                if (rowFPSHeader != null)
                                {
                                    Agent.SMSLogGetByBPIdDocIdSMSNo(intBusinessProcessId, intPKFPSHeaderId, CommonHardCodeFunctions.GetSMSForApplicantFPS(), SMSLogGetByBPIdDocIdSMSNoCompleted);
                                }
                            }
                            #endregion --- PRINT LETTER ---

                            // Both new rows start as copies of the first current activity row, so
                            // they carry over its document and workflow fields; only the fields
                            // set below are changed.
                            ObservableCollection<dbmlWorkFlowActivityView> ObjWorkActivity = new ObservableCollection<dbmlWorkFlowActivityView>();
                            dbmlWorkFlowActivityView objSubmitActivity = new dbmlWorkFlowActivityView();
                            dbmlWorkFlowActivityView objPendingActivity = new dbmlWorkFlowActivityView();
                            GeneralColl<dbmlWorkFlowActivityView>.CopyObject(objdbmlWorkFlowActivityView.FirstOrDefault(), objSubmitActivity);
                            GeneralColl<dbmlWorkFlowActivityView>.CopyObject(objdbmlWorkFlowActivityView.FirstOrDefault(), objPendingActivity);

                            // The two-row path (submit plus pending) runs for any revert, or for a
                            // non-reject action when neither the selected workflow nor the current
                            // activity's workflow is the card-instruction type. Example: approve
                            // in an ordinary workflow gives an inactive submit row and an active
                            // pending row. A reject, or any card-instruction case other than
                            // revert, takes the else branch and inserts one active submit row.
                            if ((ActionId != CommonHardCodeFunctions.GetRejectStatus() && objdbmlWorkFlow.FirstOrDefault(z => z.WorkFlowId == WorkFlowId).PropertyId != CommonHardCodeFunctions.GetCardInstructionWorkFlowTypeId() && objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId != objdbmlWorkFlow.Where(z => z.PropertyId == CommonHardCodeFunctions.GetCardInstructionWorkFlowTypeId()).FirstOrDefault().WorkFlowId) || ActionId == CommonHardCodeFunctions.GetRevertStatus())
                            {
                                #region --- SUBMIT ---
                                // Zeroing WorkFlowActivityId and AuditId makes the copied row a
                                // new row to insert rather than one that points at the row it was
                                // copied from.
                                objSubmitActivity.WorkFlowActivityId = 0;
                                objSubmitActivity.AuditId = 0;
                                objSubmitActivity.OfficeId = SecurityInfoClient.OfficeId;
                                objSubmitActivity.ActivityPropId = CommonHardCodeFunctions.GetSubmitActivityId();
                                objSubmitActivity.StatusWorkflowId = WorkFlowId;
                                objSubmitActivity.StatusPropertyId = ActionId.Value;
                                // The submit row is stored inactive because the pending row added
                                // after it is the one that stays active.
                                objSubmitActivity.Active = false;
                                objSubmitActivity.UserId = SecurityInfoClient.UserId;
                                objSubmitActivity.Remark = Remark;
                                #endregion --- SUBMIT ---

                                #region --- PENDING ---
                                objPendingActivity.WorkFlowActivityId = 0;
                                objPendingActivity.AuditId = 0;
                                objPendingActivity.OfficeId = SecurityInfoClient.OfficeId;
                                objPendingActivity.ActivityPropId = CommonHardCodeFunctions.GetPendingActivityId();
                                // The pending row moves the document into the selected workflow;
                                // this needs WorkFlowId to have a value.
                                objPendingActivity.WorkFlowId = WorkFlowId.Value;
                                objPendingActivity.StatusWorkflowId = WorkFlowId;
                                // A revert puts the pending row in the revert-pending status;
                                // every other action on this path uses the plain pending status.
                                if (ActionId == CommonHardCodeFunctions.GetRevertStatus())
                                {
                                    objPendingActivity.StatusPropertyId = CommonHardCodeFunctions.GetRevertPendingStatus();
                                }
                                else
                                {
                                    objPendingActivity.StatusPropertyId = CommonHardCodeFunctions.GetPendingStatus();
                                }
                                objPendingActivity.Active = true;
                                objPendingActivity.PriorUserId = SecurityInfoClient.UserId;
                                // The pending row has no owner yet (UserId 0); the submitting user
                                // is kept in PriorUserId instead.
                                objPendingActivity.UserId = 0;
                                objPendingActivity.Remark = Remark;
                                #endregion --- PENDING ---

                                // The rows are added in this order, submit first and pending
                                // second.
                                ObjWorkActivity.Add(objSubmitActivity);
                                ObjWorkActivity.Add(objPendingActivity);
                            }
                            else
                            {
                                // Single-row path: WorkFlowId and StatusWorkflowId keep the copied
                                // values, and unlike the two-row path the submit row stays active.
                                objSubmitActivity.WorkFlowActivityId = 0;
                                objSubmitActivity.AuditId = 0;
                                objSubmitActivity.OfficeId = SecurityInfoClient.OfficeId;
                                objSubmitActivity.ActivityPropId = CommonHardCodeFunctions.GetSubmitActivityId();
                                objSubmitActivity.StatusPropertyId = ActionId.Value;
                                objSubmitActivity.Active = true;
                                objSubmitActivity.UserId = SecurityInfoClient.UserId;
                                objSubmitActivity.Remark = Remark;
                                ObjWorkActivity.Add(objSubmitActivity);
                            }

                            // oncmdDocStatusChange passes the same WorkFlowActivityInsertCompleted
                            // callback, so this field is set before the insert; it is the only
                            // thing that tells the two calls apart.
                            strSubmitOperation = "submit";
                            AgentCommon.WorkFlowActivityInsert(ObjWorkActivity, WorkFlowActivityInsertCompleted);
                        }
                    }
                }
                else
                {
                    commonStatic.MessageBoxInformation("Select Action");
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
            finally
            {
            }
        }

        #region --- CHANGE STATUS WINDOW ---

        /// <summary>
        /// Open / Close Change activity window
        /// </summary>
        /// <param name="blnShow">Boolean parameter to show the window whwreas it false to close</param>
        void ShowChangeStatusWindow(bool blnShow)
        {
            // Shows the change-status window when blnShow is true and hides it otherwise. This
            // needs objucChangeStatusWindow, which is set only when oncmducAttachment receives
            // that control.
            try
            {
                if (blnShow == true)
                {
                    objucChangeStatusWindow.ShowHandlerDialog();
                }
                else
                {
                    objucChangeStatusWindow.HideHandlerDialog();
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
            finally
            {
            }
        }

        /// <summary>
        /// Change the activity 
        /// </summary>
        /// <param name="obj">Object parameter</param>
        void oncmdDocStatusChange(object obj)
        {
            try
            {
                // A remark of only spaces counts as missing. For example, "  " trims to "" and
                // gives the "Remark Required" message.
                if (HoldRemark != null && HoldRemark.Trim() != "")
                {
                    ObservableCollection<dbmlWorkFlowActivityView> objdbmlActivityView = new ObservableCollection<dbmlWorkFlowActivityView>();
                    // The rows of objdbmlWorkFlowActivityView are copied, so the edits below leave
                    // the screen's current activity row as it was if the insert fails.
                    GeneralColl<dbmlWorkFlowActivityView>.CopyCollection(this.objdbmlWorkFlowActivityView, objdbmlActivityView);
                    // Only the first copied row is edited, but the whole copied collection is
                    // sent. The zeroed ids make that row a new insert.
                    objdbmlActivityView.FirstOrDefault().WorkFlowActivityId = 0;
                    objdbmlActivityView.FirstOrDefault().AuditId = 0;
                    objdbmlActivityView.FirstOrDefault().OfficeId = SecurityInfoClient.OfficeId;
                    objdbmlActivityView.FirstOrDefault().ActivityPropId = CommonHardCodeFunctions.GetChangeStatusActivityId();
                    // With no hold action chosen (null or 0), StatusPropertyId keeps the copied
                    // status. The change-status activity and its remark are still recorded, but
                    // the status does not change.
                    if (HoldActionId != null && HoldActionId != 0)
                    {
                        objdbmlActivityView.FirstOrDefault().StatusPropertyId = HoldActionId.Value;
                    }
                    objdbmlActivityView.FirstOrDefault().Active = true;
                    objdbmlActivityView.FirstOrDefault().UserId = SecurityInfoClient.UserId;
                    objdbmlActivityView.FirstOrDefault().Remark = HoldRemark;

                    // This tag is how the shared insert callback's run is told apart from a
                    // submit.
                    strSubmitOperation = "changestatus";
                    AgentCommon.WorkFlowActivityInsert(objdbmlActivityView, WorkFlowActivityInsertCompleted);
                }
                else
                {
                    commonStatic.MessageBoxInformation("Remark Required");
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
            finally
            {
            }
        }
        #endregion --- CHANGE STATUS WINDOW ---

        public ICommand cmdDocStatusChange
        {
            get { return _cmdDocStatusChange; }
            private set { _cmdDocStatusChange = value; }
        }

        public RelayCommand<object> cmducAttachment
        {
            get { return _cmducAttachment; }
            private set { _cmducAttachment = value; }
        }

        /// <summary>
        /// Keeps a reference to each user control / child window as it gets loaded
        /// </summary>
        /// <param name="obj">The loaded control</param>
        void oncmducAttachment(object obj)
        {
            try
            {
                // Each control type is captured only the first time it arrives, while its field is
                // still null. A later load of the same type is ignored, so set-up calls such as
                // attaching the license print click handler run once.
                if (obj != null)
                {
                    if (obj is ucFPSOwnerPhoto && objucFPSOwnerPhoto == null)
                    {
                        objucFPSOwnerPhoto = (ucFPSOwnerPhoto)obj;
                        // The owner photo's visibility is set as soon as the photo control
                        // arrives, using the current business process.
                        VisibleBPWiseFPSPohoto();
                    }
                    if (obj is ucAttachment && objucAttachment == null)
                    {
                        objucAttachment = (ucAttachment)obj;
                        // The attachment control loads its document list for this business process
                        // as soon as it is captured.
                        objucAttachment.LoadDocuments(intBusinessProcessId);
                    }
                    if (obj is ucFPSInspection && objucFPSInspection == null)
                    {
                        objucFPSInspection = (ucFPSInspection)obj;
                        objucFPSInspection.VisibleInspection(intBusinessProcessId);
                    }
                    if (obj is ucTrack && objucTrack == null)
                    {
                        objucTrack = (ucTrack)obj;
                    }
                    if (obj is ucFPSLicense && objucFPSLicense == null)
                    {
                        objucFPSLicense = (ucFPSLicense)obj;
                        // The print button's Click handler is attached only here, and the null
                        // check above keeps it from being added twice.
                        objucFPSLicense.btnPrintFPSLicense.Click += new RoutedEventHandler(btnPrintLicense_Click);
                    }
                    // The applicant and FPS address controls share one type and are told apart by
                    // Name. A ucPresentAddress with any other name is not stored.
                    if (obj is ucPresentAddress)
                    {
                        if (((ucPresentAddress)obj).Name == "ucApplicantAddress" && objucApplicantAddress == null)
                        {
                            objucApplicantAddress = (ucPresentAddress)obj;
                            objucApplicantAddress.BPId = intBusinessProcessId;
                            // VisibleAddressMemoEditControl checks each address control for null,
                            // so it is called after each address arrives; whichever comes first is
                            // set up then, and the other when it arrives.
                            VisibleAddressMemoEditControl();
                        }
                        if (((ucPresentAddress)obj).Name == "ucFPSAddress" && objucFPSAddress == null)
                        {
                            objucFPSAddress = (ucPresentAddress)obj;
                            objucFPSAddress.BPId = intBusinessProcessId;
                            VisibleAddressMemoEditControl();
                        }
                    }
                    if (obj is cwFPSNewAllotmentSearchWindow && objcwFPSSearchView == null)
                    {
                        objcwFPSSearchView = (cwFPSNewAllotmentSearchWindow)obj;
                        objcwFPSSearchView.BPId = intBusinessProcessId;
                    }
                    if (obj is cwActiveFPSSearch && objcwActiveFPSSearch == null)
                    {
                        objcwActiveFPSSearch = (cwActiveFPSSearch)obj;
                        // An intNavFPSHeaderId of 0 means no header was passed in on navigation,
                        // so the active FPS search popup is opened to pick one. A positive id is
                        // loaded directly through GetFPSDeatilByAckId further down.
                        if (intNavFPSHeaderId == 0)
                        {
                            ShowPopupWindowActiveFPS();
                        }
                    }
                    if (obj is ucSubmitWindow && objucSubmitWindow == null)
                    {
                        objucSubmitWindow = (ucSubmitWindow)obj;
                    }
                    if (obj is ucChangeStatusWindow && objucChangeStatusWindow == null)
                    {
                        objucChangeStatusWindow = (ucChangeStatusWindow)obj;
                    }
                    // Workflow and header loading waits until the attachment control and both
                    // address controls exist, because the later data load fills those controls.
                    // The null check keeps the workflow list and the header from being requested
                    // twice.
                    if (objucAttachment != null && objucFPSAddress != null && objucApplicantAddress != null)
                    {
                        if (objdbmlWorkFlow == null)
                        {
                            objdbmlWorkFlow = new ObservableCollection<dbmlWorkFlow>();
                            Agent.WorkFlowGetByBPId(intBusinessProcessId, WorkFlowGetByBPIdCompleted);
                            // The header of an existing record is fetched once, with the workflow.
                            if (intNavFPSHeaderId > 0)
                            {
                                GetFPSDeatilByAckId();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        public RelayCommand<object> cmdOldUCLoaded
        {
            get { return _cmdOldUCLoaded; }
            private set { _cmdOldUCLoaded = value; }
        }

        void oncmdOldUCLoaded(object obj)
        {
            try
            {
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Method to control the visiblity for the address updation based on the business process id
        /// </summary>
        private void VisibleAddressMemoEditControl()
        {
            // Re-allotment and closure both turn on the address memo edit on both address controls
            // and the stack panel on the applicant address. New FPS and any other process id leave
            // the controls as they are.
            switch (intBusinessProcessId)
            {
                case ((int)EnumFPS.FPSNew):
                    break;
                case ((int)EnumFPS.FPSReAllotment):
                    if (objucApplicantAddress != null)
                    {
                        objucApplicantAddress.VisiblememoEditAddress();
                        objucApplicantAddress.VisibleStackPanelAddress();
                    }

                    if (objucFPSAddress != null)
                    {
                        objucFPSAddress.VisiblememoEditAddress();
                    }
                    break;
                case ((int)EnumFPS.FPSClosure):
                    if (objucApplicantAddress != null)
                    {
                        objucApplicantAddress.VisiblememoEditAddress();
                        objucApplicantAddress.VisibleStackPanelAddress();
                    }

                    if (objucFPSAddress != null)
                    {
                        objucFPSAddress.VisiblememoEditAddress();
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Load active FPS search window
        /// </summary>
        private void ShowPopupWindowActiveFPS()
        {
            if (objcwActiveFPSSearch != null)
            {
                // ShowActiveFPSWindow(true) runs from RunWorkerCompleted, after DoWork returns,
                // and not directly inside this call.
                var LoadFPSSearchData = new BackgroundWorker();
                LoadFPSSearchData.DoWork += (o, ea) =>
                {
                    try
                    {
                    }
                    catch
                    {
                        ;
                    }
                };
                LoadFPSSearchData.RunWorkerCompleted += (o, ea) =>
                {
                    ShowActiveFPSWindow(true);
                };
                LoadFPSSearchData.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Check if user can access / initiate new FPS
        /// </summary>
        /// <returns>Return boolean if user has access to FPS header form</returns>
        private bool IsRightsForAdd()
        {
            bool IsRights = false;

            if (objdbmlBPWFElementLinkViewForAdd != null)
            {
                // Rights are granted only when the loaded element links include the FPS header
                // element for the current business process. A null link list, or one without that
                // element, returns false.
                if ((objdbmlBPWFElementLinkViewForAdd.Where(itm => itm.ElementId == CommonHardCodeFunctions.GetFPSHeaderElementId(intBusinessProcessId)).ToList().Count > 0))
                {
                    IsRights = true;
                }
            }
            return IsRights;
        }

        /// <summary>
		/// Clears the fields, enable controls and initialize the data in working area for Add instructions
		/// </summary>
        private void AddSettings()
        {
            try
            {
                // Order matters. ClearAll replaces the bound rows first, then lookups load, then
                // the flags and enabled states are set. DisableControlForEditMode runs before
                // EnableControlForEditMode, so for re-allotment and closure the enable step
                // decides the final state.
                ClearAll();

                objucButtonControl.EnableDisableActions("add");
                LoadPreRequiredData();
                IsAddHeader = true;
                // In add mode the inspection and license panels stay read-only, and the license
                // bank and license detail sections are switched off.
                objucFPSInspection.IsEnabledEdit = false;
                objucFPSLicense.IsBankDetail = false;
                objucFPSLicense.IsLicenseDetail = false;
                objucFPSLicense.IsEnabledEdit = false;

                IsEditHeader = false;
                EnableControl = false;
                IsEnablebtnPrintACK = false;
                // Attachments and the acknowledgement print button are kept disabled while a new
                // header is being entered.
                objucAttachment.EnabledControl = false;
                // The workflow control is set to the workflow for this business process.
                objucWorkFlow.SetWorkFlowByBPId(intBusinessProcessId);
            
                objreturndbmlFPSDetailOld = new returndbmlFPSDetail();

                DisableControlForEditMode();
                EnableControlForEditMode();
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
            finally
            {
            }
        }

        /// <summary>
        /// Disable the user control and base visibilty based on the Business Process.
        /// </summary>
        private void DisableControlForEditMode()
        {
            // For re-allotment and closure this turns off house-number editing on the FPS address
            // and sets EnableControl to false. It also sends the "btnCancel" message with the
            // "FPSReAllotmentViewModel" token; MVVM Light delivers it only to recipients
            // registered with that token. New FPS and other ids do nothing here.
            switch (intBusinessProcessId)
            {
                case ((int)EnumFPS.FPSNew):
                    break;

                case ((int)EnumFPS.FPSReAllotment):
                    if (objucApplicantAddress != null)
                    {
                    }
                    if (objucFPSAddress != null)
                    {
                        objucFPSAddress.DisableHouseNo(intBusinessProcessId);
                    }

                    EnableControl = false;
                    GalaSoft.MvvmLight.Messaging.Messenger.Default.Send<string>("btnCancel", "FPSReAllotmentViewModel");
                    break;
                case ((int)EnumFPS.FPSClosure):
                    if (objucApplicantAddress != null)
                    {
                    }
                    if (objucFPSAddress != null)
                    {
                        objucFPSAddress.DisableHouseNo(intBusinessProcessId);
                    }
                    EnableControl = false;
                    GalaSoft.MvvmLight.Messaging.Messenger.Default.Send<string>("btnCancel", "FPSReAllotmentViewModel");
                    break;
                default:
                    break;

            }
        }

        /// <summary>
        /// Enables the user control and base visibilty based on the Business Process
        /// </summary>
        private void EnableControlForEditMode()
        {

            // These branches set EnabledControl on both address controls without a null check, so
            // both must already have been captured by oncmducAttachment.
            switch (intBusinessProcessId)
            {
                case ((int)EnumFPS.FPSNew):
                    // New FPS: the form and both addresses are editable.
                    EnableControl = true;
                    objucApplicantAddress.EnabledControl = true;
                    objucFPSAddress.EnabledControl = true;
                    break;
                case ((int)EnumFPS.FPSReAllotment):
                    if (objucApplicantAddress != null)
                    {
                    }
                    if (objucFPSAddress != null)
                    {
                        objucFPSAddress.EnableHouseNo(intBusinessProcessId);
                    }
                    // Re-allotment: the applicant address is locked, but the FPS address and the
                    // main form can be edited, and house-number editing is turned back on.
                    objucApplicantAddress.EnabledControl = false;
                    objucFPSAddress.EnabledControl = true;
                    EnableControl = true;
                    GalaSoft.MvvmLight.Messaging.Messenger.Default.Send<string>("btnAdd", "FPSReAllotmentViewModel");
                    break;
                case ((int)EnumFPS.FPSClosure):
                    if (objucApplicantAddress != null)
                    {
                    }
                    if (objucFPSAddress != null)
                    {
                        objucFPSAddress.EnableHouseNo(intBusinessProcessId);
                    }
                    // Closure: house-number editing is turned on, but both addresses and the main
                    // form stay locked. The "btnAdd" message still goes out with the same token as
                    // re-allotment.
                    objucApplicantAddress.EnabledControl = false;
                    objucFPSAddress.EnabledControl = false;
                    EnableControl = false;
                    GalaSoft.MvvmLight.Messaging.Messenger.Default.Send<string>("btnAdd", "FPSReAllotmentViewModel");
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Load data on Add mode
        /// </summary>
        private void LoadPreRequiredData()
        {
            // Only missing lookup queries are requested by LoadData. Each address control then
            // loads its own data.
            LoadData();
            objucApplicantAddress.LoadData();
            objucFPSAddress.LoadData();
        }

        /// <summary>
        /// Clears the general fields
        /// </summary>
        private void ClearAll()
        {
            try
            {
                // Each bound row and activity list is replaced with a new empty object. This needs
                // every child control except the owner photo to have been captured already.
                rowFPSHeader = new dbmlFPSHeader();
                objucApplicantAddress.objdbmlAddressRow = new dbmlAddress();
                objucFPSAddress.objdbmlAddressRow = new dbmlAddress();
                objucFPSInspection.rowFPSInspection = new dbmlFPSInspection();
                objucFPSInspection.objdbmlWorkFlowActivityView = new ObservableCollection<dbmlWorkFlowActivityView>();
                objucFPSLicense.rowFPSLicense = new dbmlFPSLicenseDetail();
                objucFPSLicense.objdbmlWorkFlowActivityView = new ObservableCollection<dbmlWorkFlowActivityView>();
                objucAttachment.ClearDocuments();
                // The track control's query is set to null so no earlier record's track query
                // stays attached.
                objucTrack.DSQueryTrack = null;
                // The owner photo is cleared only for the owner photograph (EnumFPS.FPSNew); other
                // processes may never have loaded the photo control.
                if (intBusinessProcessId == ((int)EnumFPS.FPSNew))
                {
                    objucFPSOwnerPhoto.ClearImage();
                }
                objucAttachment.ClearDocuments();
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
            finally
            {
            }
        }

        #region --- LoadData ---

        /// <summary>
        /// Method to get premises type collection
        /// </summary>
        private void PremisesGetAll()
        {
            // The `as` cast leaves the field null if the agent returns something other than a
            // DataServiceQuery; LoadData would then ask for it again on the next call.
            DSQueryPremisesType = Agent.DSMasterCollectionGetByBusinessProcessId(CommonHardCodeFunctions.GetPremiseTypeId()) as DataServiceQuery;
        }

        /// <summary>
        /// Method to get district collection
        /// </summary>
        private void RefreshDistrict()
        {
            // District lookup is fetched whole; LoadData requests it only while DSQueryDistrict is
            // still null.
            DSQueryDistrict = Agent.DSDistrictGetAll() as DataServiceQuery;
        }

        /// <summary>
        /// Method to get Tehsil collection
        /// </summary>
        /// <param name="DistrictId">Pass the DistrictId as parameter</param>
        private void RefreshTehsilByDistrictId(int DistrictId)
        {
            // The tehsil query is replaced for the given district, so each district change needs
            // its own call.
            DSQueryTehsil = Agent.DSTehsilGetByDistrictId(DistrictId) as DataServiceQuery;
        }

        /// <summary>
        /// Method to get FPS Type 
        /// </summary>
        private void RefreshFPSType()
        {
            // FPS types are read as properties of the FPS type property group, and are cached like
            // the other lookups through the null check in LoadData.
            DSQueryFPSType = Agent.DSPropertyGetByPropertyTypeId(CommonHardCodeFunctions.GetFPSTypePropertyId()) as DataServiceQuery;
        }
        #endregion --- LoadData ---

        #region --- FPSAck Header ---
        /// <summary>
        /// Method to get Fair price shop header details by AckNo / HeaderId
        /// </summary>
        private void GetFPSDeatilByAckId()
        {
            // The header result is handled in FPSHeaderGetByHeaderIdCompleted. oncmducAttachment
            // calls this once the needed controls exist and intNavFPSHeaderId is positive.
            FPSAgent.FPSHeaderGetByHeaderId(intNavFPSHeaderId, FPSHeaderGetByHeaderIdCompleted);
        }

        
        #endregion --- FPSAck Header ---

        #region --- LoadData ---

        /// <summary>
        /// Method to load all master lookups which are not address related (District, Block)
        /// </summary>
        private void LoadData()
        {
            try
            {
                // The null checks make LoadData safe to repeat: a second add requests only the
                // queries not yet created. Tehsil is not loaded here because it needs a district
                // id.
                if (DSQueryPremisesType == null)
                {
                    PremisesGetAll();
                }
                if (DSQueryDistrict == null)
                {
                    RefreshDistrict();
                }
                if (DSQueryFPSType == null)
                {
                    RefreshFPSType();
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
            finally
            {
            }
        }

        #endregion --- LoadData ---

    }
}
