/*
 * Handles the toolbar commands of a welfare-institution licence screen: add, edit, delete, save,
 * search, cancel, accept/release, change status, submit and close. Most handlers branch on
 * intBusinessProcessId (1150, 1151 or 1159) and on the user's rights. The mode flags IsAddHeader
 * and IsEditHeader are set by add and edit, then read by save (to choose insert or edit) and by
 * cancel (to choose clear or restore). The current record objdbmlWelfareInstitutionsRow, the
 * backups objGLobal… and the current workflow row objdbmlWorkFlowActivityView are shared by these
 * handlers. Server calls go through FPSAgent and AgentCommon and finish in the named completion
 * callbacks, and each handler reports its own exceptions through ExceptionHandleClass.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Microsoft.Practices.Prism.Regions;
using Common;
using Common.ServiceAgent.MasterWCFAgent;
using System.Windows.Input;
using System.Windows;
using System.Reflection;
using Common.SmartePDSService;
using GalaSoft.MvvmLight.Messaging;
using System.Runtime.CompilerServices;
using System.ServiceModel;
using Common.ServiceAgent.FPSWCFAgent;
using Common.ServiceAgent.CommonWCFAgent;
using Common.CustomControls;
namespace FPSModule.ViewModels
{
    public partial class FPSWelfareInstitutionsLicenseViewModel : VMbase, IConfirmNavigationRequest, INavigationAware

    #region Variables, Objects, Constructior and Property

    {

        #region Commands

        /// <summary>
        /// Command property over the _cmdSubmitDoc backing field; the private setter means only
        /// this class can assign the command.
        /// </summary>
        public ICommand cmdSubmitDoc
        {
            get { return _cmdSubmitDoc; }
            private set { _cmdSubmitDoc = value; }
        }

        #endregion

        #endregion


        #region Comen Function Region

        #region INavigationAware Members

        /// <summary>
        /// Rebuilds the calendar when either month lookup changes; obj carries the name of that
        /// lookup. Only a string argument equal to "lkpFromMonthYear" or "lkpToMonthYear" has any
        /// effect, and both names call CreateCalander the same way. A null obj makes GetType throw,
        /// and the catch below shows the message.
        /// </summary>
        private void oncmdRefreshMonth(object obj)
        {
            try
            {
                Type type = obj.GetType();
                // Compares the runtime type's simple name, so only a System.String argument
                // reaches the name checks.
                if (type.Name == "String")
                {
                    if (obj.ToString() == "lkpFromMonthYear")
                    {
                        CreateCalander();

                    }
                    if (obj.ToString() == "lkpToMonthYear")
                    {
                        CreateCalander();

                    }
                }

            }
            catch (Exception err)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
                    MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, err.Message.ToString());
            }
        }
        /// <summary>
        /// Puts the form into add mode for a new record. IsAddHeader is set true and IsEditHeader
        /// false, which makes oncmdSave insert and makes oncmdCancel take its add branch.
        /// Attachments stay disabled while adding.
        /// </summary>
        private void AddSettings()
        {
            ClearAll();
            LoadPreRequiredData();
            objucButtonControl.EnableDisableActions("add");
            EnableControl = true;
            objucAttachment.EnabledControl = false;
            IsAddHeader = true;
            IsEditHeader = false;
            AllowGridEdit = true;

            // The present address starts with the signed-in user's state (id, Hindi and English
            // names). These values are set after ClearAll and LoadPreRequiredData have run.
            objucPresentAddress.objdbmlAddressRow.StateId = SecurityInfoClient.StateId;
            objucPresentAddress.objdbmlAddressRow.StateHindi = SecurityInfoClient.StateHindi;
            objucPresentAddress.objdbmlAddressRow.State = SecurityInfoClient.StateEnglish;
            objucPresentAddress.EnabledControl = true;
            
            // Sets up the workflow control for the current business process id.
            objucWorkFlow.SetWorkFlowByBPId(intBusinessProcessId);
            // MVVM Light delivers the string "txtCode" only to recipients registered for string
            // messages under this token.
            Messenger.Default.Send<string>("txtCode", "FPSWelfareInstitutionsLicenseViewModel");
            // The document date comes from Agent.GetServerDate rather than the local clock.
            objdbmlWelfareInstitutionsRow.DocumentDate = Agent.GetServerDate();

        }

        /// <summary>
        /// Only loads the data of the present-address control before a new record is prepared.
        /// </summary>
        private void LoadPreRequiredData()
        {
            objucPresentAddress.LoadData();
            
        }

        #endregion

        #region Button Event

        /// <summary>
        /// Each branch checks the process id first, so the &amp;&amp; short-circuit runs
        /// IsRightsForAdd at most once per call. For example, with id 1159 the first test fails
        /// without a rights check and the second opens the add-search popup. Only 1150 goes
        /// straight to AddSettings. The other two ids open ShowAddSearchWindow with a header
        /// instead. Any other id, or missing rights, does nothing.
        /// </summary>
        void oncmdAdd(object obj)
        {

            try
            {
                if (intBusinessProcessId == 1151 && IsRightsForAdd())
                {
                    txtHeaderAddPopUp = "FPS Welfare Institution Renewal ";
                    
                    // The group box is made visible in the 1151 branch and the 1150 branch, but
                    // not in the 1159 branch.
                    IsVisibleGrpBox = Visibility.Visible;
                    ShowAddSearchWindow(true);
                  
                }

                if (intBusinessProcessId == 1159 && IsRightsForAdd())
                {
                    txtHeaderAddPopUp = "FPS Welfare Institution Termination ";
                    ShowAddSearchWindow(true);


                }
                if (intBusinessProcessId == 1150 && IsRightsForAdd())
                {
                    AddSettings();
                    IsVisibleGrpBox = Visibility.Visible;
                    objucPresentAddress.EnabledControl = true;
                }


                
            }
            catch (Exception err)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
                MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, err.Message.ToString());
            }
        }

        /// <summary>
        /// All three branches run the same steps once the id matches and IsRightsForEdit passes.
        /// Unlike add, the record is not cleared, and attachments are enabled. Changes go straight
        /// into objdbmlWelfareInstitutionsRow and its commodity list, which oncmdCancel later
        /// restores from the objGLobal… backups. IsEditHeader set true routes the next save to
        /// WelfareInstitutionsEdit.
        /// </summary>
        void oncmdEdit(object obj)
        {
            try
            {

                if (intBusinessProcessId == 1151 && IsRightsForEdit())
                {
                    objucButtonControl.EnableDisableActions("edit");
                    IsAddHeader = false;
                    IsEditHeader = true;
                    EnableControl = true;
                    objucAttachment.EnabledControl = true;
                    AllowGridEdit = true;
                    Messenger.Default.Send<string>("txtCode", "FPSWelfareInstitutionsLicenseViewModel");
                }

                if (intBusinessProcessId == 1159 && IsRightsForEdit())
                {
                    objucButtonControl.EnableDisableActions("edit");
                    IsAddHeader = false;
                    IsEditHeader = true;
                    EnableControl = true;
                    objucAttachment.EnabledControl = true;
                    AllowGridEdit = true;
                    Messenger.Default.Send<string>("txtCode", "FPSWelfareInstitutionsLicenseViewModel");
                }
                if (intBusinessProcessId == 1150 && IsRightsForEdit())
                {
                    objucButtonControl.EnableDisableActions("edit");
                    IsAddHeader = false;
                    IsEditHeader = true;
                    EnableControl = true;
                    objucAttachment.EnabledControl = true;
                    AllowGridEdit = true;
                    Messenger.Default.Send<string>("txtCode", "FPSWelfareInstitutionsLicenseViewModel");
                }
                
                
            }
            catch (Exception err)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
                    MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, err.Message.ToString());
            }
        }

        /// <summary>
        /// After confirmation, asks the server to delete the current institution by process id,
        /// office id and institution id. The result arrives in WelfareInstitutionsDeleteCompleted.
        /// OfficeId is nullable, so .Value throws when it has no value. A null current row also
        /// throws. In both cases the catch shows the message and no call is made.
        /// </summary>
        void oncmdDelete(object obj)
        {

            try
            {

                if (commonStatic.MessageBoxConfirmation("Do you want to Delete.") == MessageBoxResult.Yes)
                {
                    FPSAgent.WelfareInstitutionsDelete(intBusinessProcessId, objdbmlWelfareInstitutionsRow.OfficeId.Value, objdbmlWelfareInstitutionsRow.WelfareInstitutionsId, WelfareInstitutionsDeleteCompleted);
                }
            }
            catch (Exception err)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
                    MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, err.Message.ToString());
            }
        }

        /// <summary>
        /// Sends the current record only when CheckValidate passes. The request is built before the
        /// confirmation prompt, and answering No discards it. The request holds one header row, the
        /// commodity list and one address row. If neither IsAddHeader nor IsEditHeader is set,
        /// nothing is sent even after the user confirms.
        /// </summary>
        void oncmdSave(object obj)
        {
            try
            {
                if (CheckValidate())
                {
                    returndbmlWelfareInstitutions objreturndbmlWelfareInstitutions = new returndbmlWelfareInstitutions();
                    ObservableCollection<dbmlWelfareInstitutions> objdbmlWelfareInstitutionsCollection = new ObservableCollection<dbmlWelfareInstitutions>();
                    ObservableCollection<dbmlWelfareInstitutionsCommodity> objdbmlWelfareInstitutionsCommodityCollection = new ObservableCollection<dbmlWelfareInstitutionsCommodity>();
                    ObservableCollection<dbmlAddress> objdbmlAddressCollection = new ObservableCollection<dbmlAddress>();

                    // Filled and used only in the edit branch below.
                    ObservableCollection<dbmlWorkFlowActivityView> objTempdbmlWorkFlowActivityViewCollection = new ObservableCollection<dbmlWorkFlowActivityView>();

                    // SetValue runs before the row is wrapped, so whatever it changes on
                    // objdbmlWelfareInstitutionsRow goes into the request.
                    SetValue();
                    //Header Edit
                    objdbmlWelfareInstitutionsCollection.Add(objdbmlWelfareInstitutionsRow);
                    //Address
                    objdbmlAddressCollection.Add(objucPresentAddress.objdbmlAddressRow);


                    objreturndbmlWelfareInstitutions.objdbmlWelfareInstitutions = objdbmlWelfareInstitutionsCollection;
                    // The commodity list is passed as the view model's own collection, while the
                    // header and address rows are wrapped in new single-item collections.
                    objreturndbmlWelfareInstitutions.objdbmlWelfareInstitutionsCommodity = objdbmlWelfareInstitutionsCommodityList;
                    objreturndbmlWelfareInstitutions.objdbmlAddress = objdbmlAddressCollection;
                    if (commonStatic.MessageBoxConfirmation("Do You Want to Save") == MessageBoxResult.Yes)
                    {
                        // Add mode sends only the record. Edit mode also sends a new workflow
                        // activity describing the edit.
                        if (IsAddHeader)
                        {
                            FPSAgent.WelfareInstitutionsInsert(objreturndbmlWelfareInstitutions, WelfareInstitutionsInsertCompleted);
                        }
                        else if (IsEditHeader)
                        {
                            // The collection gets copies of the rows of objdbmlWorkFlowActivityView,
                            // so the field changes below leave the view model's current workflow
                            // row as it is if the server refuses the edit.
                            GeneralColl<dbmlWorkFlowActivityView>.CopyCollection(objdbmlWorkFlowActivityView, objTempdbmlWorkFlowActivityViewCollection);
                            // The first copied row becomes a new edit activity: ids are zeroed,
                            // office and user come from the session, and ActivityPropId marks it
                            // as an edit. If the workflow view is empty, FirstOrDefault returns
                            // null and this line throws into the catch.
                            objTempdbmlWorkFlowActivityViewCollection.FirstOrDefault().WorkFlowActivityId = 0;
                            objTempdbmlWorkFlowActivityViewCollection.FirstOrDefault().AuditId = 0;
                            objTempdbmlWorkFlowActivityViewCollection.FirstOrDefault().OfficeId = SecurityInfoClient.OfficeId;
                            objTempdbmlWorkFlowActivityViewCollection.FirstOrDefault().ActivityPropId = CommonHardCodeFunctions.GetEditActivityId();
                            objTempdbmlWorkFlowActivityViewCollection.FirstOrDefault().Active = true;
                            objTempdbmlWorkFlowActivityViewCollection.FirstOrDefault().UserId = SecurityInfoClient.UserId;

                            objreturndbmlWelfareInstitutions.objdbmlWorkFlowActivityView =
                            objTempdbmlWorkFlowActivityViewCollection;
                            //Call WCF Edit
                            FPSAgent.WelfareInstitutionsEdit(objreturndbmlWelfareInstitutions, WelfareInstitutionsEditCompleted);
                        }
                        
                    }

                }
            }
            catch (Exception err)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
                    MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, err.Message.ToString());
            }
        }

        /// <summary>
        /// Header text is set per process only when IsRightsForAdd passes. ShowSearchWindow runs
        /// regardless of the id or rights, so with no match the window opens with whatever header
        /// was set before.
        /// </summary>
        void oncmdSearch(object obj)
        {
            try
            {
                
               
                if (intBusinessProcessId == 1151 && IsRightsForAdd())
                {
                    txtHeaderSearch = "FPS Welfare Institution Renewal Detail ";

                }

                if (intBusinessProcessId == 1159 && IsRightsForAdd())
                {
                    txtHeaderSearch = "FPS Welfare Institution Termination Detail";
                   

                }

                if (intBusinessProcessId == 1150 && IsRightsForAdd())
                {
                    txtHeaderSearch = "FPS Welfare Institution Issue License Detail";
                }
                ShowSearchWindow(true);
             

            }
            catch (Exception err)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
                    MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, err.Message.ToString());
            }
        }

        /// <summary>
        /// Handles whichever mode is active and leaves the form alone when neither flag is set.
        /// Cancelling an add clears the form and drops the current row. Cancelling an edit copies
        /// the backups objGLobaldbmlWelfareInstitutionsRow and
        /// objGLobaldbmlWelfareInstitutionsCommodityList back into the working objects.
        /// </summary>
        void oncmdCancel(object obj)
        {
            try
            {
                if (IsAddHeader)
                {
                    ClearAll();
                    objucButtonControl.EnableDisableActions("addcancel");
                    objucPresentAddress.EnabledControl = false;
                    // Both flags are cleared here, so the edit branch below is not also entered
                    // after an add is cancelled.
                    IsAddHeader = false;
                    IsEditHeader = false;
                    objdbmlWelfareInstitutionsRow = null;
                    EnableControl = false;
                    AllowGridEdit = false;
                }
                if (IsEditHeader)
                {
                    objucButtonControl.EnableDisableActions("editcancel");
                    objucPresentAddress.EnabledControl = false;
                    IsAddHeader = false;
                    IsEditHeader = false;
                    EnableControl = false;
                    AllowGridEdit = false;
                    // CopyObject copies from the first argument into the second, matching the
                    // CopyCollection use in oncmdSave, so this restores the saved state into the
                    // working row.
                    GeneralColl<dbmlWelfareInstitutions>.CopyObject(objGLobaldbmlWelfareInstitutionsRow, objdbmlWelfareInstitutionsRow);
                    GeneralColl<dbmlWelfareInstitutionsCommodity>.CopyCollection(objGLobaldbmlWelfareInstitutionsCommodityList, objdbmlWelfareInstitutionsCommodityList);
                }
              

             }
            catch (Exception err)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
                    MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, err.Message.ToString());
            }
        }

        /// <summary>
        /// Toggles ownership of the current workflow step. A pending or revert-pending step with no
        /// user (UserId 0) can be accepted: the existing activity is edited to open status and the
        /// current user. An open step owned by the current user can be released: two new rows are
        /// inserted. Any other state, such as a step held by another user, does nothing.
        /// strSubmitOperation records "accept" or "release" for later use.
        /// </summary>
        void oncmdAccept(object obj)
        {
            try
            {
                ObservableCollection<dbmlWorkFlowActivityView> objdbmlWorkFlowActivityViewTemp = new ObservableCollection<dbmlWorkFlowActivityView>();
                if (objdbmlWorkFlowActivityView != null)
                {
                    dbmlWorkFlowActivityView objAcceptOrRelease = new dbmlWorkFlowActivityView();
                    dbmlWorkFlowActivityView objPendingCreate = new dbmlWorkFlowActivityView();


                    // Two separate copies of the first activity are made, so the accept/release
                    // row and the new pending row can be changed independently.
                    GeneralColl<dbmlWorkFlowActivityView>.CopyObject(objdbmlWorkFlowActivityView.FirstOrDefault(), objAcceptOrRelease);
                    GeneralColl<dbmlWorkFlowActivityView>.CopyObject(objdbmlWorkFlowActivityView.FirstOrDefault(), objPendingCreate);
                    if ((objdbmlWorkFlowActivityView.FirstOrDefault().StatusPropertyId == CommonHardCodeFunctions.GetPendingStatus()

                        || objdbmlWorkFlowActivityView.FirstOrDefault().StatusPropertyId == CommonHardCodeFunctions.GetRevertPendingStatus()
                        )


                        && objdbmlWorkFlowActivityView.FirstOrDefault().UserId == 0)
                    {
                        if (commonStatic.MessageBoxConfirmation("Do You Want to Accept?") == MessageBoxResult.Yes)
                        {
                            strSubmitOperation = "accept";
                            objAcceptOrRelease.OfficeId = SecurityInfoClient.OfficeId;
                            objAcceptOrRelease.ActivityPropId = CommonHardCodeFunctions.GetAcceptActivityId();
                            objAcceptOrRelease.StatusPropertyId = CommonHardCodeFunctions.GetOpenStatus();
                            objAcceptOrRelease.Active = true;
                            objAcceptOrRelease.UserId = SecurityInfoClient.UserId;
                            // Accept keeps the copied WorkFlowActivityId and sends the row to
                            // WorkFlowActivityEdit.
                            objdbmlWorkFlowActivityViewTemp.Add(objAcceptOrRelease);
                            AgentCommon.WorkFlowActivityEdit(objdbmlWorkFlowActivityViewTemp, WorkFlowActivityEditCompleted);
                        }
                    }

                    else if (objdbmlWorkFlowActivityView.FirstOrDefault().StatusPropertyId == CommonHardCodeFunctions.GetOpenStatus()
                        && objdbmlWorkFlowActivityView.FirstOrDefault().UserId == SecurityInfoClient.UserId)
                    {
                        if (commonStatic.MessageBoxConfirmation("Do You Want to Release?") == MessageBoxResult.Yes)
                        {
                            strSubmitOperation = "release";
                            // Release zeroes the ids on both rows because they are sent to
                            // WorkFlowActivityInsert as new activities.
                            objAcceptOrRelease.WorkFlowActivityId = 0;
                            objAcceptOrRelease.AuditId = 0;
                            objAcceptOrRelease.OfficeId = SecurityInfoClient.OfficeId;
                            objAcceptOrRelease.ActivityPropId = CommonHardCodeFunctions.GetReleaseActivityId();
                            objAcceptOrRelease.StatusPropertyId = CommonHardCodeFunctions.GetReleaseStatus();
                            // The release record is sent as inactive, while the pending row below
                            // is active.
                            objAcceptOrRelease.Active = false;
                            objAcceptOrRelease.UserId = SecurityInfoClient.UserId;


                            objPendingCreate.WorkFlowActivityId = 0;
                            objPendingCreate.AuditId = 0;
                            objPendingCreate.OfficeId = SecurityInfoClient.OfficeId;
                            objPendingCreate.ActivityPropId = CommonHardCodeFunctions.GetPendingActivityId();
                            objPendingCreate.StatusPropertyId = CommonHardCodeFunctions.GetPendingStatus();
                            objPendingCreate.Active = true;
                            // UserId 0 on the new pending row matches the accept condition above,
                            // so any user can accept the step again.
                            objPendingCreate.UserId = 0;
                            objdbmlWorkFlowActivityViewTemp.Add(objAcceptOrRelease);
                            objdbmlWorkFlowActivityViewTemp.Add(objPendingCreate);
                            AgentCommon.WorkFlowActivityInsert(objdbmlWorkFlowActivityViewTemp, WorkFlowActivityInsertCompleted);
                        }

                    }

                }


            }
            catch (Exception err)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
                    MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, err.Message.ToString());
            }
        }

        /// <summary>
        /// Loads the hold status list and clears HoldActionId and HoldRemark, so the change-status
        /// popup opens without values left from a previous use.
        /// </summary>
        void oncmdChangeStatus(object obj)
        {
            try
            {

                lstActivityStatus = CommonHardCodeFunctions.GetActivityStatusListHold();

                HoldActionId = null;
                HoldRemark = null;
                ShowChangeStatusWindow(true);



            }
            catch (Exception err)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
                    MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, err.Message.ToString());
            }
        }

        #region Function Check Validate


        /// <summary>
        /// Collects one line for each missing inspection field and shows them all in one box. For
        /// example, if InspectByEmpId is 0 and the remarks are empty, two lines are shown and false
        /// is returned. NoOfInmatesVerified is only checked for null, so 0 passes, while an
        /// InspectByEmpId of 0 is rejected. Any exception shows its message and also returns false.
        /// </summary>
        bool CheckValidateInspection()
        {
            bool blnValidate = true;
            string strMessage = string.Empty;
            try
            {
                if (objdbmlWelfareInstitutionsRow.NoOfInmatesVerified == null )
                    strMessage += "Inspection -> Please select No. Of Inmates Verified  \n";


                if (objdbmlWelfareInstitutionsRow.InspectByEmpId == null || objdbmlWelfareInstitutionsRow.InspectByEmpId == 0)
                    strMessage += "Inspection -> Please Select Inspecte by \n";

                if (objdbmlWelfareInstitutionsRow.InspectionRemarks == null || objdbmlWelfareInstitutionsRow.InspectionRemarks == string.Empty)
                    strMessage += "Inspection -> Please Enter Inspection Remark  \n";

                // strMessage starts empty and only grows, so this tests whether any line was
                // added.
                if (strMessage != null && strMessage != "")
                {
                    blnValidate = false;
                    commonStatic.MessageBoxInformation(strMessage);
                }
            }
            catch (Exception ex)
            {
                blnValidate = false;
                commonStatic.MessageBoxInformation(ex.Message);
            }
            return blnValidate;
        }

        #endregion

        /// <summary>
        /// Runs only when a workflow row exists and CheckValidateSubmitDoc passes. When
        /// blnInspectionEdit is true, it switches the inspection section into editing and does not
        /// open the submit window.
        /// </summary>
        void oncmdSubmit(object obj)
        {
            try
            {
                int intWorkFlowTypeId;

                if (objdbmlWorkFlowActivityView != null)
                {
                    if (CheckValidateSubmitDoc())
                    {
                        if (blnInspectionEdit == true)
                        {
                            IsEnabledBtnSaveInspection = true;
                            IsEnabledBtnCancelInspection = true;
                            IsEnabledBtnEditInspection = false;
                            EnableControlInspection = true;
                            blnInspectionEdit = true;

                            

                        }


                        else
                        {
                            // Looks up the step in objdbmlWorkFlow whose WorkFlowId matches the
                            // current activity. Its Sequence goes to intWFSequence and its
                            // PropertyId chooses the status list. A missing step, or a null
                            // Sequence or PropertyId, throws here and is reported by the catch.
                            intWFSequence = objdbmlWorkFlow.Where(itm => itm.WorkFlowId == objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId).FirstOrDefault().Sequence.Value;
                            intWorkFlowTypeId = objdbmlWorkFlow.Where(itm => itm.WorkFlowId == objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId).FirstOrDefault().PropertyId.Value;


                            // Create steps get the create list, approve and final steps share the
                            // approve list, and any other type gets the general list.
                            if (intWorkFlowTypeId == CommonHardCodeFunctions.GetCreateWorkFlowTypeId())
                            {
                                lstActivityStatus = CommonHardCodeFunctions.GetActivityStatusListCreate();
                            }
                            else if (intWorkFlowTypeId == CommonHardCodeFunctions.GetApproveWorkFlowTypeId() ||
                               intWorkFlowTypeId == CommonHardCodeFunctions.GetFinalWorkFlowTypeId())
                            {
                                lstActivityStatus = CommonHardCodeFunctions.GetActivityStatusListApprove();
                            }
                            else
                            {
                                lstActivityStatus = CommonHardCodeFunctions.GetActivityStatusList();
                            }
                            // WorkFlowId and Remark are cleared for the popup, and the first
                            // status becomes the default action. An empty status list makes
                            // FirstOrDefault return null, which throws into the catch.
                            WorkFlowId = null;
                            Remark = null;
                            ActionId = lstActivityStatus.FirstOrDefault().StatusId;
                            ShowSubmitWindow(true);
                        }
                    }

                }

            }
            catch (Exception err)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
                    MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, err.Message.ToString());
            }
        }

        /// <summary>
        /// Only switches the button bar to its "close" state. The record and the mode flags are
        /// left unchanged.
        /// </summary>
        void oncmdClose(object obj)
        {
            try
            {
                objucButtonControl.EnableDisableActions("close");
                

            }
            catch (Exception err)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
                    MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, err.Message.ToString());
            }
        }

        #endregion

        #region PopUp Method

        /// <summary>
        /// Shows the submit dialog when blnShow is true and hides it otherwise.
        /// </summary>
        void ShowSubmitWindow(bool blnShow)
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
            catch (Exception err)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
                    MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, err.Message.ToString());
            }

        }

        #endregion
        #endregion
    }

}
