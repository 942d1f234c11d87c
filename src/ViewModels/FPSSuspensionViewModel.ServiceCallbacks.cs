/*
 * Handles the service replies for the fair price shop (FPS) suspension screen: workflow submit,
 * status change, release and accept, plus loading, saving, deleting and linking FPS header
 * records. Saves do not fill the screen themselves; insert and edit replies request the record
 * again, so every load goes through FPSHeaderGetByHeaderIdCompleted and FPSOldDataSet.
 * FPSOldDataSet copies the first row of each section into working rows, then into the matching
 * Global rows that hold the loaded state for undo. The workflow handlers depend on
 * strSubmitOperation being set before the call and share objdbmlWorkFlowActivityView with the rest
 * of the view model. Failures show the server status text, and exceptions go to
 * ExceptionHandleClass.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using Microsoft.Practices.Prism.Regions;
using System.Windows.Threading;
using System.Net.NetworkInformation;
using System.Linq.Expressions;
using DevExpress;
using DevExpress.Xpf;
using DevExpress.Xpf.Grid;

using Common.SmartePDSService;
using FPSModule.Views;
using Common;



namespace FPSModule.ViewModels
{
    public partial class FPSSuspensionViewModel : Common.VMbase, IConfirmNavigationRequest
    {
        #region"Database Method and Event's"
        #region "WorkFlowActivityInsert"
        /// <summary>
        /// Runs when a workflow activity insert returns. On an OK status it stores the returned
        /// activity rows, refreshes element links and locks the controls. It then uses
        /// strSubmitOperation, recorded before the request, to choose which window to close, which
        /// button set to show and which message to give.
        /// </summary>
        private void WorkFlowActivityInsertCompleted(object sender, Common.SmartePDSService.WorkFlowActivityInsertCompletedEventArgs e)
        {
            try
            {
                Common.SmartePDSService.returndbmlWorkFlowActivity objreturndbmlWorkFlowActivity;
                objreturndbmlWorkFlowActivity = e.Result;
                // The status id must equal StatusIds.OK; any other status shows the server's
                // status text instead.
                if ((objreturndbmlWorkFlowActivity != null) && (objreturndbmlWorkFlowActivity.objdbmlStatus.StatusId == (int)CommonEnumAndInts.StatusIds.OK))
                {
                    objdbmlWorkFlowActivityView = objreturndbmlWorkFlowActivity.objdbmlWorkFlowActivity;
                    RefreshWorkFlowElementLink();
                    DisableControls();
                    if (objdbmlWorkFlowActivityView != null)
                    {
                        // The compare is on the lower-cased value, so "Submit" and "SUBMIT" both
                        // match. A value other than submit, changestatus or release ends here
                        // without a message or any rights change.
                        switch (strSubmitOperation.ToLower())
                        {
                            case "submit":

                                ShowSubmitWindow(false);
                                objucButtonControl.EnableDisableActions("submit");
                                // The first returned activity row supplies the document, workflow,
                                // status and user that the workflow control shows after the
                                // submit.
                                objucWorkFlow.SetWorkFlowByBPIdDocIdWorkFlowIdDocStatusIdUserId(intBusinessProcessId, objdbmlWorkFlowActivityView.FirstOrDefault().DocId, objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId, objdbmlWorkFlowActivityView.FirstOrDefault().StatusPropertyId, objdbmlWorkFlowActivityView.FirstOrDefault().UserId);
                                commonStatic.MessageBoxInformation("Application Submitted Successfully!");
                                SetRightsAfterChangeStatus();
                                break;
                            case "changestatus":

                                ShowChangeStatusWindow(false);
                                // A status that equals the configured hold status selects the hold
                                // button set; any other status selects the active set.
                                if (objdbmlWorkFlowActivityView.FirstOrDefault().StatusPropertyId == CommonHardCodeFunctions.GetHoldStatus())
                                    objucButtonControl.EnableDisableActions("holdchangestatus");
                                else
                                    objucButtonControl.EnableDisableActions("activechangestatus");
                            commonStatic.MessageBoxInformation("Application Status Changed Successfully!");
                                SetRightsAfterChangeStatus();
                                break;
                            case "release":
                                objucButtonControl.EnableDisableActions("release");
                                // Release refreshes the workflow display in the same way as submit
                                // but closes no window first.
                                objucWorkFlow.SetWorkFlowByBPIdDocIdWorkFlowIdDocStatusIdUserId(intBusinessProcessId, objdbmlWorkFlowActivityView.FirstOrDefault().DocId, objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId, objdbmlWorkFlowActivityView.FirstOrDefault().StatusPropertyId, objdbmlWorkFlowActivityView.FirstOrDefault().UserId);
                                commonStatic.MessageBoxInformation("Application Released Successfully!");
                                SetRightsAfterChangeStatus();
                                break;
                        }
                    }

                }
                else
                {
                    commonStatic.MessageBoxError(objreturndbmlWorkFlowActivity.objdbmlStatus.Status);

                }

            }
            catch (Exception ex)
            {
                // The assembly, class and method names are found by reflection and passed with the
                // exception message, so the error box names where the failure happened.
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodInfo.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodInfo.GetCurrentMethod().Name, ex.Message.ToString());

            }

        }
        #endregion

        #region "WorkFlowActivityEdit"
        /// <summary>
        /// Runs when a workflow activity edit (the accept step) returns. It shows the accept button
        /// set as soon as the status is OK, even if no activity rows came back.
        /// </summary>
        private void WorkFlowActivityEditCompleted(object sender, Common.SmartePDSService.WorkFlowActivityEditCompletedEventArgs e)
        {
            try
            {
                Common.SmartePDSService.returndbmlWorkFlowActivity objreturndbmlWorkFlowActivity;
                objreturndbmlWorkFlowActivity = e.Result;
                if ((objreturndbmlWorkFlowActivity != null) && (objreturndbmlWorkFlowActivity.objdbmlStatus.StatusId == (int)CommonEnumAndInts.StatusIds.OK))
                {
                    objdbmlWorkFlowActivityView = objreturndbmlWorkFlowActivity.objdbmlWorkFlowActivity;
                    objucButtonControl.EnableDisableActions("accept");
                    // Links, the workflow display and rights are refreshed only when activity rows
                    // exist. The accepted message at the end is shown in either case.
                    if (objdbmlWorkFlowActivityView != null)
                    {
                        RefreshWorkFlowElementLink();

                        // The first activity row is what the workflow control shows for the
                        // accepted document.
                        objucWorkFlow.SetWorkFlowByBPIdDocIdWorkFlowIdDocStatusIdUserId(intBusinessProcessId, objdbmlWorkFlowActivityView.FirstOrDefault().DocId, objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId, objdbmlWorkFlowActivityView.FirstOrDefault().StatusPropertyId, objdbmlWorkFlowActivityView.FirstOrDefault().UserId);
                        SetRightsAfterChangeStatus();
                    }
                    commonStatic.MessageBoxInformation("Application Accepted Successfully!");
                }
                else
                {
                    commonStatic.MessageBoxError(objreturndbmlWorkFlowActivity.objdbmlStatus.Status);

                }

            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodInfo.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodInfo.GetCurrentMethod().Name, ex.Message.ToString());

            }

        }
        #endregion

        #region "FPSHeaderGetByHeaderId"
        /*
                 * In this method we will check the role with access rights.
                 */
        private void FPSHeaderGetByHeaderIdCompleted(object sender, Common.SmartePDSService.FPSHeaderGetByHeaderIdCompletedEventArgs e)
        {
            try
            {
                Common.SmartePDSService.returndbmlFPSDetail objreturndbmlFPSDetailTempData;
                objreturndbmlFPSDetailTempData = e.Result;
                // An OK reply replaces objreturndbmlFPSDetail, which is the record the rest of the
                // screen reads from.
                if ((objreturndbmlFPSDetailTempData != null) && (objreturndbmlFPSDetailTempData.objdbmlStatus.StatusId == (int)CommonEnumAndInts.StatusIds.OK))
                {
                    #region"Old Data Set"
                    /*
                    * Old Data Set in this region used for
                    * Discard at the level of new entry and 
                    * if any validation has some error.
                    * then used to get old data in controls.
                     */
                    objreturndbmlFPSDetail = objreturndbmlFPSDetailTempData;
                    // The workflow id of the first activity row picks the page-load buttons and is
                    // also the key for the element-rights lookup that follows.
                    objucButtonControl.EnableDisableActionsPageLoad(intBusinessProcessId, objreturndbmlFPSDetail.objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId);
                    // This rights call returns its result directly rather than through a callback,
                    // so the rights are settled before the searched document, data copy and tabs
                    // are set below.
                    Common.SmartePDSService.returndbmlBPWFElementLinkView objreturndbmlBPWFElementLinkView = Agent.ElementsRightsViewGetByBPIdWorkFlowIdOfficeIdUserId(intBusinessProcessId, objreturndbmlFPSDetail.objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId);
                    if ((objreturndbmlBPWFElementLinkView != null) && (objreturndbmlBPWFElementLinkView.objdbmlStatus.StatusId == (int)CommonEnumAndInts.StatusIds.OK))
                    {
                        objdbmlBPWFElementLinkView = objreturndbmlBPWFElementLinkView.objdbmlBPWFElementLinkView;
                    }
                    else
                    {
                        // If the rights lookup fails, an error is shown but loading goes on, and
                        // objdbmlBPWFElementLinkView keeps whatever it held before.
                        commonStatic.MessageBoxError(objreturndbmlBPWFElementLinkView != null ? objreturndbmlBPWFElementLinkView.objdbmlStatus.Status : "No result from the server.");
                    }
                    SetSearchedDocument();
                    FPSOldDataSet(objreturndbmlFPSDetailTempData);
                    EnableTabBPWise();
                    #endregion
                }
                else
                {
                    commonStatic.MessageBoxError(objreturndbmlFPSDetailTempData.objdbmlStatus.Status);

                }


            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodInfo.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodInfo.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Replaces every working row and undo row with a new empty object. FPSOldDataSet copies a
        /// section only when the reply has rows for it, so this stops a section missing from the
        /// new record from keeping the previous record's values.
        /// </summary>
        private void ClearAllRow()
        {
            
            rowFPSHeader = new Common.SmartePDSService.dbmlFPSHeader();
            rowGlobalApplicantAddress = new Common.SmartePDSService.dbmlAddress();
            rowFPSHeaderGlobal = new Common.SmartePDSService.dbmlFPSHeader();
            rowFPSInspection = new Common.SmartePDSService.dbmlFPSInspection();
            rowFPSInspectionGlobal = new Common.SmartePDSService.dbmlFPSInspection();
            rowFPSLicense = new Common.SmartePDSService.dbmlFPSLicenseDetail();
            rowFPSLicenseGlobal = new Common.SmartePDSService.dbmlFPSLicenseDetail();
            rowFPSSuspensionGlobal = new Common.SmartePDSService.dbmlFPSSuspension();
            rowGlobalApplicantAddress = new Common.SmartePDSService.dbmlAddress();
            rowGlobalFPSAddress = new Common.SmartePDSService.dbmlAddress();
        }
        
        /// <summary>
        /// Loads a detail reply into the working rows and lists, then copies them into the Global
        /// undo copies. Null input leaves everything as it was.
        /// </summary>
        private void FPSOldDataSet(Common.SmartePDSService.returndbmlFPSDetail objreturndbmlFPSDetailTempData)
        {
            if (objreturndbmlFPSDetailTempData != null)
            {
                // New, empty Global transfer lists are created before loading, so old undo entries
                // are dropped even when the reply has no transfer rows.
                this.GloballistFPSRCTransferView = new ObservableCollection<Common.SmartePDSService.dbmlFPSRCTransferView>();
                GloballistFPSRCTransferViewRevoke = new ObservableCollection<Common.SmartePDSService.dbmlFPSRCTransferView>();
                ClearAllRow();
                #region"Pds Header"
                // Only the first header row is used; any extra header rows are ignored.
                if (objreturndbmlFPSDetailTempData.objdbmlHeader.Count > 0)
                {
                    
                    GeneralColl<dbmlFPSHeader>.CopyObject(objreturndbmlFPSDetailTempData.objdbmlHeader.FirstOrDefault(), rowFPSHeader);
                }
                #endregion

                #region"Applicant Address Details & FPS Header"
                //Applicant Address
                if (objreturndbmlFPSDetailTempData.objdbmlAddress.Count > 0)
                {
                   
                    // The applicant and shop addresses come from the same address list and are
                    // told apart by address type: the present-address type fills the applicant row
                    // and the FPS-address type fills the shop row.
                    GeneralColl<dbmlAddress>.CopyObject(objreturndbmlFPSDetailTempData.objdbmlAddress.Where(itm => itm.AddressTypePropId == CommonHardCodeFunctions.GetPresentAddressTypeId()).FirstOrDefault(), rowGlobalApplicantAddress);
                    GeneralColl<dbmlAddress>.CopyObject(objreturndbmlFPSDetailTempData.objdbmlAddress.Where(itm => itm.AddressTypePropId == CommonHardCodeFunctions.GetFPSAddressTypeId()).FirstOrDefault(), rowGlobalFPSAddress);
                }
                #endregion

                #region "FPS License Details"
                //FAIR Price Shop Details
                if (objreturndbmlFPSDetailTempData.objdbmlLicenseDetail.Count > 0)
                {
                  
                    GeneralColl<dbmlFPSLicenseDetail>.CopyObject(objreturndbmlFPSDetailTempData.objdbmlLicenseDetail.FirstOrDefault(), rowFPSLicense);


                }
                #endregion

                #region "FPS inspection Details"
                //FAIR Price Shop Details
                if (objreturndbmlFPSDetailTempData.objdbmlFPSInspection.Count > 0)
                {
                    
                    GeneralColl<dbmlFPSInspection>.CopyObject(objreturndbmlFPSDetailTempData.objdbmlFPSInspection.FirstOrDefault(), rowFPSInspection);


                }
                #endregion
                #region "FPS Suspension Details"
                if (objreturndbmlFPSDetailTempData.objdbmlFPSSuspension.Count > 0)
                {
                    // The suspension row goes straight into its Global row; unlike header, license
                    // and inspection, it has no separate working row to copy from later.
                    GeneralColl<dbmlFPSSuspension>.CopyObject(objreturndbmlFPSDetailTempData.objdbmlFPSSuspension.FirstOrDefault(), rowFPSSuspensionGlobal);
                }
                #endregion

                #region"FPS RC Transfer View"
                if (objreturndbmlFPSDetailTempData.objdbmlFPSRCTransferView.Count > 0)
                {
                    // The same transfer rows fill both the transfer list and the revoke list, each
                    // through its own check of the count.
                    GeneralColl<dbmlFPSRCTransferView>.CopyCollection(objreturndbmlFPSDetailTempData.objdbmlFPSRCTransferView, listFPSRCTransferView);
                }
                if (objreturndbmlFPSDetailTempData.objdbmlFPSRCTransferView.Count > 0)
                {
                    GeneralColl<dbmlFPSRCTransferView>.CopyCollection(objreturndbmlFPSDetailTempData.objdbmlFPSRCTransferView, listFPSRCTransferViewRevoke);
                }
                // If the revoke list holds rows, the re-allocation buttons and the revoke grid are
                // turned off. They are not turned back on here when the list is empty.
                if (listFPSRCTransferViewRevoke != null)
                {
                    if (listFPSRCTransferViewRevoke.Count > 0)
                    {
                        IsEnablebtnGetRationCardReAllocated = false;

                        IsEnablebtnReAllocated = false;
                        IsEnableGridRationCardRevoke = false;
                    }
                }
                #endregion


                // The undo copies are taken only after all working rows are filled, so each Global
                // row holds the state as loaded. Addresses and suspension get no undo copy at this
                // step.
                GeneralColl<dbmlFPSHeader>.CopyObject(rowFPSHeader, rowFPSHeaderGlobal);//for undo oerations
                GeneralColl<dbmlFPSLicenseDetail>.CopyObject(rowFPSLicense, rowFPSLicenseGlobal);
                GeneralColl<dbmlFPSInspection>.CopyObject(rowFPSInspection, rowFPSInspectionGlobal);
                GeneralColl<dbmlFPSRCTransferView>.CopyCollection(listFPSRCTransferView, this.GloballistFPSRCTransferView);
                GeneralColl<dbmlFPSRCTransferView>.CopyCollection(listFPSRCTransferViewRevoke, this.GloballistFPSRCTransferViewRevoke);
            }
        }
        #endregion
        #region "FPSHeaderInsert"
        /*
         * Return on completed method of InsertFPSHeader()
         */
        private void FPSHeaderInsertCompleted(object sender, Common.SmartePDSService.FPSHeaderInsertCompletedEventArgs e)
        {
            try
            {
                // Runs when a header insert returns.
                Common.SmartePDSService.returndbmlFPSDetail objreturndbmlFPSDetailTemp = e.Result;
                if ((objreturndbmlFPSDetailTemp != null) && (objreturndbmlFPSDetailTemp.objdbmlStatus.StatusId == (int)CommonEnumAndInts.StatusIds.OK))
                {
                    // On success the save button set is applied and the saved header is requested
                    // again by its id, using FPSHeaderGetByHeaderIdCompleted as the callback, so
                    // the screen and undo copies are rebuilt from the stored record.
                    objucButtonControl.EnableDisableActions("save");
                    FPSAgent.FPSHeaderGetByHeaderId(objreturndbmlFPSDetailTemp.objdbmlHeader.FirstOrDefault().HeaderId, FPSHeaderGetByHeaderIdCompleted);
                    // The success message is given after the reload request is sent, without
                    // waiting for its reply.
                    commonStatic.MessageBoxInformation("Data Saved Successfully!");
                }
                else
                {
                    commonStatic.MessageBoxError(objreturndbmlFPSDetailTemp.objdbmlStatus.Status);
                }

            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodInfo.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodInfo.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        #endregion
        #region "FPSHeaderEdit"
        /*
         * Return on completed method of UpdateFPSHeader()
         */
        private void FPSHeaderEditCompleted(object sender, Common.SmartePDSService.FPSHeaderEditCompletedEventArgs e)
        {
            try
            {
                // Runs when a header edit returns. It follows the same path as insert: apply the
                // save buttons, reload through FPSHeaderGetByHeaderIdCompleted, then confirm.
                Common.SmartePDSService.returndbmlFPSDetail objreturndbmlFPSDetailTemp = e.Result;
                if ((objreturndbmlFPSDetailTemp != null) && (objreturndbmlFPSDetailTemp.objdbmlStatus.StatusId == (int)CommonEnumAndInts.StatusIds.OK))
                {
                    objucButtonControl.EnableDisableActions("save");

                    FPSAgent.FPSHeaderGetByHeaderId(objreturndbmlFPSDetailTemp.objdbmlHeader.FirstOrDefault().HeaderId, FPSHeaderGetByHeaderIdCompleted);
                    commonStatic.MessageBoxInformation("Data Saved Successfully!");
                }
                else
                {
                    commonStatic.MessageBoxError(objreturndbmlFPSDetailTemp.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodInfo.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodInfo.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        #endregion
        #region "FPSHeaderDelete"
        /*
         * Return on completed method of DeleteFPSHeader()
         */
        private void FPSHeaderDeleteCompleted(object sender, Common.SmartePDSService.FPSHeaderDeleteCompletedEventArgs e)
        {
            try
            {
                // Runs when a header delete returns. Unlike the other handlers, it reads the
                // status without first checking that the result is non-null.
                Common.SmartePDSService.returndbmlFPSDetail objreturndbmlFPSDetailTemp = e.Result;
                if (objreturndbmlFPSDetailTemp.objdbmlStatus.StatusId == (int)CommonEnumAndInts.StatusIds.OK)
                {
                    objucButtonControl.EnableDisableActions("delete");
                    // After a delete the screen is cleared, the workflow list for the business
                    // process is requested again, and the workflow control is reset to the process
                    // level because no document is left to show.
                    ClearAll();
                    Agent.WorkFlowGetByBPId(intBusinessProcessId, WorkFlowGetByBPIdCompleted);
                    objucWorkFlow.SetWorkFlowByBPId(intBusinessProcessId);
                }
                else
                {
                    commonStatic.MessageBoxError(objreturndbmlFPSDetailTemp.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodInfo.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodInfo.GetCurrentMethod().Name, ex.Message.ToString());
            }

        }
        #endregion

        #endregion
        #region "ACTIVE Navigation"
        /// <summary>
        /// Loads an existing FPS record as the starting point for a new application in the current
        /// business process, such as a suspension, revoke or cancellation that refers back to it.
        /// </summary>
        private void ActiveFPSHeaderGetByHeaderIdCompleted(object sender, Common.SmartePDSService.FPSHeaderGetByHeaderIdCompletedEventArgs e)
        {
            try
            {

                Common.SmartePDSService.returndbmlFPSDetail objreturndbmlFPSDetailTemp = e.Result;
                if ((objreturndbmlFPSDetailTemp != null) && (objreturndbmlFPSDetailTemp.objdbmlStatus.StatusId == (int)CommonEnumAndInts.StatusIds.OK))
                {
                    #region"Old Data Set"
                    AddSettings();
                    // Without a header row in the reply, nothing is loaded and no error is shown.
                    if (objreturndbmlFPSDetailTemp.objdbmlHeader.FirstOrDefault() != null)
                    {
                        FPSNoNameLabel = "";
                        GeneralColl<dbmlFPSHeader>.CopyObject(objreturndbmlFPSDetailTemp.objdbmlHeader.FirstOrDefault(), rowFPSHeader);


                        // The copied header is turned into a new application. Example: a source
                        // HeaderId of 57 gives HeaderId 0, AcknowledgementId 0, BPId set to the
                        // current process, and LinkId 57, with the application date taken from the
                        // server.
                        rowFPSHeader.AcknowledgementId = 0;
                        rowFPSHeader.HeaderId = 0;
                        rowFPSHeader.BPId = intBusinessProcessId;
                        rowFPSHeader.LinkId = objreturndbmlFPSDetailTemp.objdbmlHeader.FirstOrDefault().HeaderId;
                        rowFPSHeader.ApplicationDate = Agent.GetServerDate();
                        // Both address controls are marked as holding searched addresses, and the
                        // license control's bank, license and edit modes are turned off before
                        // loading the linked record's license data.
                        objucApplicantAddress.blnIsSearchedAddress = true;
                        objucFPSAddress.blnIsSearchedAddress = true;
                        objucFPSLicense.IsBankDetail = false;
                        objucFPSLicense.IsLicenseDetail = false;
                        objucFPSLicense.IsEnabledEdit = false;
                        // LinkId was just set from the source header id, so Value always has a
                        // value here.
                        objucFPSLicense.LoadLicenseData(rowFPSHeader.LinkId.Value, intBusinessProcessId);
                        objucFPSInspection.IsEnabledEdit = false;
                        FOSNoandNameDetail();

                        if (objreturndbmlFPSDetailTemp.objdbmlAddress.FirstOrDefault(itm => itm.AddressTypePropId == CommonHardCodeFunctions.GetPresentAddressTypeId()) != null)
                        {
                            // The address row from the reply is given to the control, and its
                            // AddressId is then set to 0 so the new application's address no
                            // longer carries the source record's id.
                            objucApplicantAddress.objdbmlAddressRow = objreturndbmlFPSDetailTemp.objdbmlAddress.FirstOrDefault(itm => itm.AddressTypePropId == CommonHardCodeFunctions.GetPresentAddressTypeId());
                            objucApplicantAddress.objdbmlAddressRow.AddressId = 0;


                        }
                        if (objreturndbmlFPSDetailTemp.objdbmlAddress.FirstOrDefault(itm => itm.AddressTypePropId == CommonHardCodeFunctions.GetFPSAddressTypeId()) != null)
                        {
                            objucFPSAddress.objdbmlAddressRow = objreturndbmlFPSDetailTemp.objdbmlAddress.FirstOrDefault(itm => itm.AddressTypePropId == CommonHardCodeFunctions.GetFPSAddressTypeId());
                            objucFPSAddress.objdbmlAddressRow.AddressId = 0;


                        }



                        // Header editing is turned on only when the rights list contains the FPS
                        // header element for this process. This reads objdbmlBPWFElementLinkView
                        // directly, so it must already be filled before this handler runs.
                        if (objdbmlBPWFElementLinkView.Where(itm => itm.ElementId == CommonHardCodeFunctions.GetFPSHeaderElementId(intBusinessProcessId)).ToList().Count > 0)
                            EnableControl = true;

                        // The source header id and its own business process id are kept so the
                        // document lists below can load the source record's documents.
                        int intHeaderId = objreturndbmlFPSDetailTemp.objdbmlHeader.FirstOrDefault().HeaderId;
                        int intLinkBPId = objreturndbmlFPSDetailTemp.objdbmlHeader.FirstOrDefault().BPId;
                        // Each business process id picks which action panel is active. An
                        // id other than 1041, 1042 or 1044 changes none of the panels.
                        switch (intBusinessProcessId)
                        {
                            case (int)FPSBusinessProcess.Suspension:
                                objucFPSSuspension.EnableControl = true;
                                objucFPSSuspension.rowFPSSuspension = new dbmlFPSSuspension();
                                objucFPSSuspension.rowFPSSuspension.InspectionDate = Agent.GetServerDate();
                                // The inspection date comes from the server, but the time comes
                                // from the local clock.
                                objucFPSSuspension.rowFPSSuspension.InspectionTime = System.DateTime.Now.ToShortTimeString();
                                // Visit date and time are cleared so the new application does not
                                // carry the source record's visit over.
                                rowFPSHeader.VisitDate = null;
                                rowFPSHeader.VisitTime = null;
                                objucFPSInspection.IsEditHaeder = false;
                                // Shops are looked up only for a positive tehsil id; a null or
                                // zero tehsil skips the lookup.
                                if ((rowFPSHeader != null) && (rowFPSHeader.TehsilId != null) && (rowFPSHeader.TehsilId > 0))
                                {
                                    FPSGetByTehsilId(Convert.ToInt32(rowFPSHeader.TehsilId));
                                }
                                break;
                            case (int)FPSBusinessProcess.Revoke:
                                objucFPSSuspension.EnableControl = false;
                                objucFPSRevoke.EnableControl = true;
                                objucFPSInspection.IsEditHaeder = false;
                                rowFPSHeader.VisitDate = null;
                                rowFPSHeader.VisitTime = null;
                                // For a revoke, the source record's first suspension row is shown
                                // both in the suspension control, whose controls are off, and in
                                // the revoke control, together with the source's documents.
                                objucFPSSuspension.rowFPSSuspension = objreturndbmlFPSDetailTemp.objdbmlFPSSuspension.FirstOrDefault();
                                objucFPSRevoke.rowFPSSuspension = objreturndbmlFPSDetailTemp.objdbmlFPSSuspension.FirstOrDefault();
                                objucFPSSuspension.LoadDocuments(intHeaderId, intLinkBPId);
                                break;
                            case (int)FPSBusinessProcess.Cancellation:
                                objucFPSSuspension.EnableControl = false;
                                objucFPSCancellation.EnableControl = true;
                                objucFPSInspection.IsEditHaeder = true;
                                // Cancellation follows the revoke path, except that the inspection
                                // header stays editable and the cancellation control receives the
                                // suspension row.
                                objucFPSSuspension.rowFPSSuspension = objreturndbmlFPSDetailTemp.objdbmlFPSSuspension.FirstOrDefault();
                                objucFPSCancellation.rowFPSSuspension = objreturndbmlFPSDetailTemp.objdbmlFPSSuspension.FirstOrDefault();
                                objucFPSSuspension.LoadDocuments(intHeaderId, intLinkBPId);
                                break;
                        }


                        // Tabs are enabled for the business process only after the panel setup
                        // above, and only when a header row was present.
                        EnableTabBPWise();
                    }

                    #endregion
                }
                else
                {
                    commonStatic.MessageBoxError(objreturndbmlFPSDetailTemp.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodInfo.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodInfo.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        #endregion
    }
}
