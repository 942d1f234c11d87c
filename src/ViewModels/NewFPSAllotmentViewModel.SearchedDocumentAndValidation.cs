/*
 * Puts the FPS allotment screen into read mode for a document returned by a search, unlocks only
 * the sections the current workflow step allows, and checks required name and address fields
 * before saving. SetSearchedDocument works from objreturndbmlFPSDetail, which must already be
 * filled: it clears the screen, locks every child control, binds header, addresses, workflow,
 * attachments, license and inspection, then re-enables parts based on the first workflow activity
 * row. CheckValidate reads rowFPSHeader and the two address controls' rows, which
 * SetSearchedDocument sets. It collects every missing field into one message before returning.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using Microsoft.Practices.Prism.Regions;
using Common.CustomControls;
using Common;
using Common.SmartePDSService;
using System.Data.Services.Client;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.ComponentModel;
using Common.ServiceAgent;
using System.Windows;
using System.Windows.Threading;
using FPSModule.Views;
using Microsoft.Win32;
using Microsoft.Practices.Prism;

namespace FPSModule.ViewModels
{
    public partial class NewFPSAllotmentViewModel : VMbase, IConfirmNavigationRequest, INavigationAware
    {
        #region FN

        /// <summary>
        /// Expects at least one header row and one workflow activity row, since the first item of
        /// each is dereferenced directly. The order matters: controls are locked first and only
        /// unlocked after the workflow checks, so a record the user may not act on stays read-only.
        /// </summary>
        private void SetSearchedDocument()
        {
            try
            {

                //// Clear All Data

                this.ClearAll();

                //// Load Data
                if (IsLoadPreData)
                {
                    // Pre-required data loads only on the first search; clearing the flag makes
                    // later searches skip the reload.
                    LoadPreRequiredData();
                    IsLoadPreData = false;
                }

                // Returns to the first tab and leaves both add-header and edit-header modes.
                TabControlMainIndex = 0;
                IsAddHeader = false;
                IsEditHeader = false;

                //// Enable disable controls
                this.EnableControlProposedRationCard = false;
                this.EnableControl = false;
                this.IsEnabledCopyAddressess = false;
                this.objucApplicantAddress.EnabledControl = false;
                this.objucFPSAddress.EnabledControl = false;
                this.objucFPSLicense.IsEnabledBtnPrintLicense = false;
                // The owner photo is keyed by the first header row's FPSUniqueId, so .Value needs
                // that id to be non-null.
                objucFPSOwnerPhoto.LoadData(objreturndbmlFPSDetail.objdbmlHeader.FirstOrDefault().FPSUniqueId.Value);
                objucFPSOwnerPhoto.IsEditFPSOwnerPhoto = false;


                // Marks both address controls as showing a stored record, not one being entered.
                this.objucApplicantAddress.blnIsSearchedAddress = true;
                this.objucFPSAddress.blnIsSearchedAddress = true;

                this.objucFPSInspection.IsEditHaeder = true;

                //// Set Obervable Collection
                intPKFPSHeaderId = objreturndbmlFPSDetail.objPKTable.PKTableId;
                // rowFPSHeader is the row CheckValidate later reads for the owner and shop names.
                rowFPSHeader = objreturndbmlFPSDetail.objdbmlHeader.FirstOrDefault();


                IsEnablebtnPrintACK = true;

                // The applicant control takes the present-address row and the shop control the
                // FPS-address row; FirstOrDefault leaves either null when no row of that type
                // exists.
                objucApplicantAddress.objdbmlAddressRow = objreturndbmlFPSDetail.objdbmlAddress.Where(itm => itm.AddressTypePropId == CommonHardCodeFunctions.GetPresentAddressTypeId()).FirstOrDefault();
                objucFPSAddress.objdbmlAddressRow = objreturndbmlFPSDetail.objdbmlAddress.Where(itm => itm.AddressTypePropId == CommonHardCodeFunctions.GetFPSAddressTypeId()).FirstOrDefault();

                objucApplicantAddress.objdbmlAddressRow = objucApplicantAddress.objdbmlAddressRow;
                objucFPSAddress.objdbmlAddressRow = objucFPSAddress.objdbmlAddressRow;
                // The area list is requested asynchronously and handled in
                // AreaGetByTehsilIdCompleted; it runs only when a real shop address row was found,
                // before the empty-row substitution below.
                if (objucFPSAddress.objdbmlAddressRow != null)
                {
                    Agent.AreaGetByTehsilId(Convert.ToInt32(objucFPSAddress.objdbmlAddressRow.TehsilId), AreaGetByTehsilIdCompleted);
                }

                // A missing address is replaced with an empty dbmlAddress so the control and
                // CheckValidate have a row to read; such a row then fails every address check.
                if (objucApplicantAddress.objdbmlAddressRow == null)
                {
                    objucApplicantAddress.objdbmlAddressRow = new dbmlAddress();
                }

                if (objucFPSAddress.objdbmlAddressRow == null)
                {
                    objucFPSAddress.objdbmlAddressRow = new dbmlAddress();
                }

                // Set Doc Statuses

                objdbmlWorkFlowActivityView = objreturndbmlFPSDetail.objdbmlWorkFlowActivityView;
                // Proposed ration cards come straight from the search result, like the workflow
                // activity list above.
                objdbmlPraposedRationCardViewList = objreturndbmlFPSDetail.objdbmlPraposedRationCardView;

                //// set Work Flow Detail

                objucWorkFlow.SetWorkFlowByBPIdDocIdWorkFlowIdDocStatusIdUserId(intBusinessProcessId, intPKFPSHeaderId, objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId, objdbmlWorkFlowActivityView.FirstOrDefault().StatusPropertyId,
                    objdbmlWorkFlowActivityView.FirstOrDefault().UserId);

                //// Set Controls

                // load attechment data
                objucAttachment.DocId = intPKFPSHeaderId;
                // Attachments are fetched by business process id and header id, the same pair used
                // for license and inspection data.
                objucAttachment.GetDocumentsByBPIdDocId(intBusinessProcessId, intPKFPSHeaderId);

                // Load Track

                objdbmlWorkFlowActivityView = objreturndbmlFPSDetail.objdbmlWorkFlowActivityView;

                // Clears the track query so no track data from an earlier document remains.
                objucTrack.DSQueryTrack = null;

                // load license data


                this.objucFPSLicense.IsBankDetail = false;
                this.objucFPSLicense.IsLicenseDetail = false;
                this.objucFPSLicense.IsEnabledEdit = false;
                // License data is loaded after its bank, license and edit flags are reset to
                // false, so it starts locked.
                objucFPSLicense.LoadLicenseData(intPKFPSHeaderId, intBusinessProcessId);
                // Load Inspection Data
                this.objucFPSInspection.IsEnabledEdit = false;
                this.objucFPSInspection.LoadInspectionData(intPKFPSHeaderId, intBusinessProcessId);


                // Sections become editable only when the first activity's workflow appears in
                // objdbmlWorkFlow and that activity is assigned to the logged-in user. For
                // example, an activity with UserId 5 viewed by user 7 falls through to the
                // Pendingsearch or Othersearch branches.
                if (objdbmlWorkFlow.Where(itm => itm.WorkFlowId == objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId).FirstOrDefault() != null
                   && objdbmlWorkFlowActivityView.FirstOrDefault().UserId == SecurityInfoClient.UserId)
                {

                    //// Enable disable these buttons action

                    if (objdbmlWorkFlowActivityView.FirstOrDefault().StatusPropertyId == CommonHardCodeFunctions.GetOpenStatus())
                    {
                        // In the open status, each section is unlocked only if its element id
                        // appears among the objdbmlBPWFElementLinkView links for this business
                        // process; a count of zero leaves it locked.
                        if (objdbmlBPWFElementLinkView.Where(itm => itm.ElementId == CommonHardCodeFunctions.GetFPSAttachmentElementId(intBusinessProcessId)).ToList().Count > 0)
                        {
                            objucAttachment.EnabledControl = true;
                        }

                        if (objdbmlBPWFElementLinkView.Where(itm => itm.ElementId == CommonHardCodeFunctions.GetPropsedRationCardElementId(intBusinessProcessId)).ToList().Count > 0)
                        {
                            this.EnableControlProposedRationCard = true;
                        }

                        if (objdbmlBPWFElementLinkView.Where(itm => itm.ElementId == CommonHardCodeFunctions.GetFPSHeaderElementId(intBusinessProcessId)).ToList().Count > 0)
                        {
                            objucFPSOwnerPhoto.IsEditFPSOwnerPhoto = true;
                        }
                        if (objdbmlBPWFElementLinkView.Where(itm => itm.ElementId == CommonHardCodeFunctions.GetFPSInspectionElementId(intBusinessProcessId)).ToList().Count > 0)
                        {
                            objucFPSInspection.IsEnabledEdit = true;
                        }
                        // Bank details and license details share IsEnabledEdit; either link turns
                        // it on, and the matching flag selects which part can be edited.
                        if (objdbmlBPWFElementLinkView.Where(itm => itm.ElementId == CommonHardCodeFunctions.GetFPSBankDetailElementId(intBusinessProcessId)).ToList().Count > 0)
                        {
                            objucFPSLicense.IsEnabledEdit = true;
                            this.objucFPSLicense.IsBankDetail = true;
                        }
                        if (objdbmlBPWFElementLinkView.Where(itm => itm.ElementId == CommonHardCodeFunctions.GetFPSLicenseDetailElementId(intBusinessProcessId)).ToList().Count > 0)
                        {
                            this.objucFPSLicense.IsEnabledEdit = true;
                            objucFPSLicense.IsLicenseDetail = true;

                            // Printing needs a license row with number, issue date and validity
                            // date all present; if any is null the print button stays off.
                            if (objucFPSLicense.rowFPSLicense != null && objucFPSLicense.rowFPSLicense.LicenseNo != null
                                && objucFPSLicense.rowFPSLicense.IssueDate != null && objucFPSLicense.rowFPSLicense.ValidityDate != null)
                            {

                                objucFPSLicense.IsEnabledBtnPrintLicense = true;
                            }
                            else
                            {
                                objucFPSLicense.IsEnabledBtnPrintLicense = false;
                            }
                        }
                        // The string passed to EnableDisableActions selects the action-button set:
                        // Acceptsearch for open, holdchangestatus for hold, submitsearch for any
                        // other status owned by this user.
                        objucButtonControl.EnableDisableActions("Acceptsearch");

                    }
                    else if (objdbmlWorkFlowActivityView.FirstOrDefault().StatusPropertyId == CommonHardCodeFunctions.GetHoldStatus())
                    {
                        objucButtonControl.EnableDisableActions("holdchangestatus");
                    }
                    else
                    {
                        objucButtonControl.EnableDisableActions("submitsearch");
                    }
                }
                else if (objdbmlWorkFlowActivityView.FirstOrDefault().UserId == 0)
                {
                    objucButtonControl.EnableDisableActions("Pendingsearch");
                }
                else
                {
                    objucButtonControl.EnableDisableActions("Othersearch");
                }


                // Set License Controls acc to doc status
                if (objreturndbmlFPSDetail != null
                    && objreturndbmlFPSDetail.objdbmlHeader.FirstOrDefault().StatusPropertyId == CommonHardCodeFunctions.GetFinalWorkFlowTypeId())
                {
                    // When the header status equals the final workflow type id, the license
                    // control is enabled, only the last inspection button flag is set, and the
                    // view returns to the first tab.
                    objucFPSLicense.IsEnabled = true;
                    objucFPSLicense.EnableDisableInspectionButtonControl(false, false, false, true);
                    TabControlMainIndex = 0;
                }
            }
            catch (Exception)
            {

                // Rethrowing with a bare throw keeps the original stack trace for the caller.
                throw;
            }
        }

        /// <summary>
        /// Returns true only when every check passes. Failures are reported to the user in one
        /// information box rather than one box per field.
        /// </summary>
        private bool CheckValidate()
        {
            bool result = true;
            string strMessage = string.Empty;


            try
            {
                // For Applicant Address
                if (string.IsNullOrEmpty(rowFPSHeader.ShopOwnerNameHindi) || string.IsNullOrEmpty(rowFPSHeader.ShopOwnerName))
                {
                    // Each failed check appends its own line. For example, an empty shop name plus
                    // a district of 0 yields two lines, shown in one message.
                    strMessage += "Select Applicant's Name  \n";
                }
                if (string.IsNullOrEmpty(objucApplicantAddress.objdbmlAddressRow.Locality) || string.IsNullOrEmpty(objucApplicantAddress.objdbmlAddressRow.LocalityHindi))
                {
                    strMessage += "Select Applicant's Locality \n";
                }
                // Null and 0 both count as not selected, because a fresh dbmlAddress row may carry
                // either value.
                if (objucApplicantAddress.objdbmlAddressRow.DistrictId == null || objucApplicantAddress.objdbmlAddressRow.DistrictId == 0)
                {
                    strMessage += "Select Applicant's District \n";
                }
                if (objucApplicantAddress.objdbmlAddressRow.TehsilId == null || objucApplicantAddress.objdbmlAddressRow.TehsilId == 0)
                {
                    strMessage += "Select Applicant's Tehsil \n";
                }
                if (objucApplicantAddress.objdbmlAddressRow.VillageTownId == null || objucApplicantAddress.objdbmlAddressRow.VillageTownId == 0)
                {
                    strMessage += "Select  Applicant's Village / Town \n";
                }
                if (objucApplicantAddress.objdbmlAddressRow.StateId == null || objucApplicantAddress.objdbmlAddressRow.StateId == 0)
                {
                    strMessage += "Select  Applicant's State \n";

                }


                // For Shop Address

                if (string.IsNullOrEmpty(rowFPSHeader.ShopNameHindi) || string.IsNullOrEmpty(rowFPSHeader.ShopName))
                {
                    strMessage += "Select Shop's Name \n";
                }

                // The shop address checks mirror the applicant checks field for field, against the
                // FPS address control's row.
                if (string.IsNullOrEmpty(objucFPSAddress.objdbmlAddressRow.Locality) || string.IsNullOrEmpty(objucFPSAddress.objdbmlAddressRow.LocalityHindi))
                {
                    strMessage += "Select Shop's Locality \n";
                }
                if (objucFPSAddress.objdbmlAddressRow.DistrictId == null || objucFPSAddress.objdbmlAddressRow.DistrictId == 0)
                {
                    strMessage += "Select Shop's District \n";
                }
                if (objucFPSAddress.objdbmlAddressRow.TehsilId == null || objucFPSAddress.objdbmlAddressRow.TehsilId == 0)
                {
                    strMessage += "Select Shop's Tehsil \n";
                }
                if (objucFPSAddress.objdbmlAddressRow.VillageTownId == null || objucFPSAddress.objdbmlAddressRow.VillageTownId == 0)
                {
                    strMessage += "Select  Shop's Village / Town \n";
                }
                if (objucFPSAddress.objdbmlAddressRow.StateId == null || objucFPSAddress.objdbmlAddressRow.StateId == 0)
                {
                    strMessage += "Select  Shop's State \n";

                }

                // End
                if (strMessage != null && strMessage != "")
                {
                    // Any non-empty message fails validation; an empty one leaves result true.
                    result = false;
                    commonStatic.MessageBoxInformation(strMessage);
                }
            }
            catch (Exception ex)
            {
                // An exception, such as a null header or address row, is shown as its message and
                // treated as a failed validation instead of being passed to the caller.
                result = false;
                commonStatic.MessageBoxInformation(ex.Message);
            }

            return result;

        }



        #endregion
    }
}
