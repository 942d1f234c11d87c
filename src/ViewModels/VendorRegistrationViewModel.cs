/*
 * Runs a vendor registration screen and a vendor termination screen. It holds the vendor header,
 * its permanent address and its linked commodities, loads and saves them through FPSAgent, and
 * moves the record through workflow steps by writing activity rows through AgentCommon. Navigation
 * supplies the business process id and may supply a document id. Child controls then register
 * themselves through the cmduc… commands, and once the attachment and permanent address controls
 * are both known, the workflow list is requested and any navigated document is loaded. Most server
 * calls return through a named callback that binds the result and sets button state through
 * objucButtonControl, while IsAddHeader, IsEditHeader and strSubmitOperation carry the mode from
 * the command to its callback.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.Services.Client;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Common;
using Common.CustomControls;
using Common.SmartePDSService;
using Common.WCFDataServiceRefrence;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using FPSModule.ChildWindow;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using Microsoft.Practices.Prism.Regions;
using MenuModule.Services;

namespace FPSModule.ViewModels
{
    public class VendorRegistrationViewModel : VMbase, IConfirmNavigationRequest
    {
        /// <summary>
        /// Three service agents are used. AgentCommon carries workflow activity inserts and edits.
        /// Agent carries the master lookups (workflow steps, commodities, banks, server date,
        /// rights elements). FPSAgent carries the vendor record loads, inserts, edits and deletes.
        /// </summary>
        private Common.ServiceAgent.CommonWCFAgent.CommonWCFAgent AgentCommon = new Common.ServiceAgent.CommonWCFAgent.CommonWCFAgent();
        private Common.ServiceAgent.MasterWCFAgent.MasterWCFagent Agent = new Common.ServiceAgent.MasterWCFAgent.MasterWCFagent();
        private Common.ServiceAgent.FPSWCFAgent.FPSWCFAgent FPSAgent = new Common.ServiceAgent.FPSWCFAgent.FPSWCFAgent();
        private Common.SmartePDSService.SecurityInfo objSecInfo = new Common.SmartePDSService.SecurityInfo();

        /// <summary>
        /// Backs NavigationInteractionRequest; ConfirmNavigationRequest raises it to ask the user
        /// before leaving, but only while ConfirmNavigation is true.
        /// </summary>
        private readonly InteractionRequest<Confirmation> navigationInteractionRequest;

        string _strModuleViewName = "VendorRegistrationView";
        /// <summary>
        /// The control fields below start null and are filled by the registration commands
        /// oncmducButtonControl, oncmducWorkFlow and oncmducAttachment; in each case the first
        /// instance to register is kept and later ones are ignored.
        /// </summary>
        ucButtonControl objucButtonControl;
        private ucWorkFlow objucWorkFlow;
        private ucAttachment objucAttachment;
        private ucPermanentAddress objucPermanentAddress;

        private ucTrack objucTrack;
        private ucSubmitWindow objucSubmitWindow;
        private ucChangeStatusWindow objucChangeStatusWindow;
        private cwVendorSearchView objcwVendorSearchView;

        private cwSearchActiveVendorForTermination objcwSearchActiveVendorForTermination;
        /// <summary>
        /// Vendor last picked from the active-vendor grid for termination;
        /// oncmdMouseDoubleClickVendor sets it from the grid row.
        /// </summary>
        private edmxVendorRegistrationView objedmxVendorRegistrationView;
        /// <summary>
        /// Most recent vendor reply kept by the load, insert and edit callbacks; the tab change
        /// handler reads it to decide whether to load the track.
        /// </summary>
        returndbmlVendor objreturndbmlVendor;
        /// <summary>
        /// Server date set by GetServerDateCompleted and used to stamp create, update, registration
        /// and termination dates; until that callback runs it holds default(DateTime).
        /// </summary>
        DateTime objDateTime;
        /// <summary>
        /// Business process id taken from navigation; it chooses between the registration and
        /// termination branches and is passed to nearly every agent call.
        /// </summary>
        int intBusinessProcessId=0;
        /// <summary>
        /// DocId taken from navigation; while it is above zero a record still has to be loaded,
        /// which happens once the controls it writes into are registered.
        /// </summary>
        int intNavFPSHeaderId = 0;
        /// <summary>
        /// Id of the vendor picked for termination; oncmdSave writes it as LinkId of the newly
        /// inserted row. It keeps its last value until another vendor is picked.
        /// </summary>
        int intLinkId = 0;
        /// <summary>
        /// Set to submit, changestatus, release or accept just before a workflow activity call;
        /// WorkFlowActivityInsertCompleted switches on its lower-cased value to decide which window
        /// to close, which button state to set and which message to show.
        /// </summary>
        string strSubmitOperation = String.Empty;
        /// <summary>
        /// Office of the record on screen, taken from the picked grid row or from
        /// SecurityInfoClient when a navigated document is loaded; load, cancel-reload and delete
        /// send it.
        /// </summary>
        int intOfficeId = 0;
        /// <summary>
        /// Primary key of the record on screen; edit cancel reloads by it and the attachment
        /// control uses it as DocId.
        /// </summary>
        int intPKVendorRegistrationId = 0;
        /// <summary>
        /// Sequence of the workflow step the record is in; oncmdSubmit sets it, and BindWorkFlow
        /// reads it to choose the target steps for each action.
        /// </summary>
        int intWFSequence = 0;
        /// <summary>
        /// Mode flags read by oncmdSave: IsAddHeader leads to an insert and IsEditHeader to an
        /// edit. Every place that sets one of them clears the other, and cancel, DisableControls
        /// and SetSearchedDocument clear both.
        /// </summary>
        Boolean IsAddHeader = false;
        Boolean IsEditHeader = false;
        private bool _EnableControl = false;
        /// <summary>
        /// True until the first document is shown; SetSearchedDocument and
        /// SetSearchedDocumentForAdd load the address control's data once and then clear it.
        /// </summary>
        private bool IsLoadPreData = true;

        /// <summary>
        /// Only the busy flag and the interaction request are set here; the commands are created in
        /// InitializeCommands, which OnNavigatedTo calls, so bindings see no commands before
        /// navigation.
        /// </summary>
        public VendorRegistrationViewModel(IDataService dataService, IEventAggregator eventAggregator, IRegionManager regionManager)
        {
            try
            {
                // Cleared by OnNavigatedTo and by the commodity and bank callbacks.
                isBusy = true;
                navigationInteractionRequest = new InteractionRequest<Confirmation>();
            }
            catch (Exception exp)
            {
                // Errors are reported through MessageBoxExceptionHandle with the assembly, class
                // and method names read by reflection; the same call closes most handlers below.
                Common.ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, exp.Message.ToString());
            }
        }

        /// <summary>
        /// Set to Hidden when the loaded or picked vendor has no TerminationDate and when Add
        /// starts a new registration; Visible when a TerminationDate is present.
        /// </summary>
        private Visibility _TerminateDateVisible = Visibility.Visible;
        public Visibility TerminateDateVisible 
        {
            get
            {
                return _TerminateDateVisible;
            }
            set
            {
                _TerminateDateVisible = value;
                RaisePropertyChanged("TerminateDateVisible");
            }
        }

        /// <summary>
        /// Commodity grid used for focus and key handling; it is a freshly created GridControl
        /// until cmdGrdLoaded replaces it with the grid from the view.
        /// </summary>
        private DevExpress.Xpf.Grid.GridControl _Propgrd = new DevExpress.Xpf.Grid.GridControl();
        private DevExpress.Xpf.Grid.GridControl propGrd
        {
            get { return _Propgrd; }
            set { _Propgrd = value; }
        }

        /// <summary>
        /// Row handle counter for the commodity grid; bbtnDeleteFun lowers it by one on each
        /// confirmed removal.
        /// </summary>
        private int _intRowHandle = 0;
        public int intRowHandle
        {
            get { return _intRowHandle; }
            set { _intRowHandle = value; }
        }

        private int _businessProcessId;
        public int BusinessProcessId
        {
            get
            {
                return _businessProcessId;
            }
            set
            {
                _businessProcessId = value;
                RaisePropertyChanged(() => this.BusinessProcessId);
            }
        }

        private bool _isBusy = false;
        /// <summary>
        /// Busy indicator bound to the view; RefreshWorkFlowElementLink also clears it when the
        /// rights lookup fails.
        /// </summary>
        public bool isBusy
        {
            get
            {
                return _isBusy;
            }
            set
            {
                _isBusy = value;
                RaisePropertyChanged("isBusy");
            }
        }

        private string _ViewTitle = "";
        public string ViewTitle
        {
            get
            {
                return _ViewTitle;
            }
            set
            {
                _ViewTitle = value;
                RaisePropertyChanged("ViewTitle");
            }
        }

        private string _txtContactPerson;
        public string txtContactPerson
        {
            get { return _txtContactPerson; }
            set
            {
                _txtContactPerson = value;
                RaisePropertyChanged("txtContactPerson");
            }
        }

        /// <summary>
        /// Starts from the session's date format in SecurityInfoClient.
        /// </summary>
        private string _dateFormat = SecurityInfoClient.DateFormat;
        public string dateFormat
        {
            get { return _dateFormat; }
            set
            {
                _dateFormat = value;
                RaisePropertyChanged("dateFormat");
            }
        }

        /// <summary>
        /// Enables the header fields; Add and Edit turn it on, while cancel, the save callbacks,
        /// document loads and DisableControls turn it off.
        /// </summary>
        public bool EnableControl
        {
            get { return _EnableControl; }
            set
            {
                _EnableControl = value;
                RaisePropertyChanged("EnableControl");
            }
        }

        private bool _AllowGridEdit = false;
        /// <summary>
        /// Lets the commodity grid be edited; Add and Edit turn it on, and search, cancel, the save
        /// callbacks and the termination pick turn it off.
        /// </summary>
        public bool AllowGridEdit
        {
            get { return _AllowGridEdit; }
            set
            {
                _AllowGridEdit = value;
                RaisePropertyChanged("AllowGridEdit");
            }
        }

        /// <summary>
        /// Remark typed in the change-status window; oncmdDocStatusChange refuses to write the
        /// activity when it is null or only spaces, and oncmdChangeStatus resets it to null.
        /// </summary>
        private string _HoldRemark = string.Empty;
        public string HoldRemark
        {
            get { return _HoldRemark; }
            set
            {
                _HoldRemark = value;
                RaisePropertyChanged("HoldRemark");
            }
        }

        /// <summary>
        /// Bank lookup list, filled by BankGetAllCompleted when commands are initialised and again
        /// on cmdRefreshlkpBank.
        /// </summary>
        private ObservableCollection<dbmlBank> _objdbmlBankList = new ObservableCollection<dbmlBank>();
        public ObservableCollection<dbmlBank> objdbmlBankList
        {
            get { return _objdbmlBankList; }
            set
            {
                _objdbmlBankList = value;
                RaisePropertyChanged("objdbmlBankList");
            }
        }

        /// <summary>
        /// Commodity lookup list for the grid, loaded when commands are initialised and again on
        /// each search.
        /// </summary>
        private ObservableCollection<dbmlCommodity> _objdbmlCommodityList;
        public ObservableCollection<dbmlCommodity> objdbmlCommodityList
        {
            get { return _objdbmlCommodityList; }
            set
            {
                _objdbmlCommodityList = value;
                RaisePropertyChanged("objdbmlCommodityList");
            }
        }

        private ObservableCollection<dbmlVendorRegistration> _obdbmlVendorRegistrationList;
        public ObservableCollection<dbmlVendorRegistration> obdbmlVendorRegistrationList
        {
            get { return _obdbmlVendorRegistrationList; }
            set
            {
                _obdbmlVendorRegistrationList = value;
            }
        }

        /// <summary>
        /// The vendor header bound to the form; ClearAll and each load or save callback replace the
        /// whole object, and the change notification moves the bindings to the new row.
        /// </summary>
        private dbmlVendorRegistration _objdbmlVendorRegistrationRow = new dbmlVendorRegistration();
        public dbmlVendorRegistration objdbmlVendorRegistrationRow
        {
            get { return _objdbmlVendorRegistrationRow; }
            set
            {
                _objdbmlVendorRegistrationRow = value;
                RaisePropertyChanged("objdbmlVendorRegistrationRow"); 
            }
        }

        /// <summary>
        /// Commodity rows linked to the vendor; bound to the grid and sent with every save, and
        /// oncmdSave refuses to save while it is empty.
        /// </summary>
        private ObservableCollection<dbmlVendorLinkCommodity> _objdbmlVendorLinkCommodity = new ObservableCollection<dbmlVendorLinkCommodity>();
        public ObservableCollection<dbmlVendorLinkCommodity> objdbmlVendorLinkCommodity
        {
            get { return _objdbmlVendorLinkCommodity; }
            set
            {
                _objdbmlVendorLinkCommodity = value;
                RaisePropertyChanged("objdbmlVendorLinkCommodity");
            }
        }

        /// <summary>
        /// Selected commodity row in the grid; bbtnDeleteFun removes it from
        /// objdbmlVendorLinkCommodity.
        /// </summary>
        private dbmlVendorLinkCommodity _objdbmlVendorLinkCommodityRow;
        public dbmlVendorLinkCommodity objdbmlVendorLinkCommodityRow
        {
            get { return _objdbmlVendorLinkCommodityRow; }
            set
            {
                _objdbmlVendorLinkCommodityRow = value;
                RaisePropertyChanged("objdbmlVendorLinkCommodityRow");
            }
        }

        /// <summary>
        /// Read only by the termination branch of oncmdAdd, which resets its VendorLinkCommodityId
        /// to 0 when a row is set.
        /// </summary>
        private dbmlVendorLinkCommodity _objdbmlCommodityRow;
        public dbmlVendorLinkCommodity objdbmlCommodityRow
        {
            get { return _objdbmlCommodityRow; }
            set
            {
                _objdbmlCommodityRow = value;
                RaisePropertyChanged("objdbmlCommodityRow");
            }
        }

        /// <summary>
        /// Rights elements the user holds for the record's current step; add, edit and attachment
        /// enabling check it for a given ElementId. Rights lookups after the workflow, load and
        /// activity callbacks replace it, and its setter raises no change notification.
        /// </summary>
        private ObservableCollection<dbmlBPWFElementLinkView> _objdbmlBPWFElementLinkView;
        public ObservableCollection<dbmlBPWFElementLinkView> objdbmlBPWFElementLinkView
        {
            get { return _objdbmlBPWFElementLinkView; }
            set { _objdbmlBPWFElementLinkView = value; }
        }

        /// <summary>
        /// Activity rows of the record; the first row is read as its current state (step, status
        /// and holding user) by edit, submit, accept, status change and the button rules.
        /// </summary>
        private ObservableCollection<dbmlWorkFlowActivityView> _objdbmlWorkFlowActivityView;
        public ObservableCollection<dbmlWorkFlowActivityView> objdbmlWorkFlowActivityView
        {
            get { return _objdbmlWorkFlowActivityView; }
            set
            {
                _objdbmlWorkFlowActivityView = value;
            }
        }

        /// <summary>
        /// Workflow steps of the business process, each with a Sequence; null until
        /// oncmducAttachment requests it, then the list assigned by WorkFlowGetByBPIdCompleted.
        /// </summary>
        private ObservableCollection<dbmlWorkFlow> _objdbmlWorkFlow;
        public ObservableCollection<dbmlWorkFlow> objdbmlWorkFlow
        {
            get { return _objdbmlWorkFlow; }
            set
            {
                _objdbmlWorkFlow = value;
            }
        }

        /********** Start :For Activity Status *********/

        private int? _ActionId;
        /// <summary>
        /// Action picked in the submit window. The setter runs BindWorkFlow on every assignment,
        /// even of the same value, so setting it rebuilds dbmlLstWorkFlow and may set WorkFlowId.
        /// </summary>
        public int? ActionId
        {
            get { return _ActionId; }
            set
            {
                _ActionId = value;
                RaisePropertyChanged("ActionId");
                BindWorkFlow();
            }
        }

        private int? _WorkFlowId;
        /// <summary>
        /// Target workflow step for a submit; BindWorkFlow fills it when it finds a step for
        /// forward, approve or reject, and sets it to null for revert so the user has to pick one.
        /// </summary>
        public int? WorkFlowId
        {
            get { return _WorkFlowId; }
            set
            {
                _WorkFlowId = value;
                RaisePropertyChanged("WorkFlowId");
            }
        }


        private string _Remark = string.Empty;
        public string Remark
        {
            get { return _Remark; }
            set
            {
                _Remark = value;
                RaisePropertyChanged("Remark");
            }
        }

        /// <summary>
        /// Lets the user choose the target step in the submit window; BindWorkFlow clears it first
        /// and turns it on only for revert.
        /// </summary>
        private bool _EnabledWF = false;
        public bool EnabledWF
        {
            get { return _EnabledWF; }
            set
            {
                _EnabledWF = value;
                RaisePropertyChanged("EnabledWF");
            }
        }

        private int? _HoldActionId;
        /// <summary>
        /// Status picked in the change-status window; when it is null or 0 the written activity
        /// keeps the status copied from the current row.
        /// </summary>
        public int? HoldActionId
        {
            get { return _HoldActionId; }
            set
            {
                _HoldActionId = value;
                RaisePropertyChanged("HoldActionId");
            }
        }

        /// <summary>
        /// Writes a change-status activity for the record. It copies all current activity rows,
        /// rewrites the first as a change-status activity by the current user with HoldRemark as
        /// remark and the picked status, and inserts the copied collection;
        /// WorkFlowActivityInsertCompleted then finishes it under the changestatus branch.
        /// </summary>
        private void oncmdDocStatusChange(object obj)
        {
            try
            {
                if (HoldRemark != null && HoldRemark.Trim() != "")
                {
                    ObservableCollection<dbmlWorkFlowActivityView> objdbmlWorkFlowActivityView1 = new ObservableCollection<dbmlWorkFlowActivityView>();
                    // The loaded activity rows are copied, so the fields below change a copy of
                    // the current activity row and the loaded one stays as it is if the insert
                    // fails.
                    GeneralColl<dbmlWorkFlowActivityView>.CopyCollection(this.objdbmlWorkFlowActivityView, objdbmlWorkFlowActivityView1);

                    // The id and audit id are set to 0 so the rewritten row carries no key of the
                    // row it was copied from, as on the other insert paths here.
                    objdbmlWorkFlowActivityView1.FirstOrDefault().WorkFlowActivityId = 0;
                    objdbmlWorkFlowActivityView1.FirstOrDefault().AuditId = 0;
                    objdbmlWorkFlowActivityView1.FirstOrDefault().OfficeId = SecurityInfoClient.OfficeId;
                    objdbmlWorkFlowActivityView1.FirstOrDefault().ActivityPropId = CommonHardCodeFunctions.GetChangeStatusActivityId();

                    if (HoldActionId != null && HoldActionId != 0)
                    {
                        objdbmlWorkFlowActivityView1.FirstOrDefault().StatusPropertyId = HoldActionId.Value;
                    }

                    objdbmlWorkFlowActivityView1.FirstOrDefault().Active = true;
                    objdbmlWorkFlowActivityView1.FirstOrDefault().UserId = SecurityInfoClient.UserId;
                    objdbmlWorkFlowActivityView1.FirstOrDefault().Remark = HoldRemark;
                    // Set before the insert so the callback takes the changestatus branch.
                    strSubmitOperation = "changestatus";

                    AgentCommon.WorkFlowActivityInsert(objdbmlWorkFlowActivityView1, WorkFlowActivityInsertCompleted);
                }
                else
                {
                    commonStatic.MessageBoxInformation("Remark Required");
                }
            }
            catch (Exception exp)
            {
                Common.ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, exp.Message.ToString());
            }
        }

        /// <summary>
        /// Candidate target steps shown in the submit window; BindWorkFlow rebuilds it for each
        /// chosen action.
        /// </summary>
        private ObservableCollection<dbmlWorkFlow> _dbmlLstWorkFlow = new ObservableCollection<dbmlWorkFlow>();
        public ObservableCollection<dbmlWorkFlow> dbmlLstWorkFlow
        {
            get
            {
                return _dbmlLstWorkFlow;
            }
            set
            {
                _dbmlLstWorkFlow = value;
                RaisePropertyChanged("dbmlLstWorkFlow");
            }
        }

        /// <summary>
        /// Statuses offered in the submit or change-status window; oncmdSubmit picks a list by
        /// workflow type and oncmdChangeStatus uses the hold list.
        /// </summary>
        private List<ActivityStatus> _lstActivityStatus = new List<ActivityStatus>();
        public List<ActivityStatus> lstActivityStatus
        {
            get { return _lstActivityStatus; }
            set
            {
                _lstActivityStatus = value;
                RaisePropertyChanged("lstActivityStatus");
            }
        }

        /// <summary>
        /// Submits the record with the chosen ActionId and returns through
        /// WorkFlowActivityInsertCompleted under submit. A revert also needs a chosen WorkFlowId.
        /// Depending on the action and the current step, either two rows are sent (a submit record
        /// plus a pending row in the target step) or one active submit row.
        /// </summary>
        private void oncmdSubmitDoc(object obj)
        {
            try
            {
                if (ActionId != null && ActionId != 0)
                {
                    // Revert is the only action for which the target step must be picked by hand,
                    // because BindWorkFlow leaves WorkFlowId null for it.
                    if (CommonHardCodeFunctions.GetRevertStatus() == ActionId && (WorkFlowId == null || WorkFlowId == 0))
                    {
                        commonStatic.MessageBoxInformation("Select WorkFlow");
                    }
                    else
                    {

                        ObservableCollection<dbmlWorkFlowActivityView> objdbmlWorkFlowActivityView1 = new ObservableCollection<dbmlWorkFlowActivityView>();
                        dbmlWorkFlowActivityView dbmlWorkFlowActivityView = new dbmlWorkFlowActivityView();
                        dbmlWorkFlowActivityView dbmlWorkFlowActivityView2 = new dbmlWorkFlowActivityView();

                        // Both new rows start from the current activity row through CopyObject,
                        // and only the fields set below are changed on them.
                        GeneralColl<dbmlWorkFlowActivityView>.CopyObject(objdbmlWorkFlowActivityView.FirstOrDefault(), dbmlWorkFlowActivityView);
                        GeneralColl<dbmlWorkFlowActivityView>.CopyObject(objdbmlWorkFlowActivityView.FirstOrDefault(), dbmlWorkFlowActivityView2);

                        // The last step is the one with the highest Sequence. Example: steps with
                        // Sequence 1, 2, 3 and the record in step 2 with Forward: not reject and
                        // not the last step, so two rows go, the pending one to the step
                        // BindWorkFlow chose (Sequence 3). The same record in step 3 with Approve
                        // matches neither part, so one row goes. Revert always sends two rows.
                        if ((ActionId != CommonHardCodeFunctions.GetRejectStatus() && objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId != objdbmlWorkFlow.Where(itm => itm.Sequence == objdbmlWorkFlow.Max(seq => seq.Sequence)).FirstOrDefault().WorkFlowId)
                            || CommonHardCodeFunctions.GetRevertStatus() == ActionId)
                        {
                            // First row: an inactive submit activity by the current user that
                            // records the chosen action and target step.
                            dbmlWorkFlowActivityView.WorkFlowActivityId = 0;
                            dbmlWorkFlowActivityView.AuditId = 0;
                            dbmlWorkFlowActivityView.OfficeId = SecurityInfoClient.OfficeId;
                            dbmlWorkFlowActivityView.ActivityPropId = CommonHardCodeFunctions.GetSubmitActivityId();
                            dbmlWorkFlowActivityView.StatusWorkflowId = Convert.ToInt32(WorkFlowId);
                            dbmlWorkFlowActivityView.StatusPropertyId = ActionId.Value;
                            dbmlWorkFlowActivityView.Active = false;
                            dbmlWorkFlowActivityView.UserId = SecurityInfoClient.UserId;
                            dbmlWorkFlowActivityView.Remark = Remark;

                            // Second row: the active pending activity that places the record in
                            // the target step.
                            dbmlWorkFlowActivityView2.WorkFlowActivityId = 0;
                            dbmlWorkFlowActivityView2.AuditId = 0;
                            dbmlWorkFlowActivityView2.OfficeId = SecurityInfoClient.OfficeId;
                            dbmlWorkFlowActivityView2.ActivityPropId = CommonHardCodeFunctions.GetPendingActivityId();
                            // The pending row moves to the target step, keeps the submitting user
                            // as PriorUserId and has UserId 0, so it is unclaimed until someone
                            // accepts it.
                            dbmlWorkFlowActivityView2.WorkFlowId = WorkFlowId.Value;
                            dbmlWorkFlowActivityView2.StatusWorkflowId = Convert.ToInt32(WorkFlowId);
                            // A revert marks the pending row with the revert-pending status;
                            // oncmdAccept treats that status like pending.
                            if (CommonHardCodeFunctions.GetRevertStatus() == ActionId)
                            {
                                dbmlWorkFlowActivityView2.StatusPropertyId = CommonHardCodeFunctions.GetRevertPendingStatus();
                            }
                            else
                            {
                                dbmlWorkFlowActivityView2.StatusPropertyId = CommonHardCodeFunctions.GetPendingStatus();
                            }
                            dbmlWorkFlowActivityView2.Active = true;
                            dbmlWorkFlowActivityView2.PriorUserId = SecurityInfoClient.UserId;
                            dbmlWorkFlowActivityView2.UserId = 0;
                            dbmlWorkFlowActivityView2.Remark = Remark;

                            objdbmlWorkFlowActivityView1.Add(dbmlWorkFlowActivityView);
                            objdbmlWorkFlowActivityView1.Add(dbmlWorkFlowActivityView2);
                        }
                        else
                        {
                            // Single-row case (reject, or any non-revert action from the last
                            // step): one active submit activity by the current user with the
                            // chosen status and no target step.
                            dbmlWorkFlowActivityView.WorkFlowActivityId = 0;
                            dbmlWorkFlowActivityView.AuditId = 0;
                            dbmlWorkFlowActivityView.OfficeId = SecurityInfoClient.OfficeId;
                            dbmlWorkFlowActivityView.ActivityPropId = CommonHardCodeFunctions.GetSubmitActivityId();
                            dbmlWorkFlowActivityView.StatusPropertyId = ActionId.Value;
                            dbmlWorkFlowActivityView.Active = true;
                            dbmlWorkFlowActivityView.UserId = SecurityInfoClient.UserId;
                            dbmlWorkFlowActivityView.Remark = Remark;
                            objdbmlWorkFlowActivityView1.Add(dbmlWorkFlowActivityView);
                        }


                        strSubmitOperation = "submit";
                        AgentCommon.WorkFlowActivityInsert(objdbmlWorkFlowActivityView1, WorkFlowActivityInsertCompleted);
                    }
                }
                else
                {
                    commonStatic.MessageBoxInformation("Select Action");
                }
            }
            catch (Exception exp)
            {
                Common.ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, exp.Message.ToString());
            }
        }

        /// <summary>
        /// Receives the commodity grid when it loads and stores it in propGrd for focus and key
        /// handling.
        /// </summary>
        public RelayCommand<object> cmdGrdLoaded { get; private set; }
        private void oncmdGrdLoaded(object obj)
        { propGrd = obj as GridControl; }

        public ICommand cmdMouseDoubleClickSearch { get; private set; }
        public ICommand cmdDocStatusChange { get; private set; }
        public ICommand cmdSubmitDoc { get; private set; }

        /// <summary>
        /// Shows or hides the vendor search window; VisibilityTerminationDate is called on the
        /// window before each show.
        /// </summary>
        private void ShowSearchWindow(Boolean blnShow)
        {
            try
            {
                if (blnShow)
                {
                    objcwVendorSearchView.VisibilityTerminationDate();
                    objcwVendorSearchView.ShowHandlerDialog();
                }
                else
                {
                    objcwVendorSearchView.HideHandlerDialog();
                }

            }
            catch (Exception exp)
            {
                Common.ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, exp.Message.ToString());
            }
        }

        /// <summary>
        /// Opens the vendor double-clicked in the search grid. Only a GridControl named
        /// grdVendorSearch with a focused data row (handle 0 or more) and a VendorRegistrationId is
        /// used; the id and office are stored and the full record is requested through
        /// VendorRegistrationGetByVendorRegistrationIdCompleted. The search window is closed in
        /// every case, including after an error.
        /// </summary>
        private void oncmdMouseDoubleClickSearch(object obj)
        {
            try
            {
                if (obj != null)
                {
                    if (obj is GridControl)
                    {
                        GridControl objGrdContainer = new GridControl();
                        objGrdContainer = obj as GridControl;
                        if (objGrdContainer.Name == "grdVendorSearch")
                        {
                            if (objGrdContainer.View.FocusedRowHandle >= 0 && objGrdContainer.GetFocusedRowCellValue("VendorRegistrationId") != null)
                            {
                                var row = objGrdContainer.GetFocusedRow();
                                // The focused row comes wrapped in a
                                // ReadonlyThreadSafeProxyForObjectFromAnotherThread; its
                                // OriginalRow is the edmxVendorRegistrationView shown in the grid.
                                var entity = ((DevExpress.Data.Async.Helpers.ReadonlyThreadSafeProxyForObjectFromAnotherThread)row).OriginalRow;
                                edmxVendorRegistrationView objSearchedVendor = entity as edmxVendorRegistrationView;
                                int intKey = objSearchedVendor.VendorRegistrationId;
                                this.intPKVendorRegistrationId = objSearchedVendor.VendorRegistrationId;
                                this.intOfficeId = Convert.ToInt32(objSearchedVendor.OfficeId);
                                if (!objSearchedVendor.TerminationDate.HasValue)
                                    this.TerminateDateVisible = Visibility.Hidden;
                                else
                                    this.TerminateDateVisible = Visibility.Visible;
                                FPSAgent.VendorRegistrationGetByVendorRegistrationId(intBusinessProcessId, intOfficeId, intKey, VendorRegistrationGetByVendorRegistrationIdCompleted);
                            }

                        }
                    }
                }
                this.ShowSearchWindow(false);
            }
            catch (Exception exp)
            {
                ShowSearchWindow(false);
                Common.ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, exp.Message.ToString());
            }
        }

        /// <summary>
        /// Shows or hides the active-vendor picker that the termination Add opens.
        /// </summary>
        private void ShowActiveVendorWindow(Boolean blnShow)
        {
            try
            {
                if (blnShow)
                {
                    objcwSearchActiveVendorForTermination.ShowVendorHandlerDialog();
                }
                else
                {
                    objcwSearchActiveVendorForTermination.HideVendorHandlerDialog();
                }
            }
            catch (Exception exp)
            {
                Common.ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, exp.Message.ToString());
            }
        }

        public ICommand cmdMouseDoubleClickVendor { get; private set; }

        /// <summary>
        /// Picks an active vendor to terminate from the grid named grdFPS. The picked id becomes
        /// intLinkId and intPKVendorRegistrationId, the commodity rows are cleared, the screen goes
        /// into add mode, and the vendor is loaded with the row's own BusinessProcessId through the
        /// ForAdd callback. The picker is closed in every case.
        /// </summary>
        private void oncmdMouseDoubleClickVendor(object obj)
        {
            try
            {
                if (obj != null)
                {
                    if (obj is GridControl)
                    {
                        GridControl objGrdContainer = new GridControl();
                        objGrdContainer = obj as GridControl;
                        if (objGrdContainer.Name == "grdFPS") 
                        {
                            if (objGrdContainer.View.FocusedRowHandle >= 0 && objGrdContainer.GetFocusedRowCellValue("VendorRegistrationId") != null)
                            {
                                var row = objGrdContainer.GetFocusedRow();
                                var entity = ((DevExpress.Data.Async.Helpers.ReadonlyThreadSafeProxyForObjectFromAnotherThread)row).OriginalRow;
                                objedmxVendorRegistrationView = entity as edmxVendorRegistrationView;

                                if (!objedmxVendorRegistrationView.TerminationDate.HasValue)
                                    this.TerminateDateVisible = Visibility.Hidden;
                                else
                                    this.TerminateDateVisible = Visibility.Visible;
                                int intKey = objedmxVendorRegistrationView.VendorRegistrationId;
                                this.intPKVendorRegistrationId = objedmxVendorRegistrationView.VendorRegistrationId;
                                this.intOfficeId = Convert.ToInt32(objedmxVendorRegistrationView.OfficeId);

                                //set LinkId
                                intLinkId = objedmxVendorRegistrationView.VendorRegistrationId;
                                //For Add
                                objdbmlVendorLinkCommodity = new ObservableCollection<dbmlVendorLinkCommodity>();

                                // IsAddHeader is set here because
                                // VendorRegistrationGetByVendorRegistrationIdCompletedForAdd
                                // ignores the reply when it is not set, for example after an add
                                // cancel.
                                IsAddHeader = true;
                                IsEditHeader = false;

                                FPSAgent.VendorRegistrationGetByVendorRegistrationIdForAdd(objedmxVendorRegistrationView.BusinessProcessId, intOfficeId, intKey, VendorRegistrationGetByVendorRegistrationIdCompletedForAdd);
                            }

                        }
                    }
                }
                ShowActiveVendorWindow(false);
            }
            catch (Exception exp)
            {
                ShowActiveVendorWindow(false);
                Common.ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, exp.Message.ToString());
            }
        }

        public RelayCommand<object> cmducButtonControl { get; private set; }
        /// <summary>
        /// Keeps the first button control to register and sets its initial actions with workflow id
        /// 0, since no workflow step is known yet.
        /// </summary>
        private void oncmducButtonControl(object obj)
        {
            if (obj != null)
            {
                if (objucButtonControl == null)
                {
                    objucButtonControl = (ucButtonControl)obj;
                    //for pageload
                    objucButtonControl.EnableDisableActionsPageLoad(intBusinessProcessId, 0);
                }
            }
        }
        public RelayCommand<object> cmducWorkFlow { get; private set; }
        /// <summary>
        /// Keeps the first workflow control to register and shows the business process's workflow
        /// in it.
        /// </summary>
        private void oncmducWorkFlow(object obj)
        {
            if (obj != null)
            {
                if (objucWorkFlow == null)
                {
                    objucWorkFlow = (ucWorkFlow)obj;
                    objucWorkFlow.SetWorkFlowByBPId(intBusinessProcessId);
                }
            }
        }

        public System.Windows.Input.ICommand CloseCommand { get; private set; }
        public RelayCommand<object> cmducAttachment { get; private set; }
        /// <summary>
        /// Shared registration point for the attachment, track, permanent address, picker, submit
        /// and change-status controls; each is stored once, by type. After every registration, once
        /// the attachment and permanent address controls are both known, it requests the workflow
        /// list the first time and loads a pending navigated document.
        /// </summary>
        private void oncmducAttachment(object obj)
        {
            if (obj != null)
            {
                if (obj is ucAttachment)
                {
                    if (objucAttachment == null)
                    {
                        objucAttachment = (ucAttachment)obj;
                        objucAttachment.LoadDocuments(intBusinessProcessId);
                    }
                }
                if (obj is ucTrack)
                {
                    if (objucTrack == null)
                    { objucTrack = (ucTrack)obj; }
                }
                if (obj is ucPermanentAddress)
                {
                    // Only the instance named ucPermanentAddress is kept; an instance with any
                    // other Name is ignored.
                    if ((obj as ucPermanentAddress).Name == "ucPermanentAddress")
                    {
                        if (objucPermanentAddress == null)
                        {
                            objucPermanentAddress = (ucPermanentAddress)obj;
                        }
                    }
                }
                if (obj is cwSearchActiveVendorForTermination)
                {
                    if (objcwSearchActiveVendorForTermination == null)
                    {
                        objcwSearchActiveVendorForTermination = (cwSearchActiveVendorForTermination)obj;
                    }
                }
                if (obj is cwVendorSearchView)
                {
                    if (objcwVendorSearchView == null)
                    {
                        objcwVendorSearchView = (cwVendorSearchView)obj;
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
                

                // Loading waits for these two controls because SetSearchedDocument and the address
                // binding write into them.
                if (objucAttachment != null && objucPermanentAddress != null)
                {
                    if (objdbmlWorkFlow == null)
                    {
                        Agent.WorkFlowGetByBPId(intBusinessProcessId, WorkFlowGetByBPIdCompleted);
                        // The empty list marks the request as made, so later registrations skip
                        // it; WorkFlowGetByBPIdCompleted assigns the loaded list.
                        objdbmlWorkFlow = new ObservableCollection<dbmlWorkFlow>();
                    }
                    // One of three paths that load a navigated document, along with OnNavigatedTo
                    // and WorkFlowGetByBPIdCompleted; this one covers the controls registering
                    // after navigation and resets intNavFPSHeaderId to 0, so it loads the document
                    // only once.
                    if (intNavFPSHeaderId > 0 && intBusinessProcessId > 0)
                    {
                        this.intOfficeId = SecurityInfoClient.OfficeId;
                        VenderRegistrationGetByVenderRegistrationId();
                        intNavFPSHeaderId = 0;
                    }
                }
            }
        }

        public ICommand cmdAdd { get; private set; }
        public ICommand cmdEdit { get; private set; }
        public ICommand cmdDelete { get; private set; }
        public ICommand cmdSave { get; private set; }
        public ICommand cmdSearch { get; private set; }
        public ICommand cmdCancel { get; private set; }
        public ICommand cmdAccept { get; private set; }
        public ICommand cmdChangeStatus { get; private set; }
        public ICommand cmdSubmit { get; private set; }
        public ICommand cmdClose { get; private set; }

        /// <summary>
        /// Starts a new record. For vendor registration it needs the registration rights element,
        /// clears the screen, enables the fields, grid and address, fills the address state from
        /// the session and dates the row with the server date. For vendor termination it opens the
        /// active-vendor picker, and the picked vendor is loaded by oncmdMouseDoubleClickVendor.
        /// Any other business process id does nothing.
        /// </summary>
        private void oncmdAdd(object obj)
        {
            try
            {
                if (intBusinessProcessId == CommonHardCodeFunctions.VendorRegistrationBPId)
                {
                    // Without the GetVendorRegistrationElementId element in the current rights
                    // list the Add is ignored without a message.
                    if (objdbmlBPWFElementLinkView.Where(itm => itm.ElementId == CommonHardCodeFunctions.GetVendorRegistrationElementId()).ToList().Count > 0)
                    {
                        ClearAll();

                        objucButtonControl.EnableDisableActions("add");
                        TerminateDateVisible = Visibility.Hidden;
                        objucWorkFlow.SetWorkFlowByBPId(intBusinessProcessId);
                        this.EnableControl = true;

                        LoadPreRequiredData();
                        // Attachments stay disabled for an unsaved record; SetSavedDocument
                        // enables them after the insert when the rights allow.
                        objucAttachment.EnabledControl = false;
                        this.IsAddHeader = true;
                        this.IsEditHeader = false;
                        this.AllowGridEdit = true;

                        objdbmlVendorLinkCommodity = new ObservableCollection<dbmlVendorLinkCommodity>();

                        //This is to address
                        objucPermanentAddress.EnabledControl = true;
                        // The new address defaults to the session's state, in both the Hindi and
                        // the English form.
                        objucPermanentAddress.objdbmlAddressRow.StateId = SecurityInfoClient.StateId;
                        objucPermanentAddress.objdbmlAddressRow.StateHindi = SecurityInfoClient.StateHindi;
                        objucPermanentAddress.objdbmlAddressRow.State = SecurityInfoClient.StateEnglish;

                        objdbmlVendorRegistrationRow.RegistrationDate = objDateTime;
                        // Sends the string focus with the token UserViewFocus through the
                        // MvvmLight messenger, for whatever view has registered for that token.
                        Messenger.Default.Send<string>("focus", "UserViewFocus");
                    }
                }
                else if (intBusinessProcessId == CommonHardCodeFunctions.VendorTerminationBPId)
                {
                    objucButtonControl.EnableDisableActions("add");
                    objucWorkFlow.SetWorkFlowByBPId(intBusinessProcessId);
                    ShowActiveVendorWindow(true);
                    if (objdbmlCommodityRow != null)
                    {
                        objdbmlCommodityRow.VendorLinkCommodityId = 0;
                    }
                    // These dates are set on the row shown now; SetSearchedDocumentForAdd later
                    // replaces that row with the picked vendor and sets TerminationDate again.
                    objdbmlVendorRegistrationRow.RegistrationDate = objDateTime;
                    objdbmlVendorRegistrationRow.TerminationDate = objDateTime;
                    Messenger.Default.Send<string>("focus", "UserViewFocus");
                }
            }
            catch (Exception exp)
            {
                Common.ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, exp.Message.ToString());
            }
        }

        /// <summary>
        /// Enables editing of the loaded record. The user must hold the matching rights element
        /// (registration or termination), and the record's current step, found from the first
        /// activity row's WorkFlowId, must not be an inspection workflow. The two branches differ
        /// only in the element id they check.
        /// </summary>
        private void oncmdEdit(object obj)
        {
            try
            {
                if (intBusinessProcessId == CommonHardCodeFunctions.VendorRegistrationBPId)
                {
                    if (objdbmlBPWFElementLinkView.Where(itm => itm.ElementId == CommonHardCodeFunctions.GetVendorRegistrationElementId()).ToList().Count > 0)
                    {
                        dbmlWorkFlow objWorkFlow = objdbmlWorkFlow.Where(itm => itm.WorkFlowId == objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId).FirstOrDefault();
                        if (objWorkFlow.PropertyId == CommonHardCodeFunctions.GetInspectionWorkFlowTypeId())
                        {
                            //Even The Inspector Has rights if the status is open and the workflow is inspection he will not be able to edit
                        }
                        else
                        {
                            objucButtonControl.EnableDisableActions("edit");
                            this.IsAddHeader = false;
                            this.IsEditHeader = true;
                            EnableControl = true;
                            this.AllowGridEdit = true;
                            objucPermanentAddress.EnabledControl = true;
                        }
                    }
                }
                else if (intBusinessProcessId == CommonHardCodeFunctions.VendorTerminationBPId)
                {
                    if (objdbmlBPWFElementLinkView.Where(itm => itm.ElementId == CommonHardCodeFunctions.GetVendorTerminationElementId()).ToList().Count > 0)
                    {
                        dbmlWorkFlow objWorkFlow = objdbmlWorkFlow.Where(itm => itm.WorkFlowId == objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId).FirstOrDefault();
                        if (objWorkFlow.PropertyId == CommonHardCodeFunctions.GetInspectionWorkFlowTypeId())
                        {
                            //Even The Inspector Has rights if the status is open and the workflow is inspection he will not be able to edit 
                        }
                        else
                        {
                            objucButtonControl.EnableDisableActions("edit");
                            this.IsAddHeader = false;
                            this.IsEditHeader = true;
                            EnableControl = true;
                            this.AllowGridEdit = true;
                            objucPermanentAddress.EnabledControl = true;
                        }
                    }
                }

            }
            catch (Exception exp)
            {
                Common.ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, exp.Message.ToString());
            }
        }
        /// <summary>
        /// Asks for confirmation and deletes the record on screen by its VendorRegistrationId and
        /// intOfficeId; VendorRegistrationDeleteCompleted clears the screen on success.
        /// </summary>
        private void oncmdDelete(object obj)
        {
            try
            {
                if (commonStatic.MessageBoxConfirmation("Do you want to Delete.") == MessageBoxResult.Yes)
                {
                    FPSAgent.VendorRegistrationDelete(intBusinessProcessId, this.intOfficeId, this.objdbmlVendorRegistrationRow.VendorRegistrationId, VendorRegistrationDeleteCompleted);
                }
            }
            catch (Exception exp)
            {
                Common.ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, exp.Message.ToString());
            }
        }
        /// <summary>
        /// Saves the header, its permanent address and its commodity rows as one returndbmlVendor.
        /// Field checks run first, then the user confirms, then at least one commodity is required.
        /// Add mode sends an insert with the ids zeroed, and edit mode sends an update plus an edit
        /// activity. If neither mode flag is set, nothing is sent after the confirmation.
        /// </summary>
        private void oncmdSave(object obj)
        {
            try
            {
                if (CheckValidate())
                {
                    returndbmlVendor objreturndbmlVendorSave = new returndbmlVendor();
                    ObservableCollection<dbmlVendorRegistration> objObdbmlVendorRegistration = new ObservableCollection<dbmlVendorRegistration>();
                    ObservableCollection<dbmlAddress> objObdbmlAddress = new ObservableCollection<dbmlAddress>();
                    ObservableCollection<dbmlWorkFlowActivityView> objdbmlWorkFlowActivityView1 = new ObservableCollection<dbmlWorkFlowActivityView>();

                    //add for Address
                    objucPermanentAddress.objdbmlAddressRow.BPId = intBusinessProcessId;
                    // The address is sent as the permanent address of this business process, the
                    // same type SetSearchedDocument picks out of a loaded reply.
                    objucPermanentAddress.objdbmlAddressRow.AddressTypePropId = CommonHardCodeFunctions.GetPermanentAddressTypeId();
                    objObdbmlAddress.Add(objucPermanentAddress.objdbmlAddressRow);

                    objreturndbmlVendorSave.objdbmlVendorRegistration = objObdbmlVendorRegistration;
                    objreturndbmlVendorSave.objdbmlAddress = objObdbmlAddress;
                    // The commodity collection is the same object as objdbmlVendorLinkCommodity,
                    // so the id reset below also changes the rows shown in the grid.
                    objreturndbmlVendorSave.objdbmlVendorLinkCommodity = objdbmlVendorLinkCommodity;


                    if (commonStatic.MessageBoxConfirmation("Do You Want to Save") == MessageBoxResult.Yes)
                    {
                        // The commodity check comes after the confirmation, so an empty grid shows
                        // its message only after the user has answered yes.
                        if (objdbmlVendorLinkCommodity != null && objdbmlVendorLinkCommodity.Count > 0)
                        {
                            if (this.IsAddHeader)
                            {
                                foreach (dbmlVendorLinkCommodity rowCommodity in objreturndbmlVendorSave.objdbmlVendorLinkCommodity)
                                {
                                    // Every commodity is sent as new; in the termination flow
                                    // these rows came from the picked vendor and keep their old
                                    // ids until this point.
                                    rowCommodity.VendorLinkCommodityId = 0;
                                }
                                //Address 
                                objucPermanentAddress.objdbmlAddressRow.AddressId = 0; //vIMP
                                objdbmlVendorRegistrationRow.CreateId = SecurityInfoClient.UserId;
                                objdbmlVendorRegistrationRow.UpdateId = SecurityInfoClient.UserId;
                                objdbmlVendorRegistrationRow.CreateDate = objDateTime;
                                objdbmlVendorRegistrationRow.UpdateDate = objDateTime;
                                // RegistrationDate takes the client clock, while the create and
                                // update dates take the server date in objDateTime.
                                objdbmlVendorRegistrationRow.RegistrationDate = DateTime.Now;
                                objdbmlVendorRegistrationRow.BusinessProcessId = intBusinessProcessId;
                                objdbmlVendorRegistrationRow.OfficeId = SecurityInfoClient.OfficeId;
                                objdbmlVendorRegistrationRow.RecordMode = (byte)RecordMode.Insert;
                                // The header id is cleared so a new record is inserted; in the
                                // termination flow the row was loaded from the picked vendor,
                                // whose id is kept only as LinkId.
                                objdbmlVendorRegistrationRow.VendorRegistrationId = 0;

                                //set LinkId
                                objdbmlVendorRegistrationRow.LinkId = intLinkId;
                                // The registration row is added to the collection already attached
                                // to objreturndbmlVendorSave, so it goes out with the insert.
                                objObdbmlVendorRegistration.Add(objdbmlVendorRegistrationRow);
                                FPSAgent.VendorRegistrationInsert(objreturndbmlVendorSave, VendorRegistrationInsertCompleted);
                            }
                            else if (this.IsEditHeader)
                            {
                                // The update keeps the record's existing VendorRegistrationId and
                                // stamps only the update fields.
                                objdbmlVendorRegistrationRow.UpdateId = SecurityInfoClient.UserId;
                                objdbmlVendorRegistrationRow.UpdateDate = objDateTime;
                                objdbmlVendorRegistrationRow.BusinessProcessId = intBusinessProcessId;
                                objdbmlVendorRegistrationRow.RecordMode = (byte)RecordMode.Update;
                                objObdbmlVendorRegistration.Add(objdbmlVendorRegistrationRow);

                                // The edit activity is written onto a copy of the first row of the
                                // loaded activity list, so that list stays as it is if the server
                                // refuses the edit.
                                GeneralColl<dbmlWorkFlowActivityView>.CopyCollection(this.objdbmlWorkFlowActivityView, objdbmlWorkFlowActivityView1);
                                objdbmlWorkFlowActivityView1.FirstOrDefault().WorkFlowActivityId = 0;
                                objdbmlWorkFlowActivityView1.FirstOrDefault().AuditId = 0;
                                objdbmlWorkFlowActivityView1.FirstOrDefault().OfficeId = SecurityInfoClient.OfficeId;
                                // The copied first row becomes an active edit activity by the
                                // current user; only the edit path attaches an activity collection
                                // to the save.
                                objdbmlWorkFlowActivityView1.FirstOrDefault().ActivityPropId = CommonHardCodeFunctions.GetEditActivityId();
                                objdbmlWorkFlowActivityView1.FirstOrDefault().Active = true;
                                objdbmlWorkFlowActivityView1.FirstOrDefault().UserId = SecurityInfoClient.UserId;
                                objreturndbmlVendorSave.objdbmlWorkFlowActivityView = objdbmlWorkFlowActivityView1;

                                FPSAgent.VendorRegistrationEdit(objreturndbmlVendorSave, VendorRegistrationEditCompleted);
                            }
                        }
                        else
                        {
                            commonStatic.MessageBoxInformation("Please Select Commodity!");
                            
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                Common.ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, exp.Message.ToString());
            }
        }
        /// <summary>
        /// Opens the search window for the current business process, turns grid editing off and
        /// reloads the commodity lookup.
        /// </summary>
        private void oncmdSearch(object obj)
        {
            try
            {
                objcwVendorSearchView.BPId = intBusinessProcessId;
                ShowSearchWindow(true);
                AllowGridEdit = false;

                Agent.CommodityGetAll(CommodityGetAllCompleted);
            }
            catch (Exception exp)
            {
                Common.ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, exp.Message.ToString());
            }
        }
        /// <summary>
        /// Leaves add or edit mode. Cancelling an add clears the screen; cancelling an edit reloads
        /// the record from the server by intPKVendorRegistrationId so unsaved changes are dropped.
        /// The add branch also clears IsEditHeader, so at most one branch runs.
        /// </summary>
        private void oncmdCancel(object obj)
        {
            try
            {
                if (this.IsAddHeader)
                {
                    ClearAll();
                    objucButtonControl.EnableDisableActions("addcancel");
                    this.IsAddHeader = false;
                    this.IsEditHeader = false;
                    this.EnableControl = false;
                    AllowGridEdit = false;
                    objucPermanentAddress.EnabledControl = false;
                }
                if (this.IsEditHeader)
                {
                    objucButtonControl.EnableDisableActions("editcancel");
                    this.IsAddHeader = false;
                    this.IsEditHeader = false;
                    AllowGridEdit = false;
                    this.EnableControl = false;
                    objucPermanentAddress.EnabledControl = false;
                    FPSAgent.VendorRegistrationGetByVendorRegistrationId(intBusinessProcessId, intOfficeId, this.intPKVendorRegistrationId, VendorRegistrationGetByVendorRegistrationIdCompleted);
                }
            }
            catch (Exception exp)
            {
                Common.ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, exp.Message.ToString());
            }
        }
        /// <summary>
        /// Claims or releases the record. A pending or revert-pending activity with UserId 0 is
        /// accepted: the same activity row is edited to open and given to the current user, through
        /// WorkFlowActivityEditCompleted. An open activity held by the current user is released.
        /// Any other state, or a no at the confirmation, does nothing.
        /// </summary>
        private void oncmdAccept(object obj)
        {
            try
            {
                ObservableCollection<dbmlWorkFlowActivityView> objdbmlWorkFlowActivityView1 = new ObservableCollection<dbmlWorkFlowActivityView>();
                if (objdbmlWorkFlowActivityView != null)
                {
                    dbmlWorkFlowActivityView dbmlWorkFlowActivityView = new dbmlWorkFlowActivityView();
                    dbmlWorkFlowActivityView dbmlWorkFlowActivityView2 = new dbmlWorkFlowActivityView();

                    GeneralColl<dbmlWorkFlowActivityView>.CopyObject(objdbmlWorkFlowActivityView.FirstOrDefault(), dbmlWorkFlowActivityView);
                    GeneralColl<dbmlWorkFlowActivityView>.CopyObject(objdbmlWorkFlowActivityView.FirstOrDefault(), dbmlWorkFlowActivityView2);

                    // Example: a row with the pending status and UserId 0 takes this branch; the
                    // same row with UserId set to another user matches neither branch.
                    if ((objdbmlWorkFlowActivityView.FirstOrDefault().StatusPropertyId == CommonHardCodeFunctions.GetPendingStatus() || objdbmlWorkFlowActivityView.FirstOrDefault().StatusPropertyId == CommonHardCodeFunctions.GetRevertPendingStatus()) && objdbmlWorkFlowActivityView.FirstOrDefault().UserId == 0)
                    {
                        if (commonStatic.MessageBoxConfirmation("Do You Want to Accept?") == MessageBoxResult.Yes)
                        {
                            strSubmitOperation = "accept";
                            // The accept path keeps the copied WorkFlowActivityId, so the existing
                            // activity row is edited rather than a new one inserted.
                            dbmlWorkFlowActivityView.OfficeId = SecurityInfoClient.OfficeId;
                            dbmlWorkFlowActivityView.ActivityPropId = CommonHardCodeFunctions.GetAcceptActivityId();
                            dbmlWorkFlowActivityView.StatusPropertyId = CommonHardCodeFunctions.GetOpenStatus();
                            dbmlWorkFlowActivityView.Active = true;
                            dbmlWorkFlowActivityView.UserId = SecurityInfoClient.UserId;
                            objdbmlWorkFlowActivityView1.Add(dbmlWorkFlowActivityView);
                            AgentCommon.WorkFlowActivityEdit(objdbmlWorkFlowActivityView1, WorkFlowActivityEditCompleted);
                        }
                    }
                    else if ((objdbmlWorkFlowActivityView.FirstOrDefault().StatusPropertyId == CommonHardCodeFunctions.GetOpenStatus()) && objdbmlWorkFlowActivityView.FirstOrDefault().UserId == SecurityInfoClient.UserId)
                    {
                        if (commonStatic.MessageBoxConfirmation("Do You Want to Release?") == MessageBoxResult.Yes)
                        {
                            strSubmitOperation = "release";

                            // Release writes two new rows (ids zeroed): an inactive release
                            // activity by the current user and an active pending activity with
                            // UserId 0, so the record becomes unclaimed in the same step.
                            dbmlWorkFlowActivityView.WorkFlowActivityId = 0;
                            dbmlWorkFlowActivityView.AuditId = 0;
                            dbmlWorkFlowActivityView.OfficeId = SecurityInfoClient.OfficeId;
                            dbmlWorkFlowActivityView.ActivityPropId = CommonHardCodeFunctions.GetReleaseActivityId();
                            dbmlWorkFlowActivityView.StatusPropertyId = CommonHardCodeFunctions.GetReleaseStatus();
                            dbmlWorkFlowActivityView.Active = false;
                            dbmlWorkFlowActivityView.UserId = SecurityInfoClient.UserId;

                            dbmlWorkFlowActivityView2.WorkFlowActivityId = 0;
                            dbmlWorkFlowActivityView2.AuditId = 0;
                            dbmlWorkFlowActivityView2.OfficeId = SecurityInfoClient.OfficeId;
                            dbmlWorkFlowActivityView2.ActivityPropId = CommonHardCodeFunctions.GetPendingActivityId();
                            dbmlWorkFlowActivityView2.StatusPropertyId = CommonHardCodeFunctions.GetPendingStatus();
                            dbmlWorkFlowActivityView2.Active = true;
                            dbmlWorkFlowActivityView2.UserId = 0;

                            objdbmlWorkFlowActivityView1.Add(dbmlWorkFlowActivityView);
                            objdbmlWorkFlowActivityView1.Add(dbmlWorkFlowActivityView2);

                            AgentCommon.WorkFlowActivityInsert(objdbmlWorkFlowActivityView1, WorkFlowActivityInsertCompleted);
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                Common.ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, exp.Message.ToString());
            }
        }

        /// <summary>
        /// Offers the hold status list and resets the previous choice and remark before the
        /// change-status window opens.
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
            catch (Exception exp)
            {
                Common.ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, exp.Message.ToString());
            }
        }

        /// <summary>
        /// Prepares the submit window. It finds the record's current step from the first activity
        /// row, stores its Sequence in intWFSequence, and picks the status list by the step's
        /// workflow type: the create list, the approve list for approve or final, or the default
        /// list. The first status in the list is preselected.
        /// </summary>
        private void oncmdSubmit(object obj)
        {
            try
            {
                if (objdbmlWorkFlowActivityView != null)
                {
                    // Sequence and PropertyId are nullable on the step and are read with .Value.
                    intWFSequence = objdbmlWorkFlow.Where(itm => itm.WorkFlowId == objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId).FirstOrDefault().Sequence.Value;

                    int intWFTypeId = objdbmlWorkFlow.Where(itm => itm.WorkFlowId == objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId).FirstOrDefault().PropertyId.Value;
                    if (intWFTypeId == CommonHardCodeFunctions.GetCreateWorkFlowTypeId())
                    {
                        lstActivityStatus = CommonHardCodeFunctions.GetActivityStatusListCreate();
                    }
                    else if (intWFTypeId == CommonHardCodeFunctions.GetApproveWorkFlowTypeId() || intWFTypeId == CommonHardCodeFunctions.GetFinalWorkFlowTypeId())
                    {
                        lstActivityStatus = CommonHardCodeFunctions.GetActivityStatusListApprove();
                    }
                    else
                    {
                        lstActivityStatus = CommonHardCodeFunctions.GetActivityStatusList();
                    }

                    // Order matters: intWFSequence is set above and WorkFlowId cleared here before
                    // ActionId is assigned, because the ActionId setter runs BindWorkFlow, which
                    // reads intWFSequence and may set WorkFlowId; clearing WorkFlowId afterwards
                    // would drop that choice.
                    WorkFlowId = null;
                    Remark = null;
                    ActionId = lstActivityStatus.FirstOrDefault().StatusId;
                    ShowSubmitWindow(true);
                }
            }
            catch (Exception exp)
            {
                Common.ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, exp.Message.ToString());
            }

        }
        private void ShowSubmitWindow(Boolean blnShow)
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
            catch (Exception exp)
            {
                Common.ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, exp.Message.ToString());
            }
        }
        private void oncmdClose(object obj)
        {
            try
            {
                objucButtonControl.EnableDisableActions("close");
            }
            catch (Exception exp)
            {
                Common.ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, exp.Message.ToString());
            }
        }

        public RelayCommand<GridRowValidationEventArgs> cmdValidateRow { get; private set; }

        /// <summary>
        /// Validates a commodity grid row: a CommodityId that occurs more than once in
        /// objdbmlVendorLinkCommodity makes the row invalid and reopens the CommodityId cell.
        /// Example: two rows with commodity 5 give a count of 2, so the row is rejected; a single
        /// row with commodity 5 gives 1 and passes.
        /// </summary>
        void OncmdValidateRow(GridRowValidationEventArgs obj)
        {
       
            if (obj != null)
            {
                if (objdbmlVendorLinkCommodity == null)
                { 
                    objdbmlVendorLinkCommodity = new ObservableCollection<dbmlVendorLinkCommodity>();
                }

                // This local hides the objdbmlCommodityRow property of the same name; the property
                // is not changed here.
                dbmlVendorLinkCommodity objdbmlCommodityRow = (dbmlVendorLinkCommodity)obj.Row;
                if (objdbmlCommodityRow != null)
                {
                    if (objdbmlVendorLinkCommodity != null && objdbmlVendorLinkCommodity.Count>0)
                    {
                        int intECount = objdbmlVendorLinkCommodity.Where(a => a.CommodityId == objdbmlCommodityRow.CommodityId).Count();
                        if (intECount > 1)
                        {
                            commonStatic.MessageBoxInformation("The Commodity already exists.");
                            obj.IsValid = false;
                            SetFocusedGridColumn("CommodityId");
                            return;
                        }
                    }
                    ObservableCollection<dbmlVendorLinkCommodity> lstSameCommodity = new ObservableCollection<dbmlVendorLinkCommodity>(objdbmlVendorLinkCommodity.Where(t => t.CommodityId == objdbmlCommodityRow.CommodityId));
                    // Every row that passes is stamped as new (Insert, id 0), including rows
                    // that came from a loaded record.
                    if (lstSameCommodity != null && lstSameCommodity.Count <= 1)
                    {
                        objdbmlCommodityRow.CreateDate = objDateTime;
                        objdbmlCommodityRow.UpdateDate = objDateTime;
                        objdbmlCommodityRow.CreateId = SecurityInfoClient.UserId;
                        objdbmlCommodityRow.UpdateId = SecurityInfoClient.UserId;
                        objdbmlCommodityRow.RecordMode = (byte)RecordMode.Insert;
                        objdbmlCommodityRow.VendorLinkCommodityId = 0;
                    }
                }
            }
        }

        public ICommand bbtnDeleteCommodity { get; private set; }
        /// <summary>
        /// Removes the selected commodity row after confirmation; a null parameter or a no does
        /// nothing.
        /// </summary>
        public void bbtnDeleteFun(object objparameter)
        {
            try
            {
                if (objparameter != null)
                {
                    if (commonStatic.MessageBoxConfirmation("Do you want to Remove") == MessageBoxResult.Yes)
                    {
                        if (objdbmlVendorLinkCommodityRow != null)
                        {
                            objdbmlVendorLinkCommodity.Remove(objdbmlVendorLinkCommodityRow);
                        }
                        intRowHandle -= 1;
                    }
                }
            }
            catch (Exception exp)
            {
                Common.ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, exp.Message.ToString());
            }
        }

        /// <summary>
        /// Empties the header, address, commodities, attachments and track; it writes into the
        /// address, attachment and track controls, so those must already be registered.
        /// </summary>
        private void ClearAll()
        {
            try
            {
                objdbmlVendorRegistrationRow = new dbmlVendorRegistration();
                objucPermanentAddress.objdbmlAddressRow = new dbmlAddress();
                objdbmlVendorLinkCommodity = new ObservableCollection<dbmlVendorLinkCommodity>();
                objucAttachment.ClearDocuments();
                objucTrack.DSQueryTrack = null;
            }
            catch (Exception exp)
            {
                Common.ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, exp.Message.ToString());
            }
        }

        /// <summary>
        /// Leaves both modes and disables the header fields; grid and address enablement are left
        /// as they are.
        /// </summary>
        private void DisableControls()
        {
            EnableControl = false;
            IsAddHeader = false;
            IsEditHeader = false;
        }

        /// <summary>
        /// Collects one message for each empty required header field and shows them together in one
        /// box; returns false when any is missing or the check throws. Example: VendorName and
        /// ContactNo empty give two lines, Please enter Vendor Name and Please enter Contact No.
        /// </summary>
        private Boolean CheckValidate()
        {
            Boolean blnReturn = true;
            string strError = string.Empty;
            try
            {

                if (objdbmlVendorRegistrationRow.VendorCode == null || objdbmlVendorRegistrationRow.VendorCode == string.Empty)
                {
                    strError = strError + "Please enter Vendor Code \n";
                }
                if (objdbmlVendorRegistrationRow.VendorName == null || objdbmlVendorRegistrationRow.VendorName == string.Empty)
                {
                    strError = strError + "Please enter Vendor Name \n";
                }
                if (objdbmlVendorRegistrationRow.VendorNameLL == null || objdbmlVendorRegistrationRow.VendorNameLL == string.Empty)
                {
                    strError = strError + "Please enter Vendor Name in Hindi\n";
                }
                if (objdbmlVendorRegistrationRow.ContactPerson == null || objdbmlVendorRegistrationRow.ContactPerson == string.Empty)
                {
                    strError = strError + "Please enter Contact Person \n";
                }
                if (objdbmlVendorRegistrationRow.ContactPersonLL == null || objdbmlVendorRegistrationRow.ContactPersonLL == string.Empty)
                {
                    strError = strError + "Please enter Contact Person in Hindi \n";
                }
                if (String.IsNullOrEmpty(objdbmlVendorRegistrationRow.ContactNo) || objdbmlVendorRegistrationRow.ContactNo == null)
                {
                    strError = strError + "Please enter Contact No \n";
                }
               
                if (strError != null && strError != "")
                {
                    blnReturn = false;
                    commonStatic.MessageBoxInformation(strError);
                }

            }
            catch (Exception exc)
            {
                blnReturn = false;
                commonStatic.MessageBoxInformation(exc.Message);
            }
            return blnReturn;
        }

        /// <summary>
        /// Shows a loaded record read-only: clears the screen, fills header, address, activity
        /// rows, the workflow display, attachments and commodities, then sets the buttons by who
        /// holds the record. Errors are rethrown to the calling callback.
        /// </summary>
        private void SetSearchedDocument(returndbmlVendor objreturndbmlVendor)
        {

            try
            {
                this.ClearAll();
                if (IsLoadPreData)
                {
                    LoadPreRequiredData();
                    IsLoadPreData = false;
                }
                this.IsAddHeader = false;
                this.IsEditHeader = false;
                this.EnableControl = false;

                intPKVendorRegistrationId = objreturndbmlVendor.objdbmlVendorRegistration.FirstOrDefault().VendorRegistrationId;
                objdbmlVendorRegistrationRow = objreturndbmlVendor.objdbmlVendorRegistration.FirstOrDefault();

                // Only the address of the permanent type is bound; other address types in the
                // reply are not shown.
                objucPermanentAddress.objdbmlAddressRow = objreturndbmlVendor.objdbmlAddress.Where(itm => itm.AddressTypePropId == CommonHardCodeFunctions.GetPermanentAddressTypeId()).FirstOrDefault();

                objdbmlWorkFlowActivityView = objreturndbmlVendor.objdbmlWorkFlowActivityView;
                // The workflow display is driven by the first activity row's step, status and
                // holding user.
                objucWorkFlow.SetWorkFlowByBPIdDocIdWorkFlowIdDocStatusIdUserId(intBusinessProcessId, intPKVendorRegistrationId, objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId, objdbmlWorkFlowActivityView.FirstOrDefault().StatusPropertyId, objdbmlWorkFlowActivityView.FirstOrDefault().UserId);

                objucAttachment.DocId = intPKVendorRegistrationId;
                objucAttachment.GetDocumentsByBPIdDocId(intBusinessProcessId, intPKVendorRegistrationId);
                objdbmlWorkFlowActivityView = objreturndbmlVendor.objdbmlWorkFlowActivityView;
                objdbmlVendorRegistrationRow = objreturndbmlVendor.objdbmlVendorRegistration.FirstOrDefault();

                objdbmlVendorLinkCommodity = objreturndbmlVendor.objdbmlVendorLinkCommodity;

                objucTrack.DSQueryTrack = null;

                dbmlWorkFlow objWorkFlow = objdbmlWorkFlow.Where(itm => itm.WorkFlowId == objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId).FirstOrDefault();
                // Button state follows the first activity row: held by the current user and open
                // gives Acceptsearch, held and on hold gives holdchangestatus, held in any other
                // status gives submitsearch; UserId 0 gives Pendingsearch; held by another user
                // gives Othersearch.
                if (objdbmlWorkFlowActivityView.FirstOrDefault().UserId == SecurityInfoClient.UserId)
                {
                    if (objdbmlWorkFlowActivityView.FirstOrDefault().StatusPropertyId == CommonHardCodeFunctions.GetOpenStatus())
                    {
                        if (objdbmlBPWFElementLinkView.Where(itm => itm.ElementId == CommonHardCodeFunctions.GetVendorRegistrationAttachmentElementId(intBusinessProcessId)).ToList().Count > 0)
                        {
                            objucAttachment.EnabledControl = true;
                        }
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

                // This overrides the rights-based setting above: in the end attachments are
                // enabled when the button control reports IsBaseEdit and disabled when it does
                // not.
                if (objucButtonControl.IsBaseEdit)
                {
                    objucAttachment.EnabledControl = true;
                }
                else
                {
                    objucAttachment.EnabledControl = false;
                }
                objucPermanentAddress.EnabledControl = false;
            }
            catch (Exception exp)
            {
                // Rethrows so the calling callback's handler reports the error.
                throw;
            }

        }

        /// <summary>
        /// Loads the vendor picked for termination into add mode with the fields, grid and address
        /// disabled; a later Save inserts it as a new row linked to the picked vendor through
        /// LinkId.
        /// </summary>
        private void SetSearchedDocumentForAdd(returndbmlVendor objreturndbmlVendor)
        {

            try
            {
                this.ClearAll();
                if (IsLoadPreData)
                {
                    LoadPreRequiredData();
                    IsLoadPreData = false;
                }
                this.IsAddHeader = true;
                this.IsEditHeader = false;
                this.EnableControl = false;
                this.AllowGridEdit = false;
                objucPermanentAddress.EnabledControl = false;
                intPKVendorRegistrationId = objreturndbmlVendor.objdbmlVendorRegistration.FirstOrDefault().VendorRegistrationId;
                objdbmlVendorRegistrationRow = objreturndbmlVendor.objdbmlVendorRegistration.FirstOrDefault();
                // The picked vendor's row replaces the one Add dated, so the termination takes
                // the date again here.
                objdbmlVendorRegistrationRow.TerminationDate = objDateTime;
                // The picked vendor's commodity rows are shown and later sent with the insert,
                // where their ids are reset to 0.
                objdbmlVendorLinkCommodity = objreturndbmlVendor.objdbmlVendorLinkCommodity;
                
                objucPermanentAddress.objdbmlAddressRow = objreturndbmlVendor.objdbmlAddress.Where(itm => itm.AddressTypePropId == CommonHardCodeFunctions.GetPermanentAddressTypeId()).FirstOrDefault();

                objucButtonControl.EnableDisableActions("add");
                // The active-vendor window is closed when the vendor is picked, and again here.
                ShowActiveVendorWindow(false);
            }
            catch (Exception exp)
            {
                Common.ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, exp.Message.ToString());
            }
        }

        /// <summary>
        /// Reloads the rights elements for the record's current step. This agent call returns its
        /// result directly, so objdbmlBPWFElementLinkView is updated before the caller goes on.
        /// </summary>
        private void RefreshWorkFlowElementLink()
        {
            int intWorkFlowId = objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId; 
            returndbmlBPWFElementLinkView objReturnDbmlBPWFElementLinkView = Agent.ElementsRightsViewGetByBPIdWorkFlowIdOfficeIdUserId(intBusinessProcessId, intWorkFlowId);
            if (objReturnDbmlBPWFElementLinkView != null && objReturnDbmlBPWFElementLinkView.objdbmlStatus.StatusId == (int)CommonEnumAndInts.StatusIds.OK)
            {
                objdbmlBPWFElementLinkView = objReturnDbmlBPWFElementLinkView.objdbmlBPWFElementLinkView;
            }
            else
            {
                isBusy = false;
                commonStatic.MessageBoxError(objReturnDbmlBPWFElementLinkView.objdbmlStatus.Status);
            }
        }

        /// <summary>
        /// Resets the modes and fields and reapplies the same button and attachment rules as
        /// SetSearchedDocument after an activity change.
        /// </summary>
        private void SetRightsAfterChangeStatus()
        {
            try
            {
                dbmlWorkFlow objWorkFlow = objdbmlWorkFlow.Where(itm => itm.WorkFlowId == objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId).FirstOrDefault();


                DisableControls();

                if (objdbmlWorkFlowActivityView.FirstOrDefault().UserId == SecurityInfoClient.UserId)
                {
                    if (objdbmlWorkFlowActivityView.FirstOrDefault().StatusPropertyId == CommonHardCodeFunctions.GetOpenStatus())
                    {
                        if (objdbmlBPWFElementLinkView.Where(itm => itm.ElementId == CommonHardCodeFunctions.GetVendorRegistrationAttachmentElementId(intBusinessProcessId)).ToList().Count > 0)
                        {
                            objucAttachment.EnabledControl = true;
                        }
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

                if (objucButtonControl.IsBaseEdit)
                {
                    objucAttachment.EnabledControl = true;
                }
                else
                {
                    objucAttachment.EnabledControl = false;
                }
            }
            catch (Exception exp)
            {
                throw;
            }
        }

        /// <summary>
        /// Rebuilds the target step list for the chosen action. Forward or approve from the last
        /// step (highest Sequence) offers only the current step. Otherwise forward or approve
        /// offers the step with Sequence intWFSequence + 1, revert offers every earlier step and
        /// lets the user choose, and reject offers the current step. Example: steps 1, 2, 3 with
        /// the record in step 2 give step 3 for forward, step 1 for revert and step 2 for reject.
        /// </summary>
        private void BindWorkFlow()
        {
            // The step choice stays locked unless the revert branch below enables it; with no
            // action or no steps loaded the lists are left as they are.
            EnabledWF = false;
            if (_ActionId != null && objdbmlWorkFlow != null && objdbmlWorkFlow.Count > 0)
            {
                if ((_ActionId == CommonHardCodeFunctions.GetForwardStatus() || _ActionId == CommonHardCodeFunctions.GetApproveStatus())
                    && objdbmlWorkFlowActivityView != null && objdbmlWorkFlow.Where(itm => itm.Sequence == objdbmlWorkFlow.Max(seq => seq.Sequence)).FirstOrDefault().WorkFlowId == objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId)
                {
                    dbmlLstWorkFlow = new ObservableCollection<dbmlWorkFlow>(objdbmlWorkFlow.Where(itm => itm.WorkFlowId == objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId));
                    WorkFlowId = objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId;
                }
                else
                {
                    if (_ActionId == CommonHardCodeFunctions.GetForwardStatus() || _ActionId == CommonHardCodeFunctions.GetApproveStatus())
                    {
                        // When no step has the next Sequence the list is empty and WorkFlowId is
                        // left unchanged.
                        dbmlLstWorkFlow = new ObservableCollection<dbmlWorkFlow>(objdbmlWorkFlow.Where(itm => itm.Sequence == intWFSequence + 1));
                        if (dbmlLstWorkFlow.Count > 0)
                            WorkFlowId = dbmlLstWorkFlow.FirstOrDefault().WorkFlowId;
                    }
                    if (_ActionId == CommonHardCodeFunctions.GetRevertStatus())
                    {
                        dbmlLstWorkFlow = new ObservableCollection<dbmlWorkFlow>(objdbmlWorkFlow.Where(itm => itm.Sequence < intWFSequence));
                        EnabledWF = true;
                        WorkFlowId = null;
                    }

                    if (_ActionId == CommonHardCodeFunctions.GetRejectStatus())
                    {
                        dbmlLstWorkFlow = new ObservableCollection<dbmlWorkFlow>(objdbmlWorkFlow.Where(itm => itm.Sequence == intWFSequence));
                        if (dbmlLstWorkFlow.Count > 0)
                            WorkFlowId = dbmlLstWorkFlow.FirstOrDefault().WorkFlowId;
                    }
                }
            }
        }

        /// <summary>
        /// Loads the permanent address control's data; the two document loaders call it only once,
        /// guarded by IsLoadPreData.
        /// </summary>
        private void LoadPreRequiredData()
        {
            objucPermanentAddress.LoadData();
        }

        /// <summary>
        /// Shows a freshly inserted or edited record from the save reply: enables attachments when
        /// the rights allow, fills header, address and activity rows and the workflow display,
        /// loads attachments for the saved id and sets the accept button state. Errors are rethrown
        /// to the save callback.
        /// </summary>
        private void SetSavedDocument(returndbmlVendor objreturndbmlVendor)
        {

            try
            {
                if (objdbmlBPWFElementLinkView.Where(itm => itm.ElementId == CommonHardCodeFunctions.GetVendorRegistrationAttachmentElementId(intBusinessProcessId)).ToList().Count > 0)
                {
                    objucAttachment.EnabledControl = true;
                }
                intPKVendorRegistrationId = objreturndbmlVendor.objdbmlVendorRegistration.FirstOrDefault().VendorRegistrationId;
                objdbmlVendorRegistrationRow = objreturndbmlVendor.objdbmlVendorRegistration.FirstOrDefault();

                objucPermanentAddress.objdbmlAddressRow = objreturndbmlVendor.objdbmlAddress.Where(itm => itm.AddressTypePropId == CommonHardCodeFunctions.GetPermanentAddressTypeId()).FirstOrDefault();

                objdbmlWorkFlowActivityView = objreturndbmlVendor.objdbmlWorkFlowActivityView;
                objucWorkFlow.SetWorkFlowByBPIdDocIdWorkFlowIdDocStatusIdUserId(intBusinessProcessId, intPKVendorRegistrationId, objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId, objdbmlWorkFlowActivityView.FirstOrDefault().StatusPropertyId, objdbmlWorkFlowActivityView.FirstOrDefault().UserId);

                objucAttachment.DocId = intPKVendorRegistrationId;
                objucAttachment.GetDocumentsByBPIdDocId(intBusinessProcessId, intPKVendorRegistrationId);
                objucPermanentAddress.EnabledControl = false;
                objucButtonControl.EnableDisableActions("accept");
            }
            catch (Exception exp)
            {
                throw;
            }

        }

        private void ShowChangeStatusWindow(Boolean blnShow)
        {
            try
            {
                if (blnShow)
                {
                    objucChangeStatusWindow.ShowHandlerDialog();
                }
                else
                {
                    objucChangeStatusWindow.HideHandlerDialog();
                }

            }
            catch (Exception exp)
            {
                Common.ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, exp.Message.ToString());
            }
        }

        /// <summary>
        /// Creates all commands and starts the commodity, server date and bank loads. OnNavigatedTo
        /// calls it on each navigation, so the commands are replaced and the lookups reloaded each
        /// time.
        /// </summary>
        public void InitializeCommands()
        {
            try
            {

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
                cmducButtonControl = new RelayCommand<object>(oncmducButtonControl);
                cmducWorkFlow = new RelayCommand<object>(oncmducWorkFlow);
                cmducAttachment = new RelayCommand<object>(oncmducAttachment);
                cmdValidateRow = new RelayCommand<GridRowValidationEventArgs>(OncmdValidateRow);
                cmdMouseDoubleClickSearch = new DelegateCommand<object>(oncmdMouseDoubleClickSearch);
                cmdDocStatusChange = new DelegateCommand<object>(oncmdDocStatusChange);
                cmdSubmitDoc = new DelegateCommand<object>(oncmdSubmitDoc);
                bbtnDeleteCommodity = new DelegateCommand<object>(bbtnDeleteFun);
                cmdRCTabItemChanged = new RelayCommand<object>(oncmdRCTabItemChanged);

                EnableControl = false;
                cmdPreviewKeyDown = new RelayCommand<KeyEventArgs>(oncmdPreviewKeyDown);
                cmdGrdLoaded = new RelayCommand<object>(oncmdGrdLoaded);
                Agent.CommodityGetAll(CommodityGetAllCompleted);
                Agent.GetServerDate(GetServerDateCompleted);

                cmdRefreshlkpBank = new DelegateCommand<object>(oncmdRefreshlkpBank);
                Agent.BankGetAll(BankGetAllCompleted);
                cmdMouseDoubleClickVendor = new DelegateCommand<object>(oncmdMouseDoubleClickVendor);
            }
            catch (Exception exp)
            {

                Common.ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, exp.Message.ToString());

            }

        }
        /// <summary>
        /// Moves the commodity grid to the named column and opens its editor, so the user is put
        /// back on a rejected cell.
        /// </summary>
        private void SetFocusedGridColumn(String strColumnFieldName)
        {
            propGrd.CurrentColumn = propGrd.Columns[strColumnFieldName];
            propGrd.View.ShowEditor();
        }

        #region Tab Item

        public RelayCommand<object> cmdRCTabItemChanged { get; private set; }
        /// <summary>
        /// The track is loaded only when the selected tab is TabControlMain and the record shown
        /// has at least one commodity. objreturndbmlVendor is set by the load, insert and edit
        /// callbacks.
        /// </summary>
        private void oncmdRCTabItemChanged(object obj)
        {
            if (obj != null)
            {
                if (obj is DevExpress.Xpf.Core.DXTabControl)
                {
                    DXTabControl objDXTab = obj as DXTabControl;
                    DXTabItem objselectedDXTab = (DXTabItem)objDXTab.SelectedItem;
                    if (objselectedDXTab.Name == "TabControlMain")
                    {
                        if (objreturndbmlVendor != null && objreturndbmlVendor.objdbmlVendorRegistration != null && objreturndbmlVendor.objdbmlVendorLinkCommodity.Count > 0)
                        {
                            objucTrack.LoadData(intBusinessProcessId, objreturndbmlVendor.objdbmlVendorRegistration.FirstOrDefault().VendorRegistrationId);
                        }
                    }
                }
            }
        }

        #endregion

        public RelayCommand<KeyEventArgs> cmdPreviewKeyDown { get; private set; }
        /// <summary>
        /// On Enter while the CommodityId column of the last visible row is current, commits the
        /// pending grid edit; other keys, columns and rows are left to the grid.
        /// </summary>
        private void oncmdPreviewKeyDown(KeyEventArgs obj)
        {
            try
            {
                if (obj.Key == Key.Return)
                {
                    if (propGrd != null && propGrd.View != null)
                    {
                        if (propGrd.CurrentColumn == propGrd.Columns["CommodityId"])
                        {
                            if (propGrd.View.FocusedRowHandle == propGrd.VisibleRowCount - 1)
                            {
                                propGrd.View.CommitEditing(true, true);
                            }
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                Common.ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, exp.Message.ToString());
            }
        }
        public ICommand cmdRefreshlkpBank { get; private set; }

        /// <summary>
        /// Reloads the bank lookup on request.
        /// </summary>
        private void oncmdRefreshlkpBank(object obj)
        {
            Agent.BankGetAll(BankGetAllCompleted);
        }

        #region WCFCallBack

        /// <summary>
        /// Handles the full record load. With at least one registration row and an OK status it
        /// keeps the reply, binds header and commodities and, when there is activity, sets
        /// page-load buttons and rights for the record's step before SetSearchedDocument. A reply
        /// with no activity rows binds only the header and commodities.
        /// </summary>
        private void VendorRegistrationGetByVendorRegistrationIdCompleted(object sender, VendorRegistrationGetByVendorRegistrationIdCompletedEventArgs e)
        {
            try
            {
                returndbmlVendor objreturndbmlVendor = e.Result;
                if (objreturndbmlVendor != null && objreturndbmlVendor.objdbmlVendorRegistration.Count > 0 && objreturndbmlVendor.objdbmlStatus.StatusId == (int)CommonEnumAndInts.StatusIds.OK)
                {
                    this.objreturndbmlVendor = objreturndbmlVendor;
                    objdbmlVendorRegistrationRow = objreturndbmlVendor.objdbmlVendorRegistration.FirstOrDefault();
                    objdbmlVendorLinkCommodity = objreturndbmlVendor.objdbmlVendorLinkCommodity;
                    
                    if (objreturndbmlVendor.objdbmlWorkFlowActivityView.Count > 0)
                    {
                        objucButtonControl.EnableDisableActionsPageLoad(intBusinessProcessId, objreturndbmlVendor.objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId);
                        // The rights call returns its value directly, so
                        // objdbmlBPWFElementLinkView is set before SetSearchedDocument checks the
                        // attachment element.
                        returndbmlBPWFElementLinkView objreturndbmlBPWFElementLinkView = Agent.ElementsRightsViewGetByBPIdWorkFlowIdOfficeIdUserId(intBusinessProcessId, objreturndbmlVendor.objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId);
                        if (objreturndbmlBPWFElementLinkView != null && objreturndbmlBPWFElementLinkView.objdbmlStatus.StatusId == (int)CommonEnumAndInts.StatusIds.OK)
                        {
                            objdbmlBPWFElementLinkView = objreturndbmlBPWFElementLinkView.objdbmlBPWFElementLinkView;
                        }
                        else
                        {
                            commonStatic.MessageBoxError(objreturndbmlBPWFElementLinkView.objdbmlStatus.Status);
                        }
                        SetSearchedDocument(objreturndbmlVendor);

                    }
                    


                }
                else
                {
                    commonStatic.MessageBoxError(objreturndbmlVendor.objdbmlStatus.Status);
                }
            }
            catch (Exception exp)
            {
                Common.ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, exp.Message.ToString());
            }
        }

        /// <summary>
        /// Handles the picked-vendor load for termination; a reply that arrives after the screen
        /// has left add mode is ignored.
        /// </summary>
        private void VendorRegistrationGetByVendorRegistrationIdCompletedForAdd(object sender, VendorRegistrationGetByVendorRegistrationIdCompletedEventArgs e)
        {
            try
            {
                if (IsAddHeader)
                {
                    returndbmlVendor objreturndbmlVendor = e.Result;
                    if (objreturndbmlVendor != null && objreturndbmlVendor.objdbmlVendorRegistration.Count > 0 && objreturndbmlVendor.objdbmlStatus.StatusId == (int)CommonEnumAndInts.StatusIds.OK)
                    {
                        SetSearchedDocumentForAdd(objreturndbmlVendor);
                    }
                    else
                    {
                        commonStatic.MessageBoxError(objreturndbmlVendor.objdbmlStatus.Status);
                    }
                }
            }
            catch (Exception exp)
            {
                Common.ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, exp.Message.ToString());
            }
        }

        /// <summary>
        /// Finishes workflow activity inserts. On OK it stores the returned rows, refreshes rights
        /// for the new step and, by strSubmitOperation, closes the open window, sets buttons,
        /// updates the workflow display and reapplies the button rules. Any other operation value
        /// only refreshes the rows and rights.
        /// </summary>
        private void WorkFlowActivityInsertCompleted(object sender, WorkFlowActivityInsertCompletedEventArgs e)
        {
            try
            {
                returndbmlWorkFlowActivity objReturndbmlWorkFlowActivity = e.Result;
                if (objReturndbmlWorkFlowActivity != null && objReturndbmlWorkFlowActivity.objdbmlStatus.StatusId == (int)CommonEnumAndInts.StatusIds.OK)
                {
                    objdbmlWorkFlowActivityView = objReturndbmlWorkFlowActivity.objdbmlWorkFlowActivity;
                    RefreshWorkFlowElementLink();
                    switch (strSubmitOperation.ToLower())
                    {
                        case "submit":
                            // After a submit the submit window closes and the workflow display is
                            // set from the new first activity row.
                            ShowSubmitWindow(false);
                            objucButtonControl.EnableDisableActions("submit");
                            objucWorkFlow.SetWorkFlowByBPIdDocIdWorkFlowIdDocStatusIdUserId(intBusinessProcessId, objdbmlWorkFlowActivityView.FirstOrDefault().DocId, objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId, objdbmlWorkFlowActivityView.FirstOrDefault().StatusPropertyId, objdbmlWorkFlowActivityView.FirstOrDefault().UserId);
                            commonStatic.MessageBoxInformation("Application Submitted Successfully!");
                            SetRightsAfterChangeStatus();
                            break;
                        case "changestatus":
                            ShowChangeStatusWindow(false);
                            // After a status change the button state depends on whether the new
                            // status is hold.
                            if (objdbmlWorkFlowActivityView.FirstOrDefault().StatusPropertyId == CommonHardCodeFunctions.GetHoldStatus())
                            {
                                objucButtonControl.EnableDisableActions("holdchangestatus");
                            }
                            else
                            {
                                objucButtonControl.EnableDisableActions("activechangestatus");
                            }
                            commonStatic.MessageBoxInformation("Application Status Changed Successfully!");
                            SetRightsAfterChangeStatus();
                            break;

                        case "release":
                            objucButtonControl.EnableDisableActions("release");
                            objucWorkFlow.SetWorkFlowByBPIdDocIdWorkFlowIdDocStatusIdUserId(intBusinessProcessId, objdbmlWorkFlowActivityView.FirstOrDefault().DocId, objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId, objdbmlWorkFlowActivityView.FirstOrDefault().StatusPropertyId, objdbmlWorkFlowActivityView.FirstOrDefault().UserId);
                            commonStatic.MessageBoxInformation("Application Released Successfully!");
                            SetRightsAfterChangeStatus();
                            break;
                    }
                }
                else
                {
                    commonStatic.MessageBoxError(objReturndbmlWorkFlowActivity.objdbmlStatus.Status);
                }
            }
            catch (Exception exp)
            {
                Common.ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, exp.Message.ToString());
            }
        }

        /// <summary>
        /// Finishes an accept: stores the returned activity rows, switches the buttons to accept
        /// and, when rows came back, refreshes rights, the workflow display and the button rules
        /// before the success message.
        /// </summary>
        private void WorkFlowActivityEditCompleted(object sender, WorkFlowActivityEditCompletedEventArgs e)
        {
            try
            {
                returndbmlWorkFlowActivity objReturndbmlWorkFlowActivity = e.Result;
                if (objReturndbmlWorkFlowActivity != null && objReturndbmlWorkFlowActivity.objdbmlStatus.StatusId == (int)CommonEnumAndInts.StatusIds.OK)
                {
                    objdbmlWorkFlowActivityView = objReturndbmlWorkFlowActivity.objdbmlWorkFlowActivity;
                    objucButtonControl.EnableDisableActions("accept");
                    if (objdbmlWorkFlowActivityView != null)
                    {
                        RefreshWorkFlowElementLink();
                        objucWorkFlow.SetWorkFlowByBPIdDocIdWorkFlowIdDocStatusIdUserId(intBusinessProcessId, objdbmlWorkFlowActivityView.FirstOrDefault().DocId, objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId, objdbmlWorkFlowActivityView.FirstOrDefault().StatusPropertyId, objdbmlWorkFlowActivityView.FirstOrDefault().UserId);
                        SetRightsAfterChangeStatus();
                    }
                    commonStatic.MessageBoxInformation("Application Accepted Successfully!");
                }
                else
                {
                    commonStatic.MessageBoxError(objReturndbmlWorkFlowActivity.objdbmlStatus.Status);
                }
            }
            catch (Exception exp)
            {
                Common.ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, exp.Message.ToString());
            }
        }

        /// <summary>
        /// Stores the business process's workflow steps and sets rights and page-load buttons for
        /// the first step, the one with the lowest Sequence. Example: steps with Sequence 1, 2, 3
        /// use the step with Sequence 1. It then loads a pending navigated document.
        /// </summary>
        private void WorkFlowGetByBPIdCompleted(object sender, WorkFlowGetByBPIdCompletedEventArgs e)
        {
            try
            {
                returndbmlWorkFlow objreturndbmlWorkFlow = e.Result;
                if (objreturndbmlWorkFlow != null && objreturndbmlWorkFlow.objdbmlStatus.StatusId == (int)CommonEnumAndInts.StatusIds.OK)
                {
                    objdbmlWorkFlow = objreturndbmlWorkFlow.objdbmlWorkFlow;
                    if (objreturndbmlWorkFlow.objdbmlWorkFlow != null && objreturndbmlWorkFlow.objdbmlWorkFlow.Count > 0)
                    {
                        int intWFId = objreturndbmlWorkFlow.objdbmlWorkFlow.Where(lstRow => lstRow.Sequence == objreturndbmlWorkFlow.objdbmlWorkFlow.Min(itm => itm.Sequence)).FirstOrDefault().WorkFlowId;
                        returndbmlBPWFElementLinkView objreturndbmlBPWFElementLinkView = Agent.ElementsRightsViewGetByBPIdWorkFlowIdOfficeIdUserId(intBusinessProcessId, intWFId);
                        objucButtonControl.EnableDisableActionsPageLoad(intBusinessProcessId, intWFId);
                        if (objreturndbmlBPWFElementLinkView != null && objreturndbmlBPWFElementLinkView.objdbmlStatus.StatusId == (int)CommonEnumAndInts.StatusIds.OK)
                        {
                            objdbmlBPWFElementLinkView = objreturndbmlBPWFElementLinkView.objdbmlBPWFElementLinkView;
                        }
                        else
                        {
                            commonStatic.MessageBoxError(objreturndbmlBPWFElementLinkView.objdbmlStatus.Status);
                        } 
                    }
                    // Covers the workflow list arriving after the controls registered;
                    // intNavFPSHeaderId is not reset on this path.
                    if (intNavFPSHeaderId > 0)
                    {
                        VenderRegistrationGetByVenderRegistrationId();
                    }
                }
                else
                {
                    commonStatic.MessageBoxError(objreturndbmlWorkFlow.objdbmlStatus.Status);
                }
            }
            catch (Exception exp)
            {
                Common.ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, exp.Message.ToString());
            }
        }

        private void GetServerDateCompleted(object sender, GetServerDateCompletedEventArgs e)
        {
            objDateTime = e.Result;
        }

        /// <summary>
        /// On OK keeps the reply, turns editing off and shows the saved record; on a failed status
        /// the message is shown and the screen stays in add mode with the entered data.
        /// </summary>
        private void VendorRegistrationInsertCompleted(object sender, VendorRegistrationInsertCompletedEventArgs e)
        {
            try
            {
                returndbmlVendor objreturndbmlVendor = e.Result;

                if (objreturndbmlVendor != null && objreturndbmlVendor.objdbmlStatus.StatusId == (int)CommonEnumAndInts.StatusIds.OK)
                {
                    objucButtonControl.EnableDisableActions("save");
                    this.objreturndbmlVendor = objreturndbmlVendor;
                    commonStatic.MessageBoxInformation("Data Saved Successfully!");
                    EnableControl = false;
                    AllowGridEdit = false;
                    SetSavedDocument(this.objreturndbmlVendor);
                }
                else
                {
                    commonStatic.MessageBoxError(objreturndbmlVendor.objdbmlStatus.Status);
                }
            }
            catch (Exception exp)
            {
                Common.ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, exp.Message.ToString());
            }
        }
        /// <summary>
        /// On OK clears the screen and resets the workflow display to the business process's
        /// workflow.
        /// </summary>
        private void VendorRegistrationDeleteCompleted(object sender, VendorRegistrationDeleteCompletedEventArgs e)
        {
            try
            {
                returndbmlVendor objreturndbmlVendor = e.Result;
                if (objreturndbmlVendor.objdbmlStatus.StatusId == (int)CommonEnumAndInts.StatusIds.OK)
                {
                    objucButtonControl.EnableDisableActions("delete");
                    ClearAll();
                    objucWorkFlow.SetWorkFlowByBPId(intBusinessProcessId);
                }
                else
                {
                    commonStatic.MessageBoxError(objreturndbmlVendor.objdbmlStatus.Status);
                }
            }
            catch (Exception exp)
            {
                Common.ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, exp.Message.ToString());
            }
        }
        /// <summary>
        /// On OK keeps the reply, shows the updated record and turns editing off; on a failed
        /// status the screen stays in edit mode.
        /// </summary>
        private void VendorRegistrationEditCompleted(object sender, VendorRegistrationEditCompletedEventArgs e)
        {
            try
            {
                returndbmlVendor objreturndbmlVendor = e.Result;
                if (objreturndbmlVendor != null && objreturndbmlVendor.objdbmlStatus.StatusId == (int)CommonEnumAndInts.StatusIds.OK)
                {
                    objucButtonControl.EnableDisableActions("save");
                    this.objreturndbmlVendor = objreturndbmlVendor;
                    SetSavedDocument(this.objreturndbmlVendor);
                    commonStatic.MessageBoxInformation("Data Updated Successfully!");
                    EnableControl = false;
                    AllowGridEdit = false;
                }
                else
                {
                    commonStatic.MessageBoxError(objreturndbmlVendor.objdbmlStatus.Status);
                }
            }
            catch (Exception exp)
            {
                Common.ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, exp.Message.ToString());
            }
        }

        /// <summary>
        /// Loads the navigated document, intNavFPSHeaderId, with the current business process and
        /// intOfficeId.
        /// </summary>
        private void VenderRegistrationGetByVenderRegistrationId()
        {
            FPSAgent.VendorRegistrationGetByVendorRegistrationId(intBusinessProcessId, intOfficeId, intNavFPSHeaderId, VendorRegistrationGetByVendorRegistrationIdCompleted);
        }
        
        /// <summary>
        /// Takes the commodity list from the reply and clears the busy flag whether or not that
        /// worked.
        /// </summary>
        private void CommodityGetAllCompleted(object sender, CommodityGetAllCompletedEventArgs e)
        {
            try
            {
                returndbmlCommodity objreturndbmlCommodity = e.Result;
                objdbmlCommodityList = objreturndbmlCommodity.objdbmlCommodity;
            }
            catch (Exception exp)
            {
                Common.ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, exp.Message.ToString());
            }
            finally
            {
                isBusy = false;
            }
        }
        /// <summary>
        /// Takes the bank list when the status is OK, otherwise shows the status text; the busy
        /// flag is cleared either way.
        /// </summary>
        private void BankGetAllCompleted(object sender, BankGetAllCompletedEventArgs e)
        {
            try
            {
                returndbmlBank objreturndbmlBank = e.Result;
                if (objreturndbmlBank.objdbmlStatus.StatusId == (int)CommonEnumAndInts.StatusIds.OK)
                {
                    objdbmlBankList = objreturndbmlBank.objdbmlBank;
                }
                else
                {
                    commonStatic.MessageBoxError(objreturndbmlBank.objdbmlStatus.Status);
                }
            }
            catch (Exception exp)
            {
                isBusy = false;
                Common.ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, exp.Message.ToString());
            }
            finally
            {
                isBusy = false;
            }
        }

        #endregion

        #region NavigationAware Implementations

        public IInteractionRequest NavigationInteractionRequest
        {
            get
            {
                return this.navigationInteractionRequest;
            }
        }

        private bool _confirmNavigation;
        public bool ConfirmNavigation
        {
            get { return this._confirmNavigation; }
            set
            {
                this._confirmNavigation = value;
                RaisePropertyChanged(() => this.ConfirmNavigation);
            }
        }

        /// <summary>
        /// Lets navigation away go ahead at once while ConfirmNavigation is false; otherwise the
        /// user's answer to the confirmation is passed to the continuation.
        /// </summary>
        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            if (!ConfirmNavigation)
            {
                continuationCallback(true);
            }
            else
            {
                this.navigationInteractionRequest.Raise(
                                                            new Confirmation { Content = "Proceed with navigation?", Title = "Confirm Navigation" },
                                                            c =>
                                                            {
                                                                continuationCallback(c.Confirmed);
                                                            });
            }
        }

        /// <summary>
        /// Prism reuses this view model only when the requested BusinessProcessId matches the one
        /// it already shows, so registration and termination get separate instances.
        /// </summary>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            bool isNavigationTarget = false;
            string id = navigationContext.Parameters["BusinessProcessId"];

            if (CurrentItem != null && CurrentItem.BusinessProcessId == Convert.ToInt32(id))
            {
                isNavigationTarget = true;
            }
            return isNavigationTarget;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        { }

        /// <summary>
        /// Sets up the screen for the business process named in the navigation parameters: parses
        /// BusinessProcessId, reads the optional DocId, finds CurrentItem, builds the title and
        /// creates the commands. When the track control is already registered it loads the DocId
        /// record at once. Without a BusinessProcessId nothing happens.
        /// </summary>
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            int intBPId;
            string id = navigationContext.Parameters["BusinessProcessId"];
            if (!string.IsNullOrEmpty(id))
            {
                // A BusinessProcessId that does not parse leaves intBPId at 0.
                int.TryParse(id, out intBPId);
                intBusinessProcessId = intBPId;
                intNavFPSHeaderId = string.IsNullOrEmpty(navigationContext.Parameters["DocId"]) ? 0 : Convert.ToInt32(navigationContext.Parameters["DocId"]);

                CurrentItem = commonStatic.dbmlBusinessProcessList.FirstOrDefault(item => item.BusinessProcessId == Convert.ToInt32(id));
                // Title example: Hindi title A and English title B give "A / B"; with only one of
                // them set, that one is used; with both empty, BusinessProcessName is used.
                if (CurrentItem.ViewTitleHindi != string.Empty && CurrentItem.ViewTitle != string.Empty)
                {
                    ViewTitle = Convert.ToString(CurrentItem.ViewTitleHindi) + " / " + Convert.ToString(CurrentItem.ViewTitle);
                }
                else
                {
                    ViewTitle = CurrentItem.ViewTitleHindi!=string.Empty ? Convert.ToString(CurrentItem.ViewTitleHindi) : CurrentItem.ViewTitle!=string.Empty ? Convert.ToString(CurrentItem.ViewTitle) : CurrentItem.BusinessProcessName;
                }
                RaisePropertyChanged("CurrentItem");
                InitializeCommands();

                // A registered track control means the view's controls are already in place, so
                // the document can be loaded now; otherwise oncmducAttachment or
                // WorkFlowGetByBPIdCompleted loads it later.
                if (objucTrack != null && intNavFPSHeaderId > 0)
                {
                    this.intOfficeId = SecurityInfoClient.OfficeId;
                    VenderRegistrationGetByVenderRegistrationId();
                }


                isBusy = false;
            }
        }

        #endregion
    }
}
