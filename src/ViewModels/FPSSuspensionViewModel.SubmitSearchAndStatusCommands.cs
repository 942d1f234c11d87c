/*
 * Drives the workflow actions of the shop suspension screen: opening the submit dialog, sending a
 * submit or a status change as workflow activity rows, closing, and picking a shop from the search
 * grids. Submitting takes two steps. The submit command checks the current workflow step, chooses
 * the list of actions and opens the submit dialog. The submit-document command then builds
 * activity rows from the first loaded activity and sends them to the common service agent. Submit
 * and status change share one completion callback and set strSubmitOperation first to mark which
 * one ran, and each method catches its exceptions and reports them through the shared message box
 * handler.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Microsoft.Practices.Prism.Regions;
using Common;
using Common.SmartePDSService;
using Microsoft.Practices.Prism.Commands;

using GalaSoft.MvvmLight.Command;
using FPSModule;
using Common.ServiceAgent.FPSWCFAgent;
using System.Windows.Controls;

using DevExpress.Xpf.Grid;
using FPSModule.ChildWindow;
using Microsoft.Win32;
using Common.WCFDataServiceRefrence;
using Common.ServiceAgent.CommonWCFAgent;

using Common.CustomControls;
namespace FPSModule.ViewModels
{
   public partial class FPSSuspensionViewModel : VMbase, IConfirmNavigationRequest, INavigationAware
   {
       #region CommandDeclaration
        /// <summary>
        /// Exposes the attachment command; the setter is private, so only this view model assigns
        /// it.
        /// </summary>
        public RelayCommand<object> cmducAttachment
        {
            get { return _cmducAttachment; }
            private set { _cmducAttachment = value; }
        }
      #endregion

       #region ButtonEvents


       #region cmdSubmit
        private void oncmdSubmit(object obj) 
        {
            try
            {
                // The current step is the workflow whose id matches the first loaded activity row,
                // and its Sequence is stored in the shared field intWFSequence. If no activity row
                // is loaded, FirstOrDefault returns null and the property access throws, which the
                // catch reports.
                intWFSequence = (from itm in objdbmlWorkFlow
                                 where itm.WorkFlowId == (from itmView in objdbmlWorkFlowActivityView select itmView).FirstOrDefault().WorkFlowId
                                 select itm).FirstOrDefault().Sequence.Value;

                // The same workflow's PropertyId is the step type; it decides below which edit
                // checks run and which action list the dialog offers.
                int intTypeId = (from itm in objdbmlWorkFlow
                                 where itm.WorkFlowId == (from itmView in objdbmlWorkFlowActivityView select itmView).FirstOrDefault().WorkFlowId
                                 select itm).FirstOrDefault().PropertyId.Value;

                // The inspection control's header is taken over only once both visit date and
                // visit time are filled; otherwise rowFPSHeader keeps its current value.
                if (objucFPSInspection != null && objucFPSInspection.rowFPSHeader.VisitDate != null && objucFPSInspection.rowFPSHeader.VisitTime != null)
                {
                    rowFPSHeader = objucFPSInspection.rowFPSHeader;
                }

                // On the inspection step, submit is blocked while the inspection control is still
                // in edit mode, or while the ration card reallocation button is still enabled,
                // which the message reads as cards not yet transferred.
                if (intTypeId == CommonHardCodeFunctions.GetInspectionWorkFlowTypeId())
                {
                    blnucEdit = objucFPSInspection.IsEdit;

                    if (blnucEdit)
                    {
                        commonStatic.MessageBoxInformation("Inspection details is in edit mode.");
                        return;
                    }
                    if (IsEnablebtnGetRationCardReAllocated)
                    {
                        commonStatic.MessageBoxInformation("Revoke FIC -> All Ration Cards  are not transferred.");
                        return;
                    }
                    // For a suspension, the active ration cards for transfer are reloaded for this
                    // shop and header before the dialog opens, as long as the header has a
                    // positive shop id.
                    if (intBusinessProcessId == (int)FPSBusinessProcess.Suspension)
                    {
                        if (rowFPSHeader != null && rowFPSHeader.FPSUniqueId != null && rowFPSHeader.FPSUniqueId > 0 && rowFPSHeader.FPSUniqueId != null)
                        {
                            GetDataActiveRCViewForTransferGetByFPSIdReload(Convert.ToInt32(rowFPSHeader.FPSUniqueId), rowFPSHeader.HeaderId);
                        }
                    }
                    // For a revoke, the header's LinkId is used to fetch reallocated cards, and
                    // the call passes the Suspension process id.
                    if (intBusinessProcessId == (int)FPSBusinessProcess.Revoke)
                    {
                        if (rowFPSHeader != null && rowFPSHeader.LinkId != null && rowFPSHeader.LinkId > 0 && rowFPSHeader.LinkId != null)
                        {
                            // The fetch runs only when the cached revoke list is empty or belongs
                            // to another document, judged by the DocId of its first row against
                            // HeaderId. Example: a cached DocId of 12 and a HeaderId of 15 trigger
                            // a refresh; a DocId of 15 does not.
                            if ((listFPSRCTransferViewRevoke == null || listFPSRCTransferViewRevoke.Count == 0) || listFPSRCTransferViewRevoke.FirstOrDefault().DocId != rowFPSHeader.HeaderId)
                            {
                                GetRationCardReAllocatedRefresh((int)FPSBusinessProcess.Suspension, Convert.ToInt32(rowFPSHeader.LinkId));
                            }
                        }
                    }    
                }
                // The bank details and license steps both read the edit flag of the license
                // control, and each blocks submit while that control is editing.
                if (intTypeId == CommonHardCodeFunctions.GetBankDetailWorkFlowTypeId())
                {
                    blnucEdit = objucFPSLicense.IsEdit;

                    if (blnucEdit)
                    {
                        commonStatic.MessageBoxInformation("Bank details is in edit mode.");
                        return;
                    }
                }

                if (intTypeId == CommonHardCodeFunctions.GetLicenseWorkFlowTypeId())
                {
                    blnucEdit = objucFPSLicense.IsEdit;

                    if (blnucEdit)
                    {
                        commonStatic.MessageBoxInformation("License details is in edit mode.");
                        return;
                    }
                }

                // The action list depends on the step type: create steps and approve steps get
                // their own lists, and every other type gets the general list.
                if (intTypeId == CommonHardCodeFunctions.GetCreateWorkFlowTypeId())
                {
                    lstActivityStatus = CommonHardCodeFunctions.GetActivityStatusListCreate();
                }
                else if (intTypeId == CommonHardCodeFunctions.GetApproveWorkFlowTypeId())
                {
                    lstActivityStatus = CommonHardCodeFunctions.GetActivityStatusListApprove();
                }
                else
                {
                    lstActivityStatus = CommonHardCodeFunctions.GetActivityStatusList();
                }
              
                // The dialog starts with no target workflow, no remark and the first action of the
                // chosen list preselected. An empty list makes FirstOrDefault return null, so the
                // StatusId access throws into the catch and the dialog is not opened.
                WorkFlowId = null;
                Remark = null;
                ActionId = lstActivityStatus.FirstOrDefault().StatusId;
                ShowSubmitWindow(true);
            }
            catch (Exception Ex)
            {
              ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, Ex.Message.ToString());
            }
          
        }
       #endregion

        #region cmdClose
        /// <summary>
        /// Close is handed to the button control, which enables and disables its buttons for the
        /// close action.
        /// </summary>
        private void oncmdClose(object obj) 
        {
            try
            {
                objucButtonControl.EnableDisableActions("close");
            }
            catch (Exception Ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, Ex.Message.ToString());
               
            }
            

        }
        #endregion

        #region cmdMouseDoubleClickSearch
        public ICommand cmdMouseDoubleClickSearch
        {
            get { return _cmdMouseDoubleClickSearch; }
            private set { _cmdMouseDoubleClickSearch = value; }
        }
        /// <summary>
        /// Shows or hides the case search dialog; the double-click handler hides it once a row is
        /// picked and keeps it open otherwise.
        /// </summary>
        private void ShowSearchWindow(bool blnShow)
        {
            try
            {
                if (blnShow)
                { objcwFPSSearchView.ShowHandlerDialog(); }

                else { objcwFPSSearchView.HideHandlerDialog(); }
            }
            catch (Exception Ex)
            {
             ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, Ex.Message.ToString());
            }
        }
        /// <summary>
        /// Handles double-click in both search grids, told apart by the grid's Name; grids with
        /// other names and arguments that are not grids are ignored.
        /// </summary>
        private void oncmdMouseDoubleClickSearch(object obj)
        {
            try
            {
                if (obj != null && obj is GridControl)
                {
                    GridControl grdFPS = new GridControl();
                    grdFPS = obj as GridControl;
                    if (grdFPS.Name == "grdFPS")
                    {
                        // When the search dialog is bound through the data service, focused rows
                        // arrive wrapped in a thread-safe proxy, so the entity is taken from
                        // OriginalRow. A negative focused row handle or a missing HeaderId cell
                        // means no row is chosen, and the dialog stays open.
                        if (objcwFPSSearchView.blnDataService)
                        {
                            if (grdFPS.View.FocusedRowHandle >= 0 && grdFPS.GetFocusedRowCellValue("HeaderId") != null)
                            {
                                object objFocusedRow = grdFPS.GetFocusedRow();
                                int intHeaderID = (((DevExpress.Data.Async.Helpers.ReadonlyThreadSafeProxyForObjectFromAnotherThread)objFocusedRow).OriginalRow as edmxFPSHeaderSearchView).HeaderId;
                                // The header is loaded asynchronously and
                                // FPSHeaderGetByHeaderIdCompleted receives it; the dialog is
                                // hidden at once without waiting for the result.
                                FPSAgent.FPSHeaderGetByHeaderId(intHeaderID, FPSHeaderGetByHeaderIdCompleted);
                                ShowSearchWindow(false);
                            }
                            else
                            {
                                ShowSearchWindow(true);
                            }
                        }
                        else
                        {
                            // Without the data service, the focused row is the plain row object,
                            // read here from the dialog's own grid rather than from the grid
                            // passed in.
                            dbmlFPSHeaderSearchView objdbmlFPSHeaderSearchView = new dbmlFPSHeaderSearchView();
                            objdbmlFPSHeaderSearchView = (dbmlFPSHeaderSearchView)objcwFPSSearchView.grdFPS.GetFocusedRow();
                            if (objdbmlFPSHeaderSearchView != null)
                            {
                                FPSAgent.FPSHeaderGetByHeaderId(objdbmlFPSHeaderSearchView.HeaderId, FPSHeaderGetByHeaderIdCompleted);
                                ShowSearchWindow(false);
                            }
                            else
                            {
                                ShowSearchWindow(true);
                            }
                        }
                    }
                    // The active shop grid feeds ActiveFPSHeaderGetByHeaderIdCompleted instead.
                    // Its rows are active shops when the process is suspension and suspended shops
                    // for any other process.
                    if (grdFPS.Name == "grdActiveFPS")
                    {
                        object objFocusedRow = grdFPS.GetFocusedRow();
                        int intSelectedHeaderId = 0;
                        if (intBusinessProcessId == (int)FPSBusinessProcess.Suspension)
                        {
                            if (objcwActiveFPSSearch.blnDataService)
                            {
                                if (grdFPS.View.FocusedRowHandle >= 0 && grdFPS.GetFocusedRowCellValue("HeaderId") != null)
                                {
                                    object objActiveFocusedRow = grdFPS.GetFocusedRow();
                                    edmxFPSActiveHeaderSearchView edmxFPSActiveHeaderSearchView = (((DevExpress.Data.Async.Helpers.ReadonlyThreadSafeProxyForObjectFromAnotherThread)objActiveFocusedRow).OriginalRow as edmxFPSActiveHeaderSearchView);
                                    intSelectedHeaderId = edmxFPSActiveHeaderSearchView.HeaderId;
                                    FPSAgent.FPSHeaderGetByHeaderId(intSelectedHeaderId, ActiveFPSHeaderGetByHeaderIdCompleted);
                                    // Copying addresses is enabled as soon as a source shop is
                                    // chosen, before its header has arrived.
                                    IsEnabledCopyAddressess = true;
                                    ShowActiveFPSWindow(false);
                                }
                                else
                                {
                                    ShowActiveFPSWindow(true);
                                }
                            }
                            else
                            {
                                // This is the same plain-row path as the case search, read from
                                // the active search dialog's grid.
                                dbmlFPSActiveHeaderSearchView objdbmlFPSActiveHeaderSearchView = new dbmlFPSActiveHeaderSearchView();
                                objdbmlFPSActiveHeaderSearchView = (dbmlFPSActiveHeaderSearchView)objcwActiveFPSSearch.grdActiveFPS.GetFocusedRow();
                                if (objdbmlFPSActiveHeaderSearchView != null)
                                {
                                    FPSAgent.FPSHeaderGetByHeaderId(objdbmlFPSActiveHeaderSearchView.HeaderId, ActiveFPSHeaderGetByHeaderIdCompleted);
                                    IsEnabledCopyAddressess = true;
                                    ShowActiveFPSWindow(false);
                                }
                                else
                                {
                                    ShowActiveFPSWindow(true);
                                }
                            }
                        }
                        else
                        {
                            // This branch always assumes a proxy row, with no blnDataService check
                            // and no null check. A differently bound grid would throw here, and
                            // the catch block reports it while the active shop search stays open.
                            edmxSuspendedFPSHeaderSearchView edmxSuspendedFPSHeaderSearchView = (((DevExpress.Data.Async.Helpers.ReadonlyThreadSafeProxyForObjectFromAnotherThread)objFocusedRow).OriginalRow as edmxSuspendedFPSHeaderSearchView);
                            intSelectedHeaderId = edmxSuspendedFPSHeaderSearchView.HeaderId;
                            FPSAgent.FPSHeaderGetByHeaderId(intSelectedHeaderId, ActiveFPSHeaderGetByHeaderIdCompleted);
                            IsEnabledCopyAddressess = true;
                            ShowActiveFPSWindow(false);
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                // The case search window is hidden before the error is shown, so the message is
                // not left behind an open modal; the active shop search is not hidden here.
                ShowSearchWindow(false);
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, Ex.Message.ToString());
            }
        }
       #endregion

        #region cmdSubmitDoc
        public ICommand cmdSubmitDoc
        {
            get { return _cmdSubmitDoc; }
            private set { _cmdSubmitDoc = value; }
        }
        /// <summary>
        /// Shows or hides the submit dialog that oncmdSubmit opens after preparing the action list.
        /// </summary>
        private void ShowSubmitWindow(bool blnShow)
        {
            try
            {
                if (blnShow)
                { objucSubmitWindow.ShowHandlerDialog(); }

                else { objucSubmitWindow.HideHandlerDialog(); }
            }
            catch (Exception Ex)
            {
              ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, Ex.Message.ToString());
            }
        }

        /// <summary>
        /// Sends the action chosen in the submit dialog. The checks run in order: an action must be
        /// chosen, CheckSubmitDocValidate must pass, a revert needs a target workflow, and a revert
        /// or reject needs a remark. The first failure shows a message and nothing is sent.
        /// </summary>
        private void oncmdSubmitDoc(object obj)
        {
            try
            {
                if (ActionId != null && ActionId != 0)
                {
                    if (CheckSubmitDocValidate() == true)
                    {
                        if (ActionId == CommonHardCodeFunctions.GetRevertStatus() && (WorkFlowId == null || WorkFlowId == 0))
                        {
                            commonStatic.MessageBoxInformation("Select WorkFlow");
                        }
                        else
                        {

                            if (ActionId == CommonHardCodeFunctions.GetRevertStatus() || ActionId == CommonHardCodeFunctions.GetRejectStatus())
                            {
                                // DisableControls runs before the remark check, so it still runs
                                // when the user is then told to enter a remark. A remark of only
                                // spaces counts as missing.
                                DisableControls();
                                if (string.IsNullOrWhiteSpace(Remark))
                                {
                                    commonStatic.MessageBoxInformation("enter Remark");
                                    return;
                                }
                            }
                            ObservableCollection<dbmlWorkFlowActivityView> objdbmlWorkFlowActivityViews = new ObservableCollection<dbmlWorkFlowActivityView>();
                            dbmlWorkFlowActivityView objdbmlWorkFlowActivityViewSubmit = new dbmlWorkFlowActivityView();
                            dbmlWorkFlowActivityView objdbmlWorkFlowActivityViewPending = new dbmlWorkFlowActivityView();
                            // Both rows start as copies of the first loaded activity, so any field
                            // not set below carries over from the current step.
                            GeneralColl<dbmlWorkFlowActivityView>.CopyObject((from itm in objdbmlWorkFlowActivityView select itm).FirstOrDefault(), objdbmlWorkFlowActivityViewSubmit);
                            GeneralColl<dbmlWorkFlowActivityView>.CopyObject((from itm in objdbmlWorkFlowActivityView select itm).FirstOrDefault(), objdbmlWorkFlowActivityViewPending);
                            // One row is written when the action is a reject, or when the current
                            // step is the booking workflow and the action is not a revert; every
                            // other case writes two rows. Example: an approve at a step other than
                            // booking gives a submit row plus a pending row for WorkFlowId, a
                            // revert always gives two rows, and a reject gives one.
                            if (ActionId != CommonHardCodeFunctions.GetRejectStatus() && ((from itm in objdbmlWorkFlowActivityView select itm).FirstOrDefault().WorkFlowId != (from itm in objdbmlWorkFlow where itm.PropertyId == DynamicCodes.GetBookingPropertyId()select itm).FirstOrDefault().WorkFlowId|| ActionId == CommonHardCodeFunctions.GetRevertStatus()))
                            {
                                // The submit row is new (its ids are zero), records the chosen
                                // action and target workflow for this office and user, and is
                                // written inactive.
                                objdbmlWorkFlowActivityViewSubmit.WorkFlowActivityId = 0;
                                objdbmlWorkFlowActivityViewSubmit.AuditId = 0;
                                objdbmlWorkFlowActivityViewSubmit.OfficeId = SecurityInfoClient.OfficeId;
                                objdbmlWorkFlowActivityViewSubmit.ActivityPropId = CommonHardCodeFunctions.GetSubmitActivityId();

                                objdbmlWorkFlowActivityViewSubmit.StatusWorkflowId = WorkFlowId;
                                objdbmlWorkFlowActivityViewSubmit.StatusPropertyId = (int)ActionId;

                                objdbmlWorkFlowActivityViewSubmit.Active = false;
                                objdbmlWorkFlowActivityViewSubmit.UserId = SecurityInfoClient.UserId;
                                objdbmlWorkFlowActivityViewSubmit.Remark = Remark;

                                // The pending row opens the target step: it moves to WorkFlowId,
                                // is active, keeps the current user as prior user and has user id
                                // 0. Casting WorkFlowId needs a value here; a null one throws and
                                // the catch reports it.
                                objdbmlWorkFlowActivityViewPending.WorkFlowActivityId = 0;
                                objdbmlWorkFlowActivityViewPending.AuditId = 0;
                                objdbmlWorkFlowActivityViewPending.OfficeId = SecurityInfoClient.OfficeId;
                                objdbmlWorkFlowActivityViewPending.ActivityPropId = CommonHardCodeFunctions.GetPendingActivityId();
                                objdbmlWorkFlowActivityViewPending.WorkFlowId = (int)WorkFlowId;
                                objdbmlWorkFlowActivityViewPending.StatusWorkflowId = WorkFlowId;
                                // A revert gets the revert-pending status, so the opened step is
                                // marked apart from an ordinary pending one.
                                if (ActionId == CommonHardCodeFunctions.GetRevertStatus())
                                {
                                    objdbmlWorkFlowActivityViewPending.StatusPropertyId = CommonHardCodeFunctions.GetRevertPendingStatus();
                                }
                                else
                                {
                                    objdbmlWorkFlowActivityViewPending.StatusPropertyId = CommonHardCodeFunctions.GetPendingStatus();
                                }
                                objdbmlWorkFlowActivityViewPending.Active = true;
                                objdbmlWorkFlowActivityViewPending.PriorUserId = SecurityInfoClient.UserId;

                                objdbmlWorkFlowActivityViewPending.UserId = 0;
                                objdbmlWorkFlowActivityViewPending.Remark = Remark;
                                objdbmlWorkFlowActivityViews.Add(objdbmlWorkFlowActivityViewSubmit);
                                objdbmlWorkFlowActivityViews.Add(objdbmlWorkFlowActivityViewPending);
                            }
                            else
                            {
                                // The single row keeps the copied workflow id and is written
                                // active with the chosen status, so no move to another workflow is
                                // recorded.
                                objdbmlWorkFlowActivityViewSubmit.WorkFlowActivityId = 0;
                                objdbmlWorkFlowActivityViewSubmit.AuditId = 0;
                                objdbmlWorkFlowActivityViewSubmit.OfficeId = SecurityInfoClient.OfficeId;
                                objdbmlWorkFlowActivityViewSubmit.ActivityPropId = CommonHardCodeFunctions.GetSubmitActivityId();
                                objdbmlWorkFlowActivityViewSubmit.StatusPropertyId = (int)ActionId;
                                objdbmlWorkFlowActivityViewSubmit.Active = true;
                                objdbmlWorkFlowActivityViewSubmit.UserId = SecurityInfoClient.UserId;
                                objdbmlWorkFlowActivityViewSubmit.Remark = Remark;
                                objdbmlWorkFlowActivityViews.Add(objdbmlWorkFlowActivityViewSubmit);
                            }
                            // Marks this insert as a submit for the completion callback, which it
                            // shares with the status change command.
                            strSubmitOperation = "submit";
                            AgentCommon.WorkFlowActivityInsert(objdbmlWorkFlowActivityViews, WorkFlowActivityInsertCompleted);
                        }
                    }
                }
                else
                {
                    commonStatic.MessageBoxInformation("Select Action");
                }
            }
            catch (Exception Ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, Ex.Message.ToString());
            }
        }
        #endregion

        #region cmdDocStatusChange
        public ICommand cmdDocStatusChange
        {
            get { return _cmdDocStatusChange; }
            private set { _cmdDocStatusChange = value; }
        }
        /// <summary>
        /// Shows or hides the change status dialog.
        /// </summary>
        private void ShowChangeStatusWindow(bool blnShow)
        {
            try
            {
                if (blnShow)
                { objucChangeStatusWindow.ShowHandlerDialog(); }

                else { objucChangeStatusWindow.HideHandlerDialog(); }
            }
            catch (Exception Ex)
            {
              ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, Ex.Message.ToString());
            }
        }

        /// <summary>
        /// Writes a status change row for the current activity. A remark that is null, empty or
        /// only spaces blocks it with a message.
        /// </summary>
        private void oncmdDocStatusChange(object obj)
        {
            try
            {
                if (HoldRemark != null && HoldRemark.Trim() != "")
                {
                    ObservableCollection<dbmlWorkFlowActivityView> objdbmlWorkFlowActivityViews = new ObservableCollection<dbmlWorkFlowActivityView>();
                    // The loaded activity rows are copied, so the edits below change a copy of the
                    // first loaded activity, and the loaded one stays as it was if the insert fails.
                    GeneralColl<dbmlWorkFlowActivityView>.CopyCollection(objdbmlWorkFlowActivityView, objdbmlWorkFlowActivityViews);
                    // Only the first copied row is turned into a new active change-status row for
                    // this office and user, and the whole copied collection is then passed to the
                    // insert. If nothing was loaded, FirstOrDefault returns null and this
                    // assignment throws into the catch.
                    objdbmlWorkFlowActivityViews.FirstOrDefault().WorkFlowActivityId = 0;
                    objdbmlWorkFlowActivityViews.FirstOrDefault().AuditId = 0;
                    objdbmlWorkFlowActivityViews.FirstOrDefault().OfficeId = SecurityInfoClient.OfficeId;
                    objdbmlWorkFlowActivityViews.FirstOrDefault().ActivityPropId = CommonHardCodeFunctions.GetChangeStatusActivityId();
                    // Without a chosen hold action the copied status is kept, so the row records
                    // the remark with the status unchanged.
                    if (HoldActionId != null && HoldActionId != 0)
                    {
                        objdbmlWorkFlowActivityViews.FirstOrDefault().StatusPropertyId = (int)HoldActionId;
                    }
                    objdbmlWorkFlowActivityViews.FirstOrDefault().Active = true;
                    objdbmlWorkFlowActivityViews.FirstOrDefault().UserId = SecurityInfoClient.UserId;
                  
                    objdbmlWorkFlowActivityViews.FirstOrDefault().Remark = HoldRemark;
                    // Marks this insert as a status change for the shared completion callback.
                    strSubmitOperation = "changestatus";
                    AgentCommon.WorkFlowActivityInsert(objdbmlWorkFlowActivityViews, WorkFlowActivityInsertCompleted);
                }
                else
                {
                    commonStatic.MessageBoxInformation("Remark Required");
                }


            }
            catch (Exception Ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, Ex.Message.ToString());
            }
        }


        #endregion


       #endregion
    }
}
