/*
 * Keeps the state of the new FPS allotment screen: the FPS header being allotted, its proposed
 * ration card rows, the lookup queries and the workflow data, all exposed as properties that raise
 * change notification. The master, common, FPS and FIC service agents are created with each
 * instance. The button bar and workflow controls hand themselves in through cmducButtonControl and
 * cmducWorkFlow, and only the first instance of each is kept. The Add and Edit handlers then drive
 * those controls, so the controls must be registered before Add or Edit runs. Add works only in
 * business process 1035 and loads the lookups on first use. Edit needs the header element linked
 * to the current step and no unsaved inspection edit.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.Services.Client;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Input;
using Common;
using Common.CustomControls;
using Common.SmartePDSService;
using FPSModule.ChildWindow;
using GalaSoft.MvvmLight.Command;
using MenuModule.Services;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using Microsoft.Practices.Prism.Regions;

namespace FPSModule.ViewModels
{
    /// <summary>
    /// Declarations of the new FPS allotment screen: agents, state, captured controls, bindable
    /// properties, commands, the constructor and the control and Add/Edit handlers.
    /// </summary>
    public partial class NewFPSAllotmentViewModel : VMbase, IConfirmNavigationRequest, INavigationAware
    {
        #region Agents

        /// <summary>
        /// One agent of each service for each view model instance. Their calls are asynchronous and
        /// return results through completion callbacks.
        /// </summary>
        private Common.ServiceAgent.MasterWCFAgent.MasterWCFagent Agent = new Common.ServiceAgent.MasterWCFAgent.MasterWCFagent();
        private Common.ServiceAgent.CommonWCFAgent.CommonWCFAgent AgentCommon = new Common.ServiceAgent.CommonWCFAgent.CommonWCFAgent();
        private Common.ServiceAgent.FPSWCFAgent.FPSWCFAgent FPSAgent = new Common.ServiceAgent.FPSWCFAgent.FPSWCFAgent();
        private Common.ServiceAgent.FICWCFAgent.FICWCFAgent AgentFIC = new Common.ServiceAgent.FICWCFAgent.FICWCFAgent();

        #endregion

        #region Fields

        /// <summary>
        /// Created once in the constructor and readonly, so nothing can swap it afterwards.
        /// </summary>
        private readonly InteractionRequest<Confirmation> navigationInteractionRequest;

        /// <summary>
        /// Starts at 0, and oncmdAdd acts only when this equals 1035. With the default 0, Add does
        /// nothing, and the button and workflow controls are set up for business process 0 if they
        /// register before this is assigned.
        /// </summary>
        int intBusinessProcessId = 0;
        int intNavFPSHeaderId = 0;
        int intPKFPSHeaderId = 0;
        int intWFSequence = 0;
        int intWFTypeId = 0;

        /// <summary>
        /// A copy of the inspection control's IsEdit, taken by oncmdEdit just before it decides
        /// whether the header may be edited.
        /// </summary>
        bool blnucEdit = false;
        bool IsAddHeader = false;
        bool IsEditHeader = false;
        // Set true by the constructor and cleared once the lookups have been loaded.
        bool IsLoadPreData;
        bool IsMailSent = false;

        string strSubmitOperation = string.Empty;
        DateTime objServerDateTime;

        // Stays null until the workflows of the business process are requested.
        ObservableCollection<dbmlWorkFlow> objdbmlWorkFlow = null;
        ObservableCollection<dbmlWorkFlowActivityView> objdbmlWorkFlowActivityView;
        /// <summary>
        /// Null until loaded. oncmdEdit checks for null first, so before a load Edit does nothing
        /// instead of throwing.
        /// </summary>
        ObservableCollection<dbmlBPWFElementLinkView> objdbmlBPWFElementLinkView;
        ObservableCollection<dbmlBPWFElementLinkView> objdbmlBPWFElementLinkViewForAdd;
        ObservableCollection<dbmlDocTypeDocTypeLinkView> objdbmlDocumentTypeLinkGetByBusinessProcessIdList;

        returndbmlFPSDetail objreturndbmlFPSDetail;
        /// <summary>
        /// The earlier detail result. oncmdAdd sets it to null, so a new application starts with
        /// none held.
        /// </summary>
        returndbmlFPSDetail objreturndbmlFPSDetailOld;
        returndbmlSMS objreturndbmlSMS;
        returndbmlWMHeaderViewForReport objreturndbmlWMHeaderViewForReport;
        returndbmlEmployee objreturndbmlEmployee;

        /// <summary>
        /// Captured user controls and child windows, all null at construction. oncmducButtonControl
        /// and oncmducWorkFlow assign objucButtonControl and objucWorkFlow. oncmdAdd and oncmdEdit
        /// use several of these controls directly, so calling either one before its controls are
        /// set ends in the catch handler.
        /// </summary>
        ucPresentAddress objucApplicantAddress;
        ucPresentAddress objucFPSAddress;
        ucFPSInspection objucFPSInspection;
        ucFPSLicense objucFPSLicense;
        ucFPSOwnerPhoto objucFPSOwnerPhoto;
        ucAttachment objucAttachment;
        ucTrack objucTrack;
        ucButtonControl objucButtonControl;
        ucWorkFlow objucWorkFlow;
        cwFPSNewAllotmentSearchWindow objcwFPSSearchView;
        cwActiveFPSSearch objcwActiveFPSSearch;
        ucSubmitWindow objucSubmitWindow;
        ucChangeStatusWindow objucChangeStatusWindow;
        ucReportViewerView objucReportViewerView;

        private ICommand _cmdMouseDoubleClickSearch;
        private ICommand _cmdSubmitDoc;
        private ICommand _cmdPrint;
        private ICommand _cmdPrintAutorizationReport;
        private ICommand _cmdRefreshInspectorlookup;
        private ICommand _cmdbtnRationCardNo;
        private ICommand _cmdRefreshArea;
        private RelayCommand<RoutedEventArgs> _cmdReportViewerLoad;
        private RelayCommand<Object> _cmdAreaLookupGotFocus;
        private RelayCommand<object> _cmdGrdLoaded;
        private RelayCommand<object> _cmdRCTabItemChanged;
        private RelayCommand<KeyEventArgs> _cmdPreviewKeyDown;

        private bool _CopyAddessChecked = false;
        private bool _IsEnabledCopyAddressess = false;
        private bool _IsEnablebtnPrintACK = false;
        private bool _confirmNavigation = false;
        private DataServiceQuery _DSEmployee;
        private DevExpress.Xpf.Grid.GridControl _Propgrd;
        private int? _ActionId;

        #endregion

        #region Constructor

        /// <summary>
        /// The service parameters are not used here. A failure is reported through
        /// ExceptionHandleClass instead of stopping construction.
        /// </summary>
        public NewFPSAllotmentViewModel(IDataService dataService, IEventAggregator eventAggregator, IRegionManager regionManager)
        {
            try
            {
                navigationInteractionRequest = new InteractionRequest<Confirmation>();
                IsLoadPreData = true;
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Starts as a new empty header rather than null, so bindings to its fields have an object
        /// from the start.
        /// </summary>
        private dbmlFPSHeader _rowFPSHeader = new dbmlFPSHeader();
        public dbmlFPSHeader rowFPSHeader
        {
            get { return _rowFPSHeader; }
            set { _rowFPSHeader = value; RaisePropertyChanged("rowFPSHeader"); }
        }

        private ObservableCollection<dbmlPraposedRationCardView> _objdbmlPraposedRationCardViewList;
        public ObservableCollection<dbmlPraposedRationCardView> objdbmlPraposedRationCardViewList
        {
            get { return _objdbmlPraposedRationCardViewList; }
            set { _objdbmlPraposedRationCardViewList = value; RaisePropertyChanged("objdbmlPraposedRationCardViewList"); }
        }

        private dbmlPraposedRationCardView _rowPraposedRationCardView;
        public dbmlPraposedRationCardView rowPraposedRationCardView
        {
            get { return _rowPraposedRationCardView; }
            set { _rowPraposedRationCardView = value; RaisePropertyChanged("rowPraposedRationCardView"); }
        }

        private string _strRationCardNo;
        public string strRationCardNo
        {
            get { return _strRationCardNo; }
            set { _strRationCardNo = value; RaisePropertyChanged("strRationCardNo"); }
        }

        private ObservableCollection<dbmlArea> _objdbmlAreaList;
        public ObservableCollection<dbmlArea> objdbmlAreaList
        {
            get { return _objdbmlAreaList; }
            set { _objdbmlAreaList = value; RaisePropertyChanged("objdbmlAreaList"); }
        }

        private DataServiceQuery _DSQueryPremisesType;
        public DataServiceQuery DSQueryPremisesType
        {
            get { return _DSQueryPremisesType; }
            set { _DSQueryPremisesType = value; RaisePropertyChanged("DSQueryPremisesType"); }
        }

        private DataServiceQuery _DSQueryFPSType;
        public DataServiceQuery DSQueryFPSType
        {
            get { return _DSQueryFPSType; }
            set { _DSQueryFPSType = value; RaisePropertyChanged("DSQueryFPSType"); }
        }

        private List<ActivityStatus> _lstActivityStatus;
        public List<ActivityStatus> lstActivityStatus
        {
            get { return _lstActivityStatus; }
            set { _lstActivityStatus = value; RaisePropertyChanged("lstActivityStatus"); }
        }

        /// <summary>
        /// The setter runs BindWorkFlow, which fills the submit window's workflow list.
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

        private bool _EnabledWF = false;
        public bool EnabledWF
        {
            get { return _EnabledWF; }
            set { _EnabledWF = value; RaisePropertyChanged("EnabledWF"); }
        }

        private ObservableCollection<dbmlWorkFlow> _dbmlLstWorkFlow;
        public ObservableCollection<dbmlWorkFlow> dbmlLstWorkFlow
        {
            get { return _dbmlLstWorkFlow; }
            set { _dbmlLstWorkFlow = value; RaisePropertyChanged("dbmlLstWorkFlow"); }
        }

        private bool _EnableControl = false;
        public bool EnableControl
        {
            get { return _EnableControl; }
            set { _EnableControl = value; RaisePropertyChanged("EnableControl"); }
        }

        private bool _EnableControlProposedRationCard = false;
        public bool EnableControlProposedRationCard
        {
            get { return _EnableControlProposedRationCard; }
            set { _EnableControlProposedRationCard = value; RaisePropertyChanged("EnableControlProposedRationCard"); }
        }

        private int _TabControlMainIndex = 0;
        public int TabControlMainIndex
        {
            get { return _TabControlMainIndex; }
            set { _TabControlMainIndex = value; RaisePropertyChanged("TabControlMainIndex"); }
        }

        private string _ViewTitleSMS;
        public string ViewTitleSMS
        {
            get { return _ViewTitleSMS; }
            set { _ViewTitleSMS = value; RaisePropertyChanged("ViewTitleSMS"); }
        }

        #endregion

        #region Commands

        /// <summary>
        /// The private setters mean only this class assigns the commands; the view can bind to them
        /// but not replace them.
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
        public RelayCommand<object> cmducButtonControl { get; private set; }
        public RelayCommand<object> cmducWorkFlow { get; private set; }

        #endregion

        #region Command Handlers

        /// <summary>
        /// Resets the screen for a new application. It clears the form, puts the button bar into
        /// add mode, loads the lookups on first use and sets the add flags. It then enables both
        /// address controls for fresh entry, keeps the inspection, licence, photo and attachment
        /// panels from editing, and points the workflow control at the business process. It does
        /// nothing unless the business process is 1035 and IsRightsForAdd allows it.
        /// </summary>
        void oncmdAdd(object obj)
        {
            try
            {
                // A new application is added only in business process 1035, and only when the
                // initial workflow step links the header element.
                if (intBusinessProcessId == 1035 && IsRightsForAdd())
                {
                    ClearAll();
                    objucButtonControl.EnableDisableActions("add");
                    // On the first Add, IsLoadPreData is true, so LoadPreRequiredData runs and the
                    // flag becomes false. A second Add skips the load and reuses the lookups
                    // already fetched.
                    if (IsLoadPreData)
                    {
                        LoadPreRequiredData();
                        IsLoadPreData = false;
                    }
                    // Add and Edit set these two flags as opposite pairs, so after either action
                    // exactly one of them is true.
                    IsAddHeader = true;
                    IsEditHeader = false;
                    EnableControl = true;
                    EnableControlProposedRationCard = false;
                    IsEnabledCopyAddressess = true;
                    CopyAddessChecked = false;
                    IsEnablebtnPrintACK = false;
                    objucApplicantAddress.EnabledControl = true;
                    objucFPSAddress.EnabledControl = true;
                    // Both address controls are reset here as well as enabled, so neither keeps a
                    // searched-address state from the previous document.
                    objucApplicantAddress.blnIsSearchedAddress = false;
                    objucFPSAddress.blnIsSearchedAddress = false;
                    objucFPSInspection.IsEditHaeder = false;
                    objucFPSInspection.IsEnabledEdit = false;
                    objucFPSLicense.IsBankDetail = false;
                    objucFPSLicense.IsLicenseDetail = false;
                    objucFPSLicense.IsEnabledEdit = false;
                    objucFPSOwnerPhoto.IsEditFPSOwnerPhoto = false;
                    objucAttachment.EnabledControl = false;
                    objucWorkFlow.SetWorkFlowByBPId(intBusinessProcessId);
                    objreturndbmlFPSDetailOld = null;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Switches the loaded document to edit mode. Unlike Add, it keeps the loaded values and
        /// doesn't touch the licence, photo or attachment panels. It returns with a message,
        /// changing nothing, while the inspection control reports an edit in progress.
        /// </summary>
        void oncmdEdit(object obj)
        {
            try
            {
                // Edit works only when the header element is linked to the current step.
                if (objdbmlBPWFElementLinkView != null && objdbmlBPWFElementLinkView.Where(itm => itm.ElementId == CommonHardCodeFunctions.GetFPSHeaderElementId(intBusinessProcessId)).ToList().Count > 0)
                {
                    // Header edit is refused while the inspection panel has its own unsaved edit.
                    blnucEdit = objucFPSInspection.IsEdit;
                    if (blnucEdit)
                    {
                        commonStatic.MessageBoxInformation("Inspection details is in edit mode.");
                        return;
                    }
                    objucFPSInspection.IsEditHaeder = false;

                    // Runs only after the inspection check has passed, so a refused edit leaves
                    // the button bar in its previous state.
                    objucButtonControl.EnableDisableActions("edit");
                    IsEnablebtnPrintACK = false;
                    IsAddHeader = false;
                    IsEditHeader = true;
                    EnableControl = true;
                    IsEnabledCopyAddressess = true;
                    objucApplicantAddress.EnabledControl = true;
                    objucFPSAddress.EnabledControl = true;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Kept on first registration only. Page-load actions use workflow id 0 because no
        /// document is loaded yet.
        /// </summary>
        private void oncmducButtonControl(object obj)
        {
            // obj is the control passed by the view. A null obj is ignored, and once
            // objucButtonControl is set, later instances are ignored too. If the view loads twice,
            // the first control stays in use.
            try
            {
                if (obj != null)
                {
                    if (objucButtonControl == null)
                    {
                        objucButtonControl = (ucButtonControl)obj;
                        objucButtonControl.EnableDisableActionsPageLoad(intBusinessProcessId, 0);
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Uses the same first-registration rule as the button control. The first non-null workflow
        /// control is kept and pointed at intBusinessProcessId once; later calls change nothing,
        /// even if the business process id has changed since.
        /// </summary>
        private void oncmducWorkFlow(object obj)
        {
            try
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
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        #endregion
    }
}
