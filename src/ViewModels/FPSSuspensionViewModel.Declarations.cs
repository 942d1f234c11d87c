/*
 * Holds the state of a workflow screen for one shop case: child control references, service
 * agents, the header, inspection, license and suspension rows, the ration card transfer lists, and
 * bindable properties that raise PropertyChanged. The date label and the tab header start with
 * suspension and transfer wording. The detail, license, revoke and cancellation sections start
 * collapsed. Picking a destination shop through SelectedDestinationFPS copies its name and number
 * into ShopName and ShopNo. Setting ActionId rebuilds the step list through BindWorkFlow. The
 * button bar and the workflow strip are captured only once, through their commands.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.Services.Client;
using System.Windows;
using System.Windows.Input;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using Microsoft.Practices.Prism.Regions;
using GalaSoft.MvvmLight.Command;
using Common;
using Common.CustomControls;
using Common.SmartePDSService;
using Common.ServiceAgent.FPSWCFAgent;
using Common.ServiceAgent.MasterWCFAgent;
using Common.ServiceAgent.CommonWCFAgent;
using FPSModule.ChildWindow;

namespace FPSModule.ViewModels
{
    /// <summary>
    /// View model of the shop suspension (1041), revoke (1042) and cancellation (1044) screen.
    /// This file holds its fields, properties, commands and constructor.
    /// </summary>
    public partial class FPSSuspensionViewModel : VMbase, IConfirmNavigationRequest, INavigationAware
    {
        /// <summary>
        /// This is created in the constructor and is readonly, so it is never replaced afterwards.
        /// </summary>
        private readonly InteractionRequest<Confirmation> navigationInteractionRequest;
        private bool _confirmNavigation = false;

        #region Global Variables

        /// <summary>
        /// Each control reference starts null and is filled only when the view hands that control
        /// in. The handlers at the end of the class set the button bar and the workflow strip.
        /// </summary>
        ucPresentAddress objucApplicantAddress;
        ucPresentAddress objucFPSAddress;
        ucFPSInspection objucFPSInspection;
        ucButtonControl objucButtonControl;
        ucWorkFlow objucWorkFlow;
        ucAttachment objucAttachment;
        ucTrack objucTrack;
        ucFPSLicense objucFPSLicense;
        ucSubmitWindow objucSubmitWindow;
        ucChangeStatusWindow objucChangeStatusWindow;
        ucReportViewerView objucReportViewerView;
        ucFPSSuspension objucFPSSuspension;
        ucFPSRevoke objucFPSRevoke;
        ucFPSCancellation objucFPSCancellation;
        cwFPSNewAllotmentSearchWindow objcwFPSSearchView;
        cwActiveFPSSearch objcwActiveFPSSearch;

        /// <summary>
        /// Each view model instance creates its own three agents when it is constructed.
        /// </summary>
        FPSWCFAgent FPSAgent = new FPSWCFAgent();
        MasterWCFagent Agent = new MasterWCFagent();
        CommonWCFAgent AgentCommon = new CommonWCFAgent();

        /// <summary>
        /// The capture handlers pass this value on when the controls arrive. A value assigned later
        /// does not reach those controls through them, and an unset value arrives as 0.
        /// </summary>
        int intBusinessProcessId;
        /// <summary>
        /// Header id passed in by navigation; 0 means a new case.
        /// </summary>
        int intNavFPSHeaderId = 0;
        int intPKFPSHeaderId = 0;
        int intWFSequence;
        int intWFTypeId;
        bool blnucEdit = false;
        /// <summary>
        /// The pending workflow operation ("accept", "release", "submit" or "changestatus").
        /// </summary>
        string strSubmitOperation = String.Empty;

        /// <summary>
        /// Null until the workflow of the business process has been requested.
        /// </summary>
        ObservableCollection<dbmlWorkFlow> objdbmlWorkFlow = null;
        /// <summary>
        /// The workflow and document-type lists start null.
        /// </summary>
        ObservableCollection<dbmlWorkFlowActivityView> objdbmlWorkFlowActivityView;
        ObservableCollection<dbmlBPWFElementLinkView> objdbmlBPWFElementLinkView;
        ObservableCollection<dbmlBPWFElementLinkView> objdbmlBPWFElementLinkViewForAdd;
        ObservableCollection<dbmlDocTypeDocTypeLinkView> objdbmlDocumentTypeLinkGetByBusinessProcessIdList;

        /// <summary>
        /// The constructor creates none of these rows, so each one is null until it is assigned.
        /// Code that reads a field of one before then throws.
        /// </summary>
        returndbmlFPSDetail objreturndbmlFPSDetail;
        returndbmlFPSDetail objreturndbmlFPSDetailOld;
        dbmlFPSHeader rowFPSHeaderGlobal;
        dbmlAddress rowGlobalApplicantAddress;
        dbmlAddress rowGlobalFPSAddress;
        dbmlFPSInspection rowFPSInspectionGlobal;
        dbmlFPSLicenseDetail rowFPSLicenseGlobal;
        dbmlFPSSuspension rowFPSSuspensionGlobal;

        #endregion

        #region Backing fields

        /// <summary>
        /// These fields hold only defaults here. The transfer grids, the revoke card grid and the
        /// two re-allocation buttons start disabled, both check boxes start unchecked, the
        /// destination shop id starts at 0, and the card lists start null.
        /// </summary>
        RelayCommand<object> _cmducAttachment;
        ICommand _cmdMouseDoubleClickSearch;
        ICommand _cmdSubmitDoc;
        ICommand _cmdDocStatusChange;
        RelayCommand<object> _cmdRCTabItemChanged;
        ICommand _cmdCheckedDestination;
        ICommand _cmdCheckedSource;
        ICommand _cmdGetData;

        bool _ControlEnabledTranFIC = false;
        bool _IsEnabledGridSourceFPS = false;
        bool _IsEnabledGridDestinationFPS = false;
        int _intToFPSUniqueId = 0;
        /// <summary>
        /// The card lists come in pairs, one plain and one named Global, with a separate pair for
        /// revoke.
        /// </summary>
        ObservableCollection<dbmlActiveRCViewForTransfer> _objdbmlActiveRCViewForTransfer;
        ObservableCollection<dbmlActiveRCViewForTransfer> _dbmlActiveRCViewForTransferGlobal;
        ObservableCollection<dbmlFPSRCTransferView> _objdbmlFPSRCTransferView;
        ObservableCollection<dbmlFPSRCTransferView> _GloballistFPSRCTransferView;
        ObservableCollection<dbmlFPSRCTransferView> _objdbmlFPSRCTransferViewRevoke;
        ObservableCollection<dbmlFPSRCTransferView> _GloballistFPSRCTransferViewRevoke;
        DataServiceQuery _DSQueryDestinationFPS;
        bool _IsCheckedDestination = false;
        bool _IsCheckedSource = false;
        bool _IsEnableGridRationCardRevoke = false;
        bool _IsEnablebtnGetRationCardReAllocated = false;
        bool _IsEnablebtnReAllocated = false;

        #endregion

        #region Constructor

        /// <summary>
        /// Commands are created in InitializeCommands, which OnNavigatedTo calls.
        /// </summary>
        public FPSSuspensionViewModel(MenuModule.Services.IDataService dataService, IEventAggregator eventAggregator, IRegionManager regionManager)
        {
            // Only the interaction request is created here. rowFPSHeader, rowFPSLicense and
            // rowFPSInspection stay null, so bindings to their fields show nothing until a row is
            // assigned. A failure is shown in a message box and the object is still created.
            try
            {
                navigationInteractionRequest = new InteractionRequest<Confirmation>();
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        #endregion

        #region Properties

        private dbmlFPSHeader _rowFPSHeader;
        public dbmlFPSHeader rowFPSHeader
        {
            get { return _rowFPSHeader; }
            // There is no equality check, so every assignment notifies, even when the same row is
            // assigned again.
            set { _rowFPSHeader = value; RaisePropertyChanged("rowFPSHeader"); }
        }

        private dbmlFPSLicenseDetail _rowFPSLicense;
        public dbmlFPSLicenseDetail rowFPSLicense
        {
            get { return _rowFPSLicense; }
            set { _rowFPSLicense = value; RaisePropertyChanged("rowFPSLicense"); }
        }

        private dbmlFPSInspection _rowFPSInspection;
        public dbmlFPSInspection rowFPSInspection
        {
            get { return _rowFPSInspection; }
            set { _rowFPSInspection = value; RaisePropertyChanged("rowFPSInspection"); }
        }

        private bool _IsAddHeader = false;
        /// <summary>
        /// IsAddHeader and IsEditHeader raise PropertyChanged so that bindings follow the add and
        /// edit flags. Both start false.
        /// </summary>
        public bool IsAddHeader
        {
            get { return _IsAddHeader; }
            set { _IsAddHeader = value; RaisePropertyChanged("IsAddHeader"); }
        }

        private bool _IsEditHeader = false;
        public bool IsEditHeader
        {
            get { return _IsEditHeader; }
            set { _IsEditHeader = value; RaisePropertyChanged("IsEditHeader"); }
        }

        private bool _EnableControl = false;
        public bool EnableControl
        {
            get { return _EnableControl; }
            set { _EnableControl = value; RaisePropertyChanged("EnableControl"); }
        }

        private bool _IsEnabledCopyAddressess = false;
        public bool IsEnabledCopyAddressess
        {
            get { return _IsEnabledCopyAddressess; }
            set { _IsEnabledCopyAddressess = value; RaisePropertyChanged("IsEnabledCopyAddressess"); }
        }

        private bool _CopyAddessChecked = false;
        public bool CopyAddessChecked
        {
            get { return _CopyAddessChecked; }
            set { _CopyAddessChecked = value; RaisePropertyChanged("CopyAddessChecked"); }
        }

        /// <summary>
        /// True until the first found case has loaded the lookups.
        /// </summary>
        private bool _IsLoadPreData = true;
        /// <summary>
        /// Unlike the other flags, this one starts true.
        /// </summary>
        public bool IsLoadPreData
        {
            get { return _IsLoadPreData; }
            set { _IsLoadPreData = value; RaisePropertyChanged("IsLoadPreData"); }
        }

        private int _TabControlMainIndex = 0;
        public int TabControlMainIndex
        {
            get { return _TabControlMainIndex; }
            set { _TabControlMainIndex = value; RaisePropertyChanged("TabControlMainIndex"); }
        }

        /// <summary>
        /// This has no default and stays null until it is set.
        /// </summary>
        private string _FPSNoNameLabel;
        public string FPSNoNameLabel
        {
            get { return _FPSNoNameLabel; }
            set { _FPSNoNameLabel = value; RaisePropertyChanged("FPSNoNameLabel"); }
        }

        /// <summary>
        /// These default texts show until code assigns new ones. Each assignment notifies by name,
        /// so bound labels update.
        /// </summary>
        private string _AppDateLabel = "Suspension Date";
        public string AppDateLabel
        {
            get { return _AppDateLabel; }
            set { _AppDateLabel = value; RaisePropertyChanged("AppDateLabel"); }
        }

        private string _TabHeaderName = "Transfer Ration Card";
        public string TabHeaderName
        {
            get { return _TabHeaderName; }
            set { _TabHeaderName = value; RaisePropertyChanged("TabHeaderName"); }
        }

        /// <summary>
        /// Name and number of the destination shop picked in the transfer tab; SelectedDestinationFPS
        /// sets them.
        /// </summary>
        private string _ShopName;
        public string ShopName
        {
            get { return _ShopName; }
            set { _ShopName = value; RaisePropertyChanged("ShopName"); }
        }

        private string _ShopNo;
        public string ShopNo
        {
            get { return _ShopNo; }
            set { _ShopNo = value; RaisePropertyChanged("ShopNo"); }
        }

        private object _SelectedDestinationFPS;
        /// <summary>
        /// The destination shop row picked in the transfer tab (a row of DSQueryDestinationFPS).
        /// Its name and number go to ShopName and ShopNo, which the moved cards show.
        /// </summary>
        public object SelectedDestinationFPS
        {
            get { return _SelectedDestinationFPS; }
            set
            {
                // The selection is stored and announced before the name and number are derived, so
                // ShopName and ShopNo notify after it.
                _SelectedDestinationFPS = value;
                RaisePropertyChanged("SelectedDestinationFPS");
                // The as-cast yields null for an empty selection or for a row of another type. In
                // that case both ShopName and ShopNo are set to null instead of keeping the
                // previous shop. For example, picking a row whose ShopNo is "25" sets ShopNo to
                // "25", and clearing the selection sets it back to null.
                Common.WCFDataServiceRefrence.edmxActiveFPSHeaderView rowDestinationFPS = value as Common.WCFDataServiceRefrence.edmxActiveFPSHeaderView;
                ShopName = rowDestinationFPS != null ? rowDestinationFPS.ShopName : null;
                ShopNo = rowDestinationFPS != null ? rowDestinationFPS.ShopNo : null;
            }
        }

        /// <summary>
        /// This is a typed query over dbmlMasterCollection that starts null, so bound premises
        /// types show nothing until it is assigned.
        /// </summary>
        private DataServiceQuery<dbmlMasterCollection> _DSQueryPremisesType = null;
        public DataServiceQuery<dbmlMasterCollection> DSQueryPremisesType
        {
            get { return _DSQueryPremisesType; }
            set { _DSQueryPremisesType = value; RaisePropertyChanged("DSQueryPremisesType"); }
        }

        #endregion

        #region Visibility properties

        /// <summary>
        /// The sections start with detail, license, revoke and cancellation collapsed, and with FIC
        /// revoke, bulk and inspection visible. A collapsed section takes no layout space.
        /// </summary>
        private Visibility _FPSDetailVisibility = Visibility.Collapsed;
        public Visibility FPSDetailVisibility
        {
            get { return _FPSDetailVisibility; }
            set { _FPSDetailVisibility = value; RaisePropertyChanged("FPSDetailVisibility"); }
        }

        private Visibility _FPSLicenseVisibility = Visibility.Collapsed;
        public Visibility FPSLicenseVisibility
        {
            get { return _FPSLicenseVisibility; }
            set { _FPSLicenseVisibility = value; RaisePropertyChanged("FPSLicenseVisibility"); }
        }

        private Visibility _FICRevokeVisibility = Visibility.Visible;
        public Visibility FICRevokeVisibility
        {
            get { return _FICRevokeVisibility; }
            set { _FICRevokeVisibility = value; RaisePropertyChanged("FICRevokeVisibility"); }
        }

        private Visibility _FPSBulkVisibility = Visibility.Visible;
        public Visibility FPSBulkVisibility
        {
            get { return _FPSBulkVisibility; }
            set { _FPSBulkVisibility = value; RaisePropertyChanged("FPSBulkVisibility"); }
        }

        private Visibility _revokeVisibility = Visibility.Collapsed;
        public Visibility revokeVisibility
        {
            get { return _revokeVisibility; }
            set { _revokeVisibility = value; RaisePropertyChanged("revokeVisibility"); }
        }

        private Visibility _FPSInspectionVisibility = Visibility.Visible;
        public Visibility FPSInspectionVisibility
        {
            get { return _FPSInspectionVisibility; }
            set { _FPSInspectionVisibility = value; RaisePropertyChanged("FPSInspectionVisibility"); }
        }

        private Visibility _cancellationVisibility = Visibility.Collapsed;
        public Visibility cancellationVisibility
        {
            get { return _cancellationVisibility; }
            set { _cancellationVisibility = value; RaisePropertyChanged("cancellationVisibility"); }
        }

        #endregion

        #region Workflow properties

        private List<ActivityStatus> _lstActivityStatus;
        public List<ActivityStatus> lstActivityStatus
        {
            get { return _lstActivityStatus; }
            set { _lstActivityStatus = value; RaisePropertyChanged("lstActivityStatus"); }
        }

        private int? _ActionId;
        public int? ActionId
        {
            get { return _ActionId; }
            set
            {
                // The field is written before BindWorkFlow runs, so the rebuild sees the new id.
                // There is no equality check, so the same id or null still notifies and calls
                // BindWorkFlow.
                _ActionId = value;
                RaisePropertyChanged("ActionId");
                // The target step list and WorkFlowId follow the chosen action.
                BindWorkFlow();
            }
        }

        /// <summary>
        /// This setter only stores and notifies; unlike ActionId, it triggers no rebinding.
        /// </summary>
        private int? _WorkFlowId;
        public int? WorkFlowId
        {
            get { return _WorkFlowId; }
            set { _WorkFlowId = value; RaisePropertyChanged("WorkFlowId"); }
        }

        private string _Remark;
        public string Remark
        {
            get { return _Remark; }
            set { _Remark = value; RaisePropertyChanged("Remark"); }
        }

        /// <summary>
        /// HoldActionId and HoldRemark are separate from ActionId and Remark and do not call
        /// BindWorkFlow.
        /// </summary>
        private int? _HoldActionId;
        public int? HoldActionId
        {
            get { return _HoldActionId; }
            set { _HoldActionId = value; RaisePropertyChanged("HoldActionId"); }
        }

        private string _HoldRemark;
        public string HoldRemark
        {
            get { return _HoldRemark; }
            set { _HoldRemark = value; RaisePropertyChanged("HoldRemark"); }
        }

        private ObservableCollection<dbmlWorkFlow> _dbmlLstWorkFlow;
        public ObservableCollection<dbmlWorkFlow> dbmlLstWorkFlow
        {
            get { return _dbmlLstWorkFlow; }
            set { _dbmlLstWorkFlow = value; RaisePropertyChanged("dbmlLstWorkFlow"); }
        }

        private bool _EnabledWF = false;
        public bool EnabledWF
        {
            get { return _EnabledWF; }
            set { _EnabledWF = value; RaisePropertyChanged("EnabledWF"); }
        }

        #endregion

        #region Commands

        /// <summary>
        /// The private setters leave these null until the class assigns them, so a binding made
        /// before then reads null.
        /// </summary>
        public ICommand cmdAdd { get; private set; }
        public ICommand cmdEdit { get; private set; }
        public ICommand cmdDelete { get; private set; }
        public ICommand cmdSave { get; private set; }
        public ICommand cmdSearch { get; private set; }
        public ICommand cmdCancel { get; private set; }
        public ICommand cmdClose { get; private set; }
        public ICommand cmdAccept { get; private set; }
        public ICommand cmdChangeStatus { get; private set; }
        public ICommand cmdSubmit { get; private set; }
        /// <summary>
        /// Checked/Unchecked of the copy-address check box, with the event args.
        /// </summary>
        public ICommand cmdCheckedPresentToPermanent { get; private set; }

        public RelayCommand<object> cmducButtonControl { get; private set; }
        /// <summary>
        /// The view passes the control instance itself as the parameter; a null parameter is
        /// ignored.
        /// </summary>
        private void oncmducButtonControl(object obj)
        {
            // Only the first control passed in is kept. It starts with the page-load state.
            if (obj != null && objucButtonControl == null)
            {
                // A parameter of another type makes this cast throw, and no catch surrounds it
                // here.
                objucButtonControl = (ucButtonControl)obj;
                // This runs once per view model, using intBusinessProcessId as it is at that
                // moment.
                objucButtonControl.EnableDisableActionsPageLoad(intBusinessProcessId, 0);
            }
        }

        public RelayCommand<object> cmducWorkFlow { get; private set; }
        private void oncmducWorkFlow(object obj)
        {
            if (obj != null && objucWorkFlow == null)
            {
                // A parameter of another type makes this cast throw. Any later instance is
                // ignored, so the strip stays tied to the first control it received.
                objucWorkFlow = (ucWorkFlow)obj;
                // The workflow control first shows the business process alone, before any case.
                objucWorkFlow.SetWorkFlowByBPId(intBusinessProcessId);
            }
        }

        #endregion
    }
}
