/*
 * Holds the state of the welfare institution licence screen: the record being edited, its
 * commodity rows, the lookup lists and the workflow data that decide what the user may do. Every
 * bindable property stores its value and raises change notification, so the view refreshes on each
 * assignment. Setting ActionId also rebuilds the submit window's workflow list through
 * BindWorkFlow. The master, FPS and common service agents are created with the instance, and their
 * asynchronous calls return through Completed callbacks; for example, ActiveFPSGetAllCompleted
 * fills the shop lookup. On a status change, HoldRemark and HoldActionId are read from the
 * change-status window, turned into one activity row and sent through the common agent, with
 * strSubmitOperation telling the shared completion handler which operation answered.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Input;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using Microsoft.Practices.Prism.Regions;
using GalaSoft.MvvmLight.Command;
using DevExpress.Xpf.Grid;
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
    /// View model of the welfare institution licence screen: issue (1150), renewal (1151) and
    /// termination (1159). This file holds its fields, properties, commands and constructor, the
    /// change-status path and the loads of the shop and inspector lookups.
    /// </summary>
    public partial class FPSWelfareInstitutionsLicenseViewModel : VMbase, IConfirmNavigationRequest, INavigationAware
    {
        /// <summary>
        /// Created once in the constructor and readonly, so it can't be replaced after
        /// construction.
        /// </summary>
        private readonly InteractionRequest<Confirmation> navigationInteractionRequest;
        private bool _confirmNavigation = false;

        #region Global Variables

        /// <summary>
        /// References to the screen's user controls and child windows. Neither the constructor nor
        /// a field initialiser creates them, so each stays null until it is assigned. A method that
        /// uses one earlier, such as ShowChangeStatusWindow, ends in its catch handler.
        /// </summary>
        ucButtonControl objucButtonControl;
        ucWorkFlow objucWorkFlow;
        ucTrack objucTrack;
        ucAttachment objucAttachment;
        ucPresentAddress objucPresentAddress;
        ucFPSInspection objucFPSInspection;
        ucSubmitWindow objucSubmitWindow;
        ucChangeStatusWindow objucChangeStatusWindow;
        cwWelInstiAddSearchView objcwWelInstiAddSearchView;
        cwFPSWalfareInstitutionsLicenceSearchView objcwFPSWalfareInstitutionsLicenceSearchView;
        GridControl propGrd;

        /// <summary>
        /// One agent of each service for each view model instance. Each call takes a completion
        /// callback and returns before the server answers, so results arrive later on the
        /// callbacks.
        /// </summary>
        MasterWCFagent Agent = new MasterWCFagent();
        FPSWCFAgent FPSAgent = new FPSWCFAgent();
        CommonWCFAgent AgentCommon = new CommonWCFAgent();

        int intBusinessProcessId;
        /// <summary>
        /// Record id passed in by navigation; 0 means a new document.
        /// </summary>
        int intNavPKWelfareInstId = 0;
        int intOfficeId;
        int intPKWelfareInstId;
        int intWFSequence;
        int intWFTypeId;
        int intRowHandle;
        /// <summary>
        /// The pending workflow operation ("accept", "release", "submit" or "changestatus").
        /// </summary>
        string strSubmitOperation = String.Empty;

        bool IsAddHeader = false;
        bool IsEditHeader = false;
        bool IsLoadPreData = true;
        bool blnInspectionEdit = false;

        int NoOfInmates;
        decimal VirtualFamilySize;

        /// <summary>
        /// The global record and commodity list start as an empty object and an empty collection,
        /// not null, so code reading them before a load gets empty values instead of an exception.
        /// </summary>
        returndbmlWelfareInstitutions objreturndbmlWelfareInstitutions;
        dbmlWelfareInstitutions objGLobaldbmlWelfareInstitutionsRow = new dbmlWelfareInstitutions();
        ObservableCollection<dbmlWelfareInstitutionsCommodity> objGLobaldbmlWelfareInstitutionsCommodityList = new ObservableCollection<dbmlWelfareInstitutionsCommodity>();

        /// <summary>
        /// Null until the workflow of the business process has been requested.
        /// </summary>
        ObservableCollection<dbmlWorkFlow> objdbmlWorkFlow = null;
        /// <summary>
        /// The document's loaded workflow activity rows. oncmdDocStatusChange copies them and
        /// rewrites the first copied row, so this must hold at least one row before a status change
        /// is sent.
        /// </summary>
        ObservableCollection<dbmlWorkFlowActivityView> objdbmlWorkFlowActivityView;
        /// <summary>
        /// Starts as an empty collection, while the ForAdd list beside it starts null, so a check
        /// on the ForAdd list must allow for null.
        /// </summary>
        ObservableCollection<dbmlBPWFElementLinkView> objdbmlBPWFElementLinkView = new ObservableCollection<dbmlBPWFElementLinkView>();
        ObservableCollection<dbmlBPWFElementLinkView> objdbmlBPWFElementLinkViewForAdd;

        #endregion

        #region Backing fields

        /// <summary>
        /// Backing fields for the command properties. cmdDocStatusChange reads and writes
        /// _cmdDocStatusChange through its private setter.
        /// </summary>
        ICommand _cmdSubmitDoc;
        ICommand _cmdEditInspection;
        ICommand _cmdSaveInspection;
        ICommand _cmdCancelInspection;
        ICommand _cmdDocStatusChange;
        ObservableCollection<dbmlMonthYear> _objdbmlMonthYearList;

        #endregion

        #region Constructor

        /// <summary>
        /// Commands are created in InitializeCommands, which OnNavigatedTo calls.
        /// </summary>
        public FPSWelfareInstitutionsLicenseViewModel(MenuModule.Services.IDataService dataService, IEventAggregator eventAggregator, IRegionManager regionManager)
        {
            // A failure while creating the interaction request is reported and swallowed, so
            // construction always completes. A later use of navigationInteractionRequest would
            // then find it null.
            try
            {
                navigationInteractionRequest = new InteractionRequest<Confirmation>();
            }
            catch (Exception ex)
            {
                // Passes the assembly name, the declaring class, the method name and the exception
                // message to the shared handler. The same block ends every method in this class,
                // so a failure shows a message box and the method returns without rethrowing.
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
                                                               MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                                                               MethodBase.GetCurrentMethod().Name,
                                                               ex.Message.ToString());
            }
        }

        #endregion

        #region Properties

        private dbmlWelfareInstitutions _objdbmlWelfareInstitutionsRow;
        /// <summary>
        /// Like every property here, the setter assigns first and then raises PropertyChanged with
        /// its own name, without an equality check. Assigning the same object again still makes the
        /// view re-read it.
        /// </summary>
        public dbmlWelfareInstitutions objdbmlWelfareInstitutionsRow
        {
            get { return _objdbmlWelfareInstitutionsRow; }
            set { _objdbmlWelfareInstitutionsRow = value; RaisePropertyChanged("objdbmlWelfareInstitutionsRow"); }
        }

        private ObservableCollection<dbmlWelfareInstitutionsCommodity> _objdbmlWelfareInstitutionsCommodityList;
        public ObservableCollection<dbmlWelfareInstitutionsCommodity> objdbmlWelfareInstitutionsCommodityList
        {
            get { return _objdbmlWelfareInstitutionsCommodityList; }
            set { _objdbmlWelfareInstitutionsCommodityList = value; RaisePropertyChanged("objdbmlWelfareInstitutionsCommodityList"); }
        }

        private dbmlWelfareInstitutionsCommodity _objdbmlWelfareInstitutionsCommodityRow;
        public dbmlWelfareInstitutionsCommodity objdbmlWelfareInstitutionsCommodityRow
        {
            get { return _objdbmlWelfareInstitutionsCommodityRow; }
            set { _objdbmlWelfareInstitutionsCommodityRow = value; RaisePropertyChanged("objdbmlWelfareInstitutionsCommodityRow"); }
        }

        private ObservableCollection<dbmlWelfareInstitutions> _objdbmlWelfareInstitutionsList;
        public ObservableCollection<dbmlWelfareInstitutions> objdbmlWelfareInstitutionsList
        {
            get { return _objdbmlWelfareInstitutionsList; }
            set { _objdbmlWelfareInstitutionsList = value; RaisePropertyChanged("objdbmlWelfareInstitutionsList"); }
        }

        private ObservableCollection<dbmlCommodity> _objdbmlCommodityList;
        public ObservableCollection<dbmlCommodity> objdbmlCommodityList
        {
            get { return _objdbmlCommodityList; }
            set { _objdbmlCommodityList = value; RaisePropertyChanged("objdbmlCommodityList"); }
        }

        private ObservableCollection<dbmlProperties> _objdbmlPropertiesList;
        public ObservableCollection<dbmlProperties> objdbmlPropertiesList
        {
            get { return _objdbmlPropertiesList; }
            set { _objdbmlPropertiesList = value; RaisePropertyChanged("objdbmlPropertiesList"); }
        }

        private ObservableCollection<dbmlRateCategory> _objdbmlRateCategoryList;
        public ObservableCollection<dbmlRateCategory> objdbmlRateCategoryList
        {
            get { return _objdbmlRateCategoryList; }
            set { _objdbmlRateCategoryList = value; RaisePropertyChanged("objdbmlRateCategoryList"); }
        }

        private ObservableCollection<dbmlUOM> _objdbmlUOMList;
        public ObservableCollection<dbmlUOM> objdbmlUOMList
        {
            get { return _objdbmlUOMList; }
            set { _objdbmlUOMList = value; RaisePropertyChanged("objdbmlUOMList"); }
        }

        /// <summary>
        /// The inspectors (users) of the "Inspected By" lookup.
        /// </summary>
        private ObservableCollection<dbmlUser> _objdbmlUserList;
        public ObservableCollection<dbmlUser> objdbmlUserList
        {
            get { return _objdbmlUserList; }
            set { _objdbmlUserList = value; RaisePropertyChanged("objdbmlUserList"); }
        }

        /// <summary>
        /// The active shops of the FPS lookup (FPSId is a shop's FPSUniqueId).
        /// </summary>
        private ObservableCollection<dbmlActiveHeaderView> _objdbmlActiveHeaderViewList;
        public ObservableCollection<dbmlActiveHeaderView> objdbmlActiveHeaderViewList
        {
            get { return _objdbmlActiveHeaderViewList; }
            set { _objdbmlActiveHeaderViewList = value; RaisePropertyChanged("objdbmlActiveHeaderViewList"); }
        }

        private ObservableCollection<dbmlWorkFlow> _dbmlLstWorkFlow;
        public ObservableCollection<dbmlWorkFlow> dbmlLstWorkFlow
        {
            get { return _dbmlLstWorkFlow; }
            set { _dbmlLstWorkFlow = value; RaisePropertyChanged("dbmlLstWorkFlow"); }
        }

        private List<ActivityStatus> _lstActivityStatus;
        public List<ActivityStatus> lstActivityStatus
        {
            get { return _lstActivityStatus; }
            set { _lstActivityStatus = value; RaisePropertyChanged("lstActivityStatus"); }
        }

        private int? _ActionId;
        /// <summary>
        /// Nullable; null means no action chosen. The value is stored and announced before
        /// BindWorkFlow runs, so BindWorkFlow already sees the new ActionId. Assigning the same
        /// value again still rebuilds the workflow list.
        /// </summary>
        public int? ActionId
        {
            get { return _ActionId; }
            set
            {
                _ActionId = value;
                RaisePropertyChanged("ActionId");
                // The workflow steps offered in the submit window follow the chosen action.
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

        /// <summary>
        /// Status chosen in the change-status window. It is read only when oncmdDocStatusChange
        /// builds the activity row.
        /// </summary>
        private int? _HoldActionId;
        public int? HoldActionId
        {
            get { return _HoldActionId; }
            set { _HoldActionId = value; RaisePropertyChanged("HoldActionId"); }
        }

        /// <summary>
        /// Remark typed in the change-status window. It is required for a status change and is
        /// copied into the Remark of the inserted activity row.
        /// </summary>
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

        /// <summary>
        /// The enable flags all start false, so nothing they govern is enabled until an action sets
        /// them.
        /// </summary>
        private bool _EnableControl = false;
        public bool EnableControl
        {
            get { return _EnableControl; }
            set { _EnableControl = value; RaisePropertyChanged("EnableControl"); }
        }

        private bool _AllowGridEdit = false;
        public bool AllowGridEdit
        {
            get { return _AllowGridEdit; }
            set { _AllowGridEdit = value; RaisePropertyChanged("AllowGridEdit"); }
        }

        private bool _EnableControlInspection = false;
        public bool EnableControlInspection
        {
            get { return _EnableControlInspection; }
            set { _EnableControlInspection = value; RaisePropertyChanged("EnableControlInspection"); }
        }

        private bool _IsEnabledBtnEditInspection = false;
        public bool IsEnabledBtnEditInspection
        {
            get { return _IsEnabledBtnEditInspection; }
            set { _IsEnabledBtnEditInspection = value; RaisePropertyChanged("IsEnabledBtnEditInspection"); }
        }

        private bool _IsEnabledBtnSaveInspection = false;
        public bool IsEnabledBtnSaveInspection
        {
            get { return _IsEnabledBtnSaveInspection; }
            set { _IsEnabledBtnSaveInspection = value; RaisePropertyChanged("IsEnabledBtnSaveInspection"); }
        }

        private bool _IsEnabledBtnCancelInspection = false;
        public bool IsEnabledBtnCancelInspection
        {
            get { return _IsEnabledBtnCancelInspection; }
            set { _IsEnabledBtnCancelInspection = value; RaisePropertyChanged("IsEnabledBtnCancelInspection"); }
        }

        /// <summary>
        /// Starts Visible, unlike the enable flags, which start false.
        /// </summary>
        private Visibility _IsVisibleGrpBox = Visibility.Visible;
        public Visibility IsVisibleGrpBox
        {
            get { return _IsVisibleGrpBox; }
            set { _IsVisibleGrpBox = value; RaisePropertyChanged("IsVisibleGrpBox"); }
        }

        /// <summary>
        /// Starts at 0, the first tab. Assigning an index moves the bound tab control.
        /// </summary>
        private int _TabControlMainIndex = 0;
        public int TabControlMainIndex
        {
            get { return _TabControlMainIndex; }
            set { _TabControlMainIndex = value; RaisePropertyChanged("TabControlMainIndex"); }
        }

        private string _txtHeaderAddPopUp;
        public string txtHeaderAddPopUp
        {
            get { return _txtHeaderAddPopUp; }
            set { _txtHeaderAddPopUp = value; RaisePropertyChanged("txtHeaderAddPopUp"); }
        }

        private string _txtHeaderSearch;
        public string txtHeaderSearch
        {
            get { return _txtHeaderSearch; }
            set { _txtHeaderSearch = value; RaisePropertyChanged("txtHeaderSearch"); }
        }

        private string _txtDOCRenewalDate;
        public string txtDOCRenewalDate
        {
            get { return _txtDOCRenewalDate; }
            set { _txtDOCRenewalDate = value; RaisePropertyChanged("txtDOCRenewalDate"); }
        }

        #endregion

        #region Commands

        /// <summary>
        /// Gets the Loaded Command of the button control.
        /// </summary>
        public RelayCommand<RoutedEventArgs> cmducButtonControl { get; private set; }

        /// <summary>
        /// Gets the Change Status Command of the change-status window.
        /// </summary>
        public ICommand cmdDocStatusChange
        {
            // The private setter means only this class can assign the command.
            get { return _cmdDocStatusChange; }
            private set { _cmdDocStatusChange = value; }
        }

        #endregion

        #region cmdDocStatusChange

        /// <summary>
        /// Opens the change-status dialog when blnShow is true and closes it when it is false. It
        /// works on the captured objucChangeStatusWindow, so that field must already hold the
        /// control.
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
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
                                                               MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                                                               MethodBase.GetCurrentMethod().Name,
                                                               ex.Message.ToString());
            }
        }

        /// <summary>
        /// Handler of cmdDocStatusChange. It checks the remark, copies the loaded activities,
        /// rewrites the first copy as the new activity and sends the copied collection to
        /// WorkFlowActivityInsert. For example, a HoldRemark of "   " trims to "", so the method
        /// shows "Remark Required" and sends nothing.
        /// </summary>
        private void oncmdDocStatusChange(object obj)
        {
            try
            {
                // A remark made only of whitespace counts as missing.
                if (HoldRemark != null && HoldRemark.Trim() != "")
                {
                    ObservableCollection<dbmlWorkFlowActivityView> objdbmlWorkFlowActivityViews = new ObservableCollection<dbmlWorkFlowActivityView>();
                    // A copy of the loaded activity collection is sent: its first row becomes the
                    // new change-status activity of the current user and office, and the loaded
                    // rows stay as they are if the server refuses it.
                    GeneralColl<dbmlWorkFlowActivityView>.CopyCollection(objdbmlWorkFlowActivityView, objdbmlWorkFlowActivityViews);
                    // Resetting WorkFlowActivityId and AuditId to 0 keeps the new row from
                    // carrying the ids of the activity it was copied from.
                    objdbmlWorkFlowActivityViews.FirstOrDefault().WorkFlowActivityId = 0;
                    objdbmlWorkFlowActivityViews.FirstOrDefault().AuditId = 0;
                    objdbmlWorkFlowActivityViews.FirstOrDefault().OfficeId = SecurityInfoClient.OfficeId;
                    objdbmlWorkFlowActivityViews.FirstOrDefault().ActivityPropId = CommonHardCodeFunctions.GetChangeStatusActivityId();
                    // If no hold action is chosen, the record keeps the status it already had.
                    if (HoldActionId != null && HoldActionId != 0)
                    {
                        // The null check above keeps this cast from int? from throwing. A value of
                        // 0 is treated the same as null and never reaches the cast.
                        objdbmlWorkFlowActivityViews.FirstOrDefault().StatusPropertyId = (int)HoldActionId;
                    }
                    // The row is sent as active, whatever the Active value of the row it was
                    // copied from.
                    objdbmlWorkFlowActivityViews.FirstOrDefault().Active = true;
                    objdbmlWorkFlowActivityViews.FirstOrDefault().UserId = SecurityInfoClient.UserId;
                    objdbmlWorkFlowActivityViews.FirstOrDefault().Remark = HoldRemark;
                    // Tells WorkFlowActivityInsertCompleted which operation finished.
                    strSubmitOperation = "changestatus";
                    // The call returns before the server answers, and the result goes to
                    // WorkFlowActivityInsertCompleted, which reads strSubmitOperation. That marker
                    // must therefore not change until the answer arrives.
                    AgentCommon.WorkFlowActivityInsert(objdbmlWorkFlowActivityViews, WorkFlowActivityInsertCompleted);
                }
                else
                {
                    commonStatic.MessageBoxInformation("Remark Required");
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
                                                               MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                                                               MethodBase.GetCurrentMethod().Name,
                                                               ex.Message.ToString());
            }
        }

        #endregion

        #region Lookups

        /// <summary>
        /// Loads the active shops of the FPS lookup.
        /// </summary>
        private void FPSGetAll()
        {
            try
            {
                // Returns at once. objdbmlActiveHeaderViewList is replaced only when
                // ActiveFPSGetAllCompleted receives an OK status.
                FPSAgent.ActiveFPSGetAll(ActiveFPSGetAllCompleted);
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
                                                               MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                                                               MethodBase.GetCurrentMethod().Name,
                                                               ex.Message.ToString());
            }
        }

        /// <summary>
        /// Loads the users of the inspector lookup; UserGetAllCompleted fills objdbmlUserList.
        /// </summary>
        private void InspectorGetAll()
        {
            try
            {
                // Returns before the server answers, so objdbmlUserList keeps its old contents
                // until the callback fills it.
                Agent.UserGetAll(UserGetAllCompleted);
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
                                                               MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                                                               MethodBase.GetCurrentMethod().Name,
                                                               ex.Message.ToString());
            }
        }

        /// <summary>
        /// Completion of the shop lookup load. On an OK status it replaces the whole list, which
        /// raises change notification for the lookup. On any other status it shows the server's
        /// status text and leaves the current list as it is.
        /// </summary>
        private void ActiveFPSGetAllCompleted(object sender, ActiveFPSGetAllCompletedEventArgs e)
        {
            try
            {
                returndbmlActiveFPS objreturndbmlActiveFPS = e.Result;
                // Only the OK status id counts as success; every other status id falls through to
                // the error message.
                if (objreturndbmlActiveFPS != null && objreturndbmlActiveFPS.objdbmlStatus.StatusId == (int)CommonEnumAndInts.StatusIds.OK)
                {
                    objdbmlActiveHeaderViewList = objreturndbmlActiveFPS.objdbmlActiveHeaderView;
                }
                else
                {
                    commonStatic.MessageBoxError(objreturndbmlActiveFPS.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
                                                               MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                                                               MethodBase.GetCurrentMethod().Name,
                                                               ex.Message.ToString());
            }
        }

        #endregion
    }
}
