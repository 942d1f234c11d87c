/*
 * Loads a saved FPS allotment document into the screen and works out which workflow steps the
 * chosen action can move it to. SetSavedDocument first locks every section, then fills the
 * sub-controls from objreturndbmlFPSDetail. It reopens only the sections whose elements the
 * business process links, and only when the current user holds the document's open activity. It
 * also stores the activity view in objdbmlWorkFlowActivityView, which BindWorkFlow reads together
 * with _ActionId, intWFSequence and objdbmlWorkFlow to fill dbmlLstWorkFlow and WorkFlowId.
 */
using Common;
using Common.CustomControls;
using Common.SmartePDSService;
using DevExpress.Xpf.Grid;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace FPSModule.ViewModels
{
    public partial class NewFPSAllotmentViewModel : VMbase, IConfirmNavigationRequest, INavigationAware
    {
        #region
        private void BindWorkFlow()
        {
            // The step picker stays disabled unless the action is revert, the only branch that
            // lets the user choose.
            EnabledWF = false;
            if (_ActionId != null && objdbmlWorkFlow != null && objdbmlWorkFlow.Count > 0)
            {
                // Forward or approve from the step with the highest sequence keeps the document on
                // that same step. For example, with sequences 1, 2 and 3 and the activity on step
                // 3, the list holds only step 3.
                if ((_ActionId == Common.CommonHardCodeFunctions.GetForwardStatus()
                    || _ActionId == Common.CommonHardCodeFunctions.GetApproveStatus())
                    && objdbmlWorkFlowActivityView != null
                    && objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId == objdbmlWorkFlow.Where(itm => itm.Sequence == objdbmlWorkFlow.Max(seq => seq.Sequence).Value).FirstOrDefault().WorkFlowId)
                {
                    dbmlLstWorkFlow = new ObservableCollection<dbmlWorkFlow>(objdbmlWorkFlow.Where(itm => itm.WorkFlowId == objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId));
                    WorkFlowId = objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId;
                }
                else
                {
                    if (_ActionId == Common.CommonHardCodeFunctions.GetForwardStatus()
                || _ActionId == Common.CommonHardCodeFunctions.GetApproveStatus())
                    {
                        // Forward or approve from any other step offers the next sequence. With
                        // intWFSequence 2, only steps with sequence 3 qualify.
                        dbmlLstWorkFlow = new ObservableCollection<dbmlWorkFlow>(objdbmlWorkFlow.Where(itm => itm.Sequence == intWFSequence + 1));

                        // When no step has the next sequence, WorkFlowId keeps its previous value.
                        if(dbmlLstWorkFlow.Count > 0)
                        WorkFlowId = dbmlLstWorkFlow.FirstOrDefault().WorkFlowId;
                    }
                    if (_ActionId == Common.CommonHardCodeFunctions.GetRevertStatus())
                    {
                        // Revert offers every earlier step, so intWFSequence 3 gives steps 1 and
                        // 2. WorkFlowId is cleared so that nothing is preselected.
                        dbmlLstWorkFlow = new ObservableCollection<dbmlWorkFlow>(objdbmlWorkFlow.Where(itm => itm.Sequence < intWFSequence));
                        EnabledWF = true;
                        WorkFlowId = null;
                    }
                    if (_ActionId == Common.CommonHardCodeFunctions.GetRejectStatus())
                    {
                        // Reject keeps the document at the current sequence.
                        dbmlLstWorkFlow = new ObservableCollection<dbmlWorkFlow>(objdbmlWorkFlow.Where(itm => itm.Sequence == intWFSequence));

                        if(dbmlLstWorkFlow.Count > 0)
                        WorkFlowId = dbmlLstWorkFlow.FirstOrDefault().WorkFlowId;
                    }
                }
            }
        }
        private void SetSavedDocument()
        {
            try
            {
                // Every editable part is switched off first, so a section opens only when a later
                // check turns it back on.
                IsAddHeader = false;
                IsEditHeader = false;
                EnableControl = false;
                EnableControlProposedRationCard = false;
                objucFPSAddress.EnabledControl = false;
                objucApplicantAddress.EnabledControl = false;
                objucFPSOwnerPhoto.IsEditFPSOwnerPhoto = false;
                objucFPSInspection.IsEnabledEdit = false;

                objucApplicantAddress.blnIsSearchedAddress = true;
                objucFPSAddress.blnIsSearchedAddress = true;

                objucFPSInspection.IsEditHaeder = true;
                IsEnabledCopyAddressess = false;
                objucFPSLicense.IsEnabledBtnPrintLicense = false;
                // The attachment section opens only when the business process links the attachment
                // element and the saved document's activity is held by this user and open.
                if (objdbmlBPWFElementLinkView.Where(itm => itm.ElementId == CommonHardCodeFunctions.GetFPSAttachmentElementId(intBusinessProcessId)).ToList().Count > 0
                    && objreturndbmlFPSDetail.objdbmlWorkFlowActivityView.FirstOrDefault().UserId == SecurityInfoClient.UserId && objreturndbmlFPSDetail.objdbmlWorkFlowActivityView.FirstOrDefault().StatusPropertyId == CommonHardCodeFunctions.GetOpenStatus())
                {
                    objucAttachment.EnabledControl = true;
                }

                // This header key drives the inspection, license, workflow and attachment loads
                // that follow.
                intPKFPSHeaderId = objreturndbmlFPSDetail.objPKTable.PKTableId;
                rowFPSHeader = objreturndbmlFPSDetail.objdbmlHeader.FirstOrDefault();
               
                IsEnablebtnPrintACK = true;
                objucFPSInspection.LoadInspectionData(intPKFPSHeaderId, intBusinessProcessId);
                objucFPSLicense.LoadLicenseData(intPKFPSHeaderId, intBusinessProcessId);

                // Each address control gets the first address of its type. FirstOrDefault leaves
                // it null when the document has no address of that type.
                objucApplicantAddress.objdbmlAddressRow = objreturndbmlFPSDetail.objdbmlAddress.Where(itm => itm.AddressTypePropId == CommonHardCodeFunctions.GetPresentAddressTypeId()).FirstOrDefault();
                objucFPSAddress.objdbmlAddressRow = objreturndbmlFPSDetail.objdbmlAddress.Where(itm => itm.AddressTypePropId == CommonHardCodeFunctions.GetFPSAddressTypeId()).FirstOrDefault();

                objucApplicantAddress.objdbmlAddressRow = objucApplicantAddress.objdbmlAddressRow;
                objucFPSAddress.objdbmlAddressRow = objucFPSAddress.objdbmlAddressRow;
                
                // The activity view is kept in a field so that BindWorkFlow later works from the
                // same activity.
                objdbmlWorkFlowActivityView = objreturndbmlFPSDetail.objdbmlWorkFlowActivityView;
                objucButtonControl.EnableDisableActionsPageLoad(intBusinessProcessId, objreturndbmlFPSDetail.objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId);
                // The workflow control is set from the document's step, status and holder user.
                objucWorkFlow.SetWorkFlowByBPIdDocIdWorkFlowIdDocStatusIdUserId(intBusinessProcessId, intPKFPSHeaderId, objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId, objdbmlWorkFlowActivityView.FirstOrDefault().StatusPropertyId, objdbmlWorkFlowActivityView.FirstOrDefault().UserId);
                objucAttachment.DocId = intPKFPSHeaderId;
                objucAttachment.GetDocumentsByBPIdDocId(intBusinessProcessId, intPKFPSHeaderId);
                objdbmlPraposedRationCardViewList = objreturndbmlFPSDetail.objdbmlPraposedRationCardView;
                // The header must carry an FPSUniqueId, because .Value throws on a null nullable.
                objucFPSOwnerPhoto.LoadData(objreturndbmlFPSDetail.objdbmlHeader.FirstOrDefault().FPSUniqueId.Value);
                // Sections reopen only when the activity's step exists in objdbmlWorkFlow.
                var objWorkFlow = objdbmlWorkFlow.Where(itm => itm.WorkFlowId == objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId).FirstOrDefault();
                if (objWorkFlow != null)
                {
                    // Only the user holding the activity, and only while its status is open, may
                    // edit. Other users get the read-only view set above.
                    if (objdbmlWorkFlowActivityView.FirstOrDefault().UserId == SecurityInfoClient.UserId)
                    {

                        if (objdbmlWorkFlowActivityView.FirstOrDefault().StatusPropertyId == CommonHardCodeFunctions.GetOpenStatus())
                        {
                            // Each element linked to the business process for this stage unlocks
                            // its own section, so one document can open some sections and keep
                            // others locked.
                            if (objdbmlBPWFElementLinkView.Where(itm => itm.ElementId == CommonHardCodeFunctions.GetFPSAttachmentElementId(intBusinessProcessId)).ToList().Count > 0)
                            {
                                objucAttachment.EnabledControl = true;
                            }

                            if (objdbmlBPWFElementLinkView.Where(itm => itm.ElementId == CommonHardCodeFunctions.GetPropsedRationCardElementId(intBusinessProcessId)).ToList().Count > 0)
                            {
                                EnableControlProposedRationCard = true;
                            }

                            if (objdbmlBPWFElementLinkView.Where(itm => itm.ElementId == CommonHardCodeFunctions.GetFPSHeaderElementId(intBusinessProcessId)).ToList().Count > 0)
                            {
                                objucFPSOwnerPhoto.IsEditFPSOwnerPhoto = true;
                            }
                            if (objdbmlBPWFElementLinkView.Where(itm => itm.ElementId == CommonHardCodeFunctions.GetFPSInspectionElementId(intBusinessProcessId)).ToList().Count > 0)
                            {
                                objucFPSInspection.IsEnabledEdit = true;
                            }

                            // Bank detail and license detail both make the license control
                            // editable, and each sets its own flag to mark which part is open.
                            if (objdbmlBPWFElementLinkView.Where(itm => itm.ElementId == CommonHardCodeFunctions.GetFPSBankDetailElementId(intBusinessProcessId)).ToList().Count > 0)
                            {
                                objucFPSLicense.IsEnabledEdit = true;
                                objucFPSLicense.IsBankDetail = true;
                            }
                            if (objdbmlBPWFElementLinkView.Where(itm => itm.ElementId == CommonHardCodeFunctions.GetFPSLicenseDetailElementId(intBusinessProcessId)).ToList().Count > 0)
                            {
                                objucFPSLicense.IsEnabledEdit = true;
                                objucFPSLicense.IsLicenseDetail = true;
                                // License data is loaded again here, now with IsLicenseDetail
                                // already set, after the first load at the start.
                                objucFPSLicense.LoadLicenseData(intPKFPSHeaderId, intBusinessProcessId);
                            }
                        }
                    }
                }
                // The action buttons are switched to the "accept" state last, after all section
                // flags are settled.
                objucButtonControl.EnableDisableActions("accept");
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion
    }
}
