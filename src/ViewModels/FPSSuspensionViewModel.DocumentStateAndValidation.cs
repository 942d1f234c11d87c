/*
 * Handles part of the fair price shop suspension, revoke and cancellation screen: checking a
 * document before it is forwarded, stamping header and child rows before a save, locking the
 * editors, and reloading the view from a saved result. CheckSubmitDocValidate works out the
 * workflow type from objdbmlWorkFlow and the first activity row, then adds a message for each
 * required field that is missing. SetSavedDocument copies rows out of objreturndbmlFPSDetail into
 * the child controls and turns on editing only for the elements listed in
 * objdbmlBPWFElementLinkView, which RefreshWorkFlowElementLink fills from the server. Because both
 * methods read the first entry of objdbmlWorkFlowActivityView, that list must hold at least one
 * row for the current document.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Common;
using Common.CustomControls;
using Common.SmartePDSService;
using Microsoft.Practices.Prism.Regions;
using System.Reflection;
using Common.ServiceAgent.MasterWCFAgent;
using FPSModule.ChildWindow;
using System.Windows;

using GalaSoft.MvvmLight.Messaging;
using System.Windows.Controls;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;

namespace FPSModule.ViewModels
{
    public partial class FPSSuspensionViewModel : VMbase, IConfirmNavigationRequest, INavigationAware
    {
        /// <summary>
        /// Returns false and shows one combined message when any check fails, so the user sees
        /// every missing field at once. With a null ActionId no field is checked and the result is
        /// true. The workflow type lookup still runs first, and if it throws, the catch returns
        /// false. For example, forwarding a Suspension in the inspection workflow with no visit
        /// date and one card still listed gives two lines in the message and a result of false.
        /// </summary>
        private bool CheckSubmitDocValidate()
        {
            bool blnreturn = true;
            string strError = string.Empty;
            int intcnt;
            try
            {
                // Finds the workflow whose id matches the first activity row and takes its
                // PropertyId. An empty activity list, no matching workflow, or a null PropertyId
                // all throw here, and the catch below turns that into a message and a false
                // result.
                intWFTypeId = objdbmlWorkFlow.Where(itm => itm.WorkFlowId == objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId).FirstOrDefault().PropertyId.Value;
                if (ActionId!=null)
                {
                    // The inspection fields are required only for Suspension or Revoke, and only
                    // when the workflow is the inspection type and the action is forward.
                    if ((intBusinessProcessId == (int)FPSBusinessProcess.Suspension || intBusinessProcessId == (int)FPSBusinessProcess.Revoke) && intWFTypeId == CommonHardCodeFunctions.GetInspectionWorkFlowTypeId() && ActionId == CommonHardCodeFunctions.GetForwardStatus())
                    {
                        // A date that commonStatic.IsDateNull reports also counts as not selected,
                        // as well as a real null.
                        if (rowFPSHeader.VisitDate == null || commonStatic.IsDateNull(rowFPSHeader.VisitDate))
                        {
                            strError = strError + "Select Inspection  Date.\n";
                        }
                        if (rowFPSHeader.VisitTime == null || commonStatic.IsDateNull(rowFPSHeader.VisitTime))
                        {
                            strError = strError + "Select Inspection Time.\n";
                        }
                        // The string fields fail only when they are null or empty, so a value made
                        // only of spaces passes.
                        if (objucFPSInspection.rowFPSInspection.ShopVerificationInspection == null || objucFPSInspection.rowFPSInspection.ShopVerificationInspection == string.Empty)
                        {
                            strError = strError + "Select Shop Verification Inspection. \n";
                        }
                        if (objucFPSInspection.rowFPSInspection.VerificationRecord == null || objucFPSInspection.rowFPSInspection.VerificationRecord == string.Empty)
                        {
                            strError = strError + "Select Verification of Record. \n";
                        }
                        if (objucFPSInspection.rowFPSInspection.StackingPDSItems == null || objucFPSInspection.rowFPSInspection.StackingPDSItems == string.Empty)
                        {
                            strError = strError + " Select Stacking of PDS Items. \n";
                        }
                        if (objucFPSInspection.rowFPSInspection.Remarks == null || objucFPSInspection.rowFPSInspection.Remarks == string.Empty)
                        {
                            strError = strError + "Select Remark. \n";
                        }
                        if (intBusinessProcessId == (int)FPSBusinessProcess.Suspension)
                        {
                            // For suspension, a null list also blocks forwarding, and any card
                            // still listed as active means transfer is incomplete.
                            if (listActiveRCViewForTransfer == null || listActiveRCViewForTransfer.Count > 0)
                            {
                                strError = strError + "Transfer Ration card ->All Ration Cards  are not transferred from Suspended FPS. \n";
                            }
                        }
                        // Revoke is checked differently from suspension: a null or empty list
                        // passes, and only rows that still have DocId 0 count as not transferred.
                        if (intBusinessProcessId == (int)FPSBusinessProcess.Revoke)
                        {
                            if (listFPSRCTransferViewRevoke != null && listFPSRCTransferViewRevoke.Count > 0)
                            {
                                intcnt = 0;
                                // Example: three rows, one of them with DocId 0, gives intcnt 1,
                                // and the revoke message is added.
                                foreach (var itm in listFPSRCTransferViewRevoke)
                                {
                                    if (itm.DocId == 0)
                                    {
                                        intcnt += 1;
                                    }
                                }
                                if (intcnt > 0)
                                {
                                    strError = strError + "Revoke FIC ->All Ration Cards  are not transferred . \n";
                                }
                            }
                        }
                    }
                    // The bank details check does not depend on the business process, only on the
                    // workflow type and the forward action.
                    if (intWFTypeId == CommonHardCodeFunctions.GetBankDetailWorkFlowTypeId() && ActionId == CommonHardCodeFunctions.GetForwardStatus())
                    {
                        if (objucFPSLicense.rowFPSLicense.BankId == null)
                        {
                            strError = strError + "Select Bank \n";
                        }
                        if (objucFPSLicense.rowFPSLicense.ChallanNo == null)
                        {
                            strError = strError + "Select Challan No.\n";
                        }
                        if (objucFPSLicense.rowFPSLicense.ChallanDate == null)
                        {
                            strError = strError + "Select Challan Date. \n";
                        }
                        // An Amount of 0 fails the same way a missing Amount does.
                        if (objucFPSLicense.rowFPSLicense.Amount == 0 || objucFPSLicense.rowFPSLicense.Amount == null)
                        {
                            strError = strError + "Select Amount. \n";
                        }
                    }
                    if (intWFTypeId == CommonHardCodeFunctions.GetLicenseWorkFlowTypeId() && ActionId == CommonHardCodeFunctions.GetForwardStatus())
                    {
                        if (objucFPSLicense.rowFPSLicense.IssueDate == null)
                        {
                            strError = strError + "Select Issue Date.\n";
                        }
                        if (objucFPSLicense.rowFPSLicense.ValidityDate == null)
                        {
                            strError = strError + "Select Validity Date.\n";
                        }
                    }
                    // Nothing is shown until every check has run, so all messages appear in one
                    // box.
                    if (!string.IsNullOrEmpty(strError))
                    {
                        blnreturn = false;
                        commonStatic.MessageBoxInformation(strError);
                    }
                }
                
               
                
            }
            catch (Exception e)
            {
                // Any exception, including one from the workflow type lookup, blocks the submit
                // and shows its message.
                blnreturn = false;
                commonStatic.MessageBoxInformation(e.Message);

            }
            return blnreturn;
        }
        
        /// <summary>
        /// When IsAddHeader is true, keys and document numbers are set to 0 and the creator, office
        /// and process are stamped. The status, office and updater are then written in both cases.
        /// intStatusPropertyId becomes the header's StatusPropertyId. Exceptions are rethrown, so
        /// the caller has to handle a failure.
        /// </summary>
        private void SetValueDocument(int intStatusPropertyId)
        {
            try
            {
                if (IsAddHeader == true)
                {
                    FPSNoNameLabel = "";
                    rowFPSHeader.HeaderId = 0;
                    rowFPSHeader.AuditId = 0;
                    rowFPSHeader.OfficeId = SecurityInfoClient.OfficeId;
                    rowFPSHeader.BPId = intBusinessProcessId;
                    rowFPSHeader.DocumentNo = 0;
                    rowFPSHeader.CreateId = SecurityInfoClient.UserId;
                    rowFPSHeader.CreateDate = DateTime.Now;
                    rowFPSHeader.AcknowledgementId = 0;
                    objucApplicantAddress.objdbmlAddressRow.BPId = intBusinessProcessId;
                    objucApplicantAddress.objdbmlAddressRow.AddressId = 0;
                    // Each address control gets its own address type id, which is how
                    // SetSavedDocument later tells the two rows apart in the saved result.
                    objucApplicantAddress.objdbmlAddressRow.AddressTypePropId = CommonHardCodeFunctions.GetPresentAddressTypeId();
                    objucFPSAddress.objdbmlAddressRow.BPId = intBusinessProcessId;
                    objucFPSAddress.objdbmlAddressRow.AddressId = 0;
                    objucFPSAddress.objdbmlAddressRow.AddressTypePropId = CommonHardCodeFunctions.GetFPSAddressTypeId();
                    // Only the control for the current process has its row reset. Any other
                    // process id leaves all three controls unchanged.
                    switch (intBusinessProcessId)
                    {
                        case (int)FPSBusinessProcess.Suspension:
                            objucFPSSuspension.rowFPSSuspension.SuspensionId = 0;
                            objucFPSSuspension.rowFPSSuspension.CreateDate = DateTime.Now;
                            objucFPSSuspension.rowFPSSuspension.CreateId = SecurityInfoClient.UserId;
                            objucFPSSuspension.rowFPSSuspension.UpdateId = SecurityInfoClient.UserId;
                            objucFPSSuspension.rowFPSSuspension.UpdateDate = DateTime.Now;
                            break;
                        case (int)FPSBusinessProcess.Revoke:
                            objucFPSRevoke.rowFPSSuspension.SuspensionId = 0;
                            objucFPSRevoke.rowFPSSuspension.CreateDate = DateTime.Now;
                            objucFPSRevoke.rowFPSSuspension.CreateId = SecurityInfoClient.UserId;
                            objucFPSRevoke.rowFPSSuspension.UpdateId = SecurityInfoClient.UserId;
                            objucFPSRevoke.rowFPSSuspension.UpdateDate = DateTime.Now;
                            break;
                        case (int)FPSBusinessProcess.Cancellation:
                            objucFPSCancellation.rowFPSSuspension.SuspensionId = 0;
                            objucFPSCancellation.rowFPSSuspension.CreateDate = DateTime.Now;
                            objucFPSCancellation.rowFPSSuspension.CreateId = SecurityInfoClient.UserId;
                            objucFPSCancellation.rowFPSSuspension.UpdateId = SecurityInfoClient.UserId;
                            objucFPSCancellation.rowFPSSuspension.UpdateDate = DateTime.Now;
                            break;
                    }
                }
                // These fields are written whether or not the header is being added, so each save
                // records the current user, office and time.
                rowFPSHeader.StatusPropertyId = intStatusPropertyId;
                rowFPSHeader.OfficeId = SecurityInfoClient.OfficeId;
                rowFPSHeader.UpdateId = SecurityInfoClient.UserId;
                rowFPSHeader.UpdateDate = DateTime.Now;
            }
            catch (Exception)
            {
                // The exception is passed on unchanged, so the caller's own handling decides what
                // the user sees.
                throw;
            }
        }
        
        
        #region fps
        /// <summary>
        /// Does nothing when objcwActiveFPSSearch is null. DoWork does no work, so the dialog opens
        /// from RunWorkerCompleted once the worker finishes. When the worker is started from the UI
        /// thread, that handler runs back on the UI thread.
        /// </summary>
        private void ShowPopupWindowActiveFPS()
        {
            if (objcwActiveFPSSearch != null)
            {
                BackgroundWorker worker = new BackgroundWorker();
                worker.DoWork += (o, ea) =>
                {
                    try
                    {
                    }
                    catch
                    {

                    }

                };
                worker.RunWorkerCompleted += (o, ea) =>
                {
                    ShowActiveFPSWindow(true);
                };
                worker.RunWorkerAsync();


            }
        }
        /// <summary>
        /// BPId is set before the dialog is shown, so the search runs under the current business
        /// process. Errors are reported with the assembly, class and method names instead of being
        /// rethrown.
        /// </summary>
        private void ShowActiveFPSWindow(bool blnShow)
        {
            try
            {
                if (blnShow)
                {
                    objcwActiveFPSSearch.BPId = intBusinessProcessId;
                    objcwActiveFPSSearch.ShowHandlerDialog();

                }
                else
                {
                    objcwActiveFPSSearch.HideHandlerDialog();
                }
            }
            catch (Exception e)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name.ToString(), MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name.ToString(), e.Message.ToString());
            }
        }
        #endregion
        /// <summary>
        /// Turns off every editing flag on this view model and its child controls. Clearing
        /// IsAddHeader means a later SetValueDocument call does not reset keys to 0.
        /// </summary>
        private void DisableControls()
        {
            EnableControl = false;
            IsAddHeader = false;
            IsEditHeader = false;
            EnableDisableControlTransferRationCard(false);
            objucApplicantAddress.EnabledControl = false;
            objucFPSAddress.EnabledControl = false;
            IsEnabledCopyAddressess = false;
            objucFPSSuspension.IsEnabledEdit = false;
            objucFPSRevoke.IsEnabledEdit = false;
            objucFPSCancellation.IsEnabledEdit = false;
            objucFPSInspection.IsEnabledEdit = false;
            objucFPSLicense.IsBankDetail = false;
            objucFPSLicense.IsLicenseDetail = false;
            objucFPSLicense.IsEnabledEdit = false;
            IsEnablebtnGetRationCardReAllocated = false;
            IsEnableGridRationCardRevoke = false;
            IsEnablebtnReAllocated = false;
            objucFPSSuspension.EnableControl = false;
            objucFPSRevoke.EnableControl = false;
            objucFPSCancellation.EnableControl = false;
        }
        /// <summary>
        /// Reloads the element rights for the workflow of the first activity row, then refreshes
        /// the tehsil shop list and the action buttons. If the server call fails, the previous
        /// objdbmlBPWFElementLinkView is kept and the status text, or a fallback message, is shown.
        /// </summary>
        private void RefreshWorkFlowElementLink()
        {
            int intWorkFlowId = objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId;
          
            returndbmlBPWFElementLinkView objreturndbmlBPWFElementLinkView = Agent.ElementsRightsViewGetByBPIdWorkFlowIdOfficeIdUserId(intBusinessProcessId, intWorkFlowId);
            if (objreturndbmlBPWFElementLinkView != null && objreturndbmlBPWFElementLinkView.objdbmlStatus.StatusId == (int)CommonEnumAndInts.StatusIds.OK)
            {
                objdbmlBPWFElementLinkView = objreturndbmlBPWFElementLinkView.objdbmlBPWFElementLinkView;
            }
            else
            {
                commonStatic.MessageBoxError(objreturndbmlBPWFElementLinkView != null ? objreturndbmlBPWFElementLinkView.objdbmlStatus.Status : "No result from the server.");
            }
            // The tehsil lookup runs only for a positive TehsilId, so 0 or null skips it.
            if (rowFPSHeader != null && rowFPSHeader.TehsilId!=null && rowFPSHeader.TehsilId>0)
            {
                FPSGetByTehsilId(Convert.ToInt32(rowFPSHeader.TehsilId));
            }
            objucButtonControl.EnableDisableActionsPageLoad(intBusinessProcessId, objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId);
        }
        /// <summary>
        /// Puts the view into read-only mode after a save. It takes the header key, header,
        /// addresses and suspension rows from objreturndbmlFPSDetail, then turns on only the
        /// editors the current user has rights to. Exceptions are rethrown to the caller.
        /// </summary>
        private void SetSavedDocument()
        {
            try
            {
                IsAddHeader = false;
                IsEditHeader = false;
                EnableDisableControlTransferRationCard(false);
                EnableControl = false;
                IsEnablebtnGetRationCardReAllocated = false;
                IsEnableGridRationCardRevoke = false;
                IsEnablebtnReAllocated = false;
                objucFPSAddress.EnabledControl = false;
                objucApplicantAddress.EnabledControl = false;
                IsEnabledCopyAddressess = false;
                objucFPSSuspension.EnableControl = false;
                objucFPSRevoke.EnableControl = false;
                objucFPSCancellation.EnableControl = false;
                objucApplicantAddress.blnIsSearchedAddress = true;
                objucFPSAddress.blnIsSearchedAddress = true;
                // The inspection control gets its header flag set to true, while the other
                // controls are switched off above.
                objucFPSInspection.IsEditHaeder = true;

                // The attachment control is only switched on here when the rights list has the
                // attachment element. Without that element, its current state is left as it is.
                if (objdbmlBPWFElementLinkView.Where(itm => itm.ElementId == CommonHardCodeFunctions.GetFPSAttachmentElementId(intBusinessProcessId)).ToList().Count > 0)
                {
                    objucAttachment.EnabledControl = true;
                }
                intPKFPSHeaderId = objreturndbmlFPSDetail.objPKTable.PKTableId;
                // If the result has no header row, rowFPSHeader becomes null and the tehsil lookup
                // below is skipped. Unlike RefreshWorkFlowElementLink, a TehsilId of 0 is still
                // passed on.
                rowFPSHeader = objreturndbmlFPSDetail.objdbmlHeader.FirstOrDefault();
                FOSNoandNameDetail();
                if (rowFPSHeader!=null && rowFPSHeader.TehsilId != null)
                {
                    FPSGetByTehsilId(Convert.ToInt32(rowFPSHeader.TehsilId));
                }
                // Each address row is picked by its type id. If that type is missing from the
                // result, the control receives null.
                objucApplicantAddress.objdbmlAddressRow = objreturndbmlFPSDetail.objdbmlAddress.Where(itm => itm.AddressTypePropId == CommonHardCodeFunctions.GetPresentAddressTypeId()).FirstOrDefault();
                objucFPSAddress.objdbmlAddressRow = objreturndbmlFPSDetail.objdbmlAddress.Where(itm => itm.AddressTypePropId == CommonHardCodeFunctions.GetFPSAddressTypeId()).FirstOrDefault();

                // Uses the workflow from the saved result. objdbmlWorkFlowActivityView itself is
                // only replaced further down.
                objucButtonControl.EnableDisableActionsPageLoad(intBusinessProcessId, objreturndbmlFPSDetail.objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId);
                switch (intBusinessProcessId)
                {
                    case (int)FPSBusinessProcess.Suspension:
                        objucFPSSuspension.rowFPSSuspension = objreturndbmlFPSDetail.objdbmlFPSSuspension.FirstOrDefault();
                        objucFPSSuspension.LoadDocuments(intPKFPSHeaderId, intBusinessProcessId);
                        break;

                    case (int)FPSBusinessProcess.Revoke:
                        // Revoke and Cancellation also fill the suspension control, and then load
                        // the documents of the header that LinkId refers to under the Suspension
                        // process. A null LinkId throws at .Value.
                        objucFPSSuspension.rowFPSSuspension = objreturndbmlFPSDetail.objdbmlFPSSuspension.FirstOrDefault();
                        objucFPSRevoke.rowFPSSuspension = objreturndbmlFPSDetail.objdbmlFPSSuspension.FirstOrDefault();
                        objucFPSRevoke.LoadData(intPKFPSHeaderId, intBusinessProcessId);
                        //Load Suspension 
                        objucFPSSuspension.LoadDocuments(rowFPSHeader.LinkId.Value, (int)FPSBusinessProcess.Suspension);
                        break;
                    case (int)FPSBusinessProcess.Cancellation:
                        objucFPSSuspension.rowFPSSuspension = objreturndbmlFPSDetail.objdbmlFPSSuspension.FirstOrDefault();
                        objucFPSSuspension.LoadDocuments(intPKFPSHeaderId, intBusinessProcessId);

                        objucFPSCancellation.rowFPSSuspension = objreturndbmlFPSDetail.objdbmlFPSSuspension.FirstOrDefault();
                        objucFPSCancellation.LoadData(intPKFPSHeaderId, intBusinessProcessId);

                        //Load Suspension 
                        objucFPSSuspension.LoadDocuments(rowFPSHeader.LinkId.Value, (int)FPSBusinessProcess.Suspension);
                        break;

                }
                    
                // All three editors are switched off first, then switched back on only for
                // elements that appear in the rights list, so no edit flag carries over from
                // before the save.
                objucFPSSuspension.IsEnabledEdit = false;
                objucFPSRevoke.IsEnabledEdit = false;
                objucFPSCancellation.IsEnabledEdit = false;
                if (objdbmlBPWFElementLinkView.Where(itm => itm.ElementId == CommonHardCodeFunctions.GetFPSSuspensionElementId(intBusinessProcessId)).ToList().Count > 0)
                {
                    objucFPSSuspension.IsEnabledEdit = true;
                }
                if (objdbmlBPWFElementLinkView.Where(itm => itm.ElementId == CommonHardCodeFunctions.GetFPSRevokeElementId(intBusinessProcessId)).ToList().Count > 0)
                {
                    objucFPSRevoke.IsEnabledEdit = true;
                }
                if (objdbmlBPWFElementLinkView.Where(itm => itm.ElementId == CommonHardCodeFunctions.GetFPSCancellationElementId(intBusinessProcessId)).ToList().Count > 0)
                {
                    objucFPSCancellation.IsEnabledEdit = true;
                }
                // From here on, objdbmlWorkFlowActivityView describes the saved document, so later
                // calls such as RefreshWorkFlowElementLink and CheckSubmitDocValidate work from
                // its workflow.
                objdbmlWorkFlowActivityView = objreturndbmlFPSDetail.objdbmlWorkFlowActivityView;
                objucWorkFlow.SetWorkFlowByBPIdDocIdWorkFlowIdDocStatusIdUserId(intBusinessProcessId, intPKFPSHeaderId, objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId, objdbmlWorkFlowActivityView.FirstOrDefault().StatusPropertyId, objdbmlWorkFlowActivityView.FirstOrDefault().UserId);
               
                // DocId is set before the fetch so that attachments are tied to the saved header
                // key.
                objucAttachment.DocId = intPKFPSHeaderId;
                objucAttachment.GetDocumentsByBPIdDocId(intBusinessProcessId, intPKFPSHeaderId);
                objucButtonControl.EnableDisableActions("accept");
            }
            catch (Exception)
            {
                throw;
            }
        }

    }
}
