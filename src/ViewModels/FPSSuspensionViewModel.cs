/*
 * Handles the toolbar and form commands of a screen that files suspension, revoke or cancellation
 * records for a shop, with intBusinessProcessId choosing which of three child controls is used.
 * The IsAddHeader and IsEditHeader flags hold the screen's mode. Edit sets the edit flag, save
 * branches on the two flags, and cancel resets them and either clears the form or reloads the
 * header. Saving a new record goes to the service asynchronously with a completion callback, while
 * saving an edit waits for the service's reply and handles its status on the spot. Accept and
 * release move the first loaded workflow activity between pending, open and released states. Each
 * handler catches its own exceptions and reports them in a message box instead of rethrowing.
 */
using System;
using System.Linq;
using System.Collections.ObjectModel;
using System.Windows;
using Common;
using Common.CustomControls;
using Common.ServiceAgent.FPSWCFAgent;
using Common.SmartePDSService;
using DevExpress.Xpf.Grid;
using FPSModule.ChildWindow;
using GalaSoft.MvvmLight.Command;
using MenuModule;
using Common.ServiceAgent.CommonWCFAgent;
namespace FPSModule.ViewModels
{
    public partial class FPSSuspensionViewModel : VMbase, Microsoft.Practices.Prism.Regions.IConfirmNavigationRequest, Microsoft.Practices.Prism.Regions.INavigationAware
    {
        #region Commands

        #region ucPresentAddress Commands

