/*
 * Runs the workflow steps of the FPS allotment screen. Submit and change-status build workflow
 * activity rows and send them to the shared WorkFlowActivityInsert call, tagging
 * strSubmitOperation first. oncmducAttachment captures each user control and child window as it
 * reports itself. Once the attachment control and both address controls are held, it starts the
 * workflow and header loads that later steps read. Other parts copy or clear the shop address,
 * reset the form, check add rights, start lookup queries and create every command, each catching
 * its own exceptions into ExceptionHandleClass.
 */
using System;
using System.Reflection;
using System.Collections.ObjectModel;
using Microsoft.Practices.Prism.Regions;
using GalaSoft.MvvmLight.Command;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Data.Services.Client;
using System.Linq;
using Common;
using Common.CustomControls;
using Common.ServiceAgent.MasterWCFAgent;
using Common.ServiceAgent.FPSWCFAgent;
using Common.ServiceAgent.CommonWCFAgent;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Core.Commands;
using Common.SmartePDSService;
using FPSModule.ChildWindow;

namespace FPSModule.ViewModels
{
    public partial class NewFPSAllotmentViewModel : VMbase, IConfirmNavigationRequest, INavigationAware
    {

        #region Properties

        /// <summary>
        /// Assigned in InitializeCommands to run oncmdDocStatusChange; the private setter means
        /// only this class can replace it.
        /// </summary>
        public ICommand cmdDocStatusChange { get; private set; }
        /// <summary>
        /// Assigned in InitializeCommands to run oncmdCheckedPresentToPermanent, which copies or
        /// empties the shop address when the box is ticked or unticked.
        /// </summary>
        public ICommand cmdCheckedPresentToPermanent { get; private set; }

        /// <summary>
        /// Each view control passes itself through this command so oncmducAttachment can capture
        /// it; the first instance of each type is kept.
        /// </summary>
        public RelayCommand<object> cmducAttachment { get; private set; }
        #endregion

