/*
 * Puts the FPS re-allotment screen into a read-only view of a document loaded from the server,
 * then re-enables only what the current workflow step allows. Both methods read
 * objreturndbmlFPSDetail for the primary key, the header, the addresses and the workflow activity,
 * and copy these into view-model fields and child controls. The first workflow activity row
 * decides what can be edited: when its user is the logged-in user and its status is open, each
 * element linked in objdbmlBPWFElementLinkView unlocks its matching control and picks the tab to
 * show. SetSavedDocument handles a document that was just saved and ends with the "accept" action
 * set. SetSearchedDocument first clears the screen, reloads license and inspection data, and picks
 * an action set from the status and the owner of the step. Both calls need at least one header row
 * and one activity row, because FirstOrDefault() on an empty list returns null and the member
 * access that follows then throws.
 */
#region Using

using System;
using System.Linq;
using Common;
using Common.SmartePDSService;
using Microsoft.Practices.Prism.Regions;
using Common.CustomControls;

#endregion

namespace FPSModule.ViewModels
{
    public partial class FPSReAllotmentViewModel : VMbase, IConfirmNavigationRequest
    {

        #region SetSavedDocument
        /// <summary>
        /// Locks the header, both address controls and copy-address, and marks the addresses as
        /// searched, before unlocking anything below.
        /// </summary>
        private void SetSavedDocument()
        {
            try
            {
                IsAddHeader = false;
                IsEditHeader = false;
                DisableControlForEditMode();
                EnableControl = false;
                IsEnablebtnPrintACK = false;
                objucFPSAddress.EnabledControl = false;
                IsEnabledCopyAddressess = false;
                objucApplicantAddress.EnabledControl = false;
                objucApplicantAddress.blnIsSearchedAddress = true;
                objucFPSAddress.blnIsSearchedAddress = true;
                objucFPSInspection.IsEditHaeder = true;

                objucFPSLicense.IsEnabledBtnPrintLicense = false;
                // Attachments are enabled here only when the attachment element is linked and the
                // saved document's current step belongs to the logged-in user and is open.
                if (objdbmlBPWFElementLinkView.Where(itm => itm.ElementId == CommonHardCodeFunctions.GetFPSAttachmentElementId(intBusinessProcessId)).ToList().Count > 0
                    && objreturndbmlFPSDetail.objdbmlWorkFlowActivityView.FirstOrDefault().UserId == SecurityInfoClient.UserId && objreturndbmlFPSDetail.objdbmlWorkFlowActivityView.FirstOrDefault().StatusPropertyId == CommonHardCodeFunctions.GetOpenStatus())
                {
                    objucAttachment.EnabledControl = true;
                }
                // FPSUniqueId.Value throws if the header's unique id is null. Edit is set false
                // again after LoadData, so the photo stays read-only unless the open-step check
                // below turns it on.
                if (intBusinessProcessId == (int)BusinessProcessEnum.FPSOwnerPhotograph)
                {
                    objucFPSOwnerPhoto.IsEditFPSOwnerPhoto = false;
                    objucFPSOwnerPhoto.LoadData(objreturndbmlFPSDetail.objdbmlHeader.FirstOrDefault().FPSUniqueId.Value);
                    objucFPSOwnerPhoto.IsEditFPSOwnerPhoto = false;
                }
                intPKFPSHeaderId = objreturndbmlFPSDetail.objPKTable.PKTableId;
                rowFPSHeader = objreturndbmlFPSDetail.objdbmlHeader.FirstOrDefault();
                IsEnablebtnPrintACK = true;
                // Each address control gets the first address of its type: the present-address
                // type for the applicant and the FPS-address type for the FPS address. If no row
                // of that type exists, the control receives null.
                objucApplicantAddress.objdbmlAddressRow = objreturndbmlFPSDetail.objdbmlAddress.Where(itm => itm.AddressTypePropId == CommonHardCodeFunctions.GetPresentAddressTypeId()).FirstOrDefault();
                objucFPSAddress.objdbmlAddressRow = objreturndbmlFPSDetail.objdbmlAddress.Where(itm => itm.AddressTypePropId == CommonHardCodeFunctions.GetFPSAddressTypeId()).FirstOrDefault();

                // Button actions are set up for this business process and workflow here; the
                // EnableDisableActions("accept") call at the end then applies the final action
                // set.
                objucButtonControl.EnableDisableActionsPageLoad(intBusinessProcessId, objreturndbmlFPSDetail.objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId);
                objdbmlWorkFlowActivityView = objreturndbmlFPSDetail.objdbmlWorkFlowActivityView;
                // The workflow control is given the workflow id, status and user from the first
                // activity row, together with the new primary key.
                objucWorkFlow.SetWorkFlowByBPIdDocIdWorkFlowIdDocStatusIdUserId(intBusinessProcessId, intPKFPSHeaderId,
                   objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId, objdbmlWorkFlowActivityView.FirstOrDefault().StatusPropertyId, objdbmlWorkFlowActivityView.FirstOrDefault().UserId);

                objucAttachment.DocId = intPKFPSHeaderId;
                objucAttachment.GetDocumentsByBPIdDocId(intBusinessProcessId, intPKFPSHeaderId);
                // If the activity's workflow is not found in objdbmlWorkFlow, the whole unlock
                // block is skipped and only the earlier attachment check can enable a control.
                var dbmlWorkFlowRow = objdbmlWorkFlow.Where(itm => itm.WorkFlowId == objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId).FirstOrDefault();
                if (dbmlWorkFlowRow != null)
                {
                    if (objdbmlWorkFlowActivityView.FirstOrDefault().UserId == SecurityInfoClient.UserId)
                    {

                        if (objdbmlWorkFlowActivityView.FirstOrDefault().StatusPropertyId == CommonHardCodeFunctions.GetOpenStatus())
                        {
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

                            // Tab choice follows the order of these checks: inspection sets tab 1,
                            // and bank or license detail sets tab 2, so a later match wins. For
                            // example, if inspection and license are both linked, tab 2 is shown.
                            if (objdbmlBPWFElementLinkView.Where(itm => itm.ElementId == CommonHardCodeFunctions.GetFPSInspectionElementId(intBusinessProcessId)).ToList().Count > 0)
                            {
                                objucFPSInspection.IsEnabledEdit = true;
                                TabControlMainIndex = 1;
                            }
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
                                // Print License is enabled only when a license row exists and has
                                // a number, an issue date and a validity date. If any one of them
                                // is null, the button stays disabled.
                                if (objucFPSLicense.rowFPSLicense != null && objucFPSLicense.rowFPSLicense.LicenseNo != null && objucFPSLicense.rowFPSLicense.IssueDate != null && objucFPSLicense.rowFPSLicense.ValidityDate != null)
                                {
                                    objucFPSLicense.IsEnabledBtnPrintLicense = true;
                                }
                                else
                                {
                                    objucFPSLicense.IsEnabledBtnPrintLicense = false;
                                }
                                TabControlMainIndex = 2;
                            }
                            

                        }
                    }

                }
                // The "accept" set is applied whatever the ownership and status checks above
                // found.
                objucButtonControl.EnableDisableActions("accept");
                
            }
            catch (Exception)
            {
                // Rethrows unchanged with the original stack trace; no error handling happens at
                // this level.
                throw;
            }
        }
        #endregion

