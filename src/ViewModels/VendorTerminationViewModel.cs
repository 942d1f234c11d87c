/*
 * Runs the screen for terminating a registered vendor. The user picks an active vendor, its
 * registration, address and commodity rows load, and Save inserts a new registration row linked to
 * the picked one or updates one already saved. Child controls register through commands, and once
 * both the attachment and permanent address controls exist, the business process workflows are
 * fetched and any navigated document is loaded. Service calls reply through callbacks, so shared
 * flags (IsAddHeader, ISSearchHeader, strSubmitOperation) must be set before each call. Workflow
 * actions build activity rows from the first loaded activity, and each reply resets the toolbar
 * and element rights.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Data.Services.Client;

using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using Microsoft.Practices.Prism.Regions;

using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;

using MenuModule.Services;

using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Core;
using FPSModule.ChildWindow;

using Common;
using Common.SmartePDSService;
using Common.ServiceAgent.MasterWCFAgent;
using Common.ServiceAgent.FPSWCFAgent;
using Common.ServiceAgent.CommonWCFAgent;
using Common.CustomControls;
using Common.WCFDataServiceRefrence;


namespace FPSModule.ViewModels
{
    /// <summary>
    /// A Prism region view model: as IConfirmNavigationRequest it is asked before the region leaves
    /// it, and as INavigationAware it gets the navigation parameters (BusinessProcessId, DocId)
    /// that start everything else.
    /// </summary>
    public class VendorTerminationViewModel : VMbase, IConfirmNavigationRequest, INavigationAware
    {
        /// <summary>
        /// Raised only by ConfirmNavigationRequest when ConfirmNavigation is true; the view reaches
        /// it through the NavigationInteractionRequest property.
        /// </summary>
        private readonly InteractionRequest<Confirmation> navigationInteractionRequest;

        #region Global Variables

        /// <summary>
        /// Child controls and dialogs of the view. Each is filled by the first matching object
        /// passed to cmducButtonControl, cmducWorkFlow or cmducAttachment, and later objects of the
        /// same type are ignored. Most handlers below call into them directly, so the view must
        /// have registered them before the toolbar or a service reply uses them.
        /// </summary>
        ucButtonControl objucButtonControl;
        ucWorkFlow objucWorkFlow;
        ucAttachment objucAttachment;
        ucTrack objucTrack;
        cwVendorSearchView objcwVendorSearchView;
        ucSubmitWindow objucSubmitWindow;
        /// <summary>
        /// Last successful vendor reply from the search, add, insert or edit callbacks.
        /// oncmdRCTabItemChanged reads it to decide whether tracking can be loaded, so it keeps
        /// pointing at the last loaded record even after ClearAll.
        /// </summary>
        Common.SmartePDSService.returndbmlVendor objreturndbmlVendor;
        /// <summary>
        /// Server time from GetServerDateCompleted. Until that reply arrives it holds the default
        /// DateTime (DateTime.MinValue). Every create, update, registration and termination date
        /// this class writes comes from this one value and not from the local clock.
        /// </summary>
        private DateTime objDateTime = new DateTime();
        ucChangeStatusWindow objucChangeStatusWindow;
        cwSearchActiveVendorForTermination objcwSearchActiveVendorForTermination;
        edmxVendorRegistrationView objedmxVendorRegistrationView;
        ucPermanentAddress objucPermanentAddress;

        /// <summary>
        /// Agent serves commodities, banks, server date, workflows and element rights; FPSAgent
        /// (next line) serves vendor registration get, insert, edit and delete; AgentCommon below
        /// serves workflow activity insert and edit.
        /// </summary>
        MasterWCFagent Agent = new MasterWCFagent();
        FPSWCFAgent FPSAgent = new FPSWCFAgent();
        Common.SmartePDSService.SecurityInfo objSecInfo = new Common.SmartePDSService.SecurityInfo();
        string _strModuleViewName = "VendorTerminationView";
        /// <summary>
        /// Set in OnNavigatedTo from the BusinessProcessId parameter (0 if it does not parse) and
        /// passed to almost every service call and child control. The navigation load in
        /// oncmducAttachment runs only when it is above 0.
        /// </summary>
        int intBusinessProcessId;

        CommonWCFAgent AgentCommon = new CommonWCFAgent();
        /// <summary>
        /// Sequence of the workflow step the document is at. oncmdSubmit sets it before it assigns
        /// ActionId, because BindWorkFlow reads it to build the list of target steps.
        /// </summary>
        int intWFSequence;
        /// <summary>
        /// DocId from the navigation parameters; above 0 means a document is waiting to be loaded.
        /// oncmducAttachment resets it to 0 after requesting the load, so the same document is not
        /// requested again when the workflow reply checks it.
        /// </summary>
        int intNavFPSHeaderId = 0;
        /// <summary>
        /// Tells WorkFlowActivityInsertCompleted which action produced the reply ("submit",
        /// "changestatus" or "release"). It must be set before each AgentCommon call, because all
        /// of these share one callback.
        /// </summary>
        string strSubmitOperation = String.Empty;
        /// <summary>
        /// Registration id of the vendor picked for termination. oncmdSave writes it into LinkId,
        /// so the new registration row points back at the vendor it terminates.
        /// </summary>
        int intLinkId = 0;
        /// <summary>
        /// Office of the document being viewed. It comes from the picked grid row, or from
        /// SecurityInfoClient.OfficeId for a navigation load, and it is passed to the get and
        /// delete calls. Save itself writes SecurityInfoClient.OfficeId into the row.
        /// </summary>
        int intOfficeId = 0;
        /// <summary>
        /// Id of the registration on screen. The cancel-edit reload and the attachment control both
        /// use it, and it changes with every search, add or save reply.
        /// </summary>
        int intPKVendorRegistrationId = 0;

        /// <summary>
        /// Mode flags. IsAddHeader is set when a vendor is picked and gates the add reply.
        /// IsEditHeader is set by Edit. oncmdSave branches on these two. ISSearchHeader gates the
        /// search reply and is cleared once a searched document is shown.
        /// </summary>
        bool IsAddHeader = false;
        bool IsEditHeader = false;
        bool ISSearchHeader = false;
        bool _EnableControl = false;
        /// <summary>
        /// True until the first document is shown; SetSearchedDocument and
        /// SetSearchedDocumentForAdd call LoadPreRequiredData once and then clear it.
        /// </summary>
        bool IsLoadPreData = true;

        #endregion

        #region Properties

        private ObservableCollection<dbmlBank> _objdbmlBankList = new ObservableCollection<dbmlBank>();
        /// <summary>
        /// Filled by BankGetAllCompleted, and only when the reply status is OK; otherwise it stays
        /// an empty collection.
        /// </summary>
        public ObservableCollection<dbmlBank> objdbmlBankList
        {
            get
            {
                return _objdbmlBankList;
            }
            set
            {
                _objdbmlBankList = value;
                RaisePropertyChanged("objdbmlBankList");
            }
        }

        private ObservableCollection<dbmlBPWFElementLinkView> _objdbmlBPWFElementLinkView;
        /// <summary>
        /// Element rights for the current workflow step. Edit, SetSavedDocument,
        /// SetSearchedDocument and SetRightsAfterChangeStatus look for element ids in it. It stays
        /// null until the first rights reply, and its setter raises no change notification.
        /// </summary>
        public ObservableCollection<dbmlBPWFElementLinkView> objdbmlBPWFElementLinkView
        {
            get { return _objdbmlBPWFElementLinkView; }
            set { _objdbmlBPWFElementLinkView = value; }
        }

        private dbmlVendorLinkCommodity _objdbmlCommodityRow;
        public dbmlVendorLinkCommodity objdbmlCommodityRow
        {
            get
            {
                return _objdbmlCommodityRow;
            }
            set
            {
                _objdbmlCommodityRow = value;
                RaisePropertyChanged("objdbmlCommodityRow");
            }
        }

        private ObservableCollection<dbmlWorkFlowActivityView> _objdbmlWorkFlowActivityView;
        /// <summary>
        /// Activity rows of the shown document. The first row is read everywhere as the current
        /// state: WorkFlowId is the step, StatusPropertyId the status, and UserId the owner. The
        /// pending rows built here carry UserId 0, which Accept treats as not yet taken. The setter
        /// raises no change notification.
        /// </summary>
        public ObservableCollection<dbmlWorkFlowActivityView> objdbmlWorkFlowActivityView
        {
            get { return _objdbmlWorkFlowActivityView; }
            set { _objdbmlWorkFlowActivityView = value; }
        }

        private ObservableCollection<dbmlWorkFlow> _objdbmlWorkFlow;
        /// <summary>
        /// Workflow steps of the business process, each with a Sequence and a PropertyId used as
        /// the step type. It is null until oncmducAttachment first requests it, holds an empty
        /// collection while that request is out, and is then replaced by
        /// WorkFlowGetByBPIdCompleted.
        /// </summary>
        public ObservableCollection<dbmlWorkFlow> objdbmlWorkFlow
        {
            get { return _objdbmlWorkFlow; }
            set { _objdbmlWorkFlow = value; }
        }

        private ObservableCollection<dbmlVendorRegistration> _obdbmlVendorRegistrationList;
        public ObservableCollection<dbmlVendorRegistration> obdbmlVendorRegistrationList
        {
            get { return _obdbmlVendorRegistrationList; }
            set { _obdbmlVendorRegistrationList = value; }
        }

        private dbmlVendorRegistration _objdbmlVendorRegistrationRow = new dbmlVendorRegistration();
        /// <summary>
        /// The row the form binds to. It is replaced by ClearAll and by every search, add or save
        /// reply. oncmdSave stamps audit fields on this same object and sends it, so the form shows
        /// those values afterwards.
        /// </summary>
        public dbmlVendorRegistration objdbmlVendorRegistrationRow
        {
            get
            {
                return _objdbmlVendorRegistrationRow;
            }
            set
            {
                _objdbmlVendorRegistrationRow = value;
                RaisePropertyChanged("objdbmlVendorRegistrationRow");
            }
        }

        dbmlVendorRegistration _objdbmlVendorRegistrationOldRow = new dbmlVendorRegistration();
        public dbmlVendorRegistration objdbmlVendorRegistrationOldRow
        {
            get
            {
                return _objdbmlVendorRegistrationOldRow;
            }
            set
            {
                _objdbmlVendorRegistrationOldRow = value;
            }
        }

        private ObservableCollection<dbmlVendorLinkCommodity> _objdbmlVendorLinkCommodity = new ObservableCollection<dbmlVendorLinkCommodity>();
        /// <summary>
        /// Commodity grid rows. Save refuses an empty list, OncmdValidateRow checks each new row
        /// for a repeated CommodityId, and the whole list is sent with insert and edit.
        /// </summary>
        public ObservableCollection<dbmlVendorLinkCommodity> objdbmlVendorLinkCommodity
        {
            get
            {
                return _objdbmlVendorLinkCommodity;
            }
            set
            {
                _objdbmlVendorLinkCommodity = value;
                RaisePropertyChanged("objdbmlVendorLinkCommodity");
            }
        }

        private dbmlVendorLinkCommodity _objdbmlVendorLinkCommodityRow;
        /// <summary>
        /// Focused commodity row; bbtnDeleteFun removes this object from
        /// objdbmlVendorLinkCommodity.
        /// </summary>
        public dbmlVendorLinkCommodity objdbmlVendorLinkCommodityRow
        {
            get
            {
                return _objdbmlVendorLinkCommodityRow;
            }
            set
            {
                _objdbmlVendorLinkCommodityRow = value;
                RaisePropertyChanged("objdbmlVendorLinkCommodityRow");
            }
        }

        private int _intRowHandle = 0;
        public int intRowHandle
        {
            get
            {
                return _intRowHandle;
            }
            set
            {
                _intRowHandle = value;
            }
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
                RaisePropertyChanged(() => BusinessProcessId);
            }
        }

        private bool _isBusy = false;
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

        private ObservableCollection<dbmlCommodity> _objdbmlCommodityList;
        /// <summary>
        /// Commodity list, requested once in InitializeCommands and again on every Search.
        /// </summary>
        public ObservableCollection<dbmlCommodity> objdbmlCommodityList
        {
            get
            {
                return _objdbmlCommodityList;
            }
            set
            {
                _objdbmlCommodityList = value;
                RaisePropertyChanged("objdbmlCommodityList");
            }
        }

        private string _ViewTitle = "";
        /// <summary>
        /// Built in OnNavigatedTo from the business process entry that matches BusinessProcessId.
        /// </summary>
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

        /// <summary>
        /// Read once from SecurityInfoClient.DateFormat when the view model is created; later
        /// changes there are not picked up.
        /// </summary>
        private string _dateFormat = SecurityInfoClient.DateFormat;
        public string dateFormat
        {
            get
            {
                return _dateFormat;
            }
            set
            {
                _dateFormat = value;
                RaisePropertyChanged("dateFormat");
            }
        }

        private string _txtContactNumber;
        public string txtContactNumber
        {
            get
            {
                return _txtContactNumber;
            }
            set
            {
                _txtContactNumber = value;
                RaisePropertyChanged("txtContactNumber");
            }
        }
        System.Windows.Visibility _TerminateDateVisible = System.Windows.Visibility.Visible;
        /// <summary>
        /// Hidden when the picked vendor row has no TerminationDate, and Visible otherwise; both
        /// grid double-click handlers set it.
        /// </summary>
        public System.Windows.Visibility TerminateDateVisible
        {
            get { return _TerminateDateVisible; }
            set
            {
                _TerminateDateVisible = value;
                RaisePropertyChanged("TerminateDateVisible");
            }
        }
        private string _txtAcknowledgement;
        public string txtAcknowledgement
        {
            get
            {
                return _txtAcknowledgement;
            }
            set
            {
                _txtAcknowledgement = value;
                RaisePropertyChanged("txtAcknowledgement");
            }
        }

        private string _txtContactPersonLL;
        public string txtContactPersonLL
        {
            get
            {
                return _txtContactPersonLL;
            }
            set
            {
                _txtContactPersonLL = value;
                RaisePropertyChanged("txtContactPersonLL");
            }
        }

        private string _txtVendorNameLL;
        public string txtVendorNameLL
        {
            get
            {
                return _txtVendorNameLL;
            }
            set
            {
                _txtVendorNameLL = value;
                RaisePropertyChanged("txtVendorNameLL");
            }
        }


        private string _txtContactPerson;
        public string txtContactPerson
        {
            get
            {
                return _txtContactPerson;
            }
            set
            {
                _txtContactPerson = value;
                RaisePropertyChanged("txtContactPerson");
            }
        }

        private string _txtVendorName;
        public string txtVendorName
        {
            get
            {
                return _txtVendorName;
            }
            set
            {
                _txtVendorName = value;
                RaisePropertyChanged("txtVendorName");
            }
        }

        private string _txtCode;
        public string txtCode
        {
            get
            {
                return _txtCode;
            }
            set
            {
                _txtCode = value;
                RaisePropertyChanged("txtCode");
            }
        }

        private string _txtRegistrationDate;
        public string txtRegistrationDate
        {
            get
            {
                return _txtRegistrationDate;
            }
            set
            {
                _txtRegistrationDate = value;
                RaisePropertyChanged("txtRegistrationDate");
            }
        }

        private string _txtTerminationDate;
        public string txtTerminationDate
        {
            get
            {
                return _txtTerminationDate;
            }
            set
            {
                _txtTerminationDate = value;
                RaisePropertyChanged("txtTerminationDate");
            }
        }

        bool _canEditColumn = false;
        public bool CanEditColumn
        {
            get
            {
                return _canEditColumn;
            }
            set
            {
                _canEditColumn = value;
                RaisePropertyChanged("CanEditColumn");
            }
        }

        /// <summary>
        /// True while a vendor is being added or edited; Cancel and the save replies set it back to
        /// false.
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

        bool _AllowGridEdit = false;
        /// <summary>
        /// Grid editing flag. It is turned on when a vendor is picked or Edit runs, and off by
        /// Search, Cancel and both save replies.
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

        #endregion

        #region Workflow property

        private int? _ActionId;
        /// <summary>
        /// The setter calls BindWorkFlow, so every change of the chosen action rebuilds the target
        /// step list. Assigning it is also how oncmdSubmit fills the list when the submit window
        /// opens.
        /// </summary>
        public int? ActionId
        {
            get
            {
                return _ActionId;
            }
            set
            {
                _ActionId = value;
                RaisePropertyChanged("ActionId");
                BindWorkFlow();
            }
        }

        /// <summary>
        /// Builds dbmlLstWorkFlow and a default WorkFlowId for the chosen action, using
        /// intWFSequence as the current step. With steps at sequences 1, 2 and 3 and the document
        /// at 2: Forward or Approve lists step 3, Revert lists step 1, and Reject lists step 2.
        /// Nothing is built while ActionId or the step list is missing.
        /// </summary>
        private void BindWorkFlow()
        {
            // Only the Revert branch turns step selection back on, so any other action leaves the
            // selector disabled with the default step.
            EnabledWF = false;
            if (_ActionId != null && objdbmlWorkFlow != null && objdbmlWorkFlow.Count > 0)
            {
                // At the last step (the highest Sequence), Forward or Approve has nowhere further
                // to go. With steps 1 to 3 and the document at step 3, the list holds only step 3
                // and WorkFlowId stays on it.
                if ((_ActionId == CommonHardCodeFunctions.GetForwardStatus() || _ActionId == CommonHardCodeFunctions.GetApproveStatus()) && objdbmlWorkFlowActivityView != null && objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId == objdbmlWorkFlow.Where(itm => itm.Sequence == objdbmlWorkFlow.Max(seq => seq.Sequence)).FirstOrDefault().WorkFlowId)
                {
                    dbmlLstWorkFlow = new ObservableCollection<dbmlWorkFlow>(objdbmlWorkFlow.Where(itm => itm.WorkFlowId == objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId));
                    WorkFlowId = objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId;
                }
                else
                {
                    if (_ActionId == CommonHardCodeFunctions.GetForwardStatus() || _ActionId == CommonHardCodeFunctions.GetApproveStatus())
                    {
                        // Next step only. With intWFSequence 2, this lists the step with Sequence
                        // 3. If no step has that sequence the list is empty and WorkFlowId stays
                        // as the caller left it.
                        dbmlLstWorkFlow = new ObservableCollection<dbmlWorkFlow>(objdbmlWorkFlow.Where(itm => itm.Sequence == (intWFSequence + 1)));
                        if (dbmlLstWorkFlow.Count > 0)
                            WorkFlowId = dbmlLstWorkFlow.FirstOrDefault().WorkFlowId;
                    }

                    if (_ActionId == CommonHardCodeFunctions.GetRevertStatus())
                    {
                        // Every earlier step is offered (at step 3 that is steps 1 and 2), and
                        // WorkFlowId is cleared so the user must choose; oncmdSubmitDoc refuses a
                        // revert with no step chosen.
                        dbmlLstWorkFlow = new ObservableCollection<dbmlWorkFlow>(objdbmlWorkFlow.Where(itm => itm.Sequence < intWFSequence));
                        EnabledWF = true;
                        WorkFlowId = null;
                    }
                    if (_ActionId == CommonHardCodeFunctions.GetRejectStatus())
                    {
                        // Reject keeps the document on its current step; the target is the step
                        // whose Sequence equals intWFSequence.
                        dbmlLstWorkFlow = new ObservableCollection<dbmlWorkFlow>(objdbmlWorkFlow.Where(itm => itm.Sequence == intWFSequence));
                        if (dbmlLstWorkFlow.Count > 0)
                            WorkFlowId = dbmlLstWorkFlow.FirstOrDefault().WorkFlowId;
                    }
                }
            }

        }

        private int? _WorkFlowId;
        /// <summary>
        /// Target step chosen in the submit window; null or 0 means none chosen.
        /// </summary>
        public int? WorkFlowId
        {
            get
            {
                return _WorkFlowId;
            }
            set
            {
                _WorkFlowId = value;
                RaisePropertyChanged("WorkFlowId");
            }
        }

        private string _Remark = string.Empty;
        public string Remark
        {
            get
            {
                return _Remark;
            }
            set
            {
                _Remark = value;
                RaisePropertyChanged("Remark");
            }
        }

        private bool _EnabledWF = false;
        public bool EnabledWF
        {
            get
            {
                return _EnabledWF;
            }
            set
            {
                _EnabledWF = value;
                RaisePropertyChanged("EnabledWF");
            }
        }

        private ObservableCollection<dbmlWorkFlow> _dbmlLstWorkFlow = new ObservableCollection<dbmlWorkFlow>();
        /// <summary>
        /// Candidate target steps shown in the submit window; rebuilt by BindWorkFlow.
        /// </summary>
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

        private List<ActivityStatus> _lstActivityStatus = new List<ActivityStatus>();
        /// <summary>
        /// Status choices for the submit or change-status window. oncmdSubmit takes its first entry
        /// as the default action.
        /// </summary>
        public List<ActivityStatus> lstActivityStatus
        {
            get
            {
                return _lstActivityStatus;
            }
            set
            {
                _lstActivityStatus = value;
                RaisePropertyChanged("lstActivityStatus");
            }
        }
        #endregion

        #region ChangeStatus Property

        private int? _HoldActionId;
        /// <summary>
        /// Inputs of the change-status window. oncmdChangeStatus resets both to null each time it
        /// opens the window.
        /// </summary>
        public int? HoldActionId
        {
            get
            {
                return _HoldActionId;
            }
            set
            {
                _HoldActionId = value;
                RaisePropertyChanged("HoldActionId");
            }
        }

        string _HoldRemark = string.Empty;
        public string HoldRemark
        {
            get { return _HoldRemark; }
            set
            {
                _HoldRemark = value;
                RaisePropertyChanged("HoldRemark");
            }
        }
        #endregion

        #region "Public commands"

        public RelayCommand<FocusedRowChangedEventArgs> cmdFocusedRowChanged { get; private set; }
        public RelayCommand<GridRowValidationEventArgs> cmdValidateRow { get; private set; }
        public ICommand bbtnDeleteCommodity { get; private set; }

        #endregion

        #region "Public command events"

        /// <summary>
        /// Only the navigation interaction request is created here; commands and the first service
        /// requests are created by InitializeCommands, which OnNavigatedTo calls.
        /// </summary>
        public VendorTerminationViewModel(MenuModule.Services.IDataService dataService, IEventAggregator eventAggregator, IRegionManager regionManager)
        {
            try
            {
                #region Navigation commans
                navigationInteractionRequest = new InteractionRequest<Confirmation>();
                #endregion

            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Called from OnNavigatedTo on every navigation to this view. Each call replaces all
        /// command objects and sends the commodity, server date and bank requests again.
        /// </summary>
        public void InitializeCommands()
        {
            try
            {
                //Private command initialization 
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
                cmducWorkFlow = new RelayCommand<Object>(oncmducWorkFlow);
                cmducAttachment = new RelayCommand<Object>(oncmducAttachment);
                cmdFocusedRowChanged = new RelayCommand<FocusedRowChangedEventArgs>(onCmdFocusedRowChanged);
                cmdValidateRow = new RelayCommand<GridRowValidationEventArgs>(OncmdValidateRow);

                cmdMouseDoubleClickSearch = new DelegateCommand<object>(oncmdMouseDoubleClickSearch);
                cmdMouseDoubleClickVendor = new DelegateCommand<object>(oncmdMouseDoubleClickVendor);

                cmdDocStatusChange = new DelegateCommand<object>(oncmdDocStatusChange);
                cmdSubmitDoc = new DelegateCommand<object>(oncmdSubmitDoc);

                bbtnDeleteCommodity = new DelegateCommand<object>(bbtnDeleteFun);

                cmdRCTabItemChanged = new RelayCommand<object>(oncmdRCTabItemChanged);

                EnableControl = false;

                cmdPreviewKeyDown = new RelayCommand<KeyEventArgs>(oncmdPreviewKeyDown);
                cmdGrdLoaded = new RelayCommand<object>(oncmdGrdLoaded);

                // These three requests run asynchronously and their replies may arrive in any
                // order. Until GetServerDateCompleted runs, objDateTime still holds the default
                // value.
                Agent.CommodityGetAll(CommodityGetAllCompleted);

                Agent.GetServerDate(GetServerDateCompleted);
                Agent.BankGetAll(BankGetAllCompleted);

            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Removes the focused commodity row from the local list after a non-null parameter and a
        /// Yes confirmation. The server sees the change only when the record is saved, because the
        /// list is sent whole with insert or edit.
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
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        #region "WorkFlow Completed"
        /// <summary>
        /// Sends the action chosen in the submit window. It needs an action; for Revert it also
        /// needs a target step. It copies the first activity row into a submit row and, when the
        /// document moves to another step, a pending row. Both go to WorkFlowActivityInsert, and
        /// the reply is handled under "submit".
        /// </summary>
        private void oncmdSubmitDoc(object obj)
        {
            try
            {
                if (ActionId != null && ActionId != 0)
                {
                    if (ActionId == CommonHardCodeFunctions.GetRevertStatus() && (WorkFlowId == null || WorkFlowId == 0))
                        commonStatic.MessageBoxInformation("Select WorkFlow");
                    else
                    {
                        ObservableCollection<dbmlWorkFlowActivityView> objdbmlWorkFlowActivityViewNew = new ObservableCollection<dbmlWorkFlowActivityView>();
                        dbmlWorkFlowActivityView objdbmlWorkFlowActivityViewSubmit = new dbmlWorkFlowActivityView();
                        dbmlWorkFlowActivityView objdbmlWorkFlowActivityViewPending = new dbmlWorkFlowActivityView();

                        // Both rows start as copies of the first activity, so fields not set below
                        // (such as DocId and, for the submit row, WorkFlowId) keep the current
                        // values.
                        GeneralColl<dbmlWorkFlowActivityView>.CopyObject(objdbmlWorkFlowActivityView.FirstOrDefault(), objdbmlWorkFlowActivityViewSubmit);
                        GeneralColl<dbmlWorkFlowActivityView>.CopyObject(objdbmlWorkFlowActivityView.FirstOrDefault(), objdbmlWorkFlowActivityViewPending);

                        // Two rows are built unless the document stays where it is. Reject never
                        // moves it, and Forward or Approve at the last step does not either.
                        // Revert always moves it. Example with steps 1 to 3: Forward from step 2
                        // makes two rows, Forward from step 3 makes one, and Reject from step 2
                        // makes one.
                        if ((ActionId != CommonHardCodeFunctions.GetRejectStatus() && objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId != objdbmlWorkFlow.Where(itm => itm.Sequence == objdbmlWorkFlow.Max(seq => seq.Sequence)).FirstOrDefault().WorkFlowId) || ActionId == CommonHardCodeFunctions.GetRevertStatus())
                        {
                            // Closing row for the current step. It records who acted, which action
                            // was taken (StatusPropertyId) and which step it was sent to
                            // (StatusWorkflowId), and is marked inactive.
                            objdbmlWorkFlowActivityViewSubmit.WorkFlowActivityId = 0;
                            objdbmlWorkFlowActivityViewSubmit.AuditId = 0;
                            objdbmlWorkFlowActivityViewSubmit.OfficeId = SecurityInfoClient.OfficeId;
                            objdbmlWorkFlowActivityViewSubmit.ActivityPropId = CommonHardCodeFunctions.GetSubmitActivityId();
                            objdbmlWorkFlowActivityViewSubmit.StatusWorkflowId = WorkFlowId;
                            objdbmlWorkFlowActivityViewSubmit.StatusPropertyId = ActionId.Value;
                            objdbmlWorkFlowActivityViewSubmit.Active = false;
                            objdbmlWorkFlowActivityViewSubmit.UserId = SecurityInfoClient.UserId;
                            objdbmlWorkFlowActivityViewSubmit.Remark = Remark;

                            // Open row at the target step with UserId 0, so no one owns it until
                            // someone accepts it. PriorUserId keeps the sender. A revert gets the
                            // revert-pending status so Accept can tell it apart.
                            objdbmlWorkFlowActivityViewPending.WorkFlowActivityId = 0;
                            objdbmlWorkFlowActivityViewPending.AuditId = 0;
                            objdbmlWorkFlowActivityViewPending.OfficeId = SecurityInfoClient.OfficeId;
                            objdbmlWorkFlowActivityViewPending.ActivityPropId = CommonHardCodeFunctions.GetPendingActivityId();
                            // Value throws when WorkFlowId is null, for example when Forward finds
                            // no next step. The catch below then shows the error, and nothing is
                            // sent.
                            objdbmlWorkFlowActivityViewPending.WorkFlowId = WorkFlowId.Value;
                            objdbmlWorkFlowActivityViewPending.StatusWorkflowId = WorkFlowId;
                            if (ActionId == CommonHardCodeFunctions.GetRevertStatus())
                            {
                                objdbmlWorkFlowActivityViewPending.StatusPropertyId = CommonHardCodeFunctions.GetRevertPendingStatus();
                            }
                            else
                            {
                                objdbmlWorkFlowActivityViewPending.StatusPropertyId = CommonHardCodeFunctions.GetPendingStatus();
                            }
                            objdbmlWorkFlowActivityViewPending.Active = true;
                            objdbmlWorkFlowActivityViewPending.PriorUserId = SecurityInfoClient.UserId;
                            objdbmlWorkFlowActivityViewPending.UserId = 0;
                            objdbmlWorkFlowActivityViewPending.Remark = Remark;

                            objdbmlWorkFlowActivityViewNew.Add(objdbmlWorkFlowActivityViewSubmit);
                            objdbmlWorkFlowActivityViewNew.Add(objdbmlWorkFlowActivityViewPending);
                        }
                        else
                        {
                            // The document stays on its step, so one active row records the
                            // action, with no target step and no pending row.
                            objdbmlWorkFlowActivityViewSubmit.WorkFlowActivityId = 0;
                            objdbmlWorkFlowActivityViewSubmit.AuditId = 0;
                            objdbmlWorkFlowActivityViewSubmit.OfficeId = SecurityInfoClient.OfficeId;
                            objdbmlWorkFlowActivityViewSubmit.ActivityPropId = CommonHardCodeFunctions.GetSubmitActivityId();
                            objdbmlWorkFlowActivityViewSubmit.StatusPropertyId = ActionId.Value;
                            objdbmlWorkFlowActivityViewSubmit.Active = true;
                            objdbmlWorkFlowActivityViewSubmit.UserId = SecurityInfoClient.UserId;
                            objdbmlWorkFlowActivityViewSubmit.Remark = Remark;

                            objdbmlWorkFlowActivityViewNew.Add(objdbmlWorkFlowActivityViewSubmit);
                        }
                        // Set before the call, because WorkFlowActivityInsertCompleted chooses its
                        // follow-up from this value.
                        strSubmitOperation = "submit";
                        AgentCommon.WorkFlowActivityInsert(objdbmlWorkFlowActivityViewNew, WorkFlowActivityInsertCompleted);
                    }
                }
                else
                {
                    commonStatic.MessageBoxInformation("Select Action");
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        #endregion

        /// <summary>
        /// Runs when a commodity grid row is validated. A row whose CommodityId appears only once
        /// is stamped as a new insert with the server time and current user. Otherwise the repeated
        /// entry goes through the duplicate branch below.
        /// </summary>
        private void OncmdValidateRow(GridRowValidationEventArgs obj)
        {
            if (obj != null)
            {
                dbmlVendorLinkCommodity objdbmlCommodityRow = (dbmlVendorLinkCommodity)obj.Row;
                if (objdbmlCommodityRow != null)
                {
                    // Check for duplicate
                    var lstSameCommodity = new ObservableCollection<dbmlVendorLinkCommodity>(objdbmlVendorLinkCommodity.Where(t => t.CommodityId == objdbmlCommodityRow.CommodityId));
                    // lstSameCommodity holds every row with the same CommodityId, including the row
                    // being validated, so a count of 1 means the commodity is unique. Example: with
                    // rows A, B and a new A, it has 2 rows and the new row is treated as a duplicate.
                    if (lstSameCommodity != null && lstSameCommodity.Count <= 1)
                    {
                        // Stamps audit fields and RecordMode.Insert with VendorLinkCommodityId 0,
                        // so the row is sent as new even if it was typed over an existing one.
                        objdbmlCommodityRow.CreateDate = objDateTime;
                        objdbmlCommodityRow.UpdateDate = objDateTime;
                        objdbmlCommodityRow.CreateId = SecurityInfoClient.UserId;
                        objdbmlCommodityRow.UpdateId = SecurityInfoClient.UserId;
                        objdbmlCommodityRow.RecordMode = (byte)RecordMode.Insert;
                        objdbmlCommodityRow.VendorLinkCommodityId = 0;
                    }
                    else
                    {
                        if (objdbmlCommodityRow != null)
                        {
                            lstSameCommodity.Remove(objdbmlCommodityRow);
                            GeneralColl<dbmlVendorLinkCommodity>.CopyCollection(lstSameCommodity, objdbmlVendorLinkCommodity);
                        }
                    }
                }
            }
        }

        private void onCmdFocusedRowChanged(FocusedRowChangedEventArgs obj)
        {
        }

        /// <summary>
        /// Shows a record after an insert or edit reply: the first registration row, the permanent
        /// address and the activity rows. It then updates the workflow display, sets the toolbar to
        /// "accept" and points the attachment control at the saved id. objdbmlBPWFElementLinkView
        /// must already be loaded.
        /// </summary>
        private void SetSavedDocument(returndbmlVendor objreturndbmlVendor)
        {
            try
            {
                // Attachments are enabled only when the current step's rights include the
                // attachment element for this business process.
                if (objdbmlBPWFElementLinkView.Where(itm => itm.ElementId == CommonHardCodeFunctions.GetVendorRegistrationAttachmentElementId(intBusinessProcessId)).ToList().Count > 0)
                {
                    objucAttachment.EnabledControl = true;

                }
                intPKVendorRegistrationId = objreturndbmlVendor.objdbmlVendorRegistration.FirstOrDefault().VendorRegistrationId;
                objdbmlVendorRegistrationRow = objreturndbmlVendor.objdbmlVendorRegistration.FirstOrDefault();

                objucPermanentAddress.objdbmlAddressRow = objreturndbmlVendor.objdbmlAddress.Where(itm => itm.AddressTypePropId == CommonHardCodeFunctions.GetPermanentAddressTypeId()).FirstOrDefault();
                objdbmlWorkFlowActivityView = objreturndbmlVendor.objdbmlWorkFlowActivityView;

                objucWorkFlow.SetWorkFlowByBPIdDocIdWorkFlowIdDocStatusIdUserId(intBusinessProcessId, intPKVendorRegistrationId, objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId, objdbmlWorkFlowActivityView.FirstOrDefault().StatusPropertyId, objdbmlWorkFlowActivityView.FirstOrDefault().UserId);

                objucButtonControl.EnableDisableActions("accept");
                // The attachment control gets the id of the saved registration, so documents
                // attach to the newly inserted row rather than to the vendor it was copied from.
                objucAttachment.DocId = intPKVendorRegistrationId;
                objucAttachment.GetDocumentsByBPIdDocId(intBusinessProcessId, intPKVendorRegistrationId);
                objucPermanentAddress.EnabledControl = false;
            }
            catch (Exception)
            {
                // Rethrown so that the calling callback's catch shows the error.
                throw;
            }
        }

        /// <summary>
        /// Opens or closes the change-status dialog; it must have been registered through
        /// cmducAttachment.
        /// </summary>
        private void ShowChangeStatusWindow(bool blnShow)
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
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Records a status change, such as hold, as one new activity row copied from the current
        /// first row. It requires a non-blank HoldRemark. The reply is handled under
        /// "changestatus".
        /// </summary>
        private void oncmdDocStatusChange(object obj)
        {
            try
            {
                if (HoldRemark != null && HoldRemark.Trim() != "")
                {
                    ObservableCollection<dbmlWorkFlowActivityView> objdbmlWorkFlowActivityViewNew = new ObservableCollection<dbmlWorkFlowActivityView>();
                    // This variable gets copies of the rows of objdbmlWorkFlowActivityView, so the
                    // changes below leave the loaded first row as it is if the service refuses
                    // them.
                    GeneralColl<dbmlWorkFlowActivityView>.CopyCollection(objdbmlWorkFlowActivityView, objdbmlWorkFlowActivityViewNew);
                    objdbmlWorkFlowActivityViewNew.FirstOrDefault().WorkFlowActivityId = 0;
                    objdbmlWorkFlowActivityViewNew.FirstOrDefault().AuditId = 0;
                    objdbmlWorkFlowActivityViewNew.FirstOrDefault().OfficeId = SecurityInfoClient.OfficeId;
                    objdbmlWorkFlowActivityViewNew.FirstOrDefault().ActivityPropId = CommonHardCodeFunctions.GetChangeStatusActivityId();
                    // If the user picked no status, the copied row keeps the current status, and
                    // only the remark and activity type change.
                    if (HoldActionId != null && HoldActionId != 0)
                        objdbmlWorkFlowActivityViewNew.FirstOrDefault().StatusPropertyId = HoldActionId.Value;
                    objdbmlWorkFlowActivityViewNew.FirstOrDefault().Active = true;
                    objdbmlWorkFlowActivityViewNew.FirstOrDefault().UserId = SecurityInfoClient.UserId;
                    objdbmlWorkFlowActivityViewNew.FirstOrDefault().Remark = HoldRemark;

                    strSubmitOperation = "changestatus";

                    AgentCommon.WorkFlowActivityInsert(objdbmlWorkFlowActivityViewNew, WorkFlowActivityInsertCompleted);
                }
                else
                {
                    commonStatic.MessageBoxInformation("Remark Required");
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        private DevExpress.Xpf.Grid.GridControl _Propgrd = new DevExpress.Xpf.Grid.GridControl();
        /// <summary>
        /// Commodity grid captured by cmdGrdLoaded. It starts as a new empty GridControl, not null,
        /// until the view's grid loads.
        /// </summary>
        private DevExpress.Xpf.Grid.GridControl propGrd
        {
            get { return _Propgrd; }
            set { _Propgrd = value; }
        }
        public RelayCommand<object> cmdGrdLoaded { get; private set; }
        /// <summary>
        /// The as-cast leaves propGrd null when anything other than a GridControl is passed, and
        /// the key handler checks for that.
        /// </summary>
        private void oncmdGrdLoaded(object obj)
        {
            propGrd = obj as DevExpress.Xpf.Grid.GridControl;
        }

        public RelayCommand<KeyEventArgs> cmdPreviewKeyDown { get; private set; }
        /// <summary>
        /// Pressing Enter in the CommodityId column of the last visible row commits the edit, which
        /// lets the grid validate the new row through cmdValidateRow.
        /// </summary>
        private void oncmdPreviewKeyDown(KeyEventArgs obj)
        {
            try
            {
                if (obj.Key == Key.Escape)
                {
                }
                if (obj.Key == Key.Return)
                {
                    if (propGrd != null && propGrd.View != null)
                        if (propGrd.CurrentColumn == propGrd.Columns["CommodityId"])
                        {
                            // Last-row check: with VisibleRowCount 3 the focused handle must be 2.
                            // On earlier rows, Enter is left to the grid.
                            if (propGrd.View.FocusedRowHandle == propGrd.VisibleRowCount - 1)
                            {
                                propGrd.View.CommitEditing(true, true);
                            }
                        }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        #region "Public Child window commands"
        public ICommand cmdMouseDoubleClickSearch { get; private set; }
        public ICommand cmdMouseDoubleClickVendor { get; private set; }

        public ICommand cmdDocStatusChange { get; private set; }
        public ICommand cmdSubmitDoc { get; private set; }

        #endregion

        #region "Double click for Register for Vendor Child Window  completed"
        /// <summary>
        /// Opens or closes the vendor search dialog. VisibilityTerminationDate is called on the
        /// dialog before it is shown.
        /// </summary>
        private void ShowSearchWindow(bool blnShow)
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
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        private void ShowVendorSearchWindow(bool blnVendor)
        {
            try
            {
                if (blnVendor)
                {
                    objcwVendorSearchView.ShowHandlerDialog();
                }
                else
                {
                    objcwVendorSearchView.HideHandlerDialog();
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Double-click in the vendor search dialog. It takes the focused row of grid
        /// "grdVendorSearch" and requests the full registration. The dialog closes whether or not a
        /// row was used, and also on error.
        /// </summary>
        private void oncmdMouseDoubleClickSearch(object obj)
        {
            try
            {
                if (obj != null && obj is GridControl)
                {
                    GridControl grid = new GridControl();
                    grid = obj as GridControl;
                    if (grid.Name == "grdVendorSearch")
                    {
                        if (grid.View.FocusedRowHandle >= 0 && grid.GetFocusedRowCellValue("VendorRegistrationId") != null)
                        {
                            object row = grid.GetFocusedRow();
                            // The focused row is a DevExpress thread-safe proxy, so the row object
                            // is read from its OriginalRow.
                            edmxVendorRegistrationView objedmxVendorRegistrationView = ((DevExpress.Data.Async.Helpers.ReadonlyThreadSafeProxyForObjectFromAnotherThread)row).OriginalRow as edmxVendorRegistrationView;

                            int intVendorRegistrationId = objedmxVendorRegistrationView.VendorRegistrationId;
                            intPKVendorRegistrationId = objedmxVendorRegistrationView.VendorRegistrationId;
                            intOfficeId = System.Convert.ToInt32(objedmxVendorRegistrationView.OfficeId);
                            if (objedmxVendorRegistrationView.TerminationDate == null)
                                this.TerminateDateVisible = System.Windows.Visibility.Hidden;
                            else
                                this.TerminateDateVisible = System.Windows.Visibility.Visible;

                            // The reply is applied only while ISSearchHeader is true, which
                            // oncmdSearch sets before the dialog opens.
                            FPSAgent.VendorRegistrationGetByVendorRegistrationId(intBusinessProcessId, intOfficeId, intVendorRegistrationId, VendorRegistrationGetByVendorRegistrationIdCompleted);
                        }
                    }
                }
                ShowSearchWindow(false);
            }
            catch (Exception ex)
            {
                ShowSearchWindow(false);
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Double-click in the active vendor dialog (grid "grdFPS"): starts a termination for the
        /// picked vendor. It switches the form to add mode, empties the commodity list and requests
        /// the vendor's data for adding. The dialog closes in every case.
        /// </summary>
        private void oncmdMouseDoubleClickVendor(object obj)
        {
            try
            {
                if (obj != null && obj is GridControl)
                {
                    GridControl grid = new GridControl();
                    grid = obj as GridControl;
                    if (grid.Name == "grdFPS")
                    {
                        if (grid.View.FocusedRowHandle >= 0 && grid.GetFocusedRowCellValue("VendorRegistrationId") != null)
                        {
                            object row = grid.GetFocusedRow();
                            objedmxVendorRegistrationView = ((DevExpress.Data.Async.Helpers.ReadonlyThreadSafeProxyForObjectFromAnotherThread)row).OriginalRow as edmxVendorRegistrationView;
                            if (objedmxVendorRegistrationView.TerminationDate == null)
                                this.TerminateDateVisible = System.Windows.Visibility.Hidden;
                            else
                                this.TerminateDateVisible = System.Windows.Visibility.Visible;

                            int intVendorRegistrationId = objedmxVendorRegistrationView.VendorRegistrationId;
                            intPKVendorRegistrationId = objedmxVendorRegistrationView.VendorRegistrationId;
                            intOfficeId = System.Convert.ToInt32(objedmxVendorRegistrationView.OfficeId);
                            // Kept so that the new termination row can link back to this vendor's
                            // registration.
                            intLinkId = objedmxVendorRegistrationView.VendorRegistrationId;

                            // Add mode is set before the request, because
                            // VendorRegistrationGetByVendorRegistrationIdCompletedForAdd ignores
                            // the reply unless IsAddHeader is true.
                            EnableControl = true;
                            objucPermanentAddress.EnabledControl = true;
                            objucAttachment.EnabledControl = false;
                            IsAddHeader = true;
                            IsEditHeader = false;
                            AllowGridEdit = true;
                            CanEditColumn = true;
                            objdbmlVendorLinkCommodity = new ObservableCollection<dbmlVendorLinkCommodity>();
                            // Uses the picked vendor's own BusinessProcessId, not this view's, so
                            // the vendor's data is read under the process it was registered in.
                            FPSAgent.VendorRegistrationGetByVendorRegistrationIdForAdd(objedmxVendorRegistrationView.BusinessProcessId, intOfficeId, intVendorRegistrationId, VendorRegistrationGetByVendorRegistrationIdCompletedForAdd);
                        }
                    }
                }
                ShowActiveVendorWindow(false);
            }
            catch (Exception ex)
            {
                ShowActiveVendorWindow(false);
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        #endregion

        #region "Child window commands"

        public RelayCommand<object> cmducButtonControl { get; private set; }
        public RelayCommand<object> cmducPermanentAddress { get; private set; }
        public RelayCommand<RoutedEventArgs> cmdLostFocus { get; private set; }

        #endregion

        #region "Child control registration and toolbar commands"

        /// <summary>
        /// Registers the toolbar control once and sets its first state for this business process
        /// with workflow id 0. A permanent address control passed here is also kept if none is
        /// registered yet.
        /// </summary>
        private void oncmducButtonControl(object obj)
        {

            if (obj != null && objucButtonControl == null)
            {
                objucButtonControl = (ucButtonControl)obj;
                objucButtonControl.EnableDisableActionsPageLoad(intBusinessProcessId, 0);
            }
            if (obj is ucPermanentAddress)
            {
                if (((ucPermanentAddress)obj).Name == "ucPermanentAddress" && objucPermanentAddress == null)
                {
                    objucPermanentAddress = (ucPermanentAddress)obj;
                }
            }
        }

        private void oncmducPermanentAddress(object obj)
        {
            if (obj != null && objucPermanentAddress == null)
                objucPermanentAddress = (ucPermanentAddress)obj;
            objucPermanentAddress.EnabledControl = true;
        }

        public RelayCommand<object> cmducWorkFlow { get; private set; }
        /// <summary>
        /// Registers the workflow display once and shows the workflow of the business process with
        /// no document.
        /// </summary>
        private void oncmducWorkFlow(object obj)
        {
            if (obj != null && objucWorkFlow == null)
            {
                objucWorkFlow = (ucWorkFlow)obj;
                objucWorkFlow.SetWorkFlowByBPId(intBusinessProcessId);
            }
        }

        public RelayCommand<object> cmducAttachment { get; private set; }
        /// <summary>
        /// Collects whichever child control or dialog is passed, keeping only the first of each
        /// type. Once both the attachment and permanent address controls exist, it starts the
        /// one-time workflow fetch and, if navigation named a document, loads that document.
        /// </summary>
        private void oncmducAttachment(object obj)
        {
            if (obj != null)
            {
                if (obj is ucAttachment && objucAttachment == null)
                {
                    objucAttachment = (ucAttachment)obj;
                    objucAttachment.LoadDocuments(intBusinessProcessId);
                }
                if (obj is ucTrack && objucTrack == null)
                {
                    objucTrack = (ucTrack)obj;
                }
                if (obj is ucPermanentAddress)
                {
                    if (((ucPermanentAddress)obj).Name == "ucPermanentAddress" && objucPermanentAddress == null)
                    {
                        objucPermanentAddress = (ucPermanentAddress)obj;
                    }
                }
                if (obj is cwVendorSearchView && objcwVendorSearchView == null)
                {
                    objcwVendorSearchView = (cwVendorSearchView)obj;
                }
                if (obj is cwSearchActiveVendorForTermination && objcwSearchActiveVendorForTermination == null)
                {
                    objcwSearchActiveVendorForTermination = (cwSearchActiveVendorForTermination)obj;
                }
                if (obj is ucSubmitWindow && objucSubmitWindow == null)
                {
                    objucSubmitWindow = (ucSubmitWindow)obj;
                }

                if (obj is ucChangeStatusWindow && objucChangeStatusWindow == null)
                {
                    objucChangeStatusWindow = (ucChangeStatusWindow)obj;
                }

                // Both controls are needed first, because the document and workflow replies write
                // into them.
                if (objucAttachment != null && objucPermanentAddress != null)
                {
                    if (objdbmlWorkFlow == null)
                    {
                        // The empty collection is assigned right after the request, so later
                        // registrations see a non-null list and do not send it again. The reply
                        // then replaces it.
                        Agent.WorkFlowGetByBPId(intBusinessProcessId, WorkFlowGetByBPIdCompleted);
                        objdbmlWorkFlow = new ObservableCollection<dbmlWorkFlow>();
                    }
                    // A navigated document is loaded here when the controls register after
                    // OnNavigatedTo. Resetting the id to 0 afterwards stops the workflow reply
                    // from loading it again.
                    if (intNavFPSHeaderId > 0 & intBusinessProcessId > 0)
                    {
                        intOfficeId = SecurityInfoClient.OfficeId;
                        VendorRegistrationGetByVendorRegistrationId();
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
        public ICommand CloseCommand { get; private set; }

        /// <summary>
        /// Starts a termination: sets the toolbar to "add", resets the workflow display, opens the
        /// active vendor dialog and puts the server time on the form's dates. The fields are filled
        /// by the double-click handler and its reply.
        /// </summary>
        private void oncmdAdd(object obj)
        {
            try
            {
                objucButtonControl.EnableDisableActions("add");
                objucWorkFlow.SetWorkFlowByBPId(intBusinessProcessId);
                ShowActiveVendorWindow(true);
                if (objdbmlCommodityRow != null)
                { objdbmlCommodityRow.VendorLinkCommodityId = 0; }
                objdbmlVendorRegistrationRow.RegistrationDate = objDateTime;
                objdbmlVendorRegistrationRow.TerminationDate = objDateTime;
                // Sends the string "focus" with the token "UserViewFocus" through the MVVM Light
                // messenger, for whichever view listens on that token.
                Messenger.Default.Send<string>("focus", "UserViewFocus");
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Allows editing only when the current step's rights include the termination element and
        /// the current step's type is not the inspection type. Otherwise the command does nothing.
        /// </summary>
        private void oncmdEdit(object obj)
        {
            try
            {
                if (objdbmlBPWFElementLinkView.Where(itm => itm.ElementId == CommonHardCodeFunctions.GetVendorTerminationElementId()).ToList().Count > 0)
                {
                    dbmlWorkFlow objWorkFlow = objdbmlWorkFlow.Where(itm => itm.WorkFlowId == objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId).FirstOrDefault();
                    if (objWorkFlow.PropertyId != CommonHardCodeFunctions.GetInspectionWorkFlowTypeId())
                    {
                        objucButtonControl.EnableDisableActions("edit");
                        IsAddHeader = false;
                        IsEditHeader = true;
                        EnableControl = true;
                        AllowGridEdit = true;
                        objucPermanentAddress.EnabledControl = true;
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// After confirmation, deletes the registration on screen by its VendorRegistrationId and
        /// intOfficeId. VendorRegistrationDeleteCompleted clears the form on success.
        /// </summary>
        private void oncmdDelete(object obj)
        {
            try
            {
                if (commonStatic.MessageBoxConfirmation("Do you want to Delete.") == MessageBoxResult.Yes)
                {
                    FPSAgent.VendorRegistrationDelete(intBusinessProcessId, intOfficeId, objdbmlVendorRegistrationRow.VendorRegistrationId, VendorRegistrationDeleteCompleted);
                }
                else
                {
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Saves after confirmation and CheckValidate, and needs at least one commodity row. In add
        /// mode the form row is sent as a new registration linked to the picked vendor. In edit
        /// mode it is sent as an update together with an edit activity. With neither mode set,
        /// nothing is sent.
        /// </summary>
        private void oncmdSave(object obj)
        {
            try
            {
                returndbmlVendor objreturndbmlVendorSave = new returndbmlVendor();
                ObservableCollection<dbmlVendorRegistration> objdbmlVendorRegistration = new ObservableCollection<dbmlVendorRegistration>();
                ObservableCollection<dbmlAddress> objdbmlAddress = new ObservableCollection<dbmlAddress>();
                // This local has the same name as the class property, so the property has to be
                // reached as this.objdbmlWorkFlowActivityView below.
                ObservableCollection<dbmlWorkFlowActivityView> objdbmlWorkFlowActivityView = new ObservableCollection<dbmlWorkFlowActivityView>();
                objucPermanentAddress.objdbmlAddressRow.BPId = intBusinessProcessId;
                // The permanent address is always sent with AddressId 0 and the permanent address
                // type, in both add and edit.
                objucPermanentAddress.objdbmlAddressRow.AddressId = 0;
                objucPermanentAddress.objdbmlAddressRow.AddressTypePropId = CommonHardCodeFunctions.GetPermanentAddressTypeId();

                objdbmlAddress.Add(objucPermanentAddress.objdbmlAddressRow);

                objreturndbmlVendorSave.objdbmlVendorRegistration = objdbmlVendorRegistration;
                objreturndbmlVendorSave.objdbmlAddress = objdbmlAddress;
                objreturndbmlVendorSave.objdbmlVendorLinkCommodity = objdbmlVendorLinkCommodity;

                // The user is asked before validation runs, so a Yes can still be followed by the
                // missing-field message.
                if (commonStatic.MessageBoxConfirmation("Do You Want to Save") == MessageBoxResult.Yes)
                {
                    if (CheckValidate())
                    {
                        if (objdbmlVendorLinkCommodity != null && objdbmlVendorLinkCommodity.Count > 0)
                        {
                            if (IsAddHeader)
                            {
                                foreach (dbmlVendorLinkCommodity rowCommodity in objreturndbmlVendorSave.objdbmlVendorLinkCommodity)
                                {
                                    // Zeroes every commodity id so that the rows copied from the
                                    // picked vendor are stored under the new registration and do
                                    // not overwrite the vendor's own rows.
                                    rowCommodity.VendorLinkCommodityId = 0;
                                }

                                objdbmlVendorRegistrationRow.CreateId = SecurityInfoClient.UserId;
                                objdbmlVendorRegistrationRow.UpdateId = SecurityInfoClient.UserId;
                                objdbmlVendorRegistrationRow.CreateDate = objDateTime;
                                objdbmlVendorRegistrationRow.UpdateDate = objDateTime;
                                // The termination date saved is the server time fetched at
                                // initialization, not a date the user entered.
                                objdbmlVendorRegistrationRow.TerminationDate = objDateTime;
                                objdbmlVendorRegistrationRow.BusinessProcessId = intBusinessProcessId;
                                objdbmlVendorRegistrationRow.OfficeId = SecurityInfoClient.OfficeId;
                                // Id 0 with RecordMode.Insert makes a new registration row; LinkId
                                // ties it to the vendor picked in oncmdMouseDoubleClickVendor.
                                objdbmlVendorRegistrationRow.VendorRegistrationId = 0;
                                objdbmlVendorRegistrationRow.AcknowldgementId = 0;
                                objdbmlVendorRegistrationRow.RecordMode = (byte)RecordMode.Insert;
                                objdbmlVendorRegistrationRow.LinkId = intLinkId;
                                objdbmlVendorRegistration.Add(objdbmlVendorRegistrationRow);
                                FPSAgent.VendorRegistrationInsert(objreturndbmlVendorSave, VendorRegistrationInsertCompleted);
                            }
                            else if (IsEditHeader)
                            {
                                // Update keeps the row's ids and creation audit, and only the
                                // update user, update date and business process are refreshed.
                                objdbmlVendorRegistrationRow.UpdateId = SecurityInfoClient.UserId;
                                objdbmlVendorRegistrationRow.UpdateDate = objDateTime;
                                objdbmlVendorRegistrationRow.BusinessProcessId = intBusinessProcessId;
                                objdbmlVendorRegistrationRow.RecordMode = (byte)RecordMode.Update;
                                objdbmlVendorRegistration.Add(objdbmlVendorRegistrationRow);

                                // The edit activity is built on a copy of the loaded first
                                // activity row. Its WorkFlowActivityId is zeroed so the service
                                // records the edit as a new activity.
                                GeneralColl<dbmlWorkFlowActivityView>.CopyCollection(this.objdbmlWorkFlowActivityView, objdbmlWorkFlowActivityView);
                                objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowActivityId = 0;
                                objdbmlWorkFlowActivityView.FirstOrDefault().AuditId = 0;
                                objdbmlWorkFlowActivityView.FirstOrDefault().OfficeId = SecurityInfoClient.OfficeId;
                                objdbmlWorkFlowActivityView.FirstOrDefault().ActivityPropId = CommonHardCodeFunctions.GetEditActivityId();
                                objdbmlWorkFlowActivityView.FirstOrDefault().Active = true;
                                objdbmlWorkFlowActivityView.FirstOrDefault().UserId = SecurityInfoClient.UserId;
                                objreturndbmlVendorSave.objdbmlWorkFlowActivityView = objdbmlWorkFlowActivityView;

                                FPSAgent.VendorRegistrationEdit(objreturndbmlVendorSave, VendorRegistrationEditCompleted);
                            }
                        }
                        else { commonStatic.MessageBoxInformation("Please Select Commodity!"); }
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Opens the vendor search dialog for this business process. It turns off add and edit,
        /// sets ISSearchHeader so that the picked record's reply is applied, and reloads the
        /// commodity list.
        /// </summary>
        private void oncmdSearch(object obj)
        {
            try
            {
                objcwVendorSearchView.BPId = intBusinessProcessId;
                ShowSearchWindow(true);
                AllowGridEdit = false;
                IsAddHeader = IsEditHeader = false;
                ISSearchHeader = true;
                Agent.CommodityGetAll(CommodityGetAllCompleted);
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Leaves add or edit mode. Cancelling an add clears the form. Cancelling an edit reloads
        /// the saved record from the server, which drops unsaved changes.
        /// </summary>
        private void oncmdCancel(object obj)
        {
            try
            {
                if (IsAddHeader)
                {
                    ClearAll();
                    objdbmlVendorLinkCommodity = new ObservableCollection<dbmlVendorLinkCommodity>();
                    objucButtonControl.EnableDisableActions("addcancel");
                    IsAddHeader = false;
                    IsEditHeader = false;
                    EnableControl = false;
                    AllowGridEdit = false;
                    objucPermanentAddress.EnabledControl = false;
                }
                // The add branch has already cleared both flags, so at most one of the two
                // branches runs.
                if (IsEditHeader)
                {
                    objucButtonControl.EnableDisableActions("editcancel");
                    IsAddHeader = false;
                    IsEditHeader = false;
                    AllowGridEdit = false;
                    EnableControl = false;
                    ISSearchHeader = true;
                    objucPermanentAddress.EnabledControl = false;
                    // ISSearchHeader was set just above, so
                    // VendorRegistrationGetByVendorRegistrationIdCompleted shows the reloaded
                    // record.
                    FPSAgent.VendorRegistrationGetByVendorRegistrationId(intBusinessProcessId, intOfficeId, intPKVendorRegistrationId, VendorRegistrationGetByVendorRegistrationIdCompleted);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Toggles ownership of the current activity. A pending or revert-pending row with no owner
        /// is accepted by the current user. An open row owned by the current user is released back
        /// to pending. In any other state the command does nothing.
        /// </summary>
        private void oncmdAccept(object obj)
        {
            try
            {
                ObservableCollection<dbmlWorkFlowActivityView> objdbmlWorkFlowActivityViewList = new ObservableCollection<dbmlWorkFlowActivityView>();

                if (objdbmlWorkFlowActivityView != null)
                {
                    dbmlWorkFlowActivityView objdbmlWorkFlowActivityViewOld = new dbmlWorkFlowActivityView();
                    dbmlWorkFlowActivityView objdbmlWorkFlowActivityViewNew = new dbmlWorkFlowActivityView();
                    GeneralColl<dbmlWorkFlowActivityView>.CopyObject(objdbmlWorkFlowActivityView.FirstOrDefault(), objdbmlWorkFlowActivityViewOld);
                    GeneralColl<dbmlWorkFlowActivityView>.CopyObject(objdbmlWorkFlowActivityView.FirstOrDefault(), objdbmlWorkFlowActivityViewNew);

                    // Accept case: the row must be waiting (pending or revert pending) and untaken
                    // (UserId 0).
                    if ((objdbmlWorkFlowActivityView.FirstOrDefault().StatusPropertyId == CommonHardCodeFunctions.GetPendingStatus() || objdbmlWorkFlowActivityView.FirstOrDefault().StatusPropertyId == CommonHardCodeFunctions.GetRevertPendingStatus()) && objdbmlWorkFlowActivityView.FirstOrDefault().UserId == 0)
                    {
                        if (commonStatic.MessageBoxConfirmation("Do You Want to Accept?") == MessageBoxResult.Yes)
                        {
                            strSubmitOperation = "accept";
                            objdbmlWorkFlowActivityViewOld.OfficeId = SecurityInfoClient.OfficeId;
                            objdbmlWorkFlowActivityViewOld.ActivityPropId = CommonHardCodeFunctions.GetAcceptActivityId();
                            objdbmlWorkFlowActivityViewOld.StatusPropertyId = CommonHardCodeFunctions.GetOpenStatus();
                            objdbmlWorkFlowActivityViewOld.Active = true;
                            objdbmlWorkFlowActivityViewOld.UserId = SecurityInfoClient.UserId;
                            objdbmlWorkFlowActivityViewList.Add(objdbmlWorkFlowActivityViewOld);
                            // Accept edits the existing row in place (its WorkFlowActivityId is
                            // kept, not zeroed). WorkFlowActivityEditCompleted handles the reply
                            // and does not read strSubmitOperation.
                            AgentCommon.WorkFlowActivityEdit(objdbmlWorkFlowActivityViewList, WorkFlowActivityEditCompleted);
                        }
                    }
                    else if (objdbmlWorkFlowActivityView.FirstOrDefault().StatusPropertyId == CommonHardCodeFunctions.GetOpenStatus() && objdbmlWorkFlowActivityView.FirstOrDefault().UserId == SecurityInfoClient.UserId)
                    {
                        if (commonStatic.MessageBoxConfirmation("Do You Want to Release?") == MessageBoxResult.Yes)
                        {
                            // Release inserts two rows: an inactive release record for the current
                            // user and a new pending row with UserId 0 on the same step. The reply
                            // is handled under "release".
                            strSubmitOperation = "release";
                            objdbmlWorkFlowActivityViewOld.WorkFlowActivityId = 0;
                            objdbmlWorkFlowActivityViewOld.AuditId = 0;
                            objdbmlWorkFlowActivityViewOld.OfficeId = SecurityInfoClient.OfficeId;
                            objdbmlWorkFlowActivityViewOld.ActivityPropId = CommonHardCodeFunctions.GetReleaseActivityId();
                            objdbmlWorkFlowActivityViewOld.StatusPropertyId = CommonHardCodeFunctions.GetReleaseStatus();
                            objdbmlWorkFlowActivityViewOld.Active = false;
                            objdbmlWorkFlowActivityViewOld.UserId = SecurityInfoClient.UserId;

                            objdbmlWorkFlowActivityViewNew.WorkFlowActivityId = 0;
                            objdbmlWorkFlowActivityViewNew.AuditId = 0;
                            objdbmlWorkFlowActivityViewNew.OfficeId = SecurityInfoClient.OfficeId;
                            objdbmlWorkFlowActivityViewNew.ActivityPropId = CommonHardCodeFunctions.GetPendingActivityId();
                            objdbmlWorkFlowActivityViewNew.StatusPropertyId = CommonHardCodeFunctions.GetPendingStatus();
                            objdbmlWorkFlowActivityViewNew.Active = true;
                            objdbmlWorkFlowActivityViewNew.UserId = 0;

                            objdbmlWorkFlowActivityViewList.Add(objdbmlWorkFlowActivityViewOld);
                            objdbmlWorkFlowActivityViewList.Add(objdbmlWorkFlowActivityViewNew);

                            AgentCommon.WorkFlowActivityInsert(objdbmlWorkFlowActivityViewList, WorkFlowActivityInsertCompleted);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Opens the change-status dialog with the hold status list and clears the previous choice
        /// and remark. oncmdDocStatusChange sends the result.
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
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Prepares the submit window. It finds the current step from the first activity row,
        /// stores its Sequence, picks the status list by step type, and sets the first status as
        /// the default action. The target steps are then built through BindWorkFlow.
        /// </summary>
        private void oncmdSubmit(object obj)
        {
            try
            {
                if (objdbmlWorkFlowActivityView != null)
                {
                    // intWFSequence must be set before ActionId is assigned below, because
                    // BindWorkFlow reads it.
                    intWFSequence = objdbmlWorkFlow.Where(itm => itm.WorkFlowId == objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId).FirstOrDefault().Sequence.Value;
                    int intWFTypeId = objdbmlWorkFlow.Where(itm => itm.WorkFlowId == objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId).FirstOrDefault().PropertyId.Value;

                    // A create-type step gets the create list, approve-type and final-type steps
                    // share the approve list, and every other type gets the general list.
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

                    WorkFlowId = null;
                    Remark = null;
                    // Assigned last so that BindWorkFlow runs with the fresh sequence and the
                    // WorkFlowId and Remark cleared above.
                    ActionId = lstActivityStatus.FirstOrDefault().StatusId;
                    ShowSubmitWindow(true);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        private void ShowSubmitWindow(bool blnShow)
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
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Only passes the "close" key to the toolbar control.
        /// </summary>
        private void oncmdClose(object obj)
        {
            try
            {
                objucButtonControl.EnableDisableActions("close");
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        #endregion

        #region "Helper Functions"

        /// <summary>
        /// Loads the document whose id is in intNavFPSHeaderId under intOfficeId. Callers set
        /// intOfficeId first and reset intNavFPSHeaderId themselves.
        /// </summary>
        void VendorRegistrationGetByVendorRegistrationId()
        {
            // Search mode is set so that the reply handler applies the navigated record.
            ISSearchHeader = true;
            FPSAgent.VendorRegistrationGetByVendorRegistrationId(intBusinessProcessId, intOfficeId, intNavFPSHeaderId, VendorRegistrationGetByVendorRegistrationIdCompleted);
        }

        /// <summary>
        /// Reloads the element rights for the step of the first activity row after a workflow
        /// change, so that later rights checks use the new step.
        /// </summary>
        void RefreshWorkFlowElementLink()
        {
            int intWFId = objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId;
            // This call returns the rights directly, unlike the callback-based calls used
            // elsewhere, so the rights are current by the time the next line runs.
            returndbmlBPWFElementLinkView objreturndbmlBPWFElementLinkView = Agent.ElementsRightsViewGetByBPIdWorkFlowIdOfficeIdUserId(intBusinessProcessId, intWFId);
            if (objreturndbmlBPWFElementLinkView != null && objreturndbmlBPWFElementLinkView.objdbmlStatus.StatusId == (int)CommonEnumAndInts.StatusIds.OK)
            {
                objdbmlBPWFElementLinkView = objreturndbmlBPWFElementLinkView.objdbmlBPWFElementLinkView;
            }
            else
            {
                isBusy = false;
                commonStatic.MessageBoxError(objreturndbmlBPWFElementLinkView.objdbmlStatus.Status);
            }
        }

        /// <summary>
        /// Empties the form, address, commodity list, attachments and tracking. The child controls
        /// must be registered, and a failure is shown as a message, not thrown.
        /// </summary>
        void ClearAll()
        {
            try
            {
                ClearControls();
                // The form binds the row itself, so the row is replaced as the text fields are cleared.
                objdbmlVendorRegistrationRow = new dbmlVendorRegistration();
                objucPermanentAddress.objdbmlAddressRow = new dbmlAddress();
                objdbmlVendorLinkCommodity = new ObservableCollection<dbmlVendorLinkCommodity>();
                objucAttachment.ClearDocuments();
                objucTrack.DSQueryTrack = null;
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Resets every bound text field to an empty string.
        /// </summary>
        void ClearControls()
        {
            txtCode = string.Empty;
            txtContactNumber = string.Empty;
            txtContactPerson = string.Empty;
            txtContactPersonLL = string.Empty;
            txtVendorName = string.Empty;
            txtVendorNameLL = string.Empty;
            txtRegistrationDate = string.Empty;
            txtAcknowledgement = string.Empty;
            txtTerminationDate = string.Empty;
        }

        /// <summary>
        /// Shows a document found by search or navigation, with every field read-only. It then sets
        /// the toolbar from the current user's relation to the first activity row, and attachments
        /// from the toolbar's IsBaseEdit. objdbmlWorkFlow and objdbmlBPWFElementLinkView must
        /// already be loaded.
        /// </summary>
        void SetSearchedDocument(returndbmlVendor objreturndbmlVendor)
        {
            try
            {
                ClearAll();
                // Done once, on the first document shown, after ClearAll has reset the controls.
                if (IsLoadPreData)
                {
                    LoadPreRequiredData();
                    IsLoadPreData = false;
                }

                IsAddHeader = IsEditHeader = false;
                ISSearchHeader = false;
                EnableControl = false;
                objucPermanentAddress.EnabledControl = false;
                intPKVendorRegistrationId = objreturndbmlVendor.objdbmlVendorRegistration.FirstOrDefault().VendorRegistrationId;
                objdbmlVendorRegistrationRow = objreturndbmlVendor.objdbmlVendorRegistration.FirstOrDefault();
                objdbmlVendorLinkCommodity = objreturndbmlVendor.objdbmlVendorLinkCommodity;
                objucPermanentAddress.objdbmlAddressRow = objreturndbmlVendor.objdbmlAddress.Where(itm => itm.AddressTypePropId == CommonHardCodeFunctions.GetPermanentAddressTypeId()).FirstOrDefault();
                objdbmlWorkFlowActivityView = objreturndbmlVendor.objdbmlWorkFlowActivityView;
                objucWorkFlow.SetWorkFlowByBPIdDocIdWorkFlowIdDocStatusIdUserId(intBusinessProcessId, intPKVendorRegistrationId, objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId, objdbmlWorkFlowActivityView.FirstOrDefault().StatusPropertyId, objdbmlWorkFlowActivityView.FirstOrDefault().UserId);
                objucAttachment.DocId = intPKVendorRegistrationId;
                objucAttachment.GetDocumentsByBPIdDocId(intBusinessProcessId, intPKVendorRegistrationId);

                objdbmlWorkFlowActivityView = objreturndbmlVendor.objdbmlWorkFlowActivityView;
                objucTrack.DSQueryTrack = null;
                dbmlWorkFlow objWorkFlow = objdbmlWorkFlow.Where(itm => itm.WorkFlowId == objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId).FirstOrDefault();
                // Toolbar key by owner and status: for the current user, open gives
                // "Acceptsearch", hold gives "holdchangestatus" and any other status gives
                // "submitsearch". An untaken row (UserId 0) gives "Pendingsearch", and another
                // user's row gives "Othersearch".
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
                // Runs after the toolbar key is set and decides the attachment state last. When
                // IsBaseEdit is false, attachments end up disabled even if the open-status branch
                // enabled them.
                if (objucButtonControl.IsBaseEdit)
                {
                    objucAttachment.EnabledControl = true;
                    if (objWorkFlow.PropertyId == CommonHardCodeFunctions.GetInspectionWorkFlowTypeId())
                    { }
                }
                else
                {
                    objucAttachment.EnabledControl = false;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Shows the picked vendor's data as the start of a new termination. IsAddHeader stays
        /// true, so Save inserts. Attachments are read under the vendor's own business process and
        /// id, and the toolbar is set to "add".
        /// </summary>
        void SetSearchedDocumentForAdd(returndbmlVendor objreturndbmlVendor)
        {
            try
            {
                ClearAll();
                if (IsLoadPreData)
                {
                    LoadPreRequiredData();
                    IsLoadPreData = false;
                }

                // Add mode is set again here because ClearAll and the reply come after the flags
                // were set by the double-click handler.
                IsAddHeader = true;
                IsEditHeader = false;
                ISSearchHeader = false;
                EnableControl = false;
                objucPermanentAddress.EnabledControl = false;
                intPKVendorRegistrationId = objreturndbmlVendor.objdbmlVendorRegistration.FirstOrDefault().VendorRegistrationId;
                objdbmlVendorRegistrationRow = objreturndbmlVendor.objdbmlVendorRegistration.FirstOrDefault();
                // Keeps the loaded row under the second property as well; nothing in this class
                // reads that property afterwards.
                objdbmlVendorRegistrationOldRow = objdbmlVendorRegistrationRow;
                objdbmlVendorLinkCommodity = objreturndbmlVendor.objdbmlVendorLinkCommodity;

                objucPermanentAddress.objdbmlAddressRow = objreturndbmlVendor.objdbmlAddress.Where(itm => itm.AddressTypePropId == CommonHardCodeFunctions.GetPermanentAddressTypeId()).FirstOrDefault();
                objucAttachment.DocId = intPKVendorRegistrationId;
                objucAttachment.GetDocumentsByBPIdDocId(objdbmlVendorRegistrationRow.BusinessProcessId, objdbmlVendorRegistrationRow.VendorRegistrationId);
                objucTrack.DSQueryTrack = null;

                objdbmlWorkFlowActivityView = objreturndbmlVendor.objdbmlWorkFlowActivityView;
                objucTrack.DSQueryTrack = null;
                dbmlWorkFlow objWorkFlow = objdbmlWorkFlow.Where(itm => itm.WorkFlowId == objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId).FirstOrDefault();

                if (objucButtonControl.IsBaseEdit)
                {
                    objucAttachment.EnabledControl = true;
                }
                else
                {
                    objucAttachment.EnabledControl = false;
                }
                // The key is set after IsBaseEdit has been read above, so the attachment state
                // reflects the toolbar before the switch to add.
                objucButtonControl.EnableDisableActions("add");

                // The active vendor window is closed when the vendor is picked, and again here.
                ShowActiveVendorWindow(false);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Loads the permanent address control's data. It runs once, before the first document is
        /// shown.
        /// </summary>
        void LoadPreRequiredData()
        {
            LoadData();
            objucPermanentAddress.LoadData();
        }

        void LoadData()
        {
            try
            {
                PremisesGetAll();
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Re-applies the same toolbar and attachment rules as SetSearchedDocument, for the current
        /// first activity row after a workflow reply, without reloading the document.
        /// </summary>
        void SetRightsAfterChangeStatus()
        {
            try
            {
                dbmlWorkFlow objWorkFlow = objdbmlWorkFlow.Where(itm => itm.WorkFlowId == objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId).FirstOrDefault();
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
                    if (objWorkFlow.PropertyId == CommonHardCodeFunctions.GetInspectionWorkFlowTypeId())
                    { }
                }
                else
                {
                    objucAttachment.EnabledControl = false;
                    if (objWorkFlow.PropertyId == CommonHardCodeFunctions.GetInspectionWorkFlowTypeId())
                    { }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Opens or closes the active vendor dialog used to pick the vendor to terminate.
        /// </summary>
        private void ShowActiveVendorWindow(bool blnShow)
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
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Collects one line for each missing required field of the form row and shows them all in
        /// one message. It returns false if any field is missing or a check throws. Example: an
        /// empty VendorCode and a null ContactNo give two lines and false.
        /// </summary>
        private bool CheckValidate()
        {
            bool blnReturn = true;
            string strError = string.Empty;
            try
            {
                if (string.IsNullOrEmpty(objdbmlVendorRegistrationRow.VendorCode))
                {
                    strError += "Please enter Vendor Code \n";
                }

                if (string.IsNullOrEmpty(objdbmlVendorRegistrationRow.VendorName))
                {
                    strError += "Please enter Vendor Name \n";

                }
                if (string.IsNullOrEmpty(objdbmlVendorRegistrationRow.VendorNameLL))
                {
                    strError += "Please enter Vendor Name in Hindi\n";
                }

                // The two contact person fields are checked only for null, so an empty string
                // passes. The code and name fields use IsNullOrEmpty.
                if (objdbmlVendorRegistrationRow.ContactPerson == null)
                {
                    strError += "Please enter Contact Person \n";
                }

                if (objdbmlVendorRegistrationRow.ContactPersonLL == null)
                {
                    strError += "Please enter Contact Person in Hindi \n";
                }

                if (string.IsNullOrEmpty(objdbmlVendorRegistrationRow.ContactNo) || objdbmlVendorRegistrationRow.ContactNo == null)
                {
                    strError += "Please enter Contact No \n";
                }

                if (strError != null && strError != "")
                {
                    blnReturn = false;
                    commonStatic.MessageBoxInformation(strError);
                }
            }
            catch (Exception ex)
            {
                blnReturn = false;
                commonStatic.MessageBoxInformation(ex.Message);
            }
            return blnReturn;
        }
        #endregion

        #region "Public TabItemChanged commands"
        public RelayCommand<object> cmdRCTabItemChanged { get; private set; }
        /// <summary>
        /// Tab change handler; the tracking rule is in the comment below.
        /// </summary>
        void oncmdRCTabItemChanged(object obj)
        {
            if (obj != null && obj is DevExpress.Xpf.Core.DXTabControl)
            {
                DevExpress.Xpf.Core.DXTabControl tabCtrl = obj as DevExpress.Xpf.Core.DXTabControl;
                DevExpress.Xpf.Core.DXTabItem tabItem = (DevExpress.Xpf.Core.DXTabItem)tabCtrl.SelectedItem;
                // Tracking is loaded only on the main tab, and only for the record shown when it
                // has at least one commodity row. objreturndbmlVendor is set by the search, add,
                // insert and edit replies.
                if (tabItem.Name == "TabControlMain" && objreturndbmlVendor != null && objreturndbmlVendor.objdbmlVendorRegistration != null && objreturndbmlVendor.objdbmlVendorLinkCommodity.Count > 0)
                {
                    objucTrack.LoadData(intBusinessProcessId, objreturndbmlVendor.objdbmlVendorRegistration.FirstOrDefault().VendorRegistrationId);
                }
            }
        }
        #endregion

        #endregion

        #region "Service callbacks"

        /// <summary>
        /// Reply for a picked vendor. It is applied only while add mode is on, so a reply arriving
        /// after Cancel is ignored. On OK with at least one registration row it is stored and shown
        /// for adding; otherwise the status text is shown.
        /// </summary>
        void VendorRegistrationGetByVendorRegistrationIdCompletedForAdd(object sender, VendorRegistrationGetByVendorRegistrationIdCompletedEventArgs e)
        {
            try
            {
                if (IsAddHeader)
                {
                    returndbmlVendor objreturndbmlVendor = e.Result;
                    if (objreturndbmlVendor != null && objreturndbmlVendor.objdbmlVendorRegistration.Count > 0 && objreturndbmlVendor.objdbmlStatus.StatusId == (int)CommonEnumAndInts.StatusIds.OK)
                    {
                        this.objreturndbmlVendor = objreturndbmlVendor;
                        SetSearchedDocumentForAdd(objreturndbmlVendor);
                    }
                    else
                    {
                        commonStatic.MessageBoxError(objreturndbmlVendor.objdbmlStatus.Status);
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
            finally
            {
            }
        }

        /// <summary>
        /// Reply for a searched or navigated document, applied only while ISSearchHeader is true.
        /// On OK, and only if the document has activity rows, it sets the toolbar for the
        /// document's step, loads that step's rights, and shows the document. A document with no
        /// activity rows is not shown and no message appears.
        /// </summary>
        void VendorRegistrationGetByVendorRegistrationIdCompleted(object sender, VendorRegistrationGetByVendorRegistrationIdCompletedEventArgs e)
        {
            try
            {
                if (ISSearchHeader)
                {
                    returndbmlVendor objreturndbmlVendor = e.Result;
                    if (objreturndbmlVendor != null && objreturndbmlVendor.objdbmlVendorRegistration.Count > 0 && objreturndbmlVendor.objdbmlStatus.StatusId == (int)CommonEnumAndInts.StatusIds.OK)
                    {
                        this.objreturndbmlVendor = objreturndbmlVendor;
                        if (objreturndbmlVendor.objdbmlWorkFlowActivityView.Count > 0)
                        {
                            objucButtonControl.EnableDisableActionsPageLoad(intBusinessProcessId, objreturndbmlVendor.objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId);
                            // The rights are loaded before SetSearchedDocument, because it tests
                            // them for the attachment element.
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
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
            finally
            {
            }
        }

        /// <summary>
        /// On OK, sets the toolbar to "delete", clears the form and resets the workflow display to
        /// the business process with no document; otherwise shows the status text.
        /// </summary>
        void VendorRegistrationDeleteCompleted(object sender, VendorRegistrationDeleteCompletedEventArgs e)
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
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
            finally
            {
            }
        }

        /// <summary>
        /// Replaces the commodity list with the reply and clears isBusy whether or not the reply
        /// could be read.
        /// </summary>
        void CommodityGetAllCompleted(object sender, CommodityGetAllCompletedEventArgs e)
        {
            try
            {
                returndbmlCommodity objreturndbmlCommodity = e.Result;

                objdbmlCommodityList = objreturndbmlCommodity.objdbmlCommodity;

            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
            finally
            {
                isBusy = false;
            }
        }

        /// <summary>
        /// Replaces the bank list when the status is OK, shows the status text otherwise, and
        /// clears isBusy in every case.
        /// </summary>
        void BankGetAllCompleted(object sender, BankGetAllCompletedEventArgs e)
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
            catch (Exception ex)
            {
                isBusy = false;
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
            finally
            {
                isBusy = false;
            }
        }

        /// <summary>
        /// Edit reply. On OK, sets the toolbar to "save", keeps the reply for tracking, shows the
        /// saved record and makes the form read-only again. The mode flags are left as they were.
        /// </summary>
        void VendorRegistrationEditCompleted(object sender, VendorRegistrationEditCompletedEventArgs e)
        {
            try
            {
                returndbmlVendor objreturndbmlVendor = e.Result;
                if (objreturndbmlVendor != null && objreturndbmlVendor.objdbmlStatus.StatusId == (int)CommonEnumAndInts.StatusIds.OK)
                {
                    objucButtonControl.EnableDisableActions("save");
                    this.objreturndbmlVendor = objreturndbmlVendor;
                    SetSavedDocument(objreturndbmlVendor);
                    commonStatic.MessageBoxInformation("Data Updated Successfully!");
                    EnableControl = false;
                    AllowGridEdit = false;
                }
                else
                {
                    commonStatic.MessageBoxError(objreturndbmlVendor.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
            finally
            {
            }
        }

        void PremisesGetAll()
        {

        }

        /// <summary>
        /// Stores the workflow steps of the business process, loads the rights and the first
        /// toolbar state for the first step, and then loads a navigated document if one is still
        /// waiting.
        /// </summary>
        void WorkFlowGetByBPIdCompleted(object sender, WorkFlowGetByBPIdCompletedEventArgs e)
        {
            try
            {
                returndbmlWorkFlow objreturndbmlWorkFlow = e.Result;

                if (objreturndbmlWorkFlow != null && objreturndbmlWorkFlow.objdbmlStatus.StatusId == (int)CommonEnumAndInts.StatusIds.OK)
                {
                    objdbmlWorkFlow = objreturndbmlWorkFlow.objdbmlWorkFlow;
                    if (objreturndbmlWorkFlow.objdbmlWorkFlow != null && objreturndbmlWorkFlow.objdbmlWorkFlow.Count > 0)
                    {
                        // The first step is the one with the lowest Sequence; with sequences 1, 2
                        // and 3 its id is taken from the Sequence 1 row.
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
                    // This reply can come after a navigation that asked for a document; by then
                    // oncmducAttachment has usually reset the id, and then nothing more is loaded
                    // here.
                    if (intNavFPSHeaderId > 0)
                    {
                        VendorRegistrationGetByVendorRegistrationId();
                    }
                }
                else
                {
                    commonStatic.MessageBoxError(objreturndbmlWorkFlow.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
            finally
            {
            }
        }

        #region "Server date"

        /// <summary>
        /// Stores the server time used for every audit and date field; there is no error handling,
        /// so a failed reply throws from here.
        /// </summary>
        void GetServerDateCompleted(object sender, GetServerDateCompletedEventArgs e)
        {
            objDateTime = e.Result;
        }

        #endregion

        /// <summary>
        /// Shared reply for submit, change status and release. On OK it replaces the activity rows
        /// with the reply, reloads rights for the new step and runs the follow-up for the value
        /// left in strSubmitOperation. Values outside the three cases get only the refresh.
        /// </summary>
        void WorkFlowActivityInsertCompleted(object sender, WorkFlowActivityInsertCompletedEventArgs e)
        {
            try
            {
                returndbmlWorkFlowActivity objreturndbmlWorkFlowActivity = e.Result;
                if (objreturndbmlWorkFlowActivity != null && objreturndbmlWorkFlowActivity.objdbmlStatus.StatusId == (int)CommonEnumAndInts.StatusIds.OK)
                {
                    objdbmlWorkFlowActivityView = objreturndbmlWorkFlowActivity.objdbmlWorkFlowActivity;
                    RefreshWorkFlowElementLink();
                    // ToLower makes the match case-insensitive; the values set in this class are
                    // already lower case.
                    switch (strSubmitOperation.ToLower())
                    {
                        case "submit":
                            ShowSubmitWindow(false);
                            objucButtonControl.EnableDisableActions("submit");
                            objucWorkFlow.SetWorkFlowByBPIdDocIdWorkFlowIdDocStatusIdUserId(intBusinessProcessId, objdbmlWorkFlowActivityView.FirstOrDefault().DocId, objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId, objdbmlWorkFlowActivityView.FirstOrDefault().StatusPropertyId, objdbmlWorkFlowActivityView.FirstOrDefault().UserId);
                            commonStatic.MessageBoxInformation("Application Submitted Successfully!");
                            SetRightsAfterChangeStatus();
                            break;
                        // The toolbar key depends on the resulting status: "holdchangestatus" for
                        // hold and "activechangestatus" for anything else.
                        // SetRightsAfterChangeStatus then sets it again from owner and status.
                        case "changestatus":
                            ShowChangeStatusWindow(false);
                            if (objdbmlWorkFlowActivityView.FirstOrDefault().StatusPropertyId == CommonHardCodeFunctions.GetHoldStatus())
                            { objucButtonControl.EnableDisableActions("holdchangestatus"); }
                            else
                                objucButtonControl.EnableDisableActions("activechangestatus");
                            commonStatic.MessageBoxInformation("Application Status Changed Successfully!");
                            SetRightsAfterChangeStatus();
                            break;
                        // After release the first row is the new pending one with no owner, so
                        // SetRightsAfterChangeStatus lands on "Pendingsearch".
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
                    commonStatic.MessageBoxError(objreturndbmlWorkFlowActivity.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
            finally
            {
            }
        }

        /// <summary>
        /// Accept reply. On OK it stores the activity rows, sets the toolbar to "accept" and, when
        /// rows came back, refreshes rights, the workflow display and the owner-based toolbar. The
        /// success message is shown either way.
        /// </summary>
        void WorkFlowActivityEditCompleted(object sender, WorkFlowActivityEditCompletedEventArgs e)
        {
            try
            {
                returndbmlWorkFlowActivity objreturndbmlWorkFlowActivity = e.Result;
                if (objreturndbmlWorkFlowActivity != null && objreturndbmlWorkFlowActivity.objdbmlStatus.StatusId == (int)CommonEnumAndInts.StatusIds.OK)
                {
                    objdbmlWorkFlowActivityView = objreturndbmlWorkFlowActivity.objdbmlWorkFlowActivity;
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
                    commonStatic.MessageBoxError(objreturndbmlWorkFlowActivity.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
            finally
            {
            }
        }

        /// <summary>
        /// Insert reply. On OK it sets the toolbar to "save", keeps the reply for tracking, shows
        /// the saved record under its new id and makes the form read-only again.
        /// </summary>
        void VendorRegistrationInsertCompleted(object sender, VendorRegistrationInsertCompletedEventArgs e)
        {
            try
            {
                returndbmlVendor objreturndbmlVendor = e.Result;
                if (objreturndbmlVendor != null && objreturndbmlVendor.objdbmlStatus.StatusId == (int)CommonEnumAndInts.StatusIds.OK)
                {
                    objucButtonControl.EnableDisableActions("save");
                    this.objreturndbmlVendor = objreturndbmlVendor;
                    SetSavedDocument(objreturndbmlVendor);
                    commonStatic.MessageBoxInformation("Data Saved Successfully!");
                    EnableControl = false;
                    AllowGridEdit = false;
                }
                else
                {
                    commonStatic.MessageBoxError(objreturndbmlVendor.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
            finally
            {
            }
        }

        #region IConfirmNavigationRequest Members

        /// <summary>
        /// Bound by the view so that it can show the confirmation raised in
        /// ConfirmNavigationRequest.
        /// </summary>
        public IInteractionRequest NavigationInteractionRequest
        {
            get { return this.navigationInteractionRequest; }
        }

        bool _confirmNavigation;
        /// <summary>
        /// While false (the default), leaving the view needs no confirmation.
        /// </summary>
        public bool ConfirmNavigation
        {
            get
            {
                return this._confirmNavigation;
            }

            set
            {
                this._confirmNavigation = value;
                RaisePropertyChanged(() => ConfirmNavigation);
            }
        }

        /// <summary>
        /// Called by Prism before navigating away. It continues at once when ConfirmNavigation is
        /// false; otherwise it asks the user and passes the answer to the callback.
        /// </summary>
        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            if (!ConfirmNavigation)
            {
                continuationCallback(true);
                return;
            }

            this.navigationInteractionRequest.Raise(
                new Confirmation { Content = "Proceed with navigation?", Title = "Confirm Navigation" },
                c => { continuationCallback(c.Confirmed); });
        }

        #endregion

        #region INavigationAware
        /// <summary>
        /// Returning true makes Prism reuse this instance for every navigation request to the view,
        /// so OnNavigatedTo runs again on the same object with the new parameters.
        /// </summary>
        public bool IsNavigationTarget(Microsoft.Practices.Prism.Regions.NavigationContext navigationContext)
        {
            return true;
        }

        public void OnNavigatedFrom(Microsoft.Practices.Prism.Regions.NavigationContext navigationContext)
        {
        }

        /// <summary>
        /// Reads BusinessProcessId and DocId, finds the business process entry, builds the title,
        /// creates commands and starts the initial requests. It loads the named document only when
        /// the child controls are already registered; otherwise oncmducAttachment loads it later.
        /// </summary>
        public void OnNavigatedTo(Microsoft.Practices.Prism.Regions.NavigationContext navigationContext)
        {
            if (!string.IsNullOrEmpty(navigationContext.Parameters["BusinessProcessId"]))
            {
                int intBusinessProcessIdNavigation;
                string id = navigationContext.Parameters["BusinessProcessId"];
                // TryParse leaves 0 for text that is not a number, and the later loads then skip
                // because they need a positive id.
                Int32.TryParse(id, out intBusinessProcessIdNavigation);
                this.intBusinessProcessId = intBusinessProcessIdNavigation;
                intNavFPSHeaderId = string.IsNullOrEmpty(navigationContext.Parameters["DocId"]) ? 0 : Convert.ToInt32(navigationContext.Parameters["DocId"]);

                this.CurrentItem = commonStatic.dbmlBusinessProcessList.FirstOrDefault(item => item.BusinessProcessId == Convert.ToInt32(id));

                // Title rule: with ViewTitleHindi "A" and ViewTitle "B" the title is "A / B". With
                // only one of them, that one is used. With neither, BusinessProcessName is used.
                if (!string.IsNullOrEmpty(this.CurrentItem.ViewTitleHindi) && !string.IsNullOrEmpty(this.CurrentItem.ViewTitle))
                {
                    ViewTitle = Convert.ToString(this.CurrentItem.ViewTitleHindi) + " / " + Convert.ToString(this.CurrentItem.ViewTitle);
                }
                else
                {
                    ViewTitle = (!string.IsNullOrEmpty(this.CurrentItem.ViewTitleHindi) ? Convert.ToString(this.CurrentItem.ViewTitleHindi) : (!string.IsNullOrEmpty(this.CurrentItem.ViewTitle) ? Convert.ToString(this.CurrentItem.ViewTitle) : this.CurrentItem.BusinessProcessName));
                }
                    
                RaisePropertyChanged("CurrentItem");
                // Commands exist only after this call, so the view's bindings have nothing to
                // invoke before the first navigation.
                InitializeCommands();
                // objucTrack is registered by cmducAttachment, so a non-null value means the
                // controls are in place and the document can be requested now.
                if (objucTrack != null && intNavFPSHeaderId > 0)
                {
                    intOfficeId = SecurityInfoClient.OfficeId;
                    VendorRegistrationGetByVendorRegistrationId();
                }
            }
        }

        #endregion

        #endregion
    }
}
