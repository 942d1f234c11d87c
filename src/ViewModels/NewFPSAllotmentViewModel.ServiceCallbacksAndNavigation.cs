/*
 * This partial view-model part handles the service replies and screen events for one FPS record:
 * proposed ration-card delete, grid and tab events, workflow lookups and steps, header save, load
 * and delete, area and SMS replies, license printing, and Prism navigation. Insert and edit
 * replies re-request the header by HeaderId, and FPSHeaderGetByHeaderIdCompleted then keeps a copy
 * of the reply, loads element rights for its workflow and calls SetSearchedDocument. A delete
 * reply clears the form and asks for the workflow list again, so WorkFlowGetByBPIdCompleted resets
 * rights and buttons. OnNavigatedTo must run first, because it sets intBusinessProcessId,
 * intNavFPSHeaderId and CurrentItem, which the callbacks and IsNavigationTarget read. Each reply
 * is used only when its StatusId equals StatusIds.OK; otherwise the server's status text is shown,
 * and exceptions go to ExceptionHandleClass.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using Common;
using Common.SmartePDSService;
using Microsoft.Practices.Prism.Regions;
using System.Windows.Input;
using DevExpress.Xpf.Grid;
using Microsoft.Win32;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using FPSModule.Views;
using System.Windows;
using System.Windows.Controls;

namespace FPSModule.ViewModels
{
    public partial class NewFPSAllotmentViewModel : VMbase, IConfirmNavigationRequest
    {
        /// <summary>
        /// Returns true when the proposed ration-card list holds at least one row whose SmartCardNo
        /// equals strRationCardNo. It returns false when the list is null or nothing matches. For
        /// example, a list with card numbers "A1" and "B2" and strRationCardNo "B2" gives true.
        /// </summary>
        private bool IsRationCard()
        {
            bool flg = false;
            if (objdbmlPraposedRationCardViewList != null)
            {
                if (objdbmlPraposedRationCardViewList.ToList().Where(itm => itm.SmartCardNo == strRationCardNo).ToList().Count > 0)
                {
                    flg = true;
                }
            }
            return flg;
        }
        #region GridLoaded
        /// <summary>
        /// Bound command for the grid's Loaded event. Its handler keeps the grid so that code
        /// elsewhere in the class can reach it through propGrd.
        /// </summary>
        public RelayCommand<object> cmdGrdLoaded
        {
            get { return _cmdGrdLoaded; }
            private set { _cmdGrdLoaded = value; }
        }
        /// <summary>
        /// The "as" cast leaves propGrd null when the command parameter is not a GridControl.
        /// </summary>
        private void oncmdGrdLoaded(object obj)
        {
            propGrd = obj as GridControl;
        }
        #endregion

        #region PreviewKeyDown
        /// <summary>
        /// Bound command for PreviewKeyDown. A Ctrl key press deletes the selected proposed ration
        /// card on the server and then from the local list.
        /// </summary>
        public RelayCommand<KeyEventArgs> cmdPreviewKeyDown
        {
            get { return _cmdPreviewKeyDown; }
            private set { _cmdPreviewKeyDown = value; }
        }
        private void oncmdPreviewKeyDown(KeyEventArgs obj)
        {
            try
            {
                // Only the left or right Ctrl key starts a delete. Every other key falls through
                // with no effect.
                if (obj.Key == Key.LeftCtrl || obj.Key == Key.RightCtrl)
                {
                    // Deleting is allowed only while the proposed ration-card section is enabled
                    // for editing.
                    if (EnableControlProposedRationCard == true)
                    {
                        // A header must be loaded, a row selected and the list non-empty. If any
                        // of these is missing, the key press is ignored and no confirmation is
                        // shown.
                        if (rowFPSHeader != null && rowPraposedRationCardView != null && objdbmlPraposedRationCardViewList != null && objdbmlPraposedRationCardViewList.Count > 0)
                        {
                            // Nothing is sent to the server unless the user answers Yes.
                            if (commonStatic.MessageBoxConfirmation("Do you want to Delete") == System.Windows.MessageBoxResult.Yes)
                            {
                                // The server call takes the selected row's RCId and the header's
                                // FPSUniqueId, converted to int with Convert.ToInt32.
                                var objStatus = AgentFIC.PraposedRationCardDelete(rowPraposedRationCardView.RCId, Convert.ToInt32(rowFPSHeader.FPSUniqueId));
                                // The row is removed from the local list only when the service
                                // reports StatusId 1, so the grid and the server stay in step.
                                // With a null result the else branch reads objStatus.Status on null,
                                // and the catch below handles that throw.
                                if (objStatus != null && objStatus.StatusId == (int)CommonEnumAndInts.StatusIds.OK)
                                {
                                    objdbmlPraposedRationCardViewList.Remove(rowPraposedRationCardView);
                                }
                                else
                                {
                                    commonStatic.MessageBoxError(objStatus.Status);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Reports the assembly name, class name, method name and exception message through
                // the shared exception handler, the same pattern every handler here uses.
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        #endregion

        #region Tab Changed
        /// <summary>
        /// Bound command raised when the selected tab of the ration-card tab control changes.
        /// </summary>
        public RelayCommand<object> cmdRCTabItemChanged
        {
            get { return _cmdRCTabItemChanged; }
            private set { _cmdRCTabItemChanged = value; }
        }
        private void oncmdRCTabItemChanged(object obj)
        {
            // Any parameter that is not a DXTabControl is ignored.
            if (obj!=null && obj is DevExpress.Xpf.Core.DXTabControl)
            {
                var objTabControl=obj as DevExpress.Xpf.Core.DXTabControl;
                var item = (DevExpress.Xpf.Core.DXTabItem)objTabControl.SelectedItem;
                // The track view is loaded only when the tab named "dxTabItmTrack" is chosen and a
                // saved header exists. With a header list of count 0, or no header at all,
                // switching to that tab does nothing.
                if (item.Name == "dxTabItmTrack" && objreturndbmlFPSDetail != null && objreturndbmlFPSDetail.objdbmlHeader != null && objreturndbmlFPSDetail.objdbmlHeader.Count>0)
                {
                    // The track control is loaded with the current business process and the
                    // HeaderId of the first header row.
                    objucTrack.LoadData(intBusinessProcessId, objreturndbmlFPSDetail.objdbmlHeader.FirstOrDefault().HeaderId);
                }
            }
        }

        #endregion

        #region DocumentTypeLinkGetByBusinessProcessIdCompleted
        /// <summary>
        /// Reply for the document-type links of the business process. The list is stored only on an
        /// OK status, and a non-OK status shows no message.
        /// </summary>
        private void DocumentTypeLinkGetByBusinessProcessIdCompleted(object sender, DocumentTypeLinkGetByBusinessProcessIdCompletedEventArgs e)
        {
            try
            {
                returndbmlDocTypeDocTypeLinkView objreturndbmlDocTypeDocTypeLinkView = e.Result;

                // A null e.Result throws at this status read, and the catch reports it.
                if (objreturndbmlDocTypeDocTypeLinkView.objdbmlStatus.StatusId == (int)CommonEnumAndInts.StatusIds.OK)
                {
                    objdbmlDocumentTypeLinkGetByBusinessProcessIdList = objreturndbmlDocTypeDocTypeLinkView.objdbmlDocTypeDocTypeLinkView;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
            finally
            {
            }
        }
        #endregion

        #region WorkFlowGetByBPIdCompleted
        /// <summary>
        /// Reply for the workflows of the business process. It picks the initial workflow, sets the
        /// buttons for it and loads the element rights used when adding a new record.
        /// </summary>
        private void WorkFlowGetByBPIdCompleted(object sender, WorkFlowGetByBPIdCompletedEventArgs e)
        {
            try
            {
                returndbmlWorkFlow objreturndbmlWorkFlow = e.Result;

                // A null result skips to the else branch, which reports that no result came back.
                if (objreturndbmlWorkFlow != null && objreturndbmlWorkFlow.objdbmlStatus.StatusId == (int)CommonEnumAndInts.StatusIds.OK)
                {
                    // The whole workflow list is stored even when it is empty. In that case no
                    // initial workflow is chosen and no rights are loaded.
                    objdbmlWorkFlow = objreturndbmlWorkFlow.objdbmlWorkFlow;

                    if (objreturndbmlWorkFlow.objdbmlWorkFlow != null && objreturndbmlWorkFlow.objdbmlWorkFlow.Count > 0)
                    {
                        // Takes the first workflow with this BPId whose IsInitial is true. If none
                        // exists, FirstOrDefault returns null, reading WorkFlowId throws, and the
                        // catch reports it.
                        int workflowid = objreturndbmlWorkFlow.objdbmlWorkFlow.Where(itm => itm.BPId == intBusinessProcessId && itm.IsInitial == true).FirstOrDefault().WorkFlowId;
                        // This call returns its result directly, unlike the callback-based
                        // requests. The rights are fetched before the buttons are set, but the
                        // button setup on the next line runs whether or not this lookup succeeds.
                        returndbmlBPWFElementLinkView objreturndbmlBPWFElementLinkView = Agent.ElementsRightsViewGetByBPIdWorkFlowIdOfficeIdUserId(intBusinessProcessId, workflowid);
                        objucButtonControl.EnableDisableActionsPageLoad(intBusinessProcessId, workflowid);
                        if (objreturndbmlBPWFElementLinkView != null && objreturndbmlBPWFElementLinkView.objdbmlStatus.StatusId == (int)CommonEnumAndInts.StatusIds.OK)
                        {
                            objdbmlBPWFElementLinkView = objreturndbmlBPWFElementLinkView.objdbmlBPWFElementLinkView;
                            // objdbmlBPWFElementLinkViewForAdd is given the same value as
                            // objdbmlBPWFElementLinkView.
                            objdbmlBPWFElementLinkViewForAdd = objreturndbmlBPWFElementLinkView.objdbmlBPWFElementLinkView;
                        }
                        else
                        {
                            commonStatic.MessageBoxError(objreturndbmlBPWFElementLinkView != null ? objreturndbmlBPWFElementLinkView.objdbmlStatus.Status : "No result from the server.");
                        }
                    }
                }
                else
                {
                    commonStatic.MessageBoxError(e.Result != null ? e.Result.objdbmlStatus.Status : "No result from the server.");
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
            finally
            {
            }
        }
        #endregion

        #region WorkFlowActivityInsertCompleted
        /// <summary>
        /// Reply after a workflow activity is inserted. The strSubmitOperation field selects which
        /// window to close, which button set to apply and which message to show.
        /// </summary>
        private void WorkFlowActivityInsertCompleted(object sender, WorkFlowActivityInsertCompletedEventArgs e)
        {
            try
            {
                returndbmlWorkFlowActivity objreturndbmlWorkFlowActivity = e.Result;

                if (objreturndbmlWorkFlowActivity != null && objreturndbmlWorkFlowActivity.objdbmlStatus.StatusId == (int)CommonEnumAndInts.StatusIds.OK)
                {
                    objdbmlWorkFlowActivityView = objreturndbmlWorkFlowActivity.objdbmlWorkFlowActivity;
                    // Element links are refreshed and the controls disabled for every successful
                    // insert, before the operation-specific steps run.
                    RefreshWorkFlowElementLink();
                    DisableControls();

                    // With a null activity list, none of the operation-specific steps run and no
                    // success message is shown.
                    if (objdbmlWorkFlowActivityView != null)
                    {
                        // ToLower makes the match case-insensitive, so "Submit" and "SUBMIT" both
                        // reach the "submit" case. A value matching no case leaves the buttons
                        // unchanged and shows no message.
                        switch (strSubmitOperation.ToLower())
                        {
                            case "submit":
                                ShowSubmitWindow(false);
                                objucButtonControl.EnableDisableActions("submit");
                                // The workflow control is pointed at the first returned activity's
                                // DocId, WorkFlowId, StatusPropertyId and UserId.
                                objucWorkFlow.SetWorkFlowByBPIdDocIdWorkFlowIdDocStatusIdUserId(intBusinessProcessId, objdbmlWorkFlowActivityView.FirstOrDefault().DocId, objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId, objdbmlWorkFlowActivityView.FirstOrDefault().StatusPropertyId, objdbmlWorkFlowActivityView.FirstOrDefault().UserId);
                                commonStatic.MessageBoxInformation("Application Submitted Successfully!");
                                SetRightsAfterChangeStatus();
                                break;
                            case "changestatus":
                                ShowChangeStatusWindow(false);
                                // When the new status equals the hold status, the
                                // "holdchangestatus" button set is applied; any other status gets
                                // "activechangestatus".
                                if (objdbmlWorkFlowActivityView.FirstOrDefault().StatusPropertyId == Common.CommonHardCodeFunctions.GetHoldStatus())
                                {
                                    objucButtonControl.EnableDisableActions("holdchangestatus");
                                }
                                else
                                {
                                    objucButtonControl.EnableDisableActions("activechangestatus");
                                }
                                commonStatic.MessageBoxInformation("Application Status Changed Successfully!");
                                SetRightsAfterChangeStatus();
                                break;
                            // Unlike submit and change status, release has no window to close. It
                            // goes straight to updating the buttons and the workflow control.
                            case "release":
                                objucButtonControl.EnableDisableActions("release");
                                objucWorkFlow.SetWorkFlowByBPIdDocIdWorkFlowIdDocStatusIdUserId(intBusinessProcessId, objdbmlWorkFlowActivityView.FirstOrDefault().DocId, objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId, objdbmlWorkFlowActivityView.FirstOrDefault().StatusPropertyId, objdbmlWorkFlowActivityView.FirstOrDefault().UserId);
                                commonStatic.MessageBoxInformation("Application Released Successfully!");
                                SetRightsAfterChangeStatus();
                                break;
                        }
                    }
                }
                else
                {
                    commonStatic.MessageBoxError(e.Result != null ? e.Result.objdbmlStatus.Status : "No result from the server.");
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
            finally
            {
            }
        }
        #endregion

        #region WorkFlowActivityEditCompleted
        /// <summary>
        /// Reply after a workflow activity is edited, which here means the application is accepted.
        /// The "accept" buttons and the success message are applied even when the returned activity
        /// list is null.
        /// </summary>
        private void WorkFlowActivityEditCompleted(object sender, WorkFlowActivityEditCompletedEventArgs e)
        {
            try
            {
                returndbmlWorkFlowActivity objreturndbmlWorkFlowActivity = e.Result;
                if (objreturndbmlWorkFlowActivity != null && objreturndbmlWorkFlowActivity.objdbmlStatus.StatusId == (int)CommonEnumAndInts.StatusIds.OK)
                {
                    objdbmlWorkFlowActivityView = objreturndbmlWorkFlowActivity.objdbmlWorkFlowActivity;
                    objucButtonControl.EnableDisableActions("accept");
                    if (objdbmlWorkFlowActivityView != null)
                    {
                        // The element-link refresh, workflow control update and rights reset run
                        // only when an activity list came back.
                        RefreshWorkFlowElementLink();
                        objucWorkFlow.SetWorkFlowByBPIdDocIdWorkFlowIdDocStatusIdUserId(intBusinessProcessId, objdbmlWorkFlowActivityView.FirstOrDefault().DocId, objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId, objdbmlWorkFlowActivityView.FirstOrDefault().StatusPropertyId, objdbmlWorkFlowActivityView.FirstOrDefault().UserId);
                        SetRightsAfterChangeStatus();
                    }
                    commonStatic.MessageBoxInformation("Application Accepted Successfully!");
                }
                else
                {
                    commonStatic.MessageBoxError(e.Result != null ? e.Result.objdbmlStatus.Status : "No result from the server.");
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
            finally
            {
            }
        }
        #endregion

        #region FPSHeaderGetByHeaderIdCompleted
        /// <summary>
        /// Reply carrying a full FPS record. It stores the record and loads element rights for the
        /// workflow of the record's first activity, then calls SetSearchedDocument to show the
        /// record.
        /// </summary>
        private void FPSHeaderGetByHeaderIdCompleted(object sender, FPSHeaderGetByHeaderIdCompletedEventArgs e)
        {
            try
            {
                returndbmlFPSDetail objreturndbmlFPSHeader = e.Result;
                if (objreturndbmlFPSHeader != null && objreturndbmlFPSHeader.objdbmlStatus.StatusId == (int)CommonEnumAndInts.StatusIds.OK)
                {
                    // objreturndbmlFPSDetailOld gets new header and address collections, filled
                    // with CopyCollection from the reply. objreturndbmlFPSDetail holds the reply
                    // object itself.
                    objreturndbmlFPSDetailOld = new returndbmlFPSDetail();
                    objreturndbmlFPSDetailOld.objdbmlAddress = new ObservableCollection<dbmlAddress>();
                    objreturndbmlFPSDetailOld.objdbmlHeader = new ObservableCollection<dbmlFPSHeader>();
                    GeneralColl<dbmlFPSHeader>.CopyCollection(objreturndbmlFPSHeader.objdbmlHeader, objreturndbmlFPSDetailOld.objdbmlHeader);
                    GeneralColl<dbmlAddress>.CopyCollection(objreturndbmlFPSHeader.objdbmlAddress, objreturndbmlFPSDetailOld.objdbmlAddress);
                    GeneralColl<dbmlPraposedRationCardView>.CopyCollection(objreturndbmlFPSHeader.objdbmlPraposedRationCardView, objreturndbmlFPSDetailOld.objdbmlPraposedRationCardView);
                    objreturndbmlFPSDetail = objreturndbmlFPSHeader;
                    // The workflow id comes from the first activity row. If that list is empty,
                    // FirstOrDefault returns null, the read throws, and the catch reports it
                    // before SetSearchedDocument runs.
                    int intWorkFlowId = objreturndbmlFPSDetail.objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId;
                    objucButtonControl.EnableDisableActionsPageLoad(intBusinessProcessId, objreturndbmlFPSDetail.objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId);
                    returndbmlBPWFElementLinkView objreturndbmlBPWFElementLinkView = Agent.ElementsRightsViewGetByBPIdWorkFlowIdOfficeIdUserId(intBusinessProcessId, intWorkFlowId);
                    if (objreturndbmlBPWFElementLinkView != null && objreturndbmlBPWFElementLinkView.objdbmlStatus.StatusId == (int)CommonEnumAndInts.StatusIds.OK)
                    {
                        objdbmlBPWFElementLinkView = objreturndbmlBPWFElementLinkView.objdbmlBPWFElementLinkView;
                    }
                    else
                    {
                        // A failed rights lookup only shows an error. Execution continues and the
                        // record is still shown by SetSearchedDocument.
                        commonStatic.MessageBoxError(objreturndbmlBPWFElementLinkView != null ? objreturndbmlBPWFElementLinkView.objdbmlStatus.Status : "No result from the server.");
                    }
                    SetSearchedDocument();
                }
                else
                {
                    // When e.Result is null, this status read throws and the catch reports it
                    // instead of the server message.
                    commonStatic.MessageBoxError(objreturndbmlFPSHeader.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
            finally
            {
            }
        }
        #endregion

        #region FPSHeaderInsertCompleted
        /// <summary>
        /// Reply to saving a new header. It applies the "save" button set and reloads the saved
        /// record by HeaderId through FPSHeaderGetByHeaderIdCompleted, so objreturndbmlFPSDetail
        /// and the rights come from that reload.
        /// </summary>
        private void FPSHeaderInsertCompleted(object sender, FPSHeaderInsertCompletedEventArgs e)
        {
            try
            {
                returndbmlFPSDetail objreturndbmlFPSDetail = e.Result;
                if (objreturndbmlFPSDetail != null && objreturndbmlFPSDetail.objdbmlStatus.StatusId == (int)CommonEnumAndInts.StatusIds.OK)
                {
                    objucButtonControl.EnableDisableActions("save");
                    // The HeaderId is taken from the first header row in the insert reply.
                    FPSAgent.FPSHeaderGetByHeaderId(objreturndbmlFPSDetail.objdbmlHeader.FirstOrDefault().HeaderId, new EventHandler<FPSHeaderGetByHeaderIdCompletedEventArgs>(FPSHeaderGetByHeaderIdCompleted));
                    // This message follows the reload request, and the record itself is handled
                    // later in FPSHeaderGetByHeaderIdCompleted.
                    commonStatic.MessageBoxInformation("Data Saved Successfully!");
                }
                else
                {
                    commonStatic.MessageBoxError(objreturndbmlFPSDetail.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
            finally
            {
            }
        }
        #endregion

        #region FPSHeaderEditCompleted
        /// <summary>
        /// Reply to saving an edited header. It follows the same path as insert: "save" buttons, a
        /// reload by HeaderId and a success message.
        /// </summary>
        private void FPSHeaderEditCompleted(object sender, FPSHeaderEditCompletedEventArgs e)
        {
            try
            {
                returndbmlFPSDetail objreturndbmlFPSDetail = e.Result;
                if (objreturndbmlFPSDetail != null && objreturndbmlFPSDetail.objdbmlStatus.StatusId == (int)CommonEnumAndInts.StatusIds.OK)
                {
                    objucButtonControl.EnableDisableActions("save");
                    FPSAgent.FPSHeaderGetByHeaderId(objreturndbmlFPSDetail.objdbmlHeader.FirstOrDefault().HeaderId, new EventHandler<FPSHeaderGetByHeaderIdCompletedEventArgs>(FPSHeaderGetByHeaderIdCompleted));
                    commonStatic.MessageBoxInformation("Data Saved Successfully!");
                    // Only for the FPS correction business process, an extra "save" button update
                    // is applied through EnableDisableActionsTemp, after the normal one.
                    if (intBusinessProcessId == Common.CommonHardCodeFunctions.GetFPSCorrectionBPId())
                    {
                        objucButtonControl.EnableDisableActionsTemp("save");
                    }
                }
                else
                {
                    commonStatic.MessageBoxError(objreturndbmlFPSDetail.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
            finally
            {
            }
        }

        #endregion

        #region FPSHeaderDeleteCompleted
        /// <summary>
        /// Reply to deleting the header. It applies the "delete" button set and clears the form. It
        /// then starts again from the workflow list, so the screen returns to the new-record state
        /// for the same business process.
        /// </summary>
        private void FPSHeaderDeleteCompleted(object sender, FPSHeaderDeleteCompletedEventArgs e)
        {
            try
            {
                returndbmlFPSDetail objreturndbmlFPSDetail = e.Result;
                if (objreturndbmlFPSDetail != null && objreturndbmlFPSDetail.objdbmlStatus.StatusId == (int)CommonEnumAndInts.StatusIds.OK)
                {
                    objucButtonControl.EnableDisableActions("delete");
                    ClearAll();
                    // Asking for the workflows again brings WorkFlowGetByBPIdCompleted back, which
                    // reloads the initial workflow's buttons and element rights.
                    Agent.WorkFlowGetByBPId(intBusinessProcessId, new EventHandler<WorkFlowGetByBPIdCompletedEventArgs>(WorkFlowGetByBPIdCompleted));
                    objucWorkFlow.SetWorkFlowByBPId(intBusinessProcessId);
                }
                else
                {
                    commonStatic.MessageBoxError(objreturndbmlFPSDetail.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
            finally
            {
            }
        }
        #endregion


        
        #region AreaGetByTehsilIdCompleted
        /// <summary>
        /// Reply for the areas of a tehsil. On an OK status the area list bound to the form is
        /// replaced.
        /// </summary>
        public void AreaGetByTehsilIdCompleted(object sender, AreaGetByTehsilIdCompletedEventArgs e)
        {
            try
            {
                returndbmlArea objreturndbmlArea = e.Result;
                if (objreturndbmlArea != null && objreturndbmlArea.objdbmlStatus.StatusId == (int)CommonEnumAndInts.StatusIds.OK)
                {
                    objdbmlAreaList = objreturndbmlArea.objdbmlArea;
                }
                else
                {
                    // A null reply throws here, and the catch reports it.
                    commonStatic.MessageBoxError(objreturndbmlArea.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        #endregion

        /// <summary>
        /// Reply for the SMS log lookup. On an OK status the reply is stored in the
        /// objreturndbmlSMS field, and SMSInsert is called only after that assignment.
        /// </summary>
        private void SMSLogGetByBPIdDocIdSMSNoCompleted(object sender, SMSLogGetByBPIdDocIdSMSNoCompletedEventArgs e)
        {
            try
            {
                returndbmlSMS objreturndbmlSMS = e.Result;
                if (objreturndbmlSMS != null && objreturndbmlSMS.objdbmlStatus.StatusId == (int)CommonEnumAndInts.StatusIds.OK)
                {
                    // "this." selects the field, because the local variable has the same name.
                    this.objreturndbmlSMS = objreturndbmlSMS;
                    SMSInsert();
                }
                else
                {
                    commonStatic.MessageBoxError(objreturndbmlSMS.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Prints the license report "rptFPSLicense" for the loaded header's HeaderId. Any error,
        /// including no header being loaded, is shown as a plain error message rather than through
        /// ExceptionHandleClass.
        /// </summary>
        private void btnPrintLicense_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                objucReportViewerView.ReportSetting("rptFPSLicense", rowFPSHeader.HeaderId);
                objucReportViewerView.ShowHandlerDialog();
            }
            catch (Exception ex)
            {
                commonStatic.MessageBoxError(ex.Message.ToString());
            }
        }

        /// <summary>
        /// Gets the interaction request.
        /// </summary>
        /// <value>The interaction request.</value>
        public IInteractionRequest NavigationInteractionRequest
        {
            // Exposes the request that ConfirmNavigationRequest raises, so the view can show the
            // confirmation dialog.
            get { return this.navigationInteractionRequest; }
        }

        /// <summary>
        /// Gets or sets if the query to confirm navigation should occur.
        /// </summary>
        /// <value>The confirm navigation.</value>
        public bool ConfirmNavigation
        {
            get { return this._confirmNavigation; }
            set
            {
                this._confirmNavigation = value;
                // Raises a change notification so bindings on ConfirmNavigation update.
                this.RaisePropertyChanged(() => this.ConfirmNavigation);
            }
        }

        /// <summary>
        /// Confirms the navigation.
        /// </summary>
        /// <param name="navigationContext">The navigation context.</param>
        /// <param name="continuationCallback">The continuation callback.</param>
        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            // With ConfirmNavigation false, navigation goes ahead at once without asking the user.
            if (!this.ConfirmNavigation)
            {
                continuationCallback(true);
                return;
            }

            this.navigationInteractionRequest.Raise(
                new Confirmation
                {
                    Content = "Proceed with navigation?",
                    Title = "Confirm Navigation"
                },
                confirmation =>
                {
                    // The user's answer decides the navigation: Confirmed true lets it proceed,
                    // and false cancels it.
                    continuationCallback(confirmation.Confirmed);
                });
        }

        /// <summary>
        /// Determines whether this instance is navigation target.
        /// </summary>
        /// <param name="navigationContext">The navigation context.</param>
        /// <returns><c>true</c> if this instance is navigation target; otherwise, <c>false</c>.</returns>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            // Prism reuses this instance only when this returns true. The BusinessProcessId
            // parameter must equal CurrentItem's BusinessProcessId, and an instance with no
            // CurrentItem is never reused.
            bool flg = false;
            var id = navigationContext.Parameters["BusinessProcessId"];
            // For example, a parameter "12" against CurrentItem.BusinessProcessId 12 gives true,
            // and "13" gives false.
            if (this.CurrentItem != null && this.CurrentItem.BusinessProcessId == Convert.ToInt32(id))
            {
                flg = true;
            }
            return flg;
        }

        /// <summary>
        /// Called when [navigated from].
        /// </summary>
        /// <param name="navigationContext">The navigation context.</param>
        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        /// <summary>
        /// Called when [navigated to].
        /// </summary>
        /// <param name="navigationContext">The navigation context.</param>
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            // Without a BusinessProcessId parameter, or with an empty one, nothing is set and the
            // commands are not initialized.
            string id = navigationContext.Parameters["BusinessProcessId"];
            if (!string.IsNullOrEmpty(id))
            {
                int intResult;
                // TryParse puts 0 in intResult when id is not a number.
                int.TryParse(id, out intResult);
                intBusinessProcessId = intResult;
                // A missing or empty DocId gives intNavFPSHeaderId 0; any other value is converted
                // with Convert.ToInt32.
                intNavFPSHeaderId = string.IsNullOrEmpty(navigationContext.Parameters["DocId"]) ? 0 : Convert.ToInt32(navigationContext.Parameters["DocId"]);
                // The business process is looked up in the shared list loaded by commonStatic. If
                // no entry has this id, CurrentItem becomes null.
                this.CurrentItem = Common.commonStatic.dbmlBusinessProcessList.FirstOrDefault(itm => itm.BusinessProcessId == Convert.ToInt32(id));
                // When both titles are present, the Hindi title goes on screen and the English
                // title is used for SMS. Otherwise the screen uses whichever title exists, then
                // the process name. If no business process matches the id, CurrentItem is null and
                // the titles are left as they were.
                if (this.CurrentItem != null && !string.IsNullOrEmpty(this.CurrentItem.ViewTitleHindi) && !string.IsNullOrEmpty(this.CurrentItem.ViewTitle))
                {
                    this.ViewTitle = this.CurrentItem.ViewTitleHindi;
                    this.ViewTitleSMS = this.CurrentItem.ViewTitle;
                }
                else if (this.CurrentItem != null)
                {
                    this.ViewTitle = !string.IsNullOrEmpty(this.CurrentItem.ViewTitleHindi) ? this.CurrentItem.ViewTitleHindi :
                       !string.IsNullOrEmpty(this.CurrentItem.ViewTitle) ? this.CurrentItem.ViewTitle : this.CurrentItem.BusinessProcessName;
                    this.ViewTitleSMS = Convert.ToString(this.CurrentItem.ViewTitle);
                }
                // Notifies bindings by property name that CurrentItem changed.
                this.RaisePropertyChanged("CurrentItem");
                // Commands are initialized last, after intBusinessProcessId, intNavFPSHeaderId,
                // CurrentItem and the titles are set.
                InitializeCommands();
            }
        }
    }
}
