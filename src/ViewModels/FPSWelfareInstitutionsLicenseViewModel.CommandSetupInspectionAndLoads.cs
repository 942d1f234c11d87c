/*
 * Wires the screen's commands and starts its reference-data loads, runs the inspection edit cycle,
 * and handles the server replies that load or insert a welfare institution record. The inspection
 * cycle has three steps. Edit snapshots the screen's row into objGLobaldbmlWelfareInstitutionsRow.
 * Save validates, sends the row with a new workflow activity, and reloads the record by id on
 * success. Cancel copies the snapshot back. The load and insert handlers keep the returned record
 * in objreturndbmlWelfareInstitutions and set the action buttons and element rights from its first
 * workflow activity. In some cases a loaded record becomes the source of a new document: its keys
 * are cleared and LinkId points back to it.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using System.Windows;
using System.Reflection;
using System.Windows.Controls;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Prism.Events;
using GalaSoft.MvvmLight.Command;
using Common;
using Common.ServiceAgent.MasterWCFAgent;
using Common.ServiceAgent.FPSWCFAgent;
using Common.CustomControls;
using Common.SmartePDSService;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Editors;

namespace FPSModule.ViewModels
{
    public partial class FPSWelfareInstitutionsLicenseViewModel : VMbase, IConfirmNavigationRequest, INavigationAware
    {
        #region Genaric Methods

        /// <summary>
        /// Initialize commands that used in XAML File
        /// </summary>
        public void InitializeCommands()
        {
            try
            {
                // Both Prism DelegateCommand and MVVM Light RelayCommand are used. The
                // RelayCommands typed with event args, such as row validation or edit value
                // changes, receive the control event's own arguments from the binding.
                cmdAdd = new DelegateCommand<object>(oncmdAdd);
                cmdEdit = new DelegateCommand<object>(oncmdEdit);
                cmdDelete = new DelegateCommand<object>(oncmdDelete);
                cmdSave = new DelegateCommand<object>(oncmdSave);
                cmdSearch = new DelegateCommand<object>(oncmdSearch);
                cmdCancel = new DelegateCommand<object>(oncmdCancel);
                cmdAccept = new DelegateCommand<object>(oncmdAccept);
                cmdChangeStatus = new DelegateCommand<object>(oncmdChangeStatus);
                cmdSubmit = new DelegateCommand<object>(oncmdSubmit);
                cmdClose = new DelegateCommand<object>(oncmdClose);
                cmducButtonControl = new RelayCommand<RoutedEventArgs>(oncmducButtonControl);
                cmducWorkFlow = new RelayCommand<RoutedEventArgs>(oncmducWorkFlow);
                cmducAttachment = new RelayCommand<object>(oncmducAttachment);
                cmdMouseDoubleClickSearch = new DelegateCommand<object>(oncmdMouseDoubleClickSearch);
                cmdGDLoadSearch = new RelayCommand<RoutedEventArgs>(oncmdGDLoadSearch);
                cmdGDLoadAddPopUp = new RelayCommand<RoutedEventArgs>(oncmdGDLoadAddPopUp);
                cmdDocStatusChange = new DelegateCommand<object>(oncmdDocStatusChange);
                cmdSubmitDoc = new DelegateCommand<object>(oncmdSubmitDoc);

                // The inspection commands have their own button states and the blnInspectionEdit
                // flag, separate from the main add, edit and save buttons.
                cmdEditInspection = new DelegateCommand<object>(oncmdEditInspection);
                cmdSaveInspection = new DelegateCommand<object>(oncmdSaveInspection);
                cmdCancelInspection = new DelegateCommand<object>(oncmdCancelInspection);
                cmdRCTabItemChanged = new RelayCommand<object>(oncmdRCTabItemChanged);
                cmdDeleteGrdDetail = new DelegateCommand<object>(oncmdDeleteGrdDetail);
                cmdValidateRow = new RelayCommand<GridRowValidationEventArgs>(oncmdValidateRow);
                cmdGrdLoaded = new RelayCommand<object>(oncmdGrdLoaded);
                cmdPreviewKeyDown = new RelayCommand<System.Windows.Input.KeyEventArgs>(oncmdPreviewKeyDown);
                cmdHiddenEditor=new RelayCommand<EditorEventArgs>(oncmdHiddenEditor);
                cmdtxtVirtualFamilySizeEditValueChanged = new RelayCommand<EditValueChangedEventArgs>(oncmdtxtVirtualFamilySizeEditValueChanged);
                cmdtxtNoOfInmatesEditValueChanged = new RelayCommand<EditValueChangedEventArgs>(oncmdtxtNoOfInmatesEditValueChanged);

                // FPSGetAll and the Agent calls below start loads whose results arrive in the
                // named callbacks, so the lists they fill may still be empty when this method
                // returns.
                FPSGetAll();
                cmdRefreshFPS = new DelegateCommand<object>(oncmdRefreshFPS);
                cmdRefreshMonth = new DelegateCommand<object>(oncmdRefreshMonth);

                
                Agent.CommodityGetAll(CommodityGetAllCompleted);
                Agent.DistinctRateCategoryGetAll(DistinctRateCategoryGetAllCompleted);
                // Only the properties of the distribution property type, whose id comes from
                // CommonHardCodeFunctions, are requested here.
                Agent.PropertiesGetByPropertyTypeId(CommonHardCodeFunctions.GetDistributionPropertyTypeId(), PropertiesGetByPropertyTypeIdCompleted);
                Agent.UOMGetAll(UOMGetAllCompleted);
                InspectorGetAll();
                CreateCalander();
            }
            catch (Exception ex)
            {
                // An exception stops the rest of the block. Commands after the failing line stay
                // unassigned and loads after it never start. The message box names the assembly,
                // class and method with the exception text.
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                    MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// The private setters mean only this class can assign these commands.
        /// </summary>
        public ICommand cmdEditInspection { get { return _cmdEditInspection; } private set { _cmdEditInspection = value; } }
        public ICommand cmdSaveInspection { get { return _cmdSaveInspection; } private set { _cmdSaveInspection = value; } }
        public ICommand cmdCancelInspection { get { return _cmdCancelInspection; } private set { _cmdCancelInspection = value; } }

        #endregion

        #region Methods

        /// <summary>
        /// Edit unlocks the inspection controls, enables Save and Cancel, disables Edit, and marks
        /// the inspection edit as open.
        /// </summary>
        private void oncmdEditInspection(object obj)
        {
            try
            {
                IsEnabledBtnSaveInspection = true;
                IsEnabledBtnCancelInspection = true;
                IsEnabledBtnEditInspection = false;
                EnableControlInspection = true;
                blnInspectionEdit = true;
                // The snapshot is taken before any field changes so that Cancel can restore it.
                // Edit is disabled above, so the snapshot is normally taken once per cycle.
                GeneralColl<dbmlWelfareInstitutions>.CopyObject(objdbmlWelfareInstitutionsRow, objGLobaldbmlWelfareInstitutionsRow);
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                    MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        /// <summary>
        /// Builds a request holding a one-row collection with the screen's row plus copied activity
        /// rows, sends it, and reloads the record on success.
        /// </summary>
        private void EditInspection()
        {
            try
            {
                ObservableCollection<dbmlWelfareInstitutions> objdbmlWelfareInstitutionsColl = new ObservableCollection<dbmlWelfareInstitutions>();
                dbmlWelfareInstitutions objdbmlWelfareInstitutionsRow = new dbmlWelfareInstitutions();
                returndbmlWelfareInstitutions objreturndbmlWelfareInstitutions = new returndbmlWelfareInstitutions();
                ObservableCollection<dbmlWorkFlowActivityView> objdbmlWorkFlowActivityViewGlobal = new ObservableCollection<dbmlWorkFlowActivityView>();

                // The local name shadows the field, and this line makes it refer to the same
                // object the screen holds. UpdateId and UpdateDate are therefore set on the
                // screen's own row, and the new object made above is not used.
                objdbmlWelfareInstitutionsRow = this.objdbmlWelfareInstitutionsRow;
                objdbmlWelfareInstitutionsRow.UpdateId = SecurityInfoClient.UserId;
                objdbmlWelfareInstitutionsRow.UpdateDate = DateTime.Now;

                // These are copies of the screen's own activity rows, so the changes below leave
                // what the screen holds as it is if the server refuses them. It needs at least one
                // item. If it is empty, FirstOrDefault returns null, the first assignment throws,
                // and the catch block reports the error.
                GeneralColl<dbmlWorkFlowActivityView>.CopyCollection(this.objdbmlWorkFlowActivityView, objdbmlWorkFlowActivityViewGlobal);

                // Only the first activity row is changed. Its two ids are set to 0, and it is
                // stamped with the current office, the edit activity property id, Active and the
                // current user. Any other rows are sent exactly as copied.
                objdbmlWorkFlowActivityViewGlobal.FirstOrDefault().WorkFlowActivityId = 0;
                objdbmlWorkFlowActivityViewGlobal.FirstOrDefault().AuditId = 0;
                objdbmlWorkFlowActivityViewGlobal.FirstOrDefault().OfficeId = SecurityInfoClient.OfficeId;
                objdbmlWorkFlowActivityViewGlobal.FirstOrDefault().ActivityPropId = CommonHardCodeFunctions.GetEditActivityId();
                objdbmlWorkFlowActivityViewGlobal.FirstOrDefault().Active = true;
                objdbmlWorkFlowActivityViewGlobal.FirstOrDefault().UserId = SecurityInfoClient.UserId;

                objdbmlWelfareInstitutionsColl.Add(objdbmlWelfareInstitutionsRow);


                objreturndbmlWelfareInstitutions.objdbmlWelfareInstitutions = objdbmlWelfareInstitutionsColl;
                objreturndbmlWelfareInstitutions.objdbmlWorkFlowActivityView = objdbmlWorkFlowActivityViewGlobal;

                // This call returns its result directly instead of through a callback, so the
                // status check below runs as soon as it returns.
                returndbmlWelfareInstitutions objreturnDB = FPSAgent.WelfareInstitutionsEditForInspection(objreturndbmlWelfareInstitutions);

                // The OK status is the only value treated as success. Anything else shows the
                // status text that the server returned.
                if (objreturnDB.objdbmlStatus.StatusId == (int)CommonEnumAndInts.StatusIds.OK)
                {
                    // The reload by key refills the screen later in
                    // WelfareInstitutionsGetByWelfareInstitutionsIdCompleted. The success message
                    // can appear before that callback runs.
                    FPSAgent.WelfareInstitutionsGetByWelfareInstitutionsId(intBusinessProcessId, intOfficeId, intPKWelfareInstId, WelfareInstitutionsGetByWelfareInstitutionsIdCompleted);
                    blnInspectionEdit = false;
                    commonStatic.MessageBoxInformation("Data Saved Successfully!");
                }
                else
                {
                    // On a refused save, blnInspectionEdit stays true and the edit buttons keep
                    // their state, so the user can correct the fields and save again.
                    isBusy = false;
                    commonStatic.MessageBoxError(objreturnDB.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                isBusy = false;
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                    MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        /// <summary>
        /// Nothing is sent unless CheckValidateInspection returns true. A failed check leaves the
        /// edit state as it was.
        /// </summary>
        private void oncmdSaveInspection(object obj)
        {
            try
            {
                if (CheckValidateInspection())
                {
                    EditInspection();
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                   MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        /// <summary>
        /// Cancel puts the buttons back to their state before Edit, locks the inspection controls
        /// and closes the cycle.
        /// </summary>
        private void oncmdCancelInspection(object obj)
        {
            try
            {
                IsEnabledBtnEditInspection = true;
                IsEnabledBtnSaveInspection = false;
                IsEnabledBtnCancelInspection = false;
                blnInspectionEdit = false;
                EnableControlInspection = false;
                // The copy runs in the opposite direction to the one in Edit. It writes the
                // snapshot back into the object the screen holds instead of replacing that object.
                GeneralColl<dbmlWelfareInstitutions>.CopyObject(objGLobaldbmlWelfareInstitutionsRow, objdbmlWelfareInstitutionsRow);
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                    MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        /// <summary>
        /// Completed Event for Getting all data
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WelfareInstitutionsGetAllCompleted(object sender, WelfareInstitutionsGetAllCompletedEventArgs e)
        {
            try
            {
                // The server's result is used only when it is present and its status is OK. Only
                // then are both the record list and the commodity list replaced.
                returndbmlWelfareInstitutions objreturnDB = e.Result;

                if (objreturnDB != null && objreturnDB.objdbmlStatus.StatusId == (int)CommonEnumAndInts.StatusIds.OK)
                {
                    objdbmlWelfareInstitutionsList = objreturnDB.objdbmlWelfareInstitutions;
                    objdbmlWelfareInstitutionsCommodityList = objreturnDB.objdbmlWelfareInstitutionsCommodity;
                }
                else
                {
                    commonStatic.MessageBoxError(objreturnDB.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                    MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        /// <summary>
        /// Completed Event for getting by Id
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WelfareInstitutionsGetByWelfareInstitutionsIdCompleted(object sender, WelfareInstitutionsGetByWelfareInstitutionsIdCompletedEventArgs e)
        {
            try
            {
                returndbmlWelfareInstitutions objreturnDB = e.Result;

                if (objreturnDB != null && objreturnDB.objdbmlStatus.StatusId == (int)CommonEnumAndInts.StatusIds.OK)
                {
                    this.objreturndbmlWelfareInstitutions = objreturnDB;

                    // Everything below needs at least one workflow activity. With none, the status
                    // is still OK, but only objreturndbmlWelfareInstitutions changes, and the row
                    // and commodity list on screen keep their earlier values.
                    if (objreturnDB.objdbmlWorkFlowActivityView != null && objreturnDB.objdbmlWorkFlowActivityView.Count > 0)
                    {
                        // The WorkFlowId of the first activity and this screen's business process
                        // decide which action buttons are enabled. IsBaseEdit marks the screen as
                        // showing a saved record.
                        objucButtonControl.EnableDisableActionsPageLoad(intBusinessProcessId, objreturndbmlWelfareInstitutions.objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId);
                        objucButtonControl.IsBaseEdit = true;

                        //To fill Workflow Element Rights
                        returndbmlBPWFElementLinkView objreturndbmlBPWFElementLinkView = Agent.ElementsRightsViewGetByBPIdWorkFlowIdOfficeIdUserId(intBusinessProcessId, objreturndbmlWelfareInstitutions.objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId);

                        // On a refused element-rights reply, the earlier
                        // objdbmlBPWFElementLinkView is kept and the status is shown, but the
                        // record itself still loads.
                        if (objreturndbmlBPWFElementLinkView != null && objreturndbmlBPWFElementLinkView.objdbmlStatus.StatusId == (int)CommonEnumAndInts.StatusIds.OK)
                        {
                            this.objdbmlBPWFElementLinkView = objreturndbmlBPWFElementLinkView.objdbmlBPWFElementLinkView;
                        }
                        else
                        {
                            commonStatic.MessageBoxError(objreturndbmlBPWFElementLinkView.objdbmlStatus.Status);
                        }


                        // The loaded record's own business process picks the branch. A record of
                        // process 1150 opened under another process becomes the source of a new
                        // document. Any other record is shown as loaded. A null BPId throws here
                        // and ends in the catch block.
                        int intRecordBPId = objreturnDB.objdbmlWelfareInstitutions.FirstOrDefault().BPId.Value;
                        if (intRecordBPId == 1150 && intBusinessProcessId != 1150)
                        {
                            // AddSettings runs before the row is replaced, so the lines that
                            // follow set the row's values.
                            AddSettings();

                            //To create PreRequired Entity
                            this.objreturndbmlWelfareInstitutions = objreturnDB;
                            this.objdbmlWelfareInstitutionsRow = this.objreturndbmlWelfareInstitutions.objdbmlWelfareInstitutions.FirstOrDefault();
                            // LinkId must be read before WelfareInstitutionsId is cleared two
                            // lines below, because the screen's row and the collection's first
                            // item are the same object.
                            objdbmlWelfareInstitutionsRow.LinkId = objreturndbmlWelfareInstitutions.objdbmlWelfareInstitutions.FirstOrDefault().WelfareInstitutionsId;
                            // Clearing AcknowledgementId, WelfareInstitutionsId and
                            // StatusPropertyId, and setting BPId to this screen's process, turns
                            // the loaded record into an unsaved document for this process.
                            objdbmlWelfareInstitutionsRow.AcknowledgementId = 0;
                            objdbmlWelfareInstitutionsRow.BPId = intBusinessProcessId;
                            objdbmlWelfareInstitutionsRow.WelfareInstitutionsId = 0;
                            objdbmlWelfareInstitutionsRow.StatusPropertyId = 0;

                            if (intBusinessProcessId == 1151 && IsRightsForAdd())
                            {
                                // Both dates come from the old ValidUpTo, because the next line
                                // overwrites it. ValidUpTo moves forward three months and
                                // LastRenewalDate becomes one month after the old value. AddMonths
                                // keeps the day of the month where it can, so day 31 becomes the
                                // last day of a shorter month. A null ValidUpTo throws here.
                                objdbmlWelfareInstitutionsRow.LastRenewalDate = objdbmlWelfareInstitutionsRow.ValidUpTo.Value.AddMonths(1);
                                objdbmlWelfareInstitutionsRow.ValidUpTo = objdbmlWelfareInstitutionsRow.ValidUpTo.Value.AddMonths(3);
                            }

                            objdbmlWelfareInstitutionsCommodityList = this.objreturndbmlWelfareInstitutions.objdbmlWelfareInstitutionsCommodity;
                            // DocumentDate comes from the server's clock, while EditInspection
                            // stamps UpdateDate with the local DateTime.Now.
                            objdbmlWelfareInstitutionsRow.DocumentDate = Agent.GetServerDate();

                            if (intBusinessProcessId == 1159 && IsRightsForAdd())
                            {
                                // Under process 1159, with add rights, the new document gets the
                                // server date as its termination date, and the group box showing
                                // it is made visible.
                                objdbmlWelfareInstitutionsRow.TerminationDate = Agent.GetServerDate();
                                IsVisibleGrpBox = Visibility.Visible;
                            }

                            // This sets the same value a second time, as the assignment above did.
                            objdbmlWelfareInstitutionsRow.BPId = intBusinessProcessId;

                            // Clearing both keys on each commodity row lets them be saved as new
                            // rows under the new document instead of pointing at the source
                            // record.
                            foreach (var q in objdbmlWelfareInstitutionsCommodityList)
                            {
                                q.WelfareInstitutionsCommodityId = 0;
                                q.WelfareInstitutionsId = 0;
                            }

                        }
                        else
                        {
                            // This is the plain view of a stored record. Its keys are kept, so a
                            // later save refers to this record.
                            this.objreturndbmlWelfareInstitutions = objreturnDB;
                            this.objdbmlWelfareInstitutionsRow = this.objreturndbmlWelfareInstitutions.objdbmlWelfareInstitutions.FirstOrDefault();
                            objdbmlWelfareInstitutionsCommodityList = this.objreturndbmlWelfareInstitutions.objdbmlWelfareInstitutionsCommodity;
                            // Hidden, unlike Collapsed, keeps the group box's space in the layout.
                            if (objdbmlWelfareInstitutionsRow.TerminationDate != null)
                            {
                                IsVisibleGrpBox = Visibility.Visible;
                            }
                            else
                            {
                                IsVisibleGrpBox = Visibility.Hidden;
                            }

                            // SetSearchedDocument runs only after the row and commodity list are
                            // in place.
                            SetSearchedDocument();
                        }
                    }
                }
                else
                {
                    commonStatic.MessageBoxError(objreturnDB.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                    MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Completed Event for getting by Pk_Id
        /// Associated with search event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WelfareInstitutionsGetByPkIdCompleted(object sender, WelfareInstitutionsGetByPkIdCompletedEventArgs e)
        {
            try
            {
                returndbmlWelfareInstitutions objreturnDB = e.Result;

                if (objreturnDB != null && objreturnDB.objdbmlStatus.StatusId == (int)CommonEnumAndInts.StatusIds.OK)
                {
                    this.objreturndbmlWelfareInstitutions = objreturnDB;

                    // Same rule as the load by id: with no workflow activity, only
                    // objreturndbmlWelfareInstitutions is updated.
                    if (objreturnDB.objdbmlWorkFlowActivityView != null && objreturnDB.objdbmlWorkFlowActivityView.Count > 0)
                    {
                        objucButtonControl.EnableDisableActionsPageLoad(intBusinessProcessId, objreturndbmlWelfareInstitutions.objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId);
                        objucButtonControl.IsBaseEdit = true;

                        //To fill Workflow Element Rights
                        returndbmlBPWFElementLinkView objreturndbmlBPWFElementLinkView = Agent.ElementsRightsViewGetByBPIdWorkFlowIdOfficeIdUserId(intBusinessProcessId, objreturndbmlWelfareInstitutions.objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId);

                        if (objreturndbmlBPWFElementLinkView != null && objreturndbmlBPWFElementLinkView.objdbmlStatus.StatusId == (int)CommonEnumAndInts.StatusIds.OK)
                        {
                            this.objdbmlBPWFElementLinkView = objreturndbmlBPWFElementLinkView.objdbmlBPWFElementLinkView;
                        }
                        else
                        {
                            commonStatic.MessageBoxError(objreturndbmlBPWFElementLinkView.objdbmlStatus.Status);
                        }
                        // AddSettings runs here for every record that has activities, while the
                        // load by id runs it only in its process 1150 branch.
                        AddSettings();

                        // IsLoadPreData makes LoadPreRequiredData run once. Clearing the flag
                        // means later searches skip it until something sets the flag again.
                        if (IsLoadPreData)
                        {
                            LoadPreRequiredData();
                            IsLoadPreData = false;
                        }

                        // ucAddress to set address
                        dbmlAddress objdbmlAddressRow = new dbmlAddress();
                        // The present address is picked by its address type, and CopyObject passes
                        // its values through a new dbmlAddress object rather than handing the list
                        // item itself to the address control.
                        GeneralColl<dbmlAddress>.CopyObject(objreturndbmlWelfareInstitutions.objdbmlAddress.Where(itm => itm.AddressTypePropId == CommonHardCodeFunctions.GetPresentAddressTypeId()).FirstOrDefault(), objdbmlAddressRow);
                        objucPresentAddress.objdbmlAddressRow = objdbmlAddressRow;

                        //To create PreRequired Entity
                        this.objreturndbmlWelfareInstitutions = objreturnDB;
                        this.objdbmlWelfareInstitutionsRow = this.objreturndbmlWelfareInstitutions.objdbmlWelfareInstitutions.FirstOrDefault();
                        // The same order rule as in the load by id applies: LinkId is read from
                        // the shared object before its WelfareInstitutionsId is cleared.
                        objdbmlWelfareInstitutionsRow.LinkId = objreturndbmlWelfareInstitutions.objdbmlWelfareInstitutions.FirstOrDefault().WelfareInstitutionsId;
                        objdbmlWelfareInstitutionsRow.AcknowledgementId = 0;
                        objdbmlWelfareInstitutionsRow.BPId = intBusinessProcessId;
                        objdbmlWelfareInstitutionsRow.WelfareInstitutionsId = 0;
                        objdbmlWelfareInstitutionsRow.StatusPropertyId = 0;
                        // Unlike the load by id, the inspection fields are cleared as well. The
                        // new document starts with no inspector, no remarks and no verified inmate
                        // count.
                        objdbmlWelfareInstitutionsRow.InspectByEmpId = 0;
                        objdbmlWelfareInstitutionsRow.InspectionRemarks = null;
                        objdbmlWelfareInstitutionsRow.NoOfInmatesVerified = null;

                        // The group box shows a termination date the source record already has.
                        // A record that is only being terminated now gets its date, and the group
                        // box, in the 1159 branch below.
                        if (objdbmlWelfareInstitutionsRow.TerminationDate != null)
                        {
                            IsVisibleGrpBox = Visibility.Visible;
                        }
                        else
                        {
                            IsVisibleGrpBox = Visibility.Hidden;
                        }

                        // The date rule of the load by id above applies. Both dates are based on the
                        // ValidUpTo from before the change.
                        if (intBusinessProcessId == 1151 && IsRightsForAdd())
                        {
                            objdbmlWelfareInstitutionsRow.LastRenewalDate = objdbmlWelfareInstitutionsRow.ValidUpTo.Value.AddMonths(1);
                            objdbmlWelfareInstitutionsRow.ValidUpTo = objdbmlWelfareInstitutionsRow.ValidUpTo.Value.AddMonths(3);
                        }

                        objdbmlWelfareInstitutionsCommodityList = this.objreturndbmlWelfareInstitutions.objdbmlWelfareInstitutionsCommodity;
                        // As in the load by id, the document date comes from the server's clock.
                        objdbmlWelfareInstitutionsRow.DocumentDate = Agent.GetServerDate();

                        if (intBusinessProcessId == 1159 && IsRightsForAdd())
                        {
                            objdbmlWelfareInstitutionsRow.TerminationDate = Agent.GetServerDate();
                            IsVisibleGrpBox = Visibility.Visible;
                        }

                        objdbmlWelfareInstitutionsRow.BPId = intBusinessProcessId;

                        // The commodity keys are cleared so the rows are saved as new under the
                        // new document.
                        foreach (var q in objdbmlWelfareInstitutionsCommodityList)
                        {
                            q.WelfareInstitutionsCommodityId = 0;
                            q.WelfareInstitutionsId = 0;
                        }
                    }
                }
                else
                {
                    commonStatic.MessageBoxError(objreturnDB.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                    MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Completed Event for Save
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WelfareInstitutionsInsertCompleted(object sender, WelfareInstitutionsInsertCompletedEventArgs e)
        {
            try
            {
                returndbmlWelfareInstitutions objreturnDB = e.Result;
                if (objreturnDB != null && objreturnDB.objdbmlStatus.StatusId == (int)CommonEnumAndInts.StatusIds.OK)
                {
                    // The general save state of the buttons is applied first, and the
                    // workflow-based rules below are applied after it when activities exist.
                    objucButtonControl.EnableDisableActions("save");

                    this.objreturndbmlWelfareInstitutions = objreturnDB;

                    // With no workflow activity, the button and element-rights refresh is skipped,
                    // but SetSearchedDocument and the success message still run.
                    if (objreturnDB.objdbmlWorkFlowActivityView != null && objreturnDB.objdbmlWorkFlowActivityView.Count > 0)
                    {
                        objucButtonControl.EnableDisableActionsPageLoad(intBusinessProcessId, objreturndbmlWelfareInstitutions.objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId);

                        //To fill Workflow Element Rights
                        returndbmlBPWFElementLinkView objreturndbmlBPWFElementLinkView = Agent.ElementsRightsViewGetByBPIdWorkFlowIdOfficeIdUserId(intBusinessProcessId, objreturndbmlWelfareInstitutions.objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId);

                        if (objreturndbmlBPWFElementLinkView != null && objreturndbmlBPWFElementLinkView.objdbmlStatus.StatusId == (int)CommonEnumAndInts.StatusIds.OK)
                        {
                            this.objdbmlBPWFElementLinkView = objreturndbmlBPWFElementLinkView.objdbmlBPWFElementLinkView;
                        }
                        else
                        {
                            commonStatic.MessageBoxError(objreturndbmlBPWFElementLinkView.objdbmlStatus.Status);
                        }
                    }

                    // SetSearchedDocument runs after objreturndbmlWelfareInstitutions holds the
                    // inserted record the server returned.
                    SetSearchedDocument();
                    commonStatic.MessageBoxInformation("Data Saved Successfully!");
                }
                else
                {
                    commonStatic.MessageBoxError(objreturnDB.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                    MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }


        #endregion
    }
}
