/*
 * Loads an already-fetched FPS document into the suspension screen, then decides what the current
 * user may edit. The work runs in a fixed order. The screen is cleared and locked first. Header,
 * license, address and workflow rows are then copied from objreturndbmlFPSDetail into the child
 * controls. The sub-forms for the active business process are loaded next. Finally the code
 * unlocks the panels whose workflow elements are linked to the process and picks a button action
 * set. That set depends on who holds the first workflow activity row and what its status is.
 */
using System;
using System.Data.Services.Client;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Common;
using Common.CustomControls;
using Common.SmartePDSService;
using Microsoft.Practices.Prism.Regions;
using GalaSoft.MvvmLight;
using System.ComponentModel;
using FPSModule.ChildWindow;


namespace FPSModule.ViewModels
{
    public partial class FPSSuspensionViewModel : VMbase, IConfirmNavigationRequest, INavigationAware
    {
        #region Methods
        /// <summary>
        /// Expects objreturndbmlFPSDetail and objdbmlBPWFElementLinkView to be filled before it is
        /// called. The first row of the workflow activity view drives the workflow control, the
        /// edit grants and the button set.
        /// </summary>
        void SetSearchedDocument()
        {
            try
            {
                // Clearing first stops values from a previously shown document from lingering in
                // fields that the new document leaves empty.
                ClearAll();
                // The flag is cleared straight after the load, so later searches skip the
                // prerequisite load unless the flag is set true again.
                if (IsLoadPreData)
                {
                    LoadPreRequiredData();
                    IsLoadPreData = false;
                }

                TabControlMainIndex = 0;

                // Everything starts locked, and the workflow checks below unlock only what is
                // granted. Any enabling placed before this call would be undone. The
                // acknowledgement print button is switched back on so it stays available whatever
                // the workflow state.
                DisableControls();
                IsEnablebtnPrintACK = true;

                // Transfer and revoke controls start disabled. They are turned on only by the
                // element checks further down.
                EnableDisableControlTransferRationCard(false);
                IsEnablebtnGetRationCardReAllocated = false;
                IsEnableGridRationCardRevoke = false;
                IsEnablebtnReAllocated = false;

                objucApplicantAddress.blnIsSearchedAddress = true;
                objucFPSAddress.blnIsSearchedAddress = true;               
                
                objucFPSInspection.IsEditHaeder = true;

                // This primary key is the document id passed to the workflow, attachment,
                // inspection, license and sub-form loads below.
                intPKFPSHeaderId = objreturndbmlFPSDetail.objPKTable.PKTableId;

                IsEnabledCopyAddressess = false;

                objucFPSRevoke.EnableControl = false;

                // The header can be missing, so later uses of rowFPSHeader in this block are
                // guarded by the null check.
                rowFPSHeader = objreturndbmlFPSDetail.objdbmlHeader.FirstOrDefault();

                FOSNoandNameDetail();

                if (rowFPSHeader != null)
                {
                    // TehsilId is nullable, so the tehsil lookup runs only when a value is
                    // present.
                    if (rowFPSHeader.TehsilId != null)
                        FPSGetByTehsilId(Convert.ToInt32(rowFPSHeader.TehsilId));
                }

                rowFPSLicense = objreturndbmlFPSDetail.objdbmlLicenseDetail.FirstOrDefault();
                // Each address control gets the row whose type id matches its role. FirstOrDefault
                // leaves the control with null when the document has no address of that type.
                objucApplicantAddress.objdbmlAddressRow = objreturndbmlFPSDetail.objdbmlAddress.Where(itm => itm.AddressTypePropId == CommonHardCodeFunctions.GetPresentAddressTypeId()).FirstOrDefault();
                objucFPSAddress.objdbmlAddressRow = objreturndbmlFPSDetail.objdbmlAddress.Where(itm => itm.AddressTypePropId == CommonHardCodeFunctions.GetFPSAddressTypeId()).FirstOrDefault();
                objdbmlWorkFlowActivityView = objreturndbmlFPSDetail.objdbmlWorkFlowActivityView;

                // The workflow id, status and assigned user all come from the first activity row
                // for this document.
                objucWorkFlow.SetWorkFlowByBPIdDocIdWorkFlowIdDocStatusIdUserId(intBusinessProcessId, intPKFPSHeaderId,
                    objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId, objdbmlWorkFlowActivityView.FirstOrDefault().StatusPropertyId,
                    objdbmlWorkFlowActivityView.FirstOrDefault().UserId);

                // DocId is set before the fetch so the attachment control is tied to the same
                // document it lists.
                objucAttachment.DocId = intPKFPSHeaderId;
                objucAttachment.GetDocumentsByBPIdDocId(intBusinessProcessId, intPKFPSHeaderId);

                objdbmlWorkFlowActivityView = objreturndbmlFPSDetail.objdbmlWorkFlowActivityView;

                objucTrack.DSQueryTrack = null;

                // Only the Suspension, Revoke and Cancellation process ids load sub-form data. Any
                // other id leaves those controls as ClearAll left them.
                switch (intBusinessProcessId)
                {
                    case (int)FPSBusinessProcess.Suspension:
                        objucFPSSuspension.rowFPSSuspension = objreturndbmlFPSDetail.objdbmlFPSSuspension.FirstOrDefault();

                        objucFPSSuspension.LoadDocuments(intPKFPSHeaderId, intBusinessProcessId);
                        break;

                    // The revoke and suspension controls share the same suspension row. The
                    // suspension control's documents are then loaded for the header's LinkId under
                    // the Suspension process id, not for this document's own id.
                    case (int)FPSBusinessProcess.Revoke:
                        objucFPSSuspension.rowFPSSuspension = objreturndbmlFPSDetail.objdbmlFPSSuspension.FirstOrDefault();
                        objucFPSRevoke.rowFPSSuspension = objreturndbmlFPSDetail.objdbmlFPSSuspension.FirstOrDefault();
                        objucFPSRevoke.LoadData(intPKFPSHeaderId, intBusinessProcessId);

                        objucFPSSuspension.LoadDocuments(rowFPSHeader.LinkId.Value , (int)FPSBusinessProcess.Suspension);

                        break;
                    // The suspension control loads documents twice here. First it loads them for
                    // this document under the current process, and then for LinkId under the
                    // Suspension process.
                    case (int)FPSBusinessProcess.Cancellation:
                        objucFPSSuspension.rowFPSSuspension = objreturndbmlFPSDetail.objdbmlFPSSuspension.FirstOrDefault();
                        objucFPSSuspension.LoadDocuments(intPKFPSHeaderId, intBusinessProcessId);

                        objucFPSCancellation.rowFPSSuspension = objreturndbmlFPSDetail.objdbmlFPSSuspension.FirstOrDefault();
                        objucFPSCancellation.LoadData(intPKFPSHeaderId, intBusinessProcessId);

                        objucFPSSuspension.LoadDocuments(rowFPSHeader.LinkId.Value, (int)FPSBusinessProcess.Suspension);

                        break;


                }

                //Sets FPSInspection
                objucFPSInspection.LoadInspectionData(intPKFPSHeaderId, intBusinessProcessId);
                // Inspection and license data load for every process, outside the switch.
                objucFPSLicense.LoadLicenseData(intPKFPSHeaderId, intBusinessProcessId);

                // Edit rights are granted only when the current user is the assigned user on the
                // first activity row and that activity has the open status.
                if (objdbmlWorkFlowActivityView.FirstOrDefault().UserId == SecurityInfoClient.UserId)
                {
                    if (objdbmlWorkFlowActivityView.FirstOrDefault().StatusPropertyId == CommonHardCodeFunctions.GetOpenStatus())
                    {
                        #region WorkFlow Attachment
                        // Each region below follows the same pattern. It asks whether the
                        // process's element link list contains the element id for that panel, and
                        // a match of one or more rows unlocks the panel.
                        if (objdbmlBPWFElementLinkView.Where(itm => itm.ElementId == CommonHardCodeFunctions.GetFPSAttachmentElementId(intBusinessProcessId)).ToList().Count > 0)
                        {
                            objucAttachment.EnabledControl = true;

                        }
                        #endregion
                        #region WorkFlow Form FPS Allotment TransferRationCard
                        if (objdbmlBPWFElementLinkView.Where(itm => itm.ElementId == (CommonHardCodeFunctions.GetTransferRationCardElementId(intBusinessProcessId))).ToList().Count > 0)
                        {
                            EnableDisableControlTransferRationCard(true);
                        }
                        #endregion

                        #region WorkFlow Form FPS Allotment RevokeRationCard
                        if (objdbmlBPWFElementLinkView.Where(itm => itm.ElementId == (CommonHardCodeFunctions.GetRevokeRationCardElementId(intBusinessProcessId))).ToList().Count > 0)
                        {
                            // The revoke grid and the fetch button are enabled only while no
                            // revoke transfer list has been loaded. Re-allocation stays off until
                            // that list exists.
                            if (listFPSRCTransferViewRevoke == null || listFPSRCTransferViewRevoke.Count == 0)
                            {
                                IsEnablebtnGetRationCardReAllocated = true;
                                IsEnableGridRationCardRevoke = true;
                                IsEnablebtnReAllocated = false;
                            }
                        }
                        #endregion

                        #region WorkFlow Form FPS Allotment Point of view Info
                        // A linked inspection element also re-enables the transfer ration card
                        // controls, the same as a linked transfer element does.
                        if (objdbmlBPWFElementLinkView.Where(itm => itm.ElementId == CommonHardCodeFunctions.GetFPSInspectionElementId(intBusinessProcessId)).ToList().Count > 0)
                        {
                            objucFPSInspection.IsEnabledEdit = true;
                            EnableDisableControlTransferRationCard(true);
                        }
                        #endregion

                        #region WorkFlow Form FPS Allotment Bank Detail
                        // Bank and license elements both unlock the license control. The
                        // IsBankDetail and IsLicenseDetail flags choose which section within it
                        // becomes editable, and both can end up set.
                        if (objdbmlBPWFElementLinkView.Where(itm => itm.ElementId == CommonHardCodeFunctions.GetFPSBankDetailElementId(intBusinessProcessId)).ToList().Count > 0)
                        {
                            objucFPSLicense.IsEnabledEdit = true;
                            objucFPSLicense.IsBankDetail = true;
                          
                        }
                        #endregion

                        #region WorkFlow Form FPS Allotment License Detail
                        if (objdbmlBPWFElementLinkView.Where(itm => itm.ElementId == CommonHardCodeFunctions.GetFPSLicenseDetailElementId(intBusinessProcessId)).ToList().Count > 0)
                        {
                            objucFPSLicense.IsEnabledEdit = true;
                            objucFPSLicense.IsLicenseDetail = true;
                        }
                        #endregion


                        #region WorkFlow Form UCFPSSuspension
                        if (objdbmlBPWFElementLinkView.Where(itm => itm.ElementId == CommonHardCodeFunctions.GetFPSSuspensionElementId(intBusinessProcessId)).ToList().Count > 0)
                        {
                            objucFPSSuspension.IsEnabledEdit = true;
                        }
                        #endregion

                        #region WorkFlow Form UCFPSRevoke
                        if (objdbmlBPWFElementLinkView.Where(itm => itm.ElementId == CommonHardCodeFunctions.GetFPSRevokeElementId(intBusinessProcessId)).ToList().Count > 0)
                        {
                            objucFPSRevoke.IsEnabledEdit = true;
                        }
                        #endregion

                        #region WorkFlow Form UCFPSCancel
                        if (objdbmlBPWFElementLinkView.Where(itm => itm.ElementId == CommonHardCodeFunctions.GetFPSCancellationElementId(intBusinessProcessId)).ToList().Count > 0)
                        {
                            objucFPSCancellation.IsEnabledEdit = true;
                        }
                        #endregion
                        // This action set is chosen when the current user owns an open activity,
                        // after all panel grants have been applied.
                        objucButtonControl.EnableDisableActions("Acceptsearch");

                    }
                    else if (objdbmlWorkFlowActivityView.FirstOrDefault().StatusPropertyId == CommonHardCodeFunctions.GetHoldStatus())
                    {
                        // An owner with hold status gets the hold set. An owner with any status
                        // other than open or hold falls through to the submit set.
                        objucButtonControl.EnableDisableActions("holdchangestatus");
                    }
                    else
                        objucButtonControl.EnableDisableActions("submitsearch");

                }
                else if (objdbmlWorkFlowActivityView.FirstOrDefault().UserId == 0)
                {
                    // A user id of zero on the first activity row selects the pending set. Any
                    // other user who is not the current user gets the Othersearch set.
                    objucButtonControl.EnableDisableActions("Pendingsearch");
                }
                else
                    objucButtonControl.EnableDisableActions("Othersearch");

            }
            catch (Exception)
            {
                throw;
            }

        }



        #endregion

    }

}
