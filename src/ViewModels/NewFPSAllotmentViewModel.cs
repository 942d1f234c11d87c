/*
 * Handles the toolbar commands of an FPS allotment screen and the search and submit dialogs they
 * open, as one part of a partial view-model whose fields and reply callbacks are declared
 * elsewhere. Each handler reads shared state: the current header row rowFPSHeader, the
 * IsAddHeader/IsEditHeader mode flags, intBusinessProcessId and the loaded workflow rows in
 * objdbmlWorkFlowActivityView. It then either switches UI flags and dialogs or sends a request
 * through FPSAgent or AgentCommon, naming the Completed method that handles the reply. Delete,
 * save, accept and release ask the user to confirm first and send nothing on No. Each handler
 * method catches its own exceptions and reports them in a message box.
 */
using System;
using System.Collections.ObjectModel;
using System.Data.Services.Client;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using DevExpress.Data.Async.Helpers;
using DevExpress.Xpf.Grid;
using Common;
using Common.ServiceAgent.FPSWCFAgent;
using Common.ServiceAgent.CommonWCFAgent;
using Common.WCFDataServiceRefrence;
using Common.CustomControls;
using Common.SmartePDSService;
using FPSModule.ChildWindow;
using FPSModule.Views;
using Microsoft.Practices.Prism.Interactivity;
using Microsoft.Practices.Prism.Regions;


namespace FPSModule.ViewModels
{
    public partial class NewFPSAllotmentViewModel : VMbase, IConfirmNavigationRequest, INavigationAware
    {
        #region Command Button Events

        /// <summary>
        /// Asks for confirmation, then sends only rowFPSHeader.HeaderId for deletion.
        /// FPSHeaderDeleteCompleted handles the reply, so this method changes no local state.
        /// </summary>
        void oncmdDelete(object obj)
        {
            try
            {
                if (commonStatic.MessageBoxConfirmation("Do you want to Delete.") == MessageBoxResult.Yes)
                {
                    FPSAgent.FPSHeaderDelete(rowFPSHeader.HeaderId, FPSHeaderDeleteCompleted);
                }
            }
            catch (Exception objEx)
            {
                // The reflection calls supply the assembly name, the declaring class name and the
                // current method name, so the message box shows where the failure arose; every
                // catch in this file uses the same call.
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, objEx.Message.ToString());
            }
        }

