/*
 * Runs the toolbar commands of the FPS re-allotment screen: edit, delete, save, cancel, search,
 * accept or release, change status, submit and close, plus the double-click that loads a header
 * from a search grid. The commands share state on the view model: the IsAddHeader and IsEditHeader
 * flags, rowFPSHeader with its two address controls, and the first row of
 * objdbmlWorkFlowActivityView, which holds the current workflow step. Edit or add mode must be set
 * before oncmdSave, because save picks insert or edit from those flags. Server calls go through
 * FPSAgent or AgentCommon and return their results to the named Completed handlers, so no command
 * changes the screen with server data itself.
 */
#region Using
using System;
using System.Collections.ObjectModel;
using System.Reflection;
using System.Windows.Input;

using Common;
using Common.CustomControls;
using Common.SmartePDSService;
using Common.WCFDataServiceRefrence;
using Common.ServiceAgent.CommonWCFAgent;
using Common.ServiceAgent.FPSWCFAgent;
using DevExpress.Xpf.Grid;
using Microsoft.Practices.Prism.Regions;

using FPSModule.Views;
using FPSModule.ChildWindow;
using System.Linq;
using System.Windows;

#endregion

namespace FPSModule.ViewModels
{
    public partial class FPSReAllotmentViewModel : VMbase, IConfirmNavigationRequest, INavigationAware
    {
        /// <summary>
        /// Enters edit mode only when the business process's element links include the FPS header
        /// element; otherwise the command does nothing. Setting IsEditHeader true and IsAddHeader
        /// false here is what later sends oncmdSave down the edit path and oncmdCancel down the
        /// edit-cancel path.
        /// </summary>
        private void oncmdEdit(object obj)
        {
            try
            {
                // True when at least one link row carries the header element id for the current
                // intBusinessProcessId.
                if (objdbmlBPWFElementLinkView.Where(itm => itm.ElementId == CommonHardCodeFunctions.GetFPSHeaderElementId(intBusinessProcessId)).ToList().Count > 0)
                {
                    dbmlWorkFlow rowWorkflow;
                    rowWorkflow = objdbmlWorkFlow.Where(itm => itm.WorkFlowId == objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId).FirstOrDefault();

                    // For the owner-photograph process, editing the header is refused while the
                    // inspection control reports it is in edit mode, so only one part of the
                    // screen is edited at a time.
                    if (intBusinessProcessId == (int)BusinessProcessEnum.FPSOwnerPhotograph)
                    {
                        blnucEdit = objucFPSInspection.IsEdit;
                        if (blnucEdit)
                        {
                            commonStatic.MessageBoxInformation("Inspection details is in edit mode.");
                            return;
                        }
                        // Set to false when header editing starts; the edit-cancel path in
                        // oncmdCancel sets it back to true.
                        objucFPSInspection.IsEditHaeder = false;
                    }                    

                    // The action key chooses the toolbar button state; oncmdCancel later sends
                    // "editcancel" or "addcancel" to the same control, so these keys must stay
                    // matched.
                    objucButtonControl.EnableDisableActions("edit");
                    IsEnablebtnPrintACK = false;
                    IsAddHeader = false;
                    IsEditHeader = true;
                    EnableControl = true;
                    IsEnabledCopyAddressess = true;
                    objucApplicantAddress.EnabledControl = true;
                    objucFPSAddress.EnabledControl = true;

                    EnableControlForEditMode();
                }
            }
            catch (Exception ex)
            {
                // Every handler in this class reports errors the same way: assembly name, class
                // name, method name and message go to ExceptionHandleClass, which shows them in a
                // message box instead of letting the exception escape the command.
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                                    MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Deletes the loaded header only after a Yes answer; a No leaves everything unchanged.
        /// </summary>
        private void oncmdDelete(object obj)
        {
            try
            {                 
                if (commonStatic.MessageBoxConfirmation("Do you want to Delete.") == System.Windows.MessageBoxResult.Yes)
                {
                    // The screen is not updated here; FPSHeaderDeleteCompleted receives the
                    // server's answer. rowFPSHeader must hold a loaded header, since its HeaderId
                    // is read directly.
                    FPSAgent.FPSHeaderDelete(rowFPSHeader.HeaderId, new EventHandler<FPSHeaderDeleteCompletedEventArgs>(FPSHeaderDeleteCompleted));
                }
                else
                {
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                                    MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Runs only when CheckValidate passes. It packs one header row and two address rows into a
        /// returndbmlFPSDetail, asks for confirmation, and then sends an insert when in add mode or
        /// an edit when in edit mode. If neither flag is set, nothing is sent.
        /// </summary>
        private void oncmdSave(object obj)
        {
            try
            {
                if (CheckValidate())
                {
                    returndbmlFPSDetail rowreturndbmlFPSDetail = new returndbmlFPSDetail();
                    ObservableCollection<dbmlFPSHeader> objdbmlHeader = new ObservableCollection<dbmlFPSHeader>();
                    ObservableCollection<dbmlAddress> objdbmlAddress = new ObservableCollection<dbmlAddress>();
                    ObservableCollection<dbmlWorkFlowActivityView> objdbmlActivityView = new ObservableCollection<dbmlWorkFlowActivityView>();

                    // Called with the open-status id before the header and address rows are
                    // packed, and before the user confirms, so it has already run even if the save
                    // is declined.
                    SetValueDocument(CommonHardCodeFunctions.GetOpenStatus());

                    objdbmlHeader.Add(rowFPSHeader);
                    // The applicant address goes in first and the FPS address second; the two rows
                    // are told apart only by their position in the list.
                    objdbmlAddress.Add(objucApplicantAddress.objdbmlAddressRow);
                    objdbmlAddress.Add(objucFPSAddress.objdbmlAddressRow);

                    rowreturndbmlFPSDetail.objdbmlHeader = objdbmlHeader;
                    rowreturndbmlFPSDetail.objdbmlAddress = objdbmlAddress;

                    if (commonStatic.MessageBoxConfirmation("Do You Want to Save") == System.Windows.MessageBoxResult.Yes)
                    {
                        if (IsAddHeader)
                        {
                            // The insert package holds only header and addresses; no workflow
                            // activity rows go with a new header.
                            FPSAgent.FPSHeaderInsert(rowreturndbmlFPSDetail, new EventHandler<FPSHeaderInsertCompletedEventArgs>(FPSHeaderInsertCompleted));
                        }
                        else if (IsEditHeader)
                        {
                            // The rows are copied, so the changes below land on a copy of the first
                            // row of objdbmlWorkFlowActivityView, and a refused edit leaves the
                            // screen's own row as it was.
                            GeneralColl<dbmlWorkFlowActivityView>.CopyCollection(objdbmlWorkFlowActivityView, objdbmlActivityView);
                            // Each FirstOrDefault call returns the same first row, so all six
                            // assignments change one row. Ids are zeroed, office and user come
                            // from the logged-in session, and the activity is marked as the edit
                            // activity and active. Any further rows in the list are sent
                            // unchanged. An empty activity list makes this line throw, and the
                            // catch below reports it.
                            objdbmlActivityView.FirstOrDefault().WorkFlowActivityId = 0;
                            objdbmlActivityView.FirstOrDefault().AuditId = 0;
                            objdbmlActivityView.FirstOrDefault().OfficeId = SecurityInfoClient.OfficeId;
                            objdbmlActivityView.FirstOrDefault().ActivityPropId = CommonHardCodeFunctions.GetEditActivityId();
                            objdbmlActivityView.FirstOrDefault().Active = true;
                            objdbmlActivityView.FirstOrDefault().UserId = SecurityInfoClient.UserId;
                            rowreturndbmlFPSDetail.objdbmlWorkFlowActivityView = objdbmlActivityView;
                            FPSAgent.FPSHeaderEdit(rowreturndbmlFPSDetail, new EventHandler<FPSHeaderEditCompletedEventArgs>(FPSHeaderEditCompleted));
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                                    MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        /// <summary>
        /// The two checks are independent, but the add branch clears IsEditHeader before the second
        /// check. So a screen with IsAddHeader true only ever runs the add-cancel branch, and the
        /// edit branch runs only from edit mode.
        /// </summary>
        private void oncmdCancel(object obj)
        {
            try
            {
                // Printing the acknowledgement stays off after an add is cancelled; only the
                // edit-cancel branch turns it back on further down.
                IsEnablebtnPrintACK = false;
                if (IsAddHeader)
                {
                    ClearAll();
                    objucButtonControl.EnableDisableActions("addcancel");
                    IsAddHeader = false;
                    IsEditHeader = false;
                    EnableControl = false;
                    IsEnabledCopyAddressess = false;
                    CopyAddessChecked = false;
                    objucApplicantAddress.EnabledControl = false;
                    objucFPSAddress.EnabledControl = false;
                    DisableControlForEditMode();
                }
                if (IsEditHeader)
                {
                    objucButtonControl.EnableDisableActions("editcancel");
                    // The edited rows are dropped and empty rows take their place until the reload
                    // below returns. The reload reads its id from rowGlobaldbmlFPSHeader, because
                    // rowFPSHeader has just been replaced with an empty row.
                    objucApplicantAddress.objdbmlAddressRow = new dbmlAddress();
                    rowFPSHeader = new dbmlFPSHeader();
                    objucFPSAddress.objdbmlAddressRow = new dbmlAddress();
                    IsAddHeader = false;
                    IsEditHeader = false;
                    IsAddHeader = false;
                    IsEditHeader = false;
                    EnableControl = false;
                    DisableControlForEditMode();
                    IsEnablebtnPrintACK = true;
                    IsEnabledCopyAddressess = false;
                    objucApplicantAddress.EnabledControl = false;
                    objucFPSAddress.EnabledControl = false;
                    objucApplicantAddress.blnIsSearchedAddress = true;
                    objucFPSAddress.blnIsSearchedAddress = true;
                    // Restores the inspection control's flag that oncmdEdit cleared for the
                    // owner-photograph process.
                    objucFPSInspection.IsEditHaeder = true;
                    FPSAgent.FPSHeaderGetByHeaderId(rowGlobaldbmlFPSHeader.HeaderId, new EventHandler<FPSHeaderGetByHeaderIdCompletedEventArgs>(FPSHeaderGetByHeaderIdCompleted));
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                                    MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// The search window gets the current business process id before it opens, so it searches
        /// within the same process.
        /// </summary>
        private void oncmdSearch(object obj)
        {
            try
            {
                objcwFPSSearchView.BPId = intBusinessProcessId;
                ShowSearchWindow(true);
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                                    MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        /// <summary>
        /// Picks one of two workflow moves from the first activity row. A pending or revert-pending
        /// row with UserId 0 (held by nobody) can be accepted. An open row held by the logged-in
        /// user can be released. Any other state makes the command do nothing. strSubmitOperation
        /// records which move was sent, ahead of the server call.
        /// </summary>
        private void oncmdAccept(object obj)
        {
            try
            {
                ObservableCollection<dbmlWorkFlowActivityView> objActivityView = new ObservableCollection<dbmlWorkFlowActivityView>();
                dbmlWorkFlowActivityView rowreleate = new dbmlWorkFlowActivityView();
                dbmlWorkFlowActivityView rowpendingtodept = new dbmlWorkFlowActivityView();

                // Both working rows are filled from the same first activity row, so each starts
                // with its workflow and header fields; only these copies are changed below.
                GeneralColl<dbmlWorkFlowActivityView>.CopyObject(objdbmlWorkFlowActivityView.FirstOrDefault(), rowreleate);
                GeneralColl<dbmlWorkFlowActivityView>.CopyObject(objdbmlWorkFlowActivityView.FirstOrDefault(), rowpendingtodept);

                if ((objdbmlWorkFlowActivityView.FirstOrDefault().StatusPropertyId == CommonHardCodeFunctions.GetPendingStatus()
                          || objdbmlWorkFlowActivityView.FirstOrDefault().StatusPropertyId == CommonHardCodeFunctions.GetRevertPendingStatus()) &&
                          objdbmlWorkFlowActivityView.FirstOrDefault().UserId == 0)
                {
                    if (commonStatic.MessageBoxConfirmation("Do You Want to Accept?") == System.Windows.MessageBoxResult.Yes)
                    {
                        strSubmitOperation = "accept";

                        // Accept keeps the row's WorkFlowActivityId and AuditId and goes to
                        // WorkFlowActivityEdit, which changes the existing activity to open status
                        // owned by the current user.
                        rowreleate.OfficeId = SecurityInfoClient.OfficeId;
                        rowreleate.ActivityPropId = CommonHardCodeFunctions.GetAcceptActivityId();
                        rowreleate.StatusPropertyId = CommonHardCodeFunctions.GetOpenStatus();
                        rowreleate.Active = true;
                        rowreleate.UserId = SecurityInfoClient.UserId;
                        objActivityView.Add(rowreleate);
                        AgentCommon.WorkFlowActivityEdit(objActivityView, new EventHandler<WorkFlowActivityEditCompletedEventArgs>(WorkFlowActivityEditCompleted));
                    }
                }
                else if (objdbmlWorkFlowActivityView.FirstOrDefault().StatusPropertyId == CommonHardCodeFunctions.GetOpenStatus()
                        && objdbmlWorkFlowActivityView.FirstOrDefault().UserId == SecurityInfoClient.UserId)
                {
                    if (commonStatic.MessageBoxConfirmation("Do You Want to Release?") == System.Windows.MessageBoxResult.Yes)
                    {
                        strSubmitOperation = "release";

                        // Release sends two new rows with zeroed ids to WorkFlowActivityInsert.
                        // For example, an open row held by user 7 becomes a release row (release
                        // status, inactive, user 7) and a pending row (pending status, active,
                        // user 0). That pending row with UserId 0 meets the accept condition above
                        // for the next user.
                        rowreleate.WorkFlowActivityId = 0;
                        rowreleate.AuditId = 0;
                        rowreleate.OfficeId = SecurityInfoClient.OfficeId;
                        rowreleate.ActivityPropId = CommonHardCodeFunctions.GetReleaseActivityId();
                        rowreleate.StatusPropertyId = CommonHardCodeFunctions.GetReleaseStatus();
                        rowreleate.Active = false;
                        rowreleate.UserId = SecurityInfoClient.UserId;

                        rowpendingtodept.WorkFlowActivityId = 0;
                        rowpendingtodept.AuditId = 0;
                        rowpendingtodept.OfficeId = SecurityInfoClient.OfficeId;
                        rowpendingtodept.ActivityPropId = CommonHardCodeFunctions.GetPendingActivityId();
                        rowpendingtodept.StatusPropertyId = CommonHardCodeFunctions.GetPendingStatus();
                        rowpendingtodept.Active = true;
                        rowpendingtodept.UserId = 0;

                        objActivityView.Add(rowreleate);
                        objActivityView.Add(rowpendingtodept);
                        AgentCommon.WorkFlowActivityInsert(objActivityView, new EventHandler<WorkFlowActivityInsertCompletedEventArgs>(WorkFlowActivityInsertCompleted));
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                                    MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        /// <summary>
        /// Loads the hold status list and clears HoldActionId and HoldRemark, so the change-status
        /// window opens with no earlier choice.
        /// </summary>
        private void oncmdChangeStatus(object obj)
        {
            try
            {
                lstActivityStatus = CommonHardCodeFunctions.GetActivityStatusListHold();
                HoldActionId = null;
                HoldRemark = null;

                ShowChangeStatusWindow(true);
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                                    MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        /// <summary>
        /// Finds the workflow row that matches the current activity's WorkFlowId and reads its
        /// Sequence and PropertyId. A missing row or a null value makes these lines throw into the
        /// catch. intWFSequence is kept on the view model, while the property id only chooses the
        /// checks and status list below.
        /// </summary>
        private void oncmdSubmit(object obj)
        {
            try
            {
                intWFSequence = objdbmlWorkFlow.Where(itm => itm.WorkFlowId == objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId).FirstOrDefault().Sequence.Value;
                int intPropertyId = objdbmlWorkFlow.Where(itm => itm.WorkFlowId == objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId).FirstOrDefault().PropertyId.Value;

                    // The inspection control's header replaces rowFPSHeader only when both the
                    // visit date and the visit time are filled in, so a half-entered visit does
                    // not overwrite the current header.
                    if (objucFPSInspection != null && (objucFPSInspection.rowFPSHeader.VisitDate != null && objucFPSInspection.rowFPSHeader.VisitTime != null))
                    {
                        rowFPSHeader = objucFPSInspection.rowFPSHeader;
                    }

                    // Submitting is refused while the sub-control for the current workflow type is
                    // still in edit mode, so unsaved detail edits are not left behind.
                    if (intPropertyId == CommonHardCodeFunctions.GetInspectionWorkFlowTypeId())
                    {
                        blnucEdit = objucFPSInspection.IsEdit;
                        if (blnucEdit)
                        {
                            commonStatic.MessageBoxInformation("Inspection details is in edit mode.");
                            return;
                        }
                    }
                
                    // This check reads objucFPSLicense.IsEdit, as the license check below does;
                    // the two differ only in their message.
                    if (intPropertyId == CommonHardCodeFunctions.GetBankDetailWorkFlowTypeId())
                    {
                        blnucEdit = objucFPSLicense.IsEdit;
                        if (blnucEdit)
                        {
                            commonStatic.MessageBoxInformation("Bank details is in edit mode.");
                            return;
                        }
                    }

                    if (intPropertyId == CommonHardCodeFunctions.GetLicenseWorkFlowTypeId())
                    {
                        blnucEdit = objucFPSLicense.IsEdit;
                        if (blnucEdit)
                        {
                            commonStatic.MessageBoxInformation("License details is in edit mode.");
                            return;
                        }
                    }
                

                // The create and approve workflow types each get their own status list. Every
                // other type, including inspection, bank detail and license, uses the general
                // list.
                if (intPropertyId == CommonHardCodeFunctions.GetCreateWorkFlowTypeId())
                {
                    lstActivityStatus = CommonHardCodeFunctions.GetActivityStatusListCreate();
                }
                else if (intPropertyId == CommonHardCodeFunctions.GetApproveWorkFlowTypeId())
                {
                    lstActivityStatus = CommonHardCodeFunctions.GetActivityStatusListApprove();
                }
                else
                {
                    lstActivityStatus = CommonHardCodeFunctions.GetActivityStatusList();
                }

                // WorkFlowId and Remark are cleared, and ActionId is preset to the first status of
                // the chosen list, so the submit window opens with that status selected. An empty
                // list makes FirstOrDefault return null and this line throw.
                WorkFlowId = null;
                Remark = null;
                ActionId = lstActivityStatus.FirstOrDefault().StatusId;

                ShowSubmitWindow(true);
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                                    MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        /// <summary>
        /// Only changes the toolbar state with the "close" key; it does not reset any header,
        /// address or workflow data.
        /// </summary>
        private void oncmdClose(object obj)
        {
            try
            {                
                objucButtonControl.EnableDisableActions("close");
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                                    MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        public ICommand cmdMouseDoubleClickSearch { get; private set; }
        /// <summary>
        /// True shows the FPS search dialog and false hides it; the double-click handler hides it
        /// after it starts a load and shows it again when no usable row is focused.
        /// </summary>
        private void ShowSearchWindow(bool blnShow)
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
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                                    MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        /// <summary>
        /// Handles a double-click on either search grid, chosen by the grid's Name. "grdFPS" loads
        /// the header through FPSHeaderGetByHeaderIdCompleted, and "grdActiveFPS" loads through
        /// ActiveFPSHeaderGetByHeaderIdCompleted. Each grid has two row shapes, chosen by the
        /// search window's blnDataService flag: proxied entity rows from a data service, or plain
        /// dbml rows.
        /// </summary>
        private void oncmdMouseDoubleClickSearch(object obj)
        {
            try
            {
                if (obj != null && obj is GridControl)
                {
                    GridControl grdLookup = new GridControl();
                    grdLookup = obj as GridControl;

                    if (grdLookup.Name == "grdFPS")
                    {
                        if (objcwFPSSearchView.blnDataService)
                        {
                            // A negative FocusedRowHandle means no data row is focused (DevExpress
                            // gives group rows and the invalid handle negative values), and a null
                            // HeaderId cell means the row has no loaded data yet. In either case
                            // the window is shown again instead of loading.
                            if (grdLookup.View.FocusedRowHandle >= 0 && grdLookup.GetFocusedRowCellValue("HeaderId") != null)
                            {
                                object row = grdLookup.GetFocusedRow();

                                // In asynchronous server mode, DevExpress returns the focused row
                                // as a thread-safe read-only proxy; OriginalRow unwraps it to the
                                // entity. If it is not that entity type, the as cast gives null
                                // and reading HeaderId throws into the catch.
                                edmxFPSHeaderSearchView rowFPSHeaderSearchView = ((DevExpress.Data.Async.Helpers.ReadonlyThreadSafeProxyForObjectFromAnotherThread)row).OriginalRow as edmxFPSHeaderSearchView;
                                int intHeaderId = rowFPSHeaderSearchView.HeaderId;
                                FPSAgent.FPSHeaderGetByHeaderId(intHeaderId, new EventHandler<FPSHeaderGetByHeaderIdCompletedEventArgs>(FPSHeaderGetByHeaderIdCompleted));
                                ShowSearchWindow(false);
                            }
                            else
                            {
                                ShowSearchWindow(true);
                            }
                        }
                        else
                        {
                            dbmlFPSHeaderSearchView rowFPS = new dbmlFPSHeaderSearchView();
                            // In the non-data-service case the row comes from the search window's
                            // own grdFPS, cast straight to the dbml search view type; no row
                            // focused gives null, and the window stays open.
                            rowFPS = (dbmlFPSHeaderSearchView)objcwFPSSearchView.grdFPS.GetFocusedRow();
                            if (rowFPS != null)
                            {
                                FPSAgent.FPSHeaderGetByHeaderId(rowFPS.HeaderId, new EventHandler<FPSHeaderGetByHeaderIdCompletedEventArgs>(FPSHeaderGetByHeaderIdCompleted));
                                ShowSearchWindow(false);
                            }
                            else
                            {
                                ShowSearchWindow(true);
                            }
                        }
                    }
               
                    // A grid has one Name, so at most one of the two name blocks runs for a
                    // double-click.
                    if (grdLookup.Name == "grdActiveFPS")
                    {
                        if (objcwActiveFPSSearch.blnDataService)
                        {
                            if (grdLookup.View.FocusedRowHandle >= 0 && grdLookup.GetFocusedRowCellValue("HeaderId") != null)
                            {
                                object row = grdLookup.GetFocusedRow();

                                edmxFPSActiveHeaderSearchView rowFPSActiveHeaderSearchView = ((DevExpress.Data.Async.Helpers.ReadonlyThreadSafeProxyForObjectFromAnotherThread)row).OriginalRow as edmxFPSActiveHeaderSearchView;
                                int intHeaderId = rowFPSActiveHeaderSearchView.HeaderId;
                                FPSAgent.FPSHeaderGetByHeaderId(intHeaderId, new EventHandler<FPSHeaderGetByHeaderIdCompletedEventArgs>(ActiveFPSHeaderGetByHeaderIdCompleted));
                                // Copying addresses is turned on as soon as an active FPS is
                                // chosen, before its header has come back from the server.
                                IsEnabledCopyAddressess = true;
                                if (intBusinessProcessId == (int)BusinessProcessEnum.FPSOwnerPhotograph)
                                {
                                    // For the owner-photograph process, picking another FPS resets
                                    // the photo control to add mode with the "Add Photo" caption.
                                    objucFPSOwnerPhoto.IsEditFPSOwnerPhoto = false;
                                    objucFPSOwnerPhoto.buttonCaption = "Add Photo";
                                }
                                ShowActiveFPSWindow(false);
                            }
                            else
                            {
                                ShowActiveFPSWindow(true);
                            }
                        }
                        else
                        {
                            dbmlFPSActiveHeaderSearchView rowFPS = new dbmlFPSActiveHeaderSearchView();
                            rowFPS = (dbmlFPSActiveHeaderSearchView)objcwActiveFPSSearch.grdActiveFPS.GetFocusedRow();
                            if (rowFPS != null)
                            {
                                FPSAgent.FPSHeaderGetByHeaderId(rowFPS.HeaderId, new EventHandler<FPSHeaderGetByHeaderIdCompletedEventArgs>(ActiveFPSHeaderGetByHeaderIdCompleted));
                                IsEnabledCopyAddressess = true;
                                if (intBusinessProcessId == (int)BusinessProcessEnum.FPSOwnerPhotograph)
                                {
                                    objucFPSOwnerPhoto.IsEditFPSOwnerPhoto = false;
                                    objucFPSOwnerPhoto.buttonCaption = "Add Photo";
                                }
                                ShowActiveFPSWindow(false);
                            }
                            else
                            {
                                ShowActiveFPSWindow(true);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // On any error the FPS search window is hidden before the message is shown; the
                // active-FPS window is left as it was.
                ShowSearchWindow(false);
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                                    MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        public ICommand cmdSubmitDoc { get; private set; }
        /// <summary>
        /// oncmdSubmit calls this with true only after it has set lstActivityStatus, WorkFlowId,
        /// Remark and ActionId, so the window opens with those values.
        /// </summary>
        private void ShowSubmitWindow(bool blnShow)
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
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                                    MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

    }
}
