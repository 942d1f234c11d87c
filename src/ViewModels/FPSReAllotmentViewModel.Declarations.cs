/*
 * Declares the state behind a shop-owner workflow screen: service agents, the child controls the
 * view hands in through commands, header and address rows, workflow lists, and properties that
 * raise PropertyChanged for binding. The button bar and the workflow strip pass themselves in
 * through cmducButtonControl and cmducWorkFlow. Each is stored only once and set up from
 * intBusinessProcessId as it is at that moment. Add checks rights before it opens the active shop
 * search. The copy-address check box edits the row held by objucFPSAddress, using the row of
 * objucApplicantAddress. The constructor creates empty rows and the navigation request, and the
 * commands stay null until they are assigned.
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
    /// View model of the shop owner photograph (1036), owner name change (1037) and transfer
    /// (1043) screen. This file holds its fields, properties, commands, constructor and the
    /// handlers of the button bar, the workflow strip, Add and the copy-address check box.
    /// </summary>
    public partial class FPSReAllotmentViewModel : VMbase, IConfirmNavigationRequest, INavigationAware
    {
        /// <summary>
        /// This is created once in the constructor and is readonly, so it is never replaced
        /// afterwards.
        /// </summary>
        private readonly InteractionRequest<Confirmation> navigationInteractionRequest;
        private bool _confirmNavigation = false;

        #region Global Variables

        /// <summary>
        /// Each control reference stays null until the view hands that control in, and code that
        /// dereferences one before then throws. The copy-address handler, for example, needs both
        /// objucApplicantAddress and objucFPSAddress to be set.
        /// </summary>
        ucButtonControl objucButtonControl;
        ucWorkFlow objucWorkFlow;
        ucAttachment objucAttachment;
        ucFPSInspection objucFPSInspection;
        ucTrack objucTrack;
        ucFPSLicense objucFPSLicense;
        ucFPSOwnerPhoto objucFPSOwnerPhoto;
        ucPresentAddress objucApplicantAddress;
        ucPresentAddress objucFPSAddress;
        ucSubmitWindow objucSubmitWindow;
        ucChangeStatusWindow objucChangeStatusWindow;
        ucReportViewerView objucReportViewerView;
        cwFPSNewAllotmentSearchWindow objcwFPSSearchView;
        cwActiveFPSSearch objcwActiveFPSSearch;

        /// <summary>
        /// Each view model instance creates its own three agents when it is constructed.
        /// </summary>
        FPSWCFAgent FPSAgent = new FPSWCFAgent();
        MasterWCFagent Agent = new MasterWCFagent();
        CommonWCFAgent AgentCommon = new CommonWCFAgent();

        /// <summary>
        /// This value is read when the button bar and the workflow strip are handed in. A value set
        /// after that does not reach them through those handlers, and before it is set they receive
        /// 0.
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
        bool IsAddHeader = false;
        bool IsEditHeader = false;
        /// <summary>
        /// True until the first found case has loaded the lookups.
        /// </summary>
        bool IsLoadPreData = true;
        bool IsMailSent = false;
        /// <summary>
        /// The pending workflow operation ("accept", "release", "submit" or "changestatus").
        /// </summary>
        string strSubmitOperation = String.Empty;
        string ViewTitleSMS = String.Empty;
        /// <summary>
        /// This is nullable, so a server time that has not been set is null rather than a default
        /// date.
        /// </summary>
        DateTime? objServerDateTime;

        returndbmlFPSDetail objreturndbmlFPSDetail;
        returndbmlFPSDetail objreturndbmlFPSDetailOld;
        returndbmlSMS objreturndbmlSMS;
        returndbmlEmployee returndbmlEmployee;
        /// <summary>
        /// The three global rows are created empty in the constructor, so they are not null right
        /// after construction.
        /// </summary>
        dbmlFPSHeader rowGlobaldbmlFPSHeader;
        dbmlAddress rowGlobalApplicantAddress;
        dbmlAddress rowGlobalFPSAddress;

        /// <summary>
        /// Null until the workflow of the business process has been requested.
        /// </summary>
        ObservableCollection<dbmlWorkFlow> objdbmlWorkFlow = null;
        /// <summary>
        /// The workflow lists start null and hold nothing until they are filled. The BP-WF element
        /// links have two separate lists, one of them named for Add.
        /// </summary>
        ObservableCollection<dbmlWorkFlowActivityView> objdbmlWorkFlowActivityView;
        ObservableCollection<dbmlBPWFElementLinkView> objdbmlBPWFElementLinkView;
        ObservableCollection<dbmlBPWFElementLinkView> objdbmlBPWFElementLinkViewForAdd;
        ObservableCollection<dbmlDocTypeDocTypeLinkView> objdbmlDocumentTypeLinkGetByBusinessProcessIdList;

        #endregion

        #region Backing fields

        /// <summary>
        /// These fields hold only defaults here: the print-acknowledgement button starts disabled
        /// and the action id starts null.
        /// </summary>
        ICommand _cmdDocStatusChange;
        RelayCommand<object> _cmducAttachment;
        RelayCommand<object> _cmdOldUCLoaded;
        bool _IsEnablebtnPrintACK = false;
        DataServiceQuery _DSEmployee;
        int? _ActionId;

        #endregion

        #region Constructor

        /// <summary>
        /// Commands are created in InitializeCommands, which OnNavigatedTo calls.
        /// </summary>
        public FPSReAllotmentViewModel(MenuModule.Services.IDataService dataService, IEventAggregator eventAggregator, IRegionManager regionManager)
        {
            // A failure inside the try is shown in a message box instead of being thrown, so the
            // view model is still created, though some rows may be left null.
            try
            {
                navigationInteractionRequest = new InteractionRequest<Confirmation>();
                // rowFPSHeader is assigned through its property, so its setter and PropertyChanged
                // already run here.
                rowFPSHeader = new dbmlFPSHeader();
                rowGlobaldbmlFPSHeader = new dbmlFPSHeader();
                rowGlobalApplicantAddress = new dbmlAddress();
                rowGlobalFPSAddress = new dbmlAddress();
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
            // This notifies only when the whole row object is replaced. The setter does not
            // compare values, so assigning the same row notifies again.
            set { _rowFPSHeader = value; RaisePropertyChanged("rowFPSHeader"); }
        }

        /// <summary>
        /// EnableControl, IsEnabledCopyAddressess, CopyAddessChecked and EnabledWF start false, and
        /// the three section visibilities below start Visible.
        /// </summary>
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

        private bool _EnabledWF = false;
        public bool EnabledWF
        {
            get { return _EnabledWF; }
            set { _EnabledWF = value; RaisePropertyChanged("EnabledWF"); }
        }

        /// <summary>
        /// This starts at 0, the first tab.
        /// </summary>
        private int _TabControlMainIndex = 0;
        public int TabControlMainIndex
        {
            get { return _TabControlMainIndex; }
            set { _TabControlMainIndex = value; RaisePropertyChanged("TabControlMainIndex"); }
        }

        private Visibility _FPSInspectionVisibility = Visibility.Visible;
        public Visibility FPSInspectionVisibility
        {
            get { return _FPSInspectionVisibility; }
            set { _FPSInspectionVisibility = value; RaisePropertyChanged("FPSInspectionVisibility"); }
        }

        private Visibility _FPSLicenseVisibility = Visibility.Visible;
        public Visibility FPSLicenseVisibility
        {
            get { return _FPSLicenseVisibility; }
            set { _FPSLicenseVisibility = value; RaisePropertyChanged("FPSLicenseVisibility"); }
        }

        private Visibility _OldFPSVisibility = Visibility.Visible;
        public Visibility OldFPSVisibility
        {
            get { return _OldFPSVisibility; }
            set { _OldFPSVisibility = value; RaisePropertyChanged("OldFPSVisibility"); }
        }

        /// <summary>
        /// The action chosen in the submit window; choosing one fills the step list (BindWorkFlow).
        /// </summary>
        public int? ActionId
        {
            get { return _ActionId; }
            // The value is stored and announced first, so BindWorkFlow reads the new ActionId.
            // There is no equality check, so setting the same id rebuilds the list again, and
            // setting null still calls BindWorkFlow.
            set
            {
                _ActionId = value;
                RaisePropertyChanged("ActionId");
                BindWorkFlow();
            }
        }

        private int? _WorkFlowId;
        public int? WorkFlowId
        {
            get { return _WorkFlowId; }
            set { _WorkFlowId = value; RaisePropertyChanged("WorkFlowId"); }
        }

        private int? _HoldActionId;
        public int? HoldActionId
        {
            get { return _HoldActionId; }
            set { _HoldActionId = value; RaisePropertyChanged("HoldActionId"); }
        }

        private string _Remark;
        public string Remark
        {
            get { return _Remark; }
            set { _Remark = value; RaisePropertyChanged("Remark"); }
        }

        private string _HoldRemark;
        public string HoldRemark
        {
            get { return _HoldRemark; }
            set { _HoldRemark = value; RaisePropertyChanged("HoldRemark"); }
        }

        private List<ActivityStatus> _lstActivityStatus;
        public List<ActivityStatus> lstActivityStatus
        {
            get { return _lstActivityStatus; }
            set { _lstActivityStatus = value; RaisePropertyChanged("lstActivityStatus"); }
        }

        private ObservableCollection<dbmlWorkFlow> _dbmlLstWorkFlow;
        public ObservableCollection<dbmlWorkFlow> dbmlLstWorkFlow
        {
            get { return _dbmlLstWorkFlow; }
            set { _dbmlLstWorkFlow = value; RaisePropertyChanged("dbmlLstWorkFlow"); }
        }

        /// <summary>
        /// The four lookup queries start null, and a binding to one of them shows nothing until it
        /// is assigned.
        /// </summary>
        private DataServiceQuery _DSQueryPremisesType;
        public DataServiceQuery DSQueryPremisesType
        {
            get { return _DSQueryPremisesType; }
            set { _DSQueryPremisesType = value; RaisePropertyChanged("DSQueryPremisesType"); }
        }

        private DataServiceQuery _DSQueryDistrict;
        public DataServiceQuery DSQueryDistrict
        {
            get { return _DSQueryDistrict; }
            set { _DSQueryDistrict = value; RaisePropertyChanged("DSQueryDistrict"); }
        }

        private DataServiceQuery _DSQueryTehsil;
        public DataServiceQuery DSQueryTehsil
        {
            get { return _DSQueryTehsil; }
            set { _DSQueryTehsil = value; RaisePropertyChanged("DSQueryTehsil"); }
        }

        private DataServiceQuery _DSQueryFPSType;
        public DataServiceQuery DSQueryFPSType
        {
            get { return _DSQueryFPSType; }
            set { _DSQueryFPSType = value; RaisePropertyChanged("DSQueryFPSType"); }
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

        /// <summary>
        /// The view passes the control instance itself as the command parameter.
        /// </summary>
        public RelayCommand<object> cmducButtonControl { get; private set; }
        private void oncmducButtonControl(object obj)
        {
            // Only the first control passed in is kept. It starts with the page-load state.
            if (obj != null && objucButtonControl == null)
            {
                // A parameter of another type makes this cast throw. There is no catch here, so
                // the exception leaves the command.
                objucButtonControl = (ucButtonControl)obj;
                // The business process id is passed as it stands now, with 0 as the second
                // argument.
                objucButtonControl.EnableDisableActionsPageLoad(intBusinessProcessId, 0);
            }
        }

        public RelayCommand<object> cmducWorkFlow { get; private set; }
        private void oncmducWorkFlow(object obj)
        {
            if (obj != null && objucWorkFlow == null)
            {
                // Later calls with a different instance are ignored, so the strip stays tied to
                // the first control it received. A parameter of another type throws here, outside
                // any catch.
                objucWorkFlow = (ucWorkFlow)obj;
                // The workflow control first shows the business process alone, before any case.
                objucWorkFlow.SetWorkFlowByBPId(intBusinessProcessId);
            }
        }

        /// <summary>
        /// Add starts by picking an active shop in the active shop search; the pick fills the form
        /// (ActiveFPSHeaderGetByHeaderIdCompleted).
        /// </summary>
        private void oncmdAdd(object obj)
        {
            try
            {
                // Without add rights this method does nothing and shows no message. With add
                // rights, the search window is opened first and the print-acknowledgement button
                // is disabled afterwards.
                if (IsRightsForAdd())
                {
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
        /// Copies the applicant address into the shop address when checked; unchecking empties the
        /// shop address.
        /// </summary>
        private void oncmdCheckedPresentToPermanent(object obj)
        {
            try
            {
                // obj is the routed event args raised by the check box; a null parameter is
                // ignored.
                if (obj != null)
                {
                    int intAddressId, intAddressTypePropId;

                    // IsChecked is nullable, so Value throws when the box is indeterminate, and
                    // the catch below turns that into a message box. An OriginalSource that is not
                    // a CheckEdit fails the cast and ends in the same message box.
                    if (((DevExpress.Xpf.Editors.CheckEdit)((RoutedEventArgs)(obj)).OriginalSource).IsChecked.Value)
                    {
                        // The shop row keeps its own AddressId and AddressTypePropId; only the
                        // address content is taken from the applicant address.
                        intAddressId = objucFPSAddress.objdbmlAddressRow.AddressId;
                        intAddressTypePropId = objucFPSAddress.objdbmlAddressRow.AddressTypePropId;

                        // The next two lines put the saved ids back after the copy. For example,
                        // if the shop AddressId is 12 and the applicant AddressId is 7, the row
                        // ends with 12 whatever the copy left in AddressId.
                        GeneralColl<dbmlAddress>.CopyObject(objucApplicantAddress.objdbmlAddressRow, objucFPSAddress.objdbmlAddressRow);

                        objucFPSAddress.objdbmlAddressRow.AddressId = intAddressId;
                        objucFPSAddress.objdbmlAddressRow.AddressTypePropId = intAddressTypePropId;
                        // Assigning the row again makes the address control show the copied values.
                        objucFPSAddress.objdbmlAddressRow = objucFPSAddress.objdbmlAddressRow;
                    }
                    else
                    {
                        // Unticking empties the shop address; the row keeps its identity, type
                        // and document.
                        dbmlAddress rowFPSAddress = objucFPSAddress.objdbmlAddressRow;
                        // A new row object replaces the old one, so anything still holding the old
                        // row keeps its values. Every field other than the four listed takes its
                        // default.
                        objucFPSAddress.objdbmlAddressRow = new dbmlAddress() { AddressId = rowFPSAddress.AddressId, AddressTypePropId = rowFPSAddress.AddressTypePropId, BPId = rowFPSAddress.BPId, DocId = rowFPSAddress.DocId };
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name,
                  System.Reflection.MethodInfo.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        #endregion
    }
}