        /// <summary>
        /// Checks run in a fixed order: an action must be chosen, then CheckSubmitDocValidate must
        /// pass, then a revert needs a workflow, then revert or reject need a Remark. Only after
        /// all of these are activity rows built and inserted.
        /// </summary>
        private void oncmdSubmitDoc(object obj)
        {
            try
            {

                // A null or zero ActionId both count as no action chosen and show "Select Action".
                if (ActionId != null && ActionId != 0)
                {
                    // When CheckSubmitDocValidate returns false this method shows nothing of its
                    // own and sends nothing.
                    if (CheckSubmitDocValidate())
                    {
                        // Only revert needs a workflow here. ActionId equal to the revert status
                        // with WorkFlowId 0 shows "Select WorkFlow"; any other action passes with
                        // no workflow.
                        if (!((ActionId == CommonHardCodeFunctions.GetRevertStatus()) && (WorkFlowId == null || WorkFlowId == 0)))
                        {
                            // Revert and reject pass only with a non-null Remark; any other action
                            // passes whether or not a Remark was entered.
                            if (((!(ActionId == CommonHardCodeFunctions.GetRevertStatus())) &&
                                   (!(ActionId == CommonHardCodeFunctions.GetRejectStatus()))) || (Remark != null))
                            {
                                // A reject with a loaded header also starts an SMS log lookup for
                                // the applicant. The call is asynchronous, and the activity insert
                                // below is sent without waiting for it.
                                if (ActionId == CommonHardCodeFunctions.GetRejectStatus())
                                    if (rowFPSHeader != null)
                                        Agent.SMSLogGetByBPIdDocIdSMSNo(intBusinessProcessId, intPKFPSHeaderId, CommonHardCodeFunctions.GetSMSForApplicantFPS(), SMSLogGetByBPIdDocIdSMSNoCompleted);
                                ObservableCollection<dbmlWorkFlowActivityView> collectionWorkFlowActivities = new ObservableCollection<dbmlWorkFlowActivityView>();
                                dbmlWorkFlowActivityView objdbmlWorkFlowActivityViewSubmit = new dbmlWorkFlowActivityView();
                                dbmlWorkFlowActivityView objdbmlWorkFlowActivityViewPending = new dbmlWorkFlowActivityView();
                                // Both new rows take the first loaded activity as CopyObject's
                                // source. The chosen path then overwrites ids, office, user,
                                // status and remark; any field it leaves alone keeps whatever
                                // CopyObject set.
                                GeneralColl<dbmlWorkFlowActivityView>.CopyObject(objdbmlWorkFlowActivityView.FirstOrDefault(), objdbmlWorkFlowActivityViewSubmit);
                                GeneralColl<dbmlWorkFlowActivityView>.CopyObject(objdbmlWorkFlowActivityView.FirstOrDefault(), objdbmlWorkFlowActivityViewPending);
                                // There are two paths. The first writes a closed submit row plus
                                // an active pending row for the chosen workflow. The second writes
                                // a single active submit row. Revert always takes the first path.
                                // Reject always takes the second. Other actions take the first
                                // path unless the chosen workflow's property is the
                                // card-instruction type, or the current activity already belongs
                                // to the card-instruction workflow.
                                if ((!(ActionId == CommonHardCodeFunctions.GetRejectStatus())
                                        && (objdbmlWorkFlow.FirstOrDefault(itm => itm.WorkFlowId == WorkFlowId).PropertyId != CommonHardCodeFunctions.GetCardInstructionWorkFlowTypeId())
                                        && (objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId != objdbmlWorkFlow.Where(itm => itm.PropertyId == CommonHardCodeFunctions.GetCardInstructionWorkFlowTypeId()).FirstOrDefault().WorkFlowId))
                                    || (ActionId == CommonHardCodeFunctions.GetRevertStatus()))
                                {
                                    // Both ids are set to 0 so the new row does not carry the
                                    // source activity's WorkFlowActivityId or AuditId.
                                    objdbmlWorkFlowActivityViewSubmit.WorkFlowActivityId = 0;
                                    objdbmlWorkFlowActivityViewSubmit.AuditId = 0;
                                    objdbmlWorkFlowActivityViewSubmit.OfficeId = SecurityInfoClient.OfficeId;
                                    objdbmlWorkFlowActivityViewSubmit.ActivityPropId = CommonHardCodeFunctions.GetSubmitActivityId();
                                    // The submit row records the chosen workflow only as
                                    // StatusWorkflowId and keeps the WorkFlowId it started with.
                                    // Active false makes it a closed record of the action.
                                    objdbmlWorkFlowActivityViewSubmit.StatusWorkflowId = WorkFlowId;
                                    objdbmlWorkFlowActivityViewSubmit.StatusPropertyId = (int)ActionId;
                                    objdbmlWorkFlowActivityViewSubmit.Active = false;
                                    objdbmlWorkFlowActivityViewSubmit.UserId = SecurityInfoClient.UserId;
                                    objdbmlWorkFlowActivityViewSubmit.Remark = Remark;

                                    objdbmlWorkFlowActivityViewPending.WorkFlowActivityId = 0;
                                    objdbmlWorkFlowActivityViewPending.AuditId = 0;
                                    objdbmlWorkFlowActivityViewPending.OfficeId = SecurityInfoClient.OfficeId;
                                    objdbmlWorkFlowActivityViewPending.ActivityPropId = CommonHardCodeFunctions.GetPendingActivityId();
                                    // Only the pending row is moved onto the chosen workflow.
                                    // WorkFlowId is cast from the nullable value, so a null here
                                    // throws and ends in the catch.
                                    objdbmlWorkFlowActivityViewPending.WorkFlowId = (int)WorkFlowId;
                                    objdbmlWorkFlowActivityViewPending.StatusWorkflowId = WorkFlowId;
                                    // The pending status follows the action. A revert gives the
                                    // revert-pending status, and every other action on this path
                                    // gives the ordinary pending status.
                                    if (ActionId == CommonHardCodeFunctions.GetRevertStatus())
                                        objdbmlWorkFlowActivityViewPending.StatusPropertyId = CommonHardCodeFunctions.GetRevertPendingStatus();
                                    else
                                        objdbmlWorkFlowActivityViewPending.StatusPropertyId = CommonHardCodeFunctions.GetPendingStatus();
                                    objdbmlWorkFlowActivityViewPending.Active = true;
                                    // The pending row names the submitter only as PriorUserId, and
                                    // its UserId is 0. The submit row, by contrast, is stamped
                                    // with the current user.
                                    objdbmlWorkFlowActivityViewPending.PriorUserId = SecurityInfoClient.UserId;
                                    objdbmlWorkFlowActivityViewPending.UserId = 0;
                                    objdbmlWorkFlowActivityViewPending.Remark = Remark;


                                    // The closed submit row is added before the active pending
                                    // row, so the collection goes to the insert in that order.
                                    collectionWorkFlowActivities.Add(objdbmlWorkFlowActivityViewSubmit);
                                    collectionWorkFlowActivities.Add(objdbmlWorkFlowActivityViewPending);
                                }
                                else
                                {

                                    // This single row stays active and sets no StatusWorkflowId or
                                    // WorkFlowId, so both keep the values the copy gave them.
                                    objdbmlWorkFlowActivityViewSubmit.WorkFlowActivityId = 0;
                                    objdbmlWorkFlowActivityViewSubmit.AuditId = 0;
                                    objdbmlWorkFlowActivityViewSubmit.OfficeId = SecurityInfoClient.OfficeId;
                                    objdbmlWorkFlowActivityViewSubmit.ActivityPropId = CommonHardCodeFunctions.GetSubmitActivityId();
                                    objdbmlWorkFlowActivityViewSubmit.StatusPropertyId = (int)ActionId;
                                    objdbmlWorkFlowActivityViewSubmit.Active = true;
                                    objdbmlWorkFlowActivityViewSubmit.UserId = SecurityInfoClient.UserId;
                                    objdbmlWorkFlowActivityViewSubmit.Remark = Remark;

                                    collectionWorkFlowActivities.Add(objdbmlWorkFlowActivityViewSubmit);
                                }
                                // The tag is set to "submit" before the insert.
                                // oncmdDocStatusChange sets "changestatus" before the same call
                                // with the same WorkFlowActivityInsertCompleted callback.
                                strSubmitOperation = "submit";
                                AgentCommon.WorkFlowActivityInsert(collectionWorkFlowActivities, WorkFlowActivityInsertCompleted);
                            }
                            else
                                commonStatic.MessageBoxInformation("enter Remark");
                        }
                        else
                            commonStatic.MessageBoxInformation("Select WorkFlow");
                    }
                }
                else
                    commonStatic.MessageBoxInformation("Select Action");
            }
            catch (Exception ex)
            {
                // Any exception in the steps above, such as a null from a FirstOrDefault lookup,
                // is reported with the assembly, class and method names and the message. Nothing
                // is inserted in that case.
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        #region "Private Functions"

        /// <summary>
        /// objucChangeStatusWindow is assigned only in oncmducAttachment. If that control has not
        /// reported yet, both branches throw and the error is reported by the catch.
        /// </summary>
        private void ShowChangeStatusWindow(bool blnShow)
        {
            try
            {
                if (blnShow)
                    objucChangeStatusWindow.ShowHandlerDialog();
                else
                    objucChangeStatusWindow.HideHandlerDialog();
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Records a status change as one active activity row built from the loaded activities. A
        /// remark is required: null, empty and whitespace-only HoldRemark values are all refused
        /// with "Remark Required".
        /// </summary>
        private void oncmdDocStatusChange(object obj)
        {
            try
            {
                if (HoldRemark != null && HoldRemark.Trim() != "")
                {
                    ObservableCollection<dbmlWorkFlowActivityView> collectionWorkFlowActivities = new ObservableCollection<dbmlWorkFlowActivityView>();

                    // The loaded rows are copied, so every change below edits a copy of the first
                    // item of objdbmlWorkFlowActivityView, which stays as it was if the insert fails.
                    GeneralColl<dbmlWorkFlowActivityView>.CopyCollection(objdbmlWorkFlowActivityView, collectionWorkFlowActivities);
                    collectionWorkFlowActivities.FirstOrDefault().WorkFlowActivityId = 0;
                    collectionWorkFlowActivities.FirstOrDefault().AuditId = 0;
                    collectionWorkFlowActivities.FirstOrDefault().OfficeId = SecurityInfoClient.OfficeId;
                    // The change-status activity id marks this row apart from the submit and
                    // pending rows written by oncmdSubmitDoc.
                    collectionWorkFlowActivities.FirstOrDefault().ActivityPropId = CommonHardCodeFunctions.GetChangeStatusActivityId();
                    // A null or zero HoldActionId leaves StatusPropertyId as copied. The row then
                    // keeps the current status and only records the remark and user.
                    if (HoldActionId != null && HoldActionId != 0)
                        collectionWorkFlowActivities.FirstOrDefault().StatusPropertyId = (int)HoldActionId;
                    collectionWorkFlowActivities.FirstOrDefault().Active = true;
                    collectionWorkFlowActivities.FirstOrDefault().UserId = SecurityInfoClient.UserId;
                    collectionWorkFlowActivities.FirstOrDefault().Remark = HoldRemark;
                    // The tag is set before the insert so it is in place when the shared
                    // WorkFlowActivityInsertCompleted callback runs.
                    strSubmitOperation = "changestatus";
                    AgentCommon.WorkFlowActivityInsert(collectionWorkFlowActivities, WorkFlowActivityInsertCompleted);

                }
                else
                    commonStatic.MessageBoxInformation("Remark Required");
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }



        #endregion

        #region "Check Changed Event Handler"


        /// <summary>
        /// Raises PropertyChanged on every set, even when the value has not changed.
        /// </summary>
        public bool CopyAddessChecked
        {
            get { return _CopyAddessChecked; }
            set
            {
                _CopyAddessChecked = value; RaisePropertyChanged("CopyAddessChecked");
            }
        }

        /// <summary>
        /// Like CopyAddessChecked, every set raises PropertyChanged whether or not the value
        /// changed.
        /// </summary>
        public bool IsEnabledCopyAddressess
        {
            get { return _IsEnabledCopyAddressess; }
            set { _IsEnabledCopyAddressess = value; RaisePropertyChanged("IsEnabledCopyAddressess"); }
        }


        /// <summary>
        /// obj must be a RoutedEventArgs whose OriginalSource is a DevExpress CheckEdit. Any other
        /// type throws InvalidCastException, and a null IsChecked throws on Value; both end in the
        /// catch with the address untouched.
        /// </summary>
        private void oncmdCheckedPresentToPermanent(object obj)
        {
            try
            {
                if (obj != null)
                {
                    if (((DevExpress.Xpf.Editors.CheckEdit)((RoutedEventArgs)(obj)).OriginalSource).IsChecked.Value == true)
                    {
                        // The shop row's id and address type are saved before the applicant
                        // address is copied over it, then put back. Example: a shop row with
                        // AddressId 7 keeps 7 and its type, and the other copied fields come from
                        // the applicant. BPId and DocId are not put back here, unlike the untick
                        // branch.
                        int intAddressId = objucFPSAddress.objdbmlAddressRow.AddressId;
                        int intAddressTypePropId = objucFPSAddress.objdbmlAddressRow.AddressTypePropId;
                        GeneralColl<dbmlAddress>.CopyObject(objucApplicantAddress.objdbmlAddressRow,
                            objucFPSAddress.objdbmlAddressRow);
                        objucFPSAddress.objdbmlAddressRow.AddressId = intAddressId;
                        objucFPSAddress.objdbmlAddressRow.AddressTypePropId = intAddressTypePropId;
                    }
                    else
                    {
                        // Unticking empties the shop address; the row keeps its identity, type
                        // and document.
                        dbmlAddress rowFPSAddress = objucFPSAddress.objdbmlAddressRow;
                        // A new dbmlAddress is assigned rather than clearing fields one by one.
                        // Only the id, type, BPId and DocId carry over, so every other field
                        // starts at its default.
                        objucFPSAddress.objdbmlAddressRow = new dbmlAddress() { AddressId = rowFPSAddress.AddressId, AddressTypePropId = rowFPSAddress.AddressTypePropId, BPId = rowFPSAddress.BPId, DocId = rowFPSAddress.DocId };
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        #endregion "Check Changed Event Handler"


        #region "UserControl Event Handler"

        #region "Captured controls"
        /// <summary>
        /// Each control or child window arrives here once it loads. A control type is captured only
        /// while its field is still null, so a second instance is ignored and one-time setup such
        /// as LoadDocuments or the print handler runs once.
        /// </summary>
        private void oncmducAttachment(object obj)
        {
            try
            {
                if (obj != null)
                {
                    if (obj is ucAttachment)
                    {
                        if (objucAttachment == null)
                        {
                            objucAttachment = (ucAttachment)obj;
                            // The attachment control loads the documents for this business process
                            // as soon as it is captured.
                            objucAttachment.LoadDocuments(intBusinessProcessId);
                        }
                    }
                    if (obj is ucFPSInspection)
                    {
                        if (objucFPSInspection == null)
                        {
                            objucFPSInspection = (ucFPSInspection)obj;
                        }
                    }
                    if (obj is ucTrack)
                    {
                        if (objucTrack == null)
                        {
                            objucTrack = (ucTrack)obj;
                        }
                    }
                    if (obj is ucFPSLicense)
                    {
                        if (objucFPSLicense == null)
                        {
                            objucFPSLicense = (ucFPSLicense)obj;
                            // The print handler is attached only when the license control is first
                            // captured, so repeated calls do not attach it twice.
                            objucFPSLicense.btnPrintFPSLicense.Click += new RoutedEventHandler(btnPrintLicense_Click);
                        }
                    }

                    if (obj is ucFPSOwnerPhoto)
                    {
                        if (objucFPSOwnerPhoto == null)
                        {
                            objucFPSOwnerPhoto = (ucFPSOwnerPhoto)obj;
                        }
                    }
                    // The two address controls share one type and are told apart by Name. A
                    // ucPresentAddress with any other name is not captured.
                    if (obj is ucPresentAddress)
                        if (((ucPresentAddress)obj).Name == "ucApplicantAddress")
                        {
                            if (objucApplicantAddress == null)
                            {
                                objucApplicantAddress = (ucPresentAddress)obj;
                                objucApplicantAddress.VisiblememoEditAddress();
                            }
                        }
                        else if (((ucPresentAddress)obj).Name == "ucFPSAddress")
                        {
                            if (objucFPSAddress == null)
                            {
                                objucFPSAddress = (ucPresentAddress)obj;
                                objucFPSAddress.VisiblememoEditAddress();
                            }
                        }

                    if (obj is cwFPSNewAllotmentSearchWindow)
                    {
                        if (objcwFPSSearchView == null)
                        {
                            objcwFPSSearchView = (cwFPSNewAllotmentSearchWindow)obj;

                            // Both search windows are given this screen's business process id when
                            // captured.
                            objcwFPSSearchView.BPId = intBusinessProcessId;
                        }
                    }
                    if (obj is cwActiveFPSSearch)
                    {
                        if (objcwActiveFPSSearch == null)
                        {
                            objcwActiveFPSSearch = (cwActiveFPSSearch)obj;

                            objcwActiveFPSSearch.BPId = intBusinessProcessId;
                        }
                    }
                    if (obj is ucSubmitWindow)
                    {
                        if (objucSubmitWindow == null)
                        {
                            objucSubmitWindow = (ucSubmitWindow)obj;

                        }
                    }
                    if (obj is ucChangeStatusWindow)
                    {
                        if (objucChangeStatusWindow == null)
                        {
                            objucChangeStatusWindow = (ucChangeStatusWindow)obj;

                        }
                    }

                    //....Initial Loading
                    if (objucAttachment != null && objucFPSAddress != null &&
                        objucApplicantAddress != null && objucAttachment != null)
                    {
                        // The empty collection is created before the fetch is started. Because
                        // objdbmlWorkFlow is then no longer null, later captures that pass the
                        // ready check do not fetch the workflows again.
                        if (objdbmlWorkFlow == null)
                        {
                            objdbmlWorkFlow = new ObservableCollection<dbmlWorkFlow>();
                            Agent.WorkFlowGetByBPId(intBusinessProcessId, WorkFlowGetByBPIdCompleted);
                        }

                        // A navigated header id above 0 is fetched once, then reset to 0 so later
                        // control captures do not fetch it again.
                        if (intNavFPSHeaderId > 0)
                        {
                            FPSAgent.FPSHeaderGetByHeaderId(intNavFPSHeaderId, FPSHeaderGetByHeaderIdCompleted);
                            intNavFPSHeaderId = 0;
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        #endregion

        #endregion "UserControl Event Handler"

        #region WCFOP


        #region PremisesType




        /// <summary>
        /// Only builds and stores a DataServiceQuery for the premises types. The "as" cast stores
        /// null instead of throwing when the agent returns some other type.
        /// </summary>
        private void PremisesGetAll()
        {
            DSQueryPremisesType = Agent.DSMasterCollectionGetByBusinessProcessId(CommonHardCodeFunctions.GetPremiseTypeId()) as DataServiceQuery;

        }

        #endregion
        /// <summary>
        /// Stores the FPS type property query in DSQueryFPSType. As with premises, a result of
        /// another type becomes null.
        /// </summary>
        private void RefreshFPSType()
        {
            DSQueryFPSType = Agent.DSPropertyGetByPropertyTypeId(CommonHardCodeFunctions.GetFPSTypePropertyId()) as DataServiceQuery;
        
        }

        #endregion WCFOP
        #region "Clear, Print, Load"

        /// <summary>
        /// Resets the header, the proposed ration card list and every captured control. A control
        /// that has not been captured throws at its line, which stops the resets after it; the
        /// error is reported by the catch.
        /// </summary>
        private void ClearAll()
        {
            try
            {
                rowFPSHeader = new dbmlFPSHeader();
                objdbmlPraposedRationCardViewList = new ObservableCollection<dbmlPraposedRationCardView>();
                objucApplicantAddress.objdbmlAddressRow = new dbmlAddress();
                objucFPSAddress.objdbmlAddressRow = new dbmlAddress();
                objucFPSInspection.rowFPSInspection = new dbmlFPSInspection();
                objucFPSInspection.objdbmlWorkFlowActivityView = new ObservableCollection<dbmlWorkFlowActivityView>();
                objucFPSLicense.rowFPSLicense = null;
                objucFPSOwnerPhoto.ClearImage();
                objucAttachment.ClearDocuments();
                objucTrack.DSQueryTrack = null;
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        #endregion

        #region Rights

        /// <summary>
        /// Returns true only when the add-rights list holds at least one link whose ElementId
        /// equals the FPS header element for this business process. A null list returns false, and
        /// so does an empty one or one with no matching element.
        /// </summary>
        private bool IsRightsForAdd()
        {
            bool blnRights = false;
            if (objdbmlBPWFElementLinkViewForAdd != null)
            {
                if (objdbmlBPWFElementLinkViewForAdd.Where(itm => itm.ElementId == CommonHardCodeFunctions.GetFPSHeaderElementId(intBusinessProcessId)).ToList().Count > 0)
                    blnRights = true;
            }
            return blnRights;
        }
        #endregion

        #region "Pre-required data"
        /// <summary>
        /// LoadData runs before each address control's own LoadData. Both address controls must
        /// already be captured, or this throws, and there is no catch here.
        /// </summary>
        private void LoadPreRequiredData()
        {
            LoadData();
           
            objucApplicantAddress.LoadData();
            objucFPSAddress.LoadData();
        }
        #endregion "Pre-required data"

        #region "Lookups"

        /// <summary>
        /// Both lookups share one try. An exception in PremisesGetAll skips RefreshFPSType.
        /// </summary>
        private void LoadData()
        {
            try
            {
                PremisesGetAll();
                RefreshFPSType();
              
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        #endregion "Lookups"

        #region "Relayar Commands"

        /// <summary>
        /// Assigns every command to its handler. EmployeeGetByDesignationIdOfficeId runs before
        /// cmdRefreshArea is assigned, so if that call throws, cmdRefreshArea stays unset while all
        /// the earlier commands are in place.
        /// </summary>
        public void InitializeCommands()
        {
            try
            {
                cmdGrdLoaded = new RelayCommand<object>(oncmdGrdLoaded);
                cmdPreviewKeyDown = new RelayCommand<KeyEventArgs>(oncmdPreviewKeyDown);
                cmdRefreshInspectorlookup = new DelegateCommand<object>(oncmdRefreshInspectorlookup);
                cmdReportViewerLoad = new RelayCommand<RoutedEventArgs>(oncmdReportViewerLoad);
                cmdPrint = new DelegateCommand<object>(oncmdPrint);
                cmdPrintAutorizationReport = new DelegateCommand<object>(oncmdPrintAutorizationReport);
                cmdbtnRationCardNo = new DelegateCommand<object>(oncmdbtnRationCardNo);
                cmdAdd = new DelegateCommand<object>(oncmdAdd);
                cmdEdit = new DelegateCommand<object>(oncmdEdit);
                cmdDelete = new DelegateCommand<object>(oncmdDelete);
                cmdSave = new DelegateCommand<object>(oncmdSave);
                cmdSearch = new DelegateCommand<object>(oncmdSearch);
                cmdCancel = new DelegateCommand<object>(oncmdCancel);
                cmdClose = new DelegateCommand<object>(oncmdClose);
                cmdAccept = new DelegateCommand<object>(oncmdAccept);
                cmdChangeStatus = new DelegateCommand<object>(oncmdChangeStatus);
                cmdSubmit = new DelegateCommand<object>(oncmdSubmit);
                cmducButtonControl = new RelayCommand<object>(oncmducButtonControl);
                cmducWorkFlow = new RelayCommand<object>(oncmducWorkFlow);
                cmducAttachment = new RelayCommand<object>(oncmducAttachment);
                cmdMouseDoubleClickSearch = new DelegateCommand<object>(oncmdMouseDoubleClickSearch);
                cmdDocStatusChange = new DelegateCommand<object>(oncmdDocStatusChange);
                cmdSubmitDoc = new DelegateCommand<object>(oncmdSubmitDoc);
                cmdRCTabItemChanged = new RelayCommand<object>(oncmdRCTabItemChanged);
                cmdAreaLookupGotFocus = new RelayCommand<object>(oncmdAreaLookupGotFocus);
                cmdCheckedPresentToPermanent = new DelegateCommand<object>(oncmdCheckedPresentToPermanent);
                EmployeeGetByDesignationIdOfficeId();
                cmdRefreshArea = new DelegateCommand<object>(oncmdRefreshArea);
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        #endregion "Relayar Commands"

    }
}