        #region SetSearchedDocument
        /// <summary>
        /// Shows a document chosen by search as read-only, reloading its license, inspection,
        /// attachment and workflow data. It then re-enables controls and chooses buttons from the
        /// current step's owner and status.
        /// </summary>
        private void SetSearchedDocument()
        {
            try
            {
                ClearAll();
                // Prerequisite data loads only on the first search. The flag is then cleared, so
                // later searches reuse what was already loaded.
                if (IsLoadPreData)
                {
                    LoadPreRequiredData();
                    IsLoadPreData = false;
                }
                // Starts on the first tab; only a linked inspection or license element on an open
                // step moves it to 1 or 2.
                TabControlMainIndex = 0;
                IsAddHeader = false;
                IsEditHeader = false;

                IsEnablebtnPrintACK = true;
                EnableControl = false;
                DisableControlForEditMode();
                objucApplicantAddress.EnabledControl = false;
                objucFPSAddress.EnabledControl = false;
                objucFPSLicense.EnableControl = false;
                objucApplicantAddress.blnIsSearchedAddress = true;
                objucFPSAddress.blnIsSearchedAddress = true;
                objucFPSInspection.IsEditHaeder = true;
                IsEnabledCopyAddressess = false;
                objucFPSLicense.IsEnabledBtnPrintLicense = false;
                intPKFPSHeaderId = objreturndbmlFPSDetail.objPKTable.PKTableId;
                rowFPSHeader = objreturndbmlFPSDetail.objdbmlHeader.FirstOrDefault();
                objucApplicantAddress.objdbmlAddressRow = objreturndbmlFPSDetail.objdbmlAddress.Where(itm => itm.AddressTypePropId == CommonHardCodeFunctions.GetPresentAddressTypeId()).FirstOrDefault();
                objucFPSAddress.objdbmlAddressRow = objreturndbmlFPSDetail.objdbmlAddress.Where(itm => itm.AddressTypePropId == CommonHardCodeFunctions.GetFPSAddressTypeId()).FirstOrDefault();
                objdbmlWorkFlowActivityView = objreturndbmlFPSDetail.objdbmlWorkFlowActivityView;
                objucWorkFlow.SetWorkFlowByBPIdDocIdWorkFlowIdDocStatusIdUserId(intBusinessProcessId, intPKFPSHeaderId,
                   objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId, objdbmlWorkFlowActivityView.FirstOrDefault().StatusPropertyId, objdbmlWorkFlowActivityView.FirstOrDefault().UserId);
                objucAttachment.DocId = intPKFPSHeaderId;
                objucAttachment.GetDocumentsByBPIdDocId(intBusinessProcessId, intPKFPSHeaderId);

                objdbmlWorkFlowActivityView = objreturndbmlFPSDetail.objdbmlWorkFlowActivityView;
                // The tracking control's query data is cleared.
                objucTrack.DSQueryTrack = null;
                // License flags are reset before LoadLicenseData, so the license part starts
                // read-only. Unlike SetSavedDocument, this method never re-enables bank detail.
                objucFPSLicense.IsBankDetail = false;
                objucFPSLicense.IsLicenseDetail = false;
                objucFPSLicense.IsEnabledEdit = false;
                objucFPSLicense.LoadLicenseData(intPKFPSHeaderId, intBusinessProcessId);
                if (intBusinessProcessId == (int)BusinessProcessEnum.FPSOwnerPhotograph)
                {
                    objucFPSOwnerPhoto.LoadData(objreturndbmlFPSDetail.objdbmlHeader.FirstOrDefault().FPSUniqueId.Value);
                    objucFPSOwnerPhoto.IsEditFPSOwnerPhoto = false;
                }
                
                // Inspection is reloaded as read-only and becomes editable below only when its
                // element is linked.
                objucFPSInspection.IsEnabledEdit = false;
                objucFPSInspection.LoadInspectionData(intPKFPSHeaderId, intBusinessProcessId);
              
                var dbmlWorkFlowRow = objdbmlWorkFlow.Where(itm => itm.WorkFlowId == objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId).FirstOrDefault();
                // Both conditions must hold to reach the status branches. For example, if the
                // activity is the current user's but its workflow id is missing from
                // objdbmlWorkFlow, control falls through to the UserId checks and gives
                // "Othersearch" (or "Pendingsearch" if UserId is 0).
                if (dbmlWorkFlowRow != null && objdbmlWorkFlowActivityView.FirstOrDefault().UserId == SecurityInfoClient.UserId)
                {

                    if (objdbmlWorkFlowActivityView.FirstOrDefault().StatusPropertyId == CommonHardCodeFunctions.GetOpenStatus())
                    {
                        if (objdbmlBPWFElementLinkView.Where(itm => itm.ElementId == CommonHardCodeFunctions.GetFPSAttachmentElementId(intBusinessProcessId)).ToList().Count > 0)
                        {
                            objucAttachment.EnabledControl = true;
                        }
                        if (intBusinessProcessId == (int)BusinessProcessEnum.FPSOwnerPhotograph)
                        {
                            if (objdbmlBPWFElementLinkView.Where(itm => itm.ElementId == CommonHardCodeFunctions.GetFPSHeaderElementId(intBusinessProcessId)).ToList().Count > 0)
                            {
                                // Only this path checks the photo control for null before setting
                                // its edit flag.
                                if (objucFPSOwnerPhoto != null)
                                {
                                    objucFPSOwnerPhoto.IsEditFPSOwnerPhoto = true;
                                }
                            }
                        }
                        if (objdbmlBPWFElementLinkView.Where(itm => itm.ElementId == CommonHardCodeFunctions.GetFPSInspectionElementId(intBusinessProcessId)).ToList().Count > 0)
                        {
                            objucFPSInspection.IsEnabledEdit = true;
                            TabControlMainIndex = 1;
                        }
                        if (objdbmlBPWFElementLinkView.Where(itm => itm.ElementId == CommonHardCodeFunctions.GetFPSLicenseDetailElementId(intBusinessProcessId)).ToList().Count > 0)
                        {
                            objucFPSLicense.IsEnabledEdit = true;
                            objucFPSLicense.IsLicenseDetail = true;
                            if (objucFPSLicense.rowFPSLicense != null && objucFPSLicense.rowFPSLicense.LicenseNo != null && objucFPSLicense.rowFPSLicense.IssueDate != null && objucFPSLicense.rowFPSLicense.ValidityDate != null)
                            {
                                objucFPSLicense.IsEnabledBtnPrintLicense = true;
                            }
                            else
                            {
                                objucFPSLicense.IsEnabledBtnPrintLicense = false;
                            }
                            TabControlMainIndex = 2;
                        }
                        // For an open step owned by the current user, the "Acceptsearch" set is
                        // used after the element-based unlocks.
                        objucButtonControl.EnableDisableActions("Acceptsearch");

                    }
                    else if (objdbmlWorkFlowActivityView.FirstOrDefault().StatusPropertyId == CommonHardCodeFunctions.GetHoldStatus())
                    {
                        // A step on hold uses the "holdchangestatus" set, and any other status
                        // uses "submitsearch". In both cases no control is unlocked.
                        objucButtonControl.EnableDisableActions("holdchangestatus");
                    }
                    else
                    {
                        objucButtonControl.EnableDisableActions("submitsearch");
                    }

                }
                else if (objdbmlWorkFlowActivityView.FirstOrDefault().UserId == 0)
                {

                    // An activity row with UserId 0 selects the "Pendingsearch" set; a step owned
                    // by another user selects "Othersearch".
                    objucButtonControl.EnableDisableActions("Pendingsearch");
                }
                else
                {
                    objucButtonControl.EnableDisableActions("Othersearch");
                }
            }
            catch (Exception)
            {
                // Rethrows unchanged; the caller handles any failure from loading or lookup.
                throw;
            }
        }
        #endregion


    }
}