        /// <summary>
        /// Runs when the copy-address check box changes; obj is expected to be the RoutedEventArgs
        /// of a DevExpress CheckEdit, and a null argument does nothing. Ticking fills the shop
        /// address row from the applicant address row, while the shop row keeps its own AddressId
        /// and AddressTypePropId, so the two rows stay separate records of different address types.
        /// </summary>
        private void oncmdCheckedPresentToPermanent(object obj)
        {
            try
            {
                if (obj != null)
                {
                    // Both values are read before the copy and written back after it, so the shop
                    // row keeps its own id and type whatever the copy puts into those fields.
                    int intAddressId, intAddressTypePropId;

                    // IsChecked is a nullable bool, and .Value reads it directly.
                    if (((DevExpress.Xpf.Editors.CheckEdit)((RoutedEventArgs)(obj)).OriginalSource).IsChecked.Value)
                    {
                        intAddressId = objucFPSAddress.objdbmlAddressRow.AddressId;
                        intAddressTypePropId = objucFPSAddress.objdbmlAddressRow.AddressTypePropId;

                        GeneralColl<dbmlAddress>.CopyObject(objucApplicantAddress.objdbmlAddressRow, objucFPSAddress.objdbmlAddressRow);

                        objucFPSAddress.objdbmlAddressRow.AddressId = intAddressId;
                        objucFPSAddress.objdbmlAddressRow.AddressTypePropId = intAddressTypePropId;
                    }
                    else
                    {
                        // Unchecking does not restore the earlier shop address. It replaces the
                        // row with a new empty dbmlAddress, so anything typed before the copy is
                        // lost; the row keeps its identity, type and document.
                        dbmlAddress rowFPSAddress = objucFPSAddress.objdbmlAddressRow;
                        objucFPSAddress.objdbmlAddressRow = new dbmlAddress() { AddressId = rowFPSAddress.AddressId, AddressTypePropId = rowFPSAddress.AddressTypePropId, BPId = rowFPSAddress.BPId, DocId = rowFPSAddress.DocId };
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are not rethrown. The message box names the assembly, class and method,
                // taken by reflection at run time, together with the exception text.
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name,
                  System.Reflection.MethodInfo.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        #endregion ucPresentAddress Commands

        #region ucFPSSuspension Commands

        /// <summary>
        /// Returns true when the add-rights list holds a link for any one of the three element ids
        /// from the suspension, revoke or cancellation helpers, each computed for the current
        /// business process. It returns false when the list is null or nothing matches. Each check
        /// is independent, so a later match never resets an earlier one. For example, on a
        /// suspension screen whose list holds only the id from GetFPSRevokeElementId, the first
        /// check fails, the second sets true, and the result is true.
        /// </summary>
        private bool IsRightsForAdd()
        {
            bool blnVal = false;
            if (objdbmlBPWFElementLinkViewForAdd != null && objdbmlBPWFElementLinkViewForAdd.Where(itm => itm.ElementId == CommonHardCodeFunctions.GetFPSSuspensionElementId(this.intBusinessProcessId)).ToList().Count > 0)
            {
                blnVal = true;
            }

            if (objdbmlBPWFElementLinkViewForAdd != null && objdbmlBPWFElementLinkViewForAdd.Where(itm => itm.ElementId == CommonHardCodeFunctions.GetFPSRevokeElementId(this.intBusinessProcessId)).ToList().Count > 0)
            {
                blnVal = true;
            }

            if (objdbmlBPWFElementLinkViewForAdd != null && objdbmlBPWFElementLinkViewForAdd.Where(itm => itm.ElementId == CommonHardCodeFunctions.GetFPSCancellationElementId(this.intBusinessProcessId)).ToList().Count > 0)
            {
                blnVal = true;
            }
            return blnVal;
        }

        private void oncmdAdd(object obj)
        {
            try
            {
                // Because && binds tighter than ||, the condition means that the process is
                // suspension, revoke or cancellation and IsRightsForAdd holds. Any other process
                // id, or missing rights, makes the click do nothing, with no message shown.
                if (this.intBusinessProcessId == (int)FPSBusinessProcess.Suspension && IsRightsForAdd() || this.intBusinessProcessId == (int)FPSBusinessProcess.Revoke && IsRightsForAdd() || this.intBusinessProcessId == (int)FPSBusinessProcess.Cancellation && IsRightsForAdd())
                {
                    // The acknowledgement print button stays off while a new record is being
                    // entered.
                    ShowActiveFPSWindow(true);
                    IsEnablebtnPrintACK = false;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name,
                    System.Reflection.MethodInfo.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Unlike add, this checks objdbmlBPWFElementLinkView rather than the add-rights list. It
        /// also needs the element id that belongs to the current process, so holding only the
        /// revoke element does not allow editing a suspension. The list must not be null, since
        /// Where on null throws and the click ends in the catch block.
        /// </summary>
        private void oncmdEdit(object obj)
        {
            try
            {
                if (this.intBusinessProcessId == (int)FPSBusinessProcess.Suspension && this.objdbmlBPWFElementLinkView.Where(itm => itm.ElementId == CommonHardCodeFunctions.GetFPSSuspensionElementId(this.intBusinessProcessId)).ToList().Count > 0 ||
                        this.intBusinessProcessId == (int)FPSBusinessProcess.Revoke && this.objdbmlBPWFElementLinkView.Where(itm => itm.ElementId == CommonHardCodeFunctions.GetFPSRevokeElementId(this.intBusinessProcessId)).ToList().Count > 0 ||
                            this.intBusinessProcessId == (int)FPSBusinessProcess.Cancellation && this.objdbmlBPWFElementLinkView.Where(itm => itm.ElementId == CommonHardCodeFunctions.GetFPSCancellationElementId(this.intBusinessProcessId)).ToList().Count > 0)
                {
                    var rowWF = this.objdbmlWorkFlow.Where(itm => itm.WorkFlowId == this.objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId).FirstOrDefault();

                    // For suspension and revoke, editing is refused while the inspection control
                    // is in its own edit mode, and the screen is left unchanged. Cancellation
                    // skips this check and does not touch the inspection control.
                    if (this.intBusinessProcessId == (int)FPSBusinessProcess.Suspension || this.intBusinessProcessId == (int)FPSBusinessProcess.Revoke)
                    {
                        blnucEdit = objucFPSInspection.IsEdit;

                        if (blnucEdit)
                        {
                            commonStatic.MessageBoxInformation("Inspection details is in edit mode.");
                            return;
                        }
                        objucFPSInspection.IsEditHaeder = false;
                    }

                    // Moves the screen into edit mode. IsEditHeader is what oncmdSave later uses
                    // to take its edit branch. The general form controls and the ration-card
                    // transfer controls are disabled, while address copying, both address controls
                    // and the child control for the current process are enabled.
                    objucButtonControl.EnableDisableActions("edit");
                    IsAddHeader = false;
                    IsEditHeader = true;

                    IsEnabledCopyAddressess = true;
                    IsEnablebtnPrintACK = false;
                    EnableControl = false;
                    EnableDisableControlTransferRationCard(false);

                    // For a process id outside the three cases, none of the child controls is
                    // enabled, though the address controls below still are.
                    switch (this.intBusinessProcessId)
                    {
                        case (int)FPSBusinessProcess.Suspension:
                            objucFPSSuspension.EnableControl = true;
                            break;

                        case (int)FPSBusinessProcess.Revoke:
                            objucFPSRevoke.EnableControl = true;
                            break;

                        case (int)FPSBusinessProcess.Cancellation:
                            objucFPSCancellation.EnableControl = true;
                            break;

                        default:
                            break;
                    }
                    objucApplicantAddress.EnabledControl = true;
                    objucFPSAddress.EnabledControl = true;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name,
                    System.Reflection.MethodInfo.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Deletes only after confirmation, by sending rowFPSHeader.HeaderId to the service. The
        /// call returns at once, and FPSHeaderDeleteCompleted receives the result; the screen is
        /// not changed here.
        /// </summary>
        private void oncmdDelete(object obj)
        {
            try
            {
                if (commonStatic.MessageBoxConfirmation("Do you want to Delete.") == MessageBoxResult.Yes)
                {
                    FPSAgent.FPSHeaderDelete(rowFPSHeader.HeaderId, FPSHeaderDeleteCompleted);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name,
                  System.Reflection.MethodInfo.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Save runs CheckValidate first, then asks for confirmation. The mode flags then choose
        /// the payload. Add sends a new header, two addresses and one suspension row asynchronously
        /// to FPSHeaderInsert. Edit sends one workflow activity and one suspension row to
        /// FPSSuspensionEdit and waits for its status. If neither flag is set, nothing is sent.
        /// </summary>
        private void oncmdSave(object obj)
        {
            try
            {
                if (CheckValidate())
                {
                    if (commonStatic.MessageBoxConfirmation("Do You Want to Save") == MessageBoxResult.Yes)
                    {
                        // This local collection has the same name as the field and hides it inside
                        // this method, which is why the field is reached through this. Only the
                        // edit branch uses the local one, as the target of the copy.
                        ObservableCollection<dbmlWorkFlowActivityView> objdbmlWorkFlowActivityView = new ObservableCollection<dbmlWorkFlowActivityView>();

                        if (IsAddHeader)
                        {
                            returndbmlFPSDetail objreturndbmlFPSDetail = new returndbmlFPSDetail();
                            ObservableCollection<dbmlFPSHeader> objdbmlFPSHeader = new ObservableCollection<dbmlFPSHeader>();
                            ObservableCollection<dbmlAddress> objdbmlAddress = new ObservableCollection<dbmlAddress>();
                            ObservableCollection<dbmlFPSSuspension> objdbmlFPSSuspension = new ObservableCollection<dbmlFPSSuspension>();

                            SetValueDocument(CommonHardCodeFunctions.GetOpenStatus());

                            objdbmlFPSHeader.Add(rowFPSHeader);
                            // The address payload carries two rows in a fixed order: the applicant
                            // address first and the shop address second.
                            objdbmlAddress.Add(objucApplicantAddress.objdbmlAddressRow);
                            objdbmlAddress.Add(objucFPSAddress.objdbmlAddressRow);

                            // One suspension row is taken from the child control that matches the
                            // process. For any other process id, the suspension collection is sent
                            // empty.
                            switch (this.intBusinessProcessId)
                            {
                                case (int)FPSBusinessProcess.Suspension:
                                    objdbmlFPSSuspension.Add(objucFPSSuspension.rowFPSSuspension);
                                    break;

                                case (int)FPSBusinessProcess.Revoke:
                                    objdbmlFPSSuspension.Add(objucFPSRevoke.rowFPSSuspension);
                                    break;

                                case (int)FPSBusinessProcess.Cancellation:
                                    objdbmlFPSSuspension.Add(objucFPSCancellation.rowFPSSuspension);
                                    break;

                                default:
                                    break;
                            }

                            objreturndbmlFPSDetail.objdbmlHeader = objdbmlFPSHeader;
                            objreturndbmlFPSDetail.objdbmlAddress = objdbmlAddress;
                            objreturndbmlFPSDetail.objdbmlFPSSuspension = objdbmlFPSSuspension;

                            // The call returns at once, and FPSHeaderInsertCompleted handles the
                            // service's answer, so nothing after this line sees the outcome.
                            FPSAgent.FPSHeaderInsert(objreturndbmlFPSDetail, FPSHeaderInsertCompleted);
                        }
                        else if (IsEditHeader)
                        {
                            // Fills the local collection from the loaded activity rows. The edit
                            // below then works only on the first row of that copy.
                            GeneralColl<dbmlWorkFlowActivityView>.CopyCollection(this.objdbmlWorkFlowActivityView, objdbmlWorkFlowActivityView);
                            // This changes the first row of a copy of the loaded activity
                            // collection, so a refused edit leaves the loaded one as it was. Ids
                            // are set to 0 and the office, user and edit activity are stamped on it
                            // before it is sent.
                            objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowActivityId = 0;
                            objdbmlWorkFlowActivityView.FirstOrDefault().AuditId = 0;
                            objdbmlWorkFlowActivityView.FirstOrDefault().OfficeId = SecurityInfoClient.OfficeId;
                            objdbmlWorkFlowActivityView.FirstOrDefault().ActivityPropId = CommonHardCodeFunctions.GetEditActivityId();
                            objdbmlWorkFlowActivityView.FirstOrDefault().Active = true;
                            objdbmlWorkFlowActivityView.FirstOrDefault().UserId = SecurityInfoClient.UserId;

                            // The edit payload holds only the stamped activity row and the
                            // suspension row of the current process. The header and the two
                            // addresses are not sent on this path.
                            returndbmlFPSSuspension objreturndbmlFPSSuspension = new returndbmlFPSSuspension();
                            objreturndbmlFPSSuspension.objdbmlWorkFlowActivityView = new ObservableCollection<dbmlWorkFlowActivityView>();
                            objreturndbmlFPSSuspension.objdbmlWorkFlowActivityView.Add(objdbmlWorkFlowActivityView.FirstOrDefault());
                            objreturndbmlFPSSuspension.objdbmlFPSSuspension = new ObservableCollection<dbmlFPSSuspension>();

                            switch (this.intBusinessProcessId)
                            {
                                case (int)FPSBusinessProcess.Suspension:
                                    objreturndbmlFPSSuspension.objdbmlFPSSuspension.Add(objucFPSSuspension.rowFPSSuspension);
                                    break;

                                case (int)FPSBusinessProcess.Revoke:
                                    objreturndbmlFPSSuspension.objdbmlFPSSuspension.Add(objucFPSRevoke.rowFPSSuspension);
                                    break;

                                case (int)FPSBusinessProcess.Cancellation:
                                    objreturndbmlFPSSuspension.objdbmlFPSSuspension.Add(objucFPSCancellation.rowFPSSuspension);
                                    break;

                                default:
                                    break;
                            }

                            // Unlike insert, this call waits for the service's reply and checks
                            // the returned status here.
                            returndbmlFPSSuspension objreturndbmlFPSSuspensionEdit = FPSAgent.FPSSuspensionEdit(objreturndbmlFPSSuspension);

                            // On OK, the sent suspension rows and the activity rows returned by
                            // the service are kept on objreturndbmlFPSDetail. The button bar then
                            // switches to its saved state, and SetSavedDocument runs before the
                            // success message. On any other status, the service's status text is
                            // shown and the screen stays in edit mode.
                            if (objreturndbmlFPSSuspensionEdit.objdbmlStatus.StatusId == (int)CommonEnumAndInts.StatusIds.OK)
                            {
                                objreturndbmlFPSDetail.objdbmlFPSSuspension = objreturndbmlFPSSuspension.objdbmlFPSSuspension;
                                objreturndbmlFPSDetail.objdbmlWorkFlowActivityView = objreturndbmlFPSSuspensionEdit.objdbmlWorkFlowActivityView;
                                objucButtonControl.EnableDisableActions("save");

                                SetSavedDocument();
                                commonStatic.MessageBoxInformation("Data Saved Successfully!");
                            }
                            else
                            {
                                commonStatic.MessageBoxError(objreturndbmlFPSSuspensionEdit.objdbmlStatus.Status);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name,
                  System.Reflection.MethodInfo.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Cancel depends on the mode. The add check runs first and sets IsEditHeader to false, so
        /// at most one of the two blocks runs. Cancelling an add clears the form and disables every
        /// control. Cancelling an edit disables the controls, turns acknowledgement printing back
        /// on and reloads the header.
        /// </summary>
        private void oncmdCancel(object obj)
        {
            try
            {
                // Printing is switched off for both modes; only the edit block turns it back on.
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

                    objucFPSSuspension.EnableControl = false;
                    objucFPSRevoke.EnableControl = false;
                    objucFPSCancellation.EnableControl = false;

                    objucFPSInspection.IsEditHaeder = false;

                    EnableDisableControlTransferRationCard(false);
                    FPSGetByTehsilId(0);
                }
                if (IsEditHeader)
                {
                    objucButtonControl.EnableDisableActions("editcancel");

                    IsEnablebtnPrintACK = true;
                    IsAddHeader = false;
                    IsEditHeader = false;
                    IsAddHeader = false;
                    IsEditHeader = false;

                    EnableControl = false;
                    IsEnabledCopyAddressess = false;

                    objucApplicantAddress.EnabledControl = false;
                    objucFPSAddress.EnabledControl = false;

                    objucFPSSuspension.EnableControl = false;
                    objucFPSRevoke.EnableControl = false;
                    objucFPSCancellation.EnableControl = false;

                    EnableDisableControlTransferRationCard(false);

                    // Both address controls are marked as holding a searched address before the
                    // header is fetched again.
                    objucApplicantAddress.blnIsSearchedAddress = true;
                    objucFPSAddress.blnIsSearchedAddress = true;

                    objucFPSInspection.IsEditHaeder = true;

                    // Fetches the header again by rowFPSHeaderGlobal.HeaderId. The call returns at
                    // once, and FPSHeaderGetByHeaderIdCompleted receives the result.
                    FPSAgent.FPSHeaderGetByHeaderId(rowFPSHeaderGlobal.HeaderId, FPSHeaderGetByHeaderIdCompleted);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name,
                  System.Reflection.MethodInfo.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Opens the search window; everything else about the search happens outside this handler.
        /// </summary>
        private void oncmdSearch(object obj)
        {
            try
            {
                ShowSearchWindow(true);
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name,
                  System.Reflection.MethodInfo.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Works on the first loaded activity row. It makes two copies, so the loaded row is not
        /// changed by the stamping. Accept applies when the row is pending or revert-pending and
        /// has UserId 0, meaning nobody holds it. Release applies when the row is open and held by
        /// the current user. In any other state, the click does nothing.
        /// </summary>
        private void oncmdAccept(object obj)
        {
            try
            {
                ObservableCollection<dbmlWorkFlowActivityView> objdbmlWorkFlowActivityView = new ObservableCollection<dbmlWorkFlowActivityView>();

                Common.SmartePDSService.dbmlWorkFlowActivityView objdbmlWorkFlowActivityViewForRel = new dbmlWorkFlowActivityView();
                Common.SmartePDSService.dbmlWorkFlowActivityView objdbmlWorkFlowActivityViewForPen = new dbmlWorkFlowActivityView();

                // Both copies start from the same first activity row. Only release uses the second
                // copy.
                GeneralColl<dbmlWorkFlowActivityView>.CopyObject(this.objdbmlWorkFlowActivityView.FirstOrDefault(), objdbmlWorkFlowActivityViewForRel);
                GeneralColl<dbmlWorkFlowActivityView>.CopyObject(this.objdbmlWorkFlowActivityView.FirstOrDefault(), objdbmlWorkFlowActivityViewForPen);

                if ((this.objdbmlWorkFlowActivityView.FirstOrDefault().StatusPropertyId == CommonHardCodeFunctions.GetPendingStatus() ||
                    this.objdbmlWorkFlowActivityView.FirstOrDefault().StatusPropertyId == CommonHardCodeFunctions.GetRevertPendingStatus()) && this.objdbmlWorkFlowActivityView.FirstOrDefault().UserId == 0)
                {
                    if (commonStatic.MessageBoxConfirmation("Do You Want to Accept?") == MessageBoxResult.Yes)
                    {
                        // Records which of the two operations was sent, before the service call
                        // starts.
                        strSubmitOperation = "accept";

                        // For accept, the copy keeps its WorkFlowActivityId and AuditId, unlike
                        // release. It is stamped open, active and owned by the current user, and
                        // goes to WorkFlowActivityEdit rather than to an insert.
                        objdbmlWorkFlowActivityViewForRel.OfficeId = SecurityInfoClient.OfficeId;
                        objdbmlWorkFlowActivityViewForRel.ActivityPropId = CommonHardCodeFunctions.GetAcceptActivityId();
                        objdbmlWorkFlowActivityViewForRel.StatusPropertyId = CommonHardCodeFunctions.GetOpenStatus();
                        objdbmlWorkFlowActivityViewForRel.Active = true;
                        objdbmlWorkFlowActivityViewForRel.UserId = SecurityInfoClient.UserId;

                        objdbmlWorkFlowActivityView.Add(objdbmlWorkFlowActivityViewForRel);

                        AgentCommon.WorkFlowActivityEdit(objdbmlWorkFlowActivityView, WorkFlowActivityEditCompleted);
                    }
                }
                else if (this.objdbmlWorkFlowActivityView.FirstOrDefault().StatusPropertyId == CommonHardCodeFunctions.GetOpenStatus() && this.objdbmlWorkFlowActivityView.FirstOrDefault().UserId == SecurityInfoClient.UserId)
                {
                    if (commonStatic.MessageBoxConfirmation("Do You Want to Release?") == MessageBoxResult.Yes)
                    {
                        strSubmitOperation = "release";

                        // Release builds two new rows, with WorkFlowActivityId and AuditId set to
                        // 0. The first is an inactive release row stamped with the current user.
                        objdbmlWorkFlowActivityViewForRel.WorkFlowActivityId = 0;
                        objdbmlWorkFlowActivityViewForRel.AuditId = 0;
                        objdbmlWorkFlowActivityViewForRel.OfficeId = SecurityInfoClient.OfficeId;
                        objdbmlWorkFlowActivityViewForRel.ActivityPropId = CommonHardCodeFunctions.GetReleaseActivityId();
                        objdbmlWorkFlowActivityViewForRel.StatusPropertyId = CommonHardCodeFunctions.GetReleaseStatus();
                        objdbmlWorkFlowActivityViewForRel.Active = false;
                        objdbmlWorkFlowActivityViewForRel.UserId = SecurityInfoClient.UserId;

                        // The second row is active and pending, with UserId 0. Pending with UserId
                        // 0 is the state the accept branch above checks for, so after a release
                        // any user can accept the record again.
                        objdbmlWorkFlowActivityViewForPen.WorkFlowActivityId = 0;
                        objdbmlWorkFlowActivityViewForPen.AuditId = 0;
                        objdbmlWorkFlowActivityViewForPen.OfficeId = SecurityInfoClient.OfficeId;
                        objdbmlWorkFlowActivityViewForPen.ActivityPropId = CommonHardCodeFunctions.GetPendingActivityId();
                        objdbmlWorkFlowActivityViewForPen.StatusPropertyId = CommonHardCodeFunctions.GetPendingStatus();
                        objdbmlWorkFlowActivityViewForPen.Active = true;
                        objdbmlWorkFlowActivityViewForPen.UserId = 0;

                        objdbmlWorkFlowActivityView.Add(objdbmlWorkFlowActivityViewForRel);
                        objdbmlWorkFlowActivityView.Add(objdbmlWorkFlowActivityViewForPen);

                        // The release row is sent before the pending row, in one insert call. The
                        // result is handled by WorkFlowActivityInsertCompleted.
                        AgentCommon.WorkFlowActivityInsert(objdbmlWorkFlowActivityView, WorkFlowActivityInsertCompleted);
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name,
                  System.Reflection.MethodInfo.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Loads the hold status list and clears HoldActionId and HoldRemark before showing the
        /// window. This way a value chosen on an earlier visit does not reappear.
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
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name,
                  System.Reflection.MethodInfo.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        #endregion ucFPSSuspension Commands

        #endregion Commands
    }
}
