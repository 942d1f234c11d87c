/*
 * Submits a welfare institution license into a workflow and manages its editable commodity grid.
 * Submission validates first, then builds one or two workflow activity records from the current
 * activity and sends them to an asynchronous insert whose result arrives in
 * WorkFlowActivityInsertCompleted. Grid handlers capture the GridControl into propGrd when it
 * loads, check each row and remember it in objdbmlWelfareInstitutionsCommodityRow, remove that row
 * on Delete or Escape, and fill in a default Eligibility when an editor closes. The inmate count
 * and virtual family size editors recompute VirtualCard on objdbmlWelfareInstitutionsRow, then
 * rewrite the per-card and per-member Eligibility values through
 * ReCalculateCommodityListPerCardMeberWise.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows;
using System.Collections.ObjectModel;
using System.Windows.Input;
using GalaSoft.MvvmLight.Command;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using System.Net.NetworkInformation;
using System.Windows.Controls;
using Common;
using GalaSoft.MvvmLight.Messaging;
using Microsoft.Practices.Prism.Regions;
using System.Windows.Controls.Primitives;
using Common.ServiceAgent.CommonWCFAgent;
using System.Windows.Threading;
using Common.SmartePDSService;
using System.Reflection;



namespace FPSModule.ViewModels
{
    public partial class FPSWelfareInstitutionsLicenseViewModel : VMbase, IConfirmNavigationRequest, INavigationAware
    {
        /// <summary>
        /// Does nothing unless CheckValidateSubmitDoc returns true. After that, a null or zero
        /// ActionId stops it with a prompt, and the chosen action decides whether one record or two
        /// are inserted.
        /// </summary>
        private void oncmdSubmitDoc(object obj)
        {
            try
            {
                if (CheckValidateSubmitDoc() == true)
                {


                    #region
                    //submit process
                    if (ActionId != null && ActionId != 0)
                    {
                        // A revert needs a target workflow, so a null or zero WorkFlowId stops
                        // here before any record is built.
                        if (ActionId == CommonHardCodeFunctions.GetRevertStatus() && (WorkFlowId == null || WorkFlowId == 0))
                        {
                            commonStatic.MessageBoxInformation("Select WorkFlow");
                            return;
                        }

                        // Every record built below goes into this one list, and the list is sent
                        // in a single insert call.
                        ObservableCollection<dbmlWorkFlowActivityView> lstINSERT_OPERATION = new ObservableCollection<dbmlWorkFlowActivityView>();
                        dbmlWorkFlowActivityView objdbmlWorkFlowActivityViewSubmit = new dbmlWorkFlowActivityView();
                        dbmlWorkFlowActivityView objdbmlWorkFlowActivityViewPending = new dbmlWorkFlowActivityView();
                        // Both records start from the first entry of objdbmlWorkFlowActivityView
                        // through CopyObject, so any field not assigned below keeps whatever that
                        // call left in it.
                        GeneralColl<dbmlWorkFlowActivityView>.CopyObject(this.objdbmlWorkFlowActivityView.FirstOrDefault(), objdbmlWorkFlowActivityViewSubmit);
                        GeneralColl<dbmlWorkFlowActivityView>.CopyObject(this.objdbmlWorkFlowActivityView.FirstOrDefault(), objdbmlWorkFlowActivityViewPending);
                        // Two records are built when the action is not a reject and the current
                        // activity's WorkFlowId differs from the active forwarded-and-submit
                        // workflow, and always when the action is a revert. Otherwise one record
                        // is built. For non-reject actions, objdbmlWorkFlow must contain an active
                        // entry with IsForwarded and IsSubmit set, because its WorkFlowId is read
                        // straight from FirstOrDefault.
                        if ((ActionId != CommonHardCodeFunctions.GetRejectStatus() && this.objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId != this.objdbmlWorkFlow.Where(al => al.IsForwarded == true &&
                             al.IsSubmit == true && al.Active == true).FirstOrDefault().WorkFlowId) || ActionId == CommonHardCodeFunctions.GetRevertStatus())
                        {
                            #region current operation of submit..
                            // The submit record logs the step just taken. It is stamped with the
                            // current office and user, uses the chosen action as its status and
                            // the chosen workflow as StatusWorkflowId, and is left inactive.
                            objdbmlWorkFlowActivityViewSubmit.WorkFlowActivityId = 0;
                            objdbmlWorkFlowActivityViewSubmit.AuditId = 0;
                            objdbmlWorkFlowActivityViewSubmit.OfficeId = SecurityInfoClient.OfficeId;
                            objdbmlWorkFlowActivityViewSubmit.ActivityPropId = CommonHardCodeFunctions.GetSubmitActivityId();
                            objdbmlWorkFlowActivityViewSubmit.StatusWorkflowId = WorkFlowId;
                            objdbmlWorkFlowActivityViewSubmit.StatusPropertyId = Convert.ToInt32(ActionId);
                            objdbmlWorkFlowActivityViewSubmit.Active = false;
                            objdbmlWorkFlowActivityViewSubmit.UserId = SecurityInfoClient.UserId;
                            objdbmlWorkFlowActivityViewSubmit.Remark = Remark;

                            // The pending record is the active one, addressed to the chosen
                            // workflow. It carries the same office, remark and status workflow as
                            // the submit record.
                            objdbmlWorkFlowActivityViewPending.WorkFlowActivityId = 0;
                            objdbmlWorkFlowActivityViewPending.AuditId = 0;
                            objdbmlWorkFlowActivityViewPending.OfficeId = SecurityInfoClient.OfficeId;
                            objdbmlWorkFlowActivityViewPending.ActivityPropId = CommonHardCodeFunctions.GetPendingActivityId();
                            // Convert.ToInt32 turns a null WorkFlowId into 0, which can happen
                            // here on non-revert actions because only reverts require a workflow.
                            objdbmlWorkFlowActivityViewPending.WorkFlowId = Convert.ToInt32(WorkFlowId);
                            objdbmlWorkFlowActivityViewPending.StatusWorkflowId = WorkFlowId;
                            // A revert gives the pending record the revert-pending status. Every
                            // other action gives it the ordinary pending status.
                            if (ActionId == CommonHardCodeFunctions.GetRevertStatus())
                            {
                                objdbmlWorkFlowActivityViewPending.StatusPropertyId = CommonHardCodeFunctions.GetRevertPendingStatus();
                            }
                            else
                            {
                                objdbmlWorkFlowActivityViewPending.StatusPropertyId = CommonHardCodeFunctions.GetPendingStatus();
                            }
                            objdbmlWorkFlowActivityViewPending.Active = true;
                            objdbmlWorkFlowActivityViewPending.PriorUserId = SecurityInfoClient.UserId; //current 
                            objdbmlWorkFlowActivityViewPending.UserId = 0; //next
                            objdbmlWorkFlowActivityViewPending.Remark = Remark;

                            // The submit record is added before the pending one, so the list order
                            // is submit first, then pending.
                            lstINSERT_OPERATION.Add(objdbmlWorkFlowActivityViewSubmit);
                            lstINSERT_OPERATION.Add(objdbmlWorkFlowActivityViewPending);

                            #endregion
                        }
                        else
                        {
                            // In the single-record branch the submit record stays Active, and no
                            // pending record is made. StatusWorkflowId and WorkFlowId are not
                            // assigned here, so they keep the values copied from the current
                            // activity.
                            objdbmlWorkFlowActivityViewSubmit.WorkFlowActivityId = 0;
                            objdbmlWorkFlowActivityViewSubmit.AuditId = 0;
                            objdbmlWorkFlowActivityViewSubmit.OfficeId = SecurityInfoClient.OfficeId;
                            objdbmlWorkFlowActivityViewSubmit.ActivityPropId = CommonHardCodeFunctions.GetSubmitActivityId();
                            objdbmlWorkFlowActivityViewSubmit.StatusPropertyId = Convert.ToInt32(ActionId);
                            objdbmlWorkFlowActivityViewSubmit.Active = true;
                            objdbmlWorkFlowActivityViewSubmit.UserId = SecurityInfoClient.UserId;
                            objdbmlWorkFlowActivityViewSubmit.Remark = Remark;
                            lstINSERT_OPERATION.Add(objdbmlWorkFlowActivityViewSubmit);
                        }
                        // Set before the asynchronous call is made, so it already holds "submit"
                        // by the time WorkFlowActivityInsertCompleted can run.
                        strSubmitOperation = "submit";
                        // The insert runs asynchronously. This method returns straight away, and
                        // the outcome is handled only in WorkFlowActivityInsertCompleted.
                        AgentCommon.WorkFlowActivityInsert(lstINSERT_OPERATION, new EventHandler<WorkFlowActivityInsertCompletedEventArgs>(WorkFlowActivityInsertCompleted));
                    }
                    else
                    {
                        commonStatic.MessageBoxInformation("Select Action");
                        return;
                    }

                    #endregion

                }
            }

            catch (Exception ex)
            {
                // Any exception is reported with the assembly, class and method names and the
                // message, and it is not rethrown.
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }


        /// <summary>
        /// Bound to the grid's delete action and backed by oncmdDeleteGrdDetail.
        /// </summary>
        public ICommand cmdDeleteGrdDetail { get; private set; }

        /// <summary>
        /// Removes the row last checked by oncmdValidateRow. This happens only when a command
        /// parameter is given, the header is being added or edited, a row is remembered and the
        /// user confirms.
        /// </summary>
        private void oncmdDeleteGrdDetail(object obj)
        {
            try
            {
                if (obj != null)
                {
                    if (IsAddHeader == true || IsEditHeader == true)
                    {

                        if (objdbmlWelfareInstitutionsCommodityRow != null)
                        {
                            if (commonStatic.MessageBoxConfirmation("Do you want to Delete") == MessageBoxResult.Yes)
                            {
                                if (this.objdbmlWelfareInstitutionsCommodityList != null && this.objdbmlWelfareInstitutionsCommodityList.Count > 0)
                                {
                                    // Removing a row that is not in the list changes nothing and
                                    // raises no error.
                                    this.objdbmlWelfareInstitutionsCommodityList.Remove(objdbmlWelfareInstitutionsCommodityRow);
                                    // The list is then rebuilt. Its contents go through
                                    // CopyCollection into
                                    // objGLobaldbmlWelfareInstitutionsCommodityList, a new empty
                                    // collection replaces the property, and the saved contents are
                                    // copied back into it. As a result the grid's source becomes a
                                    // new collection instance holding the remaining rows.
                                    GeneralColl<Common.SmartePDSService.dbmlWelfareInstitutionsCommodity>.CopyCollection(objdbmlWelfareInstitutionsCommodityList, objGLobaldbmlWelfareInstitutionsCommodityList);
                                    this.objdbmlWelfareInstitutionsCommodityList = new ObservableCollection<Common.SmartePDSService.dbmlWelfareInstitutionsCommodity>();
                                    GeneralColl<Common.SmartePDSService.dbmlWelfareInstitutionsCommodity>.CopyCollection(objGLobaldbmlWelfareInstitutionsCommodityList, objdbmlWelfareInstitutionsCommodityList);
                                }
                            }
                        }

                    }
                }

            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

       /// <summary>
       /// Fired when the grid loads. It supplies the control that the other grid handlers read
       /// through propGrd.
       /// </summary>
       public  RelayCommand<Object> cmdGrdLoaded { get; private set; }

         private void oncmdGrdLoaded(object obj)
        {
            // If the parameter is not a GridControl, propGrd becomes null.
            propGrd = obj as DevExpress.Xpf.Grid.GridControl;
        }

         public RelayCommand<GridRowValidationEventArgs> cmdValidateRow { get; private set; }

         /// <summary>
         /// Checks the required fields in a fixed order: commodity, per card or per member, rate
         /// category, quota, eligibility and unit. The first failure shows a message, focuses that
         /// column, marks the row invalid and stops, so only one problem is reported at a time.
         /// </summary>
         private void oncmdValidateRow(GridRowValidationEventArgs obj)
         {
             try
             {
                 if (obj != null)
                 {
                     // Reads propGrd without a null check, so cmdGrdLoaded must have run first.
                     // Otherwise the exception is caught below.
                     intRowHandle = propGrd.View.FocusedRowHandle;

                     Common.SmartePDSService.dbmlWelfareInstitutionsCommodity objdbmlWelfareInstitutionsCommodity = (Common.SmartePDSService.dbmlWelfareInstitutionsCommodity)obj.Row;
                     // The row is remembered before the null check, so validating a null row also
                     // clears the row that Delete and Escape would remove.
                     objdbmlWelfareInstitutionsCommodityRow = (Common.SmartePDSService.dbmlWelfareInstitutionsCommodity)obj.Row;
                     if (objdbmlWelfareInstitutionsCommodity == null)
                     {
                         return;
                     }
                     if (this.objdbmlWelfareInstitutionsCommodityRow != null)
                     {
                         if (this.objdbmlWelfareInstitutionsCommodityRow.CommodityId == 0)
                         {
                             commonStatic.MessageBoxInformation("Please select \"Commodity\" .");
                             SetFocusedGridColumn("CommodityId");
                             obj.IsValid = false;
                             return;
                         }
                         if (this.objdbmlWelfareInstitutionsCommodityRow.PerCardMemberPropertiesId == 0)
                         {
                             commonStatic.MessageBoxInformation("Please select \"PerCard / PerMember\"");
                             SetFocusedGridColumn("PerCardMemberPropertiesId");
                             obj.IsValid = false;
                             return;
                         }
                         if (this.objdbmlWelfareInstitutionsCommodityRow.SchemeRateCategoryId == 0)
                         {
                             commonStatic.MessageBoxInformation("Please select \"Rate Category\"");
                             SetFocusedGridColumn("SchemeRateCategoryId");
                             obj.IsValid = false;
                             return;
                         }
                         if (this.objdbmlWelfareInstitutionsCommodityRow.Quota == 0)
                         {
                             commonStatic.MessageBoxInformation("Please enter \"Quota\"");
                             SetFocusedGridColumn("Quota");
                             obj.IsValid = false;
                             return;
                         }
                         if (this.objdbmlWelfareInstitutionsCommodityRow.Eligibility == 0)
                         {
                             commonStatic.MessageBoxInformation("Please enter \"Eligibility\"");
                             SetFocusedGridColumn("Eligibility");
                             obj.IsValid = false;
                             return;
                         }
                         // UOMId is the only field here that is tested for null as well as 0. The
                         // others count as missing only when they are 0.
                         if (this.objdbmlWelfareInstitutionsCommodityRow.UOMId == null || this.objdbmlWelfareInstitutionsCommodityRow.UOMId == 0)
                         {
                             commonStatic.MessageBoxInformation("Please select \"Unit\"");
                             SetFocusedGridColumn("UOMId");
                             obj.IsValid = false;
                             return;
                         }

                         //Row Duplicacy checking

                         if (this.objdbmlWelfareInstitutionsCommodityList != null && this.objdbmlWelfareInstitutionsCommodityList.Count > 0)
                         {
                             // Only CommodityId is compared, so the same commodity under a
                             // different rate category still counts as a duplicate. The count
                             // includes the row itself when it is in the list, which is why the
                             // limit is 2. For example, rows with CommodityId 7, 7 and 9 give a
                             // count of 2 when a 7 is checked, so that row is rejected.
                             int intFoundRow = this.objdbmlWelfareInstitutionsCommodityList.Where(a => a.CommodityId == objdbmlWelfareInstitutionsCommodity.CommodityId ).ToList().Count();
                             if (intFoundRow >= 2)
                             {
                                 commonStatic.MessageBoxInformation("Record already exist.");
                                 obj.IsValid = false;
                                 return;
                             }
                         }
                     }

                 }
             }
             catch (Exception ex)
             {
                 ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
             }
         }

         public RelayCommand<KeyEventArgs> cmdPreviewKeyDown { get; private set; }

         /// <summary>
         /// Escape removes the remembered row at once, with no confirmation, unlike
         /// cmdDeleteGrdDetail. Enter commits the current edit, but only while the rate category
         /// column is current.
         /// </summary>
         private void oncmdPreviewKeyDown(KeyEventArgs obj)
         {
             try
             {
                 // Reads obj.Key without a null check, so a null parameter ends in the catch
                 // below.
                 if (obj.Key == Key.Escape)
                 {
                     // As with the Delete Row command, rows can only be removed while the header
                     // is being added or edited.
                     if ((IsAddHeader == true || IsEditHeader == true) && this.objdbmlWelfareInstitutionsCommodityList != null && this.objdbmlWelfareInstitutionsCommodityList.Count > 0)
                     {
                         this.objdbmlWelfareInstitutionsCommodityList.Remove(objdbmlWelfareInstitutionsCommodityRow);
                         GeneralColl<Common.SmartePDSService.dbmlWelfareInstitutionsCommodity>.CopyCollection(objdbmlWelfareInstitutionsCommodityList, objGLobaldbmlWelfareInstitutionsCommodityList);
                         this.objdbmlWelfareInstitutionsCommodityList = new ObservableCollection<Common.SmartePDSService.dbmlWelfareInstitutionsCommodity>();
                         GeneralColl<Common.SmartePDSService.dbmlWelfareInstitutionsCommodity>.CopyCollection(objGLobaldbmlWelfareInstitutionsCommodityList, objdbmlWelfareInstitutionsCommodityList);
                     }
                 }
                 if (obj.Key == Key.Return)
                 {
                     if (this.propGrd != null)
                     {
                         if (propGrd.View != null)
                         {
                             // The column is looked up by field name, so renaming
                             // SchemeRateCategoryId in the grid stops Enter from committing.
                             if (propGrd.CurrentColumn == propGrd.Columns["SchemeRateCategoryId"])
                             {                             
                                 propGrd.View.CommitEditing(true, true);
                             }

                         }
                     }
                 }
             }
             catch (Exception ex)
             {
                 ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
             }

         }


         public RelayCommand<DevExpress.Xpf.Grid.EditorEventArgs> cmdHiddenEditor { get; private set; }
         /// <summary>
         /// Runs each time a cell editor closes. It does its work only for the grid named
         /// grdWalfareInstCommodity, and only when both the edited row and the header row
         /// objdbmlWelfareInstitutionsRow exist.
         /// </summary>
         private void oncmdHiddenEditor(DevExpress.Xpf.Grid.EditorEventArgs obj)
         {
             try
             {
                 if (propGrd == null || obj == null)
                 {
                     return;
                 }
                 if (this.propGrd != null && this.propGrd.Name == "grdWalfareInstCommodity")
                 {
                     Common.SmartePDSService.dbmlWelfareInstitutionsCommodity objdbmlWelfareInstitutionsCommodity = (Common.SmartePDSService.dbmlWelfareInstitutionsCommodity)obj.Row;
                     if (objdbmlWelfareInstitutionsCommodity != null && objdbmlWelfareInstitutionsRow != null)
                     {
                         if (objdbmlWelfareInstitutionsCommodity.PerCardMemberPropertiesId == CommonHardCodeFunctions.GetPerCardPropertiesId())
                         {
                             // Per-card eligibility is Quota × VirtualCard. For example, a quota
                             // of 3 with 5 cards gives 15.
                             // The computed value is only filled in when Eligibility is 0 or less,
                             // so a positive value the user typed is kept.
                             // ReCalculateCommodityListPerCardMeberWise overwrites it regardless.
                             if (objdbmlWelfareInstitutionsCommodity.Eligibility <= 0)
                             {
                                 objdbmlWelfareInstitutionsCommodity.Eligibility = objdbmlWelfareInstitutionsCommodity.Quota * objdbmlWelfareInstitutionsRow.VirtualCard;
                             }
                         }
                         // This check is a separate if, not an else. Per-member eligibility is
                         // Quota × NoOfInmates from the header row, so a quota of 2 with 40
                         // inmates gives 80, again only when Eligibility is 0 or less.
                         if (objdbmlWelfareInstitutionsCommodity.PerCardMemberPropertiesId == CommonHardCodeFunctions.GetPerMemberPropertiesId())
                         {
                             if (objdbmlWelfareInstitutionsCommodity.Eligibility <= 0)
                             {
                                 objdbmlWelfareInstitutionsCommodity.Eligibility = objdbmlWelfareInstitutionsCommodity.Quota * objdbmlWelfareInstitutionsRow.NoOfInmates;
                             }
                         }
                     }
                 }

             }
             catch (Exception ex)
             {
                 ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
             }
         }

         /// <summary>
         /// Bound to the inmate count editor and backed by oncmdtxtNoOfInmatesEditValueChanged.
         /// </summary>
         public RelayCommand<DevExpress.Xpf.Editors.EditValueChangedEventArgs> cmdtxtNoOfInmatesEditValueChanged { get; private set; }


         /// <summary>
         /// An empty or null new value, or one equal to the old value, leaves everything unchanged.
         /// </summary>
         private void oncmdtxtNoOfInmatesEditValueChanged(DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
         {
             if (e.NewValue == null || e.NewValue == "")
             {
                 
             }
             else
             {
                 if (e.NewValue != e.OldValue)
                 {
                     // NoOfInmates is stored before the checks below, so it keeps the new value
                     // even when the family size check rejects it.
                     NoOfInmates = Convert.ToInt32(e.NewValue);

                     // With no family size yet, the card count cannot be worked out, so only
                     // NoOfInmates is stored.
                     if (objdbmlWelfareInstitutionsRow != null && objdbmlWelfareInstitutionsRow.FamilySize == 0)
                     {
                         return;
                     }

                     if (objdbmlWelfareInstitutionsRow != null)
                     {
                         // A count of 0 or less updates only NoOfInmates. VirtualCard and the grid
                         // are left as they were.
                         if (NoOfInmates > 0)
                         {
                             // A family size larger than the inmate count shows the message and
                             // returns, leaving VirtualCard and the eligibilities unchanged.
                             if (objdbmlWelfareInstitutionsRow.FamilySize > NoOfInmates)
                             {
                                 commonStatic.MessageBoxInformation("No Of Inmates should be grater than Virtual Family Size ");
                                 return;
                             }

                             // VirtualCard is the number of inmates divided by the family size, so
                             // 40 inmates with a family size of 5 gives 8.
                             objdbmlWelfareInstitutionsRow.VirtualCard = NoOfInmates / objdbmlWelfareInstitutionsRow.FamilySize;
                             // Sends the string "txtVirtualFamilySize" through MVVM Light's
                             // default messenger, using "FPSWelfareInstitutionsLicenseViewModel"
                             // as the token, so only recipients registered under that token
                             // receive it.
                             Messenger.Default.Send<string>("txtVirtualFamilySize", "FPSWelfareInstitutionsLicenseViewModel");
                             // Runs after VirtualCard is updated, because the per-card
                             // eligibilities are computed from it.
                             this.ReCalculateCommodityListPerCardMeberWise();
                         }
                     }
                 }
             }
         }

         /// <summary>
         /// Bound to the virtual family size editor and backed by
         /// oncmdtxtVirtualFamilySizeEditValueChanged.
         /// </summary>
         public RelayCommand<DevExpress.Xpf.Editors.EditValueChangedEventArgs> cmdtxtVirtualFamilySizeEditValueChanged { get; private set; }

         /// <summary>
         /// Mirrors the inmate handler with the roles swapped. The family size is stored, checked
         /// against the inmate count, and then used to recompute VirtualCard and the eligibilities.
         /// </summary>
         private void oncmdtxtVirtualFamilySizeEditValueChanged(DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
         {                     
             if (e.NewValue == null || e.NewValue == "")
             {

             }
             else
             {
                 if (e.NewValue != e.OldValue)
                 {
                     // VirtualFamilySize is stored before any check, so it keeps the new value
                     // even when the value is rejected below.
                     VirtualFamilySize = Convert.ToDecimal(e.NewValue);

                     // This handler reads NoOfInmates from the header row, not from the view model
                     // property set by the inmate editor. A header with 0 inmates stops it after
                     // the family size is stored.
                     if (objdbmlWelfareInstitutionsRow != null && objdbmlWelfareInstitutionsRow.NoOfInmates == 0)
                     {
                         return;
                     }

                     if (objdbmlWelfareInstitutionsRow != null)
                     {
                         if (VirtualFamilySize > 0)
                         { 
                           // A family size above the inmate count is rejected. For example, 50
                           // against 40 inmates leaves VirtualCard unchanged.
                           if (VirtualFamilySize > objdbmlWelfareInstitutionsRow.NoOfInmates)
                            {
                                 commonStatic.MessageBoxInformation("Virtual Family Size should be less than No Of Inmates");
                                 return;
                             }
                        

                         // Here the division is by the decimal VirtualFamilySize, so 40 inmates
                         // with a family size of 5 gives a VirtualCard of 8.
                         objdbmlWelfareInstitutionsRow.VirtualCard = objdbmlWelfareInstitutionsRow.NoOfInmates / VirtualFamilySize;
                             // Sends "lkpFromMonthYear" under the same token, in place of the
                             // message that the inmate handler sends.
                             Messenger.Default.Send<string>("lkpFromMonthYear", "FPSWelfareInstitutionsLicenseViewModel");
                             this.ReCalculateCommodityListPerCardMeberWise();
                         }
                     }
                 }
             }
         }

         /// <summary>
         /// Only while the header is being added or edited, this overwrites Eligibility on every
         /// per-card row with Quota × VirtualCard and on every per-member row with Quota ×
         /// NoOfInmates, both taken from the header row. Rows of any other type are left alone. For
         /// example, with a VirtualCard of 8 and 40 inmates, a per-card quota of 3 becomes 24 and a
         /// per-member quota of 2 becomes 80. objdbmlWelfareInstitutionsRow must be set whenever
         /// the list has rows.
         /// </summary>
         private void ReCalculateCommodityListPerCardMeberWise()
         {
             if (IsAddHeader == true || IsEditHeader == true)
             {
                 if (objdbmlWelfareInstitutionsCommodityList != null && this.objdbmlWelfareInstitutionsCommodityList.Count > 0)
                 {
                     List<Common.SmartePDSService.dbmlWelfareInstitutionsCommodity> objWalelfareInstitutionsCommodityPerCard = this.objdbmlWelfareInstitutionsCommodityList.Where(a => a.PerCardMemberPropertiesId == CommonHardCodeFunctions.GetPerCardPropertiesId()).ToList();
                     foreach (var item in objWalelfareInstitutionsCommodityPerCard)
                     {
                         // Any Eligibility typed by the user is replaced here, unlike in
                         // oncmdHiddenEditor, which only fills in values of 0 or less.
                         item.Eligibility = item.Quota * objdbmlWelfareInstitutionsRow.VirtualCard;
                     }

                     List<Common.SmartePDSService.dbmlWelfareInstitutionsCommodity> objWalelfareInstitutionsCommodityPerMember = this.objdbmlWelfareInstitutionsCommodityList.Where(a => a.PerCardMemberPropertiesId == CommonHardCodeFunctions.GetPerMemberPropertiesId()).ToList();
                     foreach (var item in objWalelfareInstitutionsCommodityPerMember)
                     {
                         item.Eligibility = item.Quota * objdbmlWelfareInstitutionsRow.NoOfInmates;
                     }

                 }
             }

         }

        }
}