        /// <summary>
        /// Builds one returndbmlFPSDetail payload from the header and both address rows, then
        /// inserts or edits it according to the mode flags. If neither IsAddHeader nor IsEditHeader
        /// is set, the payload is built and the prompt is shown, but no request is sent.
        /// </summary>
        void oncmdSave(object obj)
        {
            try
            {

                // When CheckValidate returns false, nothing below runs: no status is set and no
                // prompt appears.
                if (CheckValidate())
                {

                    returndbmlFPSDetail objreturndbmlFPSDetail = new returndbmlFPSDetail();
                    ObservableCollection<dbmlFPSHeader> lstHeaderInsertRecord = new ObservableCollection<dbmlFPSHeader>();
                    ObservableCollection<dbmlAddress> lstAddressInsertRecord = new ObservableCollection<dbmlAddress>();
                    ObservableCollection<dbmlWorkFlowActivityView> lstworkflowactivity = new ObservableCollection<dbmlWorkFlowActivityView>();

                    // SetValueDocument is called with the open status id before the header row is
                    // put in the list and before the user confirms, so whatever it sets stays set
                    // even if the user then answers No.
                    SetValueDocument(CommonHardCodeFunctions.GetOpenStatus());

                    lstHeaderInsertRecord.Add(rowFPSHeader);
                    // The applicant address is added before the FPS address; each is the row held
                    // by its own address user control.
                    lstAddressInsertRecord.Add(objucApplicantAddress.objdbmlAddressRow);
                    lstAddressInsertRecord.Add(objucFPSAddress.objdbmlAddressRow);

                    objreturndbmlFPSDetail.objdbmlHeader = lstHeaderInsertRecord;
                    objreturndbmlFPSDetail.objdbmlAddress = lstAddressInsertRecord;

                    if (commonStatic.MessageBoxConfirmation("Do You Want to Save") == MessageBoxResult.Yes)
                    {
                        if (IsAddHeader)
                        {
                            // On the add path no workflow activity collection is assigned to the
                            // payload; only the edit path sets objdbmlWorkFlowActivityView.
                            FPSAgent.FPSHeaderInsert(objreturndbmlFPSDetail, FPSHeaderInsertCompleted);
                        }
                        else if (IsEditHeader)
                        {
                            // CopyCollection fills the empty lstworkflowactivity from the loaded
                            // rows, and the edit request later sends this list rather than the
                            // loaded one.
                            GeneralColl<dbmlWorkFlowActivityView>.CopyCollection(objdbmlWorkFlowActivityView, lstworkflowactivity);


                            // For any business process other than FPS correction, the first copied
                            // row is reused as an edit-activity record. Its id and audit id are
                            // zeroed, and its office, user, activity and active flag are taken
                            // from the current session.
                            if (intBusinessProcessId != CommonHardCodeFunctions.GetFPSCorrectionBPId())
                            {
                                // This changes a copy of the objdbmlWorkFlowActivityView row, so a
                                // refused edit leaves the loaded one as it was; it throws if that
                                // collection is empty.
                                lstworkflowactivity.FirstOrDefault().WorkFlowActivityId = 0;
                                lstworkflowactivity.FirstOrDefault().AuditId = 0;
                                lstworkflowactivity.FirstOrDefault().OfficeId = SecurityInfoClient.OfficeId;
                                // The edit activity id marks this row as an edit step, as distinct
                                // from the accept, release and pending activity ids that
                                // oncmdAccept sets.
                                lstworkflowactivity.FirstOrDefault().ActivityPropId = CommonHardCodeFunctions.GetEditActivityId();
                                lstworkflowactivity.FirstOrDefault().Active = true;
                                lstworkflowactivity.FirstOrDefault().UserId = SecurityInfoClient.UserId;
                                objreturndbmlFPSDetail.objdbmlWorkFlowActivityView = lstworkflowactivity;

                            }
                            else
                            {
                                // Correction edits send an empty, non-null activity collection, so
                                // no workflow row goes with them.
                                objreturndbmlFPSDetail.objdbmlWorkFlowActivityView = new ObservableCollection<dbmlWorkFlowActivityView>();
                            }


                            // The mode flags are not reset here, so the form stays in edit mode
                            // until FPSHeaderEditCompleted or Cancel changes them.
                            FPSAgent.FPSHeaderEdit(objreturndbmlFPSDetail, FPSHeaderEditCompleted);
                        }

                    }
                }
            }
            catch (Exception objEx)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, objEx.Message.ToString());
            }
        }

        /// <summary>
        /// Cancel behaves differently in the two modes. In add mode it clears the form and disables
        /// every input. In edit mode it locks the inputs, turns printing back on and asks the
        /// server for the saved header again, so the form can be refilled from stored values.
        /// </summary>
        void oncmdCancel(object obj)
        {
            try
            {
                // Printing the acknowledgement is switched off first; only the edit-cancel branch
                // turns it back on, since only that branch keeps a saved record on screen.
                IsEnablebtnPrintACK = false;
                if (IsAddHeader)
                {
                    ClearAll();
                    // The action name tells the shared button bar which set of buttons to enable
                    // after an add is cancelled.
                    objucButtonControl.EnableDisableActions("addcancel");
                    IsAddHeader = false; IsEditHeader = false;
                    EnableControl = false; EnableControlProposedRationCard = false;
                    IsEnabledCopyAddressess = false; CopyAddessChecked = false;
                    objucApplicantAddress.EnabledControl = false;
                    objucFPSAddress.EnabledControl = false;
                }
                // This check runs after the add branch, and that branch sets IsEditHeader to
                // false, so one call never runs both branches.
                if (IsEditHeader)
                {
                    objucButtonControl.EnableDisableActions("editcancel");
                    IsAddHeader = false; IsEditHeader = false;
                    EnableControl = false; EnableControlProposedRationCard = false;
                    IsEnabledCopyAddressess = false;
                    IsEnablebtnPrintACK = true;
                    objucApplicantAddress.EnabledControl = false; objucFPSAddress.EnabledControl = false;
                    objucFPSInspection.IsEditHaeder = true;
                    objucApplicantAddress.blnIsSearchedAddress = true;
                    objucFPSAddress.blnIsSearchedAddress = true;

                    // The header id comes from objreturndbmlFPSDetailOld, and
                    // FPSHeaderGetByHeaderIdCompleted handles the reply. When that copy is null,
                    // no reload is requested and the edited values stay on screen.
                    if (objreturndbmlFPSDetailOld != null)
                        FPSAgent.FPSHeaderGetByHeaderId(objreturndbmlFPSDetailOld.objdbmlHeader.FirstOrDefault().HeaderId, FPSHeaderGetByHeaderIdCompleted);

                    // For the correction process the form is also cleared in this branch.
                    if (intBusinessProcessId == CommonHardCodeFunctions.GetFPSCorrectionBPId())
                    {
                        ClearAll();
                    }
                }
            }
            catch (Exception objEx)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, objEx.Message.ToString());
            }
        }

        /// <summary>
        /// Opens a different dialog for each business process. When the id is 1035, the FPS search
        /// window opens and is first given the id through BPId. For the correction process, the
        /// active-FPS window opens. Any other process opens nothing.
        /// </summary>
        void oncmdSearch(object obj)
        {
            try
            {
                if (intBusinessProcessId == 1035)
                {

                    objcwFPSSearchView.BPId = intBusinessProcessId;
                    this.ShowSearchWindow(true);
                }
                else if (intBusinessProcessId == CommonHardCodeFunctions.GetFPSCorrectionBPId())
                {
                    this.ShowActiveFPSWindow(true);
                }
                
            }
            catch (Exception objEx)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, objEx.Message.ToString());
            }
        }

        /// <summary>
        /// Moves the current workflow step between unassigned and owned. Accept applies when the
        /// step is pending or revert-pending and has UserId 0: the row is edited in place to open
        /// status under the current user. Release applies when the step is open and owned by the
        /// current user: two new rows are inserted. Any other state does nothing.
        /// </summary>
        void oncmdAccept(object obj)
        {
            try
            {
                ObservableCollection<dbmlWorkFlowActivityView> lstworkflow = new ObservableCollection<dbmlWorkFlowActivityView>();
                dbmlWorkFlowActivityView objdbmlworkflowview = new dbmlWorkFlowActivityView();
                dbmlWorkFlowActivityView objdbmlworkflowviewPending = new dbmlWorkFlowActivityView();

                // Both working rows are filled from the first loaded row through CopyObject, and
                // every change below is made to them. If no row is loaded, FirstOrDefault returns
                // null and the reads below throw into the catch.
                GeneralColl<dbmlWorkFlowActivityView>.CopyObject(objdbmlWorkFlowActivityView.FirstOrDefault(), objdbmlworkflowview);
                GeneralColl<dbmlWorkFlowActivityView>.CopyObject(objdbmlWorkFlowActivityView.FirstOrDefault(), objdbmlworkflowviewPending);

                // Example: a pending row with UserId 0 takes this branch. A pending row with
                // UserId 5 matches neither branch, because the release branch needs open status,
                // so nothing happens.
                if ((objdbmlWorkFlowActivityView.FirstOrDefault().StatusPropertyId == CommonHardCodeFunctions.GetPendingStatus() || objdbmlWorkFlowActivityView.FirstOrDefault().StatusPropertyId == CommonHardCodeFunctions.GetRevertPendingStatus()) && objdbmlWorkFlowActivityView.FirstOrDefault().UserId == 0)
                {
                    if (commonStatic.MessageBoxConfirmation("Do You Want to Accept?") == MessageBoxResult.Yes)
                    {
                        strSubmitOperation = "accept";

                        objdbmlworkflowview.OfficeId = SecurityInfoClient.OfficeId;

                        objdbmlworkflowview.ActivityPropId = CommonHardCodeFunctions.GetAcceptActivityId();//Accept
                        objdbmlworkflowview.StatusPropertyId = CommonHardCodeFunctions.GetOpenStatus();//Set DocStatusPropId=OPEN STATUS PROPERTY ID
                        objdbmlworkflowview.Active = true;
                        objdbmlworkflowview.UserId = SecurityInfoClient.UserId;

                        lstworkflow.Add(objdbmlworkflowview);
                        // Accept keeps the row's existing ids and sends an edit. Release zeroes
                        // the ids and sends an insert.
                        AgentCommon.WorkFlowActivityEdit(lstworkflow, WorkFlowActivityEditCompleted);
                    }
                }
                else if (objdbmlWorkFlowActivityView.FirstOrDefault().StatusPropertyId == CommonHardCodeFunctions.GetOpenStatus() && objdbmlWorkFlowActivityView.FirstOrDefault().UserId == SecurityInfoClient.UserId)
                {
                    if (commonStatic.MessageBoxConfirmation("Do You Want to Release?") == MessageBoxResult.Yes)
                    {
                        strSubmitOperation = "release";
                        // The ids are zeroed here, unlike in accept, because these rows go to
                        // WorkFlowActivityInsert as new records.
                        objdbmlworkflowview.WorkFlowActivityId = 0;
                        objdbmlworkflowview.AuditId = 0;

                        objdbmlworkflowview.OfficeId = SecurityInfoClient.OfficeId;
                        objdbmlworkflowview.ActivityPropId = CommonHardCodeFunctions.GetReleaseActivityId();//Release
                        objdbmlworkflowview.StatusPropertyId = CommonHardCodeFunctions.GetReleaseStatus();
                        // The release row is written inactive, and the pending row below is
                        // written active.
                        objdbmlworkflowview.Active = false;
                        objdbmlworkflowview.UserId = SecurityInfoClient.UserId;

                        objdbmlworkflowviewPending.WorkFlowActivityId = 0;
                        objdbmlworkflowviewPending.AuditId = 0;

                        objdbmlworkflowviewPending.OfficeId = SecurityInfoClient.OfficeId;
                        objdbmlworkflowviewPending.ActivityPropId = CommonHardCodeFunctions.GetPendingActivityId();//Pending
                        objdbmlworkflowviewPending.StatusPropertyId = CommonHardCodeFunctions.GetPendingStatus();//SET PENDING STATUS PROPERTY ID 
                        objdbmlworkflowviewPending.Active = true;
                        // UserId 0 is the same unassigned value the accept branch tests for. The
                        // new pending row therefore passes the accept check, which looks at no
                        // office or user, for whoever opens it next.
                        objdbmlworkflowviewPending.UserId = 0;

                        lstworkflow.Add(objdbmlworkflowview);
                        lstworkflow.Add(objdbmlworkflowviewPending);

                        AgentCommon.WorkFlowActivityInsert(lstworkflow, WorkFlowActivityInsertCompleted);
                    }
                }
            }
            catch (Exception objEx)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, objEx.Message.ToString());
            }
        }

        /// <summary>
        /// Prepares the hold dialog. It loads the hold status list and clears the previous
        /// HoldActionId and HoldRemark so the window opens empty. No request is sent here.
        /// </summary>
        void oncmdChangeStatus(object obj)
        {
            try
            {
                lstActivityStatus = CommonHardCodeFunctions.GetActivityStatusListHold();
                HoldActionId = null;
                HoldRemark = null;
                ShowChangeStatusWindow(true);
            }
            catch (Exception objEx)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, objEx.Message.ToString());
            }
        }

        /// <summary>
        /// Prepares the submit dialog for the current workflow step. It finds the workflow
        /// definition whose WorkFlowId matches the first loaded activity row and takes its Sequence
        /// and PropertyId. A missing match or a null value throws into the catch, and the dialog
        /// then stays closed.
        /// </summary>
        void oncmdSubmit(object obj)
        {
            try
            {
                intWFSequence = objdbmlWorkFlow.Where(itm => itm.WorkFlowId == objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId).FirstOrDefault().Sequence.Value;
                int intCurrentPropertyID = objdbmlWorkFlow.Where(itm => itm.WorkFlowId == objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId).FirstOrDefault().PropertyId.Value;

                // The inspection header replaces rowFPSHeader only when both visit date and visit
                // time are set, so a partly filled inspection leaves the header as it was.
                if (objucFPSInspection != null && objucFPSInspection.rowFPSHeader.VisitDate != null && objucFPSInspection.rowFPSHeader.VisitTime != null)
                {
                    rowFPSHeader = objucFPSInspection.rowFPSHeader;
                }

                // Example: if the step's PropertyId equals the inspection workflow type id and the
                // inspection control is still in edit mode, the user gets a message and the method
                // returns before the dialog opens.
                if (intCurrentPropertyID == CommonHardCodeFunctions.GetInspectionWorkFlowTypeId())
                {
                blnucEdit = objucFPSInspection.IsEdit;
                   
                        
                        if (blnucEdit)
                        {
                            commonStatic.MessageBoxInformation("Inspection details is in edit mode.");
                            return;
                        }
                    
                }

                if (intCurrentPropertyID == CommonHardCodeFunctions.GetBankDetailWorkFlowTypeId())
                {
                    // The bank-detail step and the licence step both read the edit flag of the
                    // same control, objucFPSLicense.
                    blnucEdit = objucFPSLicense.IsEdit;
                    if (blnucEdit)
                    {
                        commonStatic.MessageBoxInformation("Bank details is in edit mode.");
                        return;
                    }
                }
                if (intCurrentPropertyID == CommonHardCodeFunctions.GetLicenseWorkFlowTypeId())
                {
                    blnucEdit = objucFPSLicense.IsEdit;
                    if (blnucEdit)
                    {
                        commonStatic.MessageBoxInformation("License details is in edit mode.");
                        return;
                    }
                }

                // Create and approve steps each get their own status list; every other step type,
                // including inspection, bank and licence, gets the general list.
                if (intCurrentPropertyID == CommonHardCodeFunctions.GetCreateWorkFlowTypeId())
                {
                    lstActivityStatus = CommonHardCodeFunctions.GetActivityStatusListCreate();
                }
                else if (intCurrentPropertyID == CommonHardCodeFunctions.GetApproveWorkFlowTypeId())
                {
                    lstActivityStatus = CommonHardCodeFunctions.GetActivityStatusListApprove();
                }
                else
                {
                    lstActivityStatus = CommonHardCodeFunctions.GetActivityStatusList();
                }

                // WorkFlowId and Remark are cleared so the dialog opens without earlier values,
                // and ActionId preselects the first status of the chosen list. An empty list
                // throws here, so the dialog does not open.
                WorkFlowId = null;
                Remark = null;
                ActionId = lstActivityStatus.FirstOrDefault().StatusId;
                ShowSubmitWindow(true);

            }
            catch (Exception objEx)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, objEx.Message.ToString());
            }
        }

        /// <summary>
        /// Close only switches the button bar to its close state; no data is cleared and no request
        /// is sent.
        /// </summary>
        void oncmdClose(object obj)
        {
            try
            {
                this.objucButtonControl.EnableDisableActions("close");
            }
            catch (Exception objEx)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, objEx.Message.ToString());
            }
        }


        #endregion

        #region Search

        /// <summary>
        /// Command bound to double-clicks on both search grids; its private setter is the only way
        /// to assign it.
        /// </summary>
        public ICommand cmdMouseDoubleClickSearch
        {
            get
            {
                return _cmdMouseDoubleClickSearch;
            }
            private set
            {
                _cmdMouseDoubleClickSearch = value;
            }
        }

        /// <summary>
        /// Opens the FPS search dialog when given true and hides it when given false; the
        /// double-click handler hides it after a row is picked.
        /// </summary>
        void ShowSearchWindow(bool blnShow)
        {
            try
            {
                if (blnShow)
                {
                    objcwFPSSearchView.ShowHandlerDialog();
                }
                else
                {
                    objcwFPSSearchView.HideHandlerDialog();
                }
            }
            catch (Exception objEx)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, objEx.Message.ToString());
            }
        }

        /// <summary>
        /// One handler serves both search grids and tells them apart by grid Name, "grdFPS" or
        /// "grdActiveFPS"; any other sender is ignored. With blnDataService set, a grid row is a
        /// DevExpress proxy, so the entity is read from OriginalRow. Otherwise the focused row is
        /// the view object itself. A picked row loads its header and closes the dialog; with no row
        /// picked, the dialog stays open.
        /// </summary>
        void oncmdMouseDoubleClickSearch(object obj)
        {
            try
            {
                if (obj != null && obj is DevExpress.Xpf.Grid.GridControl)
                {
                    DevExpress.Xpf.Grid.GridControl objGridControl = new GridControl();
                    objGridControl = obj as GridControl;

                    if (objGridControl.Name == "grdFPS")
                    {
                        if (objcwFPSSearchView.blnDataService)
                        {
                            // In DevExpress grids a negative row handle means a group row or no
                            // focused row, so only a focused data row with a HeaderId loads a
                            // record.
                            if (objGridControl.View.FocusedRowHandle >= 0 && objGridControl.GetFocusedRowCellValue("HeaderId") != null)
                            {
                                object objFocusedRow = objGridControl.GetFocusedRow();
                                // The as-cast yields null for any other row type, and reading
                                // HeaderId then throws into the catch, which hides the search
                                // dialog.
                                edmxFPSHeaderSearchView objedmxHeader = ((ReadonlyThreadSafeProxyForObjectFromAnotherThread)objFocusedRow).OriginalRow as edmxFPSHeaderSearchView;
                                int intHeaderId = objedmxHeader.HeaderId;
                                FPSAgent.FPSHeaderGetByHeaderId(intHeaderId, FPSHeaderGetByHeaderIdCompleted);
                                this.ShowSearchWindow(false);
                            }
                            else
                            {
                                this.ShowSearchWindow(true);
                            }
                        }
                        else
                        {
                            dbmlFPSHeaderSearchView objdbmlHeader = new dbmlFPSHeaderSearchView();
                            // In this mode the row is read from the dialog's own grdFPS grid
                            // rather than from the grid that raised the event.
                            objdbmlHeader = (dbmlFPSHeaderSearchView)objcwFPSSearchView.grdFPS.GetFocusedRow();
                            if (objdbmlHeader != null)
                            {
                                FPSAgent.FPSHeaderGetByHeaderId(objdbmlHeader.HeaderId, FPSHeaderGetByHeaderIdCompleted);
                                this.ShowSearchWindow(false);
                            }
                            else
                            {
                                this.ShowSearchWindow(true);
                            }
                        }
                    }

                    if (objGridControl.Name == "grdActiveFPS")
                    {
                        if (objcwActiveFPSSearch.blnDataService)
                        {
                            if (objGridControl.View.FocusedRowHandle >= 0 && objGridControl.GetFocusedRowCellValue("HeaderId") != null)
                            {
                                object objFocusedRow = objGridControl.GetFocusedRow();
                                edmxFPSActiveHeaderSearchView objedmxHeader = ((ReadonlyThreadSafeProxyForObjectFromAnotherThread)objFocusedRow).OriginalRow as edmxFPSActiveHeaderSearchView;
                                int intHeaderId = objedmxHeader.HeaderId;
                                // Active-FPS rows load through
                                // ActiveFPSHeaderGetByHeaderIdCompleted, a different callback from
                                // the plain search. In this mode copying addresses is also
                                // enabled; the other branch below does not set
                                // IsEnabledCopyAddressess.
                                FPSAgent.FPSHeaderGetByHeaderId(intHeaderId, ActiveFPSHeaderGetByHeaderIdCompleted);

                                IsEnabledCopyAddressess = true;
                                this.ShowActiveFPSWindow(false);
                            }
                            else
                            {
                                this.ShowActiveFPSWindow(true);
                            }
                        }
                        else
                        {
                            dbmlFPSActiveHeaderSearchView objdbmlHeader = new dbmlFPSActiveHeaderSearchView();
                            objdbmlHeader = (dbmlFPSActiveHeaderSearchView)objcwActiveFPSSearch.grdActiveFPS.GetFocusedRow();
                            if (objdbmlHeader != null)
                            {
                                FPSAgent.FPSHeaderGetByHeaderId(objdbmlHeader.HeaderId, ActiveFPSHeaderGetByHeaderIdCompleted);
                                this.ShowActiveFPSWindow(false);
                            }
                            else
                            {
                                this.ShowActiveFPSWindow(true);
                            }
                        }
                    }
                }
            }
            catch (Exception objEx)
            {
                // The catch hides the FPS search dialog before it shows the error.
                ShowSearchWindow(false);
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, objEx.Message.ToString());
            }
        }

        #endregion

        #region Submit

        /// <summary>
        /// Command for the submit dialog; it is assigned only through its private setter.
        /// </summary>
        public ICommand cmdSubmitDoc
        {
            get
            {
                return _cmdSubmitDoc;
            }
            private set
            {
                _cmdSubmitDoc = value;
            }
        }

        /// <summary>
        /// Shows or hides the submit dialog. oncmdSubmit opens it only after it has cleared the old
        /// values and chosen the status list.
        /// </summary>
        void ShowSubmitWindow(bool blnShow)
        {
            try
            {
                if (blnShow)
                {
                    objucSubmitWindow.ShowHandlerDialog();
                }
                else
                {
                    objucSubmitWindow.HideHandlerDialog();
                }
            }
            catch (Exception objEx)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, objEx.Message.ToString());
            }
        }

        #endregion

    }
}
