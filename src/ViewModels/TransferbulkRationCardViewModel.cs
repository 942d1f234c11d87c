/*
 * Drives a Prism-navigated screen that moves selected rationcard rows from a source FPS grid to a
 * destination FPS grid, stores them as one header with detail rows, and then moves that document
 * through workflow actions: accept, release, submit and hold. OnNavigatedTo reads the business
 * process id and calls InitializeCommands; the view then hands in its controls through commands,
 * and the attachment hand-off starts the workflow-stage load. A successful save and a search
 * double-click both end in BulkTransferRCHeaderGetByBullkTransHeaderIdCompleted, which calls
 * SetSearchedDocument. IsAddHeader, IsEditHeader, intPKBulkTransHeaderId,
 * objdbmlWorkFlowActivityView and strSubmitOperation carry state between these steps.
 */
using System;
using System.Linq;
using System.Windows;
using GalaSoft.MvvmLight.Command;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using Microsoft.Practices.Prism.Regions;
using MenuModule.Services;
using Common;
using FPSModule.ChildWindow;
using FPSModule.Views;
using System.Collections.ObjectModel;
using Common.SmartePDSService;
using Common.ServiceAgent.CommonWCFAgent;
using Common.ServiceAgent.MasterWCFAgent;
using Common.ServiceAgent.FPSWCFAgent;
using System.Collections.Generic;
using Common.CustomControls;
using System.Windows.Input;
using DevExpress.Xpf.Core;

namespace FPSModule.ViewModels
{
    /// <summary>
    /// Implements IConfirmNavigationRequest, so Prism calls ConfirmNavigationRequest before
    /// navigating away and OnNavigatedTo on arrival. Because IsNavigationTarget always returns
    /// true, a later navigation to this view reuses the same instance, and OnNavigatedTo runs again
    /// on it with the new parameters.
    /// </summary>
    public class TransferbulkRationCardViewModel : VMbase, IConfirmNavigationRequest
    {
        /// <summary>
        /// Agent serves workflow stages, element rights, lookups and employees; AgentCommon writes
        /// workflow activity rows; AgentFPS reads and writes the transfer documents and rationcard
        /// lists. Calls given a ...Completed method hand their reply to that method later, while
        /// calls whose return value is assigned give their reply directly to the caller.
        /// </summary>
        MasterWCFagent Agent = new MasterWCFagent();
        CommonWCFAgent AgentCommon = new CommonWCFAgent();
        FPSWCFAgent AgentFPS = new FPSWCFAgent();
        FPSWCFAgent FPSAgent = new FPSWCFAgent();

        public ObservableCollection<dbmlBulkTransferRationcard> listBulkTransferRationcard
        {
            get { return _listBulkTransferRationcard; }
            set
            {
                _listBulkTransferRationcard = value;
                RaisePropertyChanged("listBulkTransferRationcard");
            }
        }
        /// <summary>
        /// The header on screen. ClearAll replaces it with a new object, but SetSearchedDocument
        /// fills it in place through CopyObject. On save this same object is sent as the only
        /// element of the header collection, and each detail row copies its BullkTransHeaderId,
        /// which SetValueDocument sets to 0 for a new document.
        /// </summary>
        public dbmlBulkTransferRationcard rowBulkTransferRationcard
        {
            get
            {
                return _rowBulkTransferRationcard;
            }
            set
            {
                _rowBulkTransferRationcard = value;
                RaisePropertyChanged("rowBulkTransferRationcard");
            }
        }
        /// <summary>
        /// Snapshot of the header as loaded, written by SetSearchedDocument and copied back over
        /// rowBulkTransferRationcard when an edit is cancelled. Its setter raises no change
        /// notification.
        /// </summary>
        public dbmlBulkTransferRationcard rowBulkTransferRationcardGlobal
        {
            get { return _rowBulkTransferRationcardGlobal; }
            set { _rowBulkTransferRationcardGlobal = value; }
        }

        /// <summary>
        /// Detail rows of the loaded transfer, copied in by SetSearchedDocument.
        /// SearchSetDestinationRC uses their RationcardId values as the filter that decides which
        /// of the destination FPS's cards belong to this transfer.
        /// </summary>
        public ObservableCollection<dbmlBulkTransferRationcardDetail> listBulkTransferRationcardDetail
        {
            get { return _listBulkTransferRationcardDetail; }
            set
            {
                _listBulkTransferRationcardDetail = value;
                RaisePropertyChanged("listBulkTransferRationcardDetail");
            }
        }
        public dbmlBulkTransferRationcardDetail rowBulkTransferRationcardDetail
        {
            get
            {
                return _rowBulkTransferRationcardDetail;
            }
            set
            {
                _rowBulkTransferRationcardDetail = value;
                RaisePropertyChanged("rowBulkTransferRationcardDetail");
            }
        }
        /// <summary>
        /// Left grid: cards of the source FPS that can be moved. oncmdGetRCData and
        /// SearchRCDataForRemaining replace the whole list, oncmdTransferData and oncmdRevertData
        /// remove and add single rows, and ClearAll swaps in an empty list.
        /// </summary>
        public ObservableCollection<dbmlRCTransferView> listSourceRCTransferView
        {
            get { return _listSourceRCTransferView; }
            set
            {
                _listSourceRCTransferView = value;
                RaisePropertyChanged("listSourceRCTransferView");
            }
        }
        /// <summary>
        /// Raw result of the destination lookup in SearchSetDestinationRC, kept only as the input
        /// to that method's filter; its setter raises no change notification.
        /// </summary>
        public ObservableCollection<dbmlbulkTransDetailView> listbulkTransDetailView
        {
            get { return _listbulkTransDetailView; }
            set
            {
                _listbulkTransDetailView = value;
            }
        }
        /// <summary>
        /// Working list for the select-all and move commands: rows are copied here with
        /// GeneralColl.CopyCollection, their ZZSelect flags set, and the list copied back into
        /// listSourceRCTransferView.
        /// </summary>
        public ObservableCollection<dbmlRCTransferView> listSourceRCTransferViewTemp
        {
            get { return _listSourceRCTransferViewTemp; }
            set { _listSourceRCTransferViewTemp = value; }
        }
        public dbmlRCTransferView rowSourceRCTransferView
        {
            get
            {
                return _rowSourceRCTransferView;
            }
            set
            {
                _rowSourceRCTransferView = value;
                RaisePropertyChanged("rowSourceRCTransferView");
            }
        }

        /// <summary>
        /// Right grid: cards chosen for the transfer. oncmdSave turns each row into one detail row,
        /// so the contents of this list at save time are exactly what gets stored;
        /// SearchSetDestinationRC rebuilds it when a document is loaded.
        /// </summary>
        public ObservableCollection<dbmlRCTransferView> listDestinationRCTransferView
        {
            get { return _listDestinationRCTransferView; }
            set
            {
                _listDestinationRCTransferView = value;
                RaisePropertyChanged("listDestinationRCTransferView");
            }
        }
        /// <summary>
        /// Working list for the destination grid, used the same way as listSourceRCTransferViewTemp
        /// by oncmdTransferData and oncmdCheckedDestinationAll.
        /// </summary>
        public ObservableCollection<dbmlRCTransferView> listDestinationRCTransferViewTemp
        {
            get { return _listDestinationRCTransferViewTemp; }
            set { _listDestinationRCTransferViewTemp = value; }
        }

        public dbmlRCTransferView rowDestinationRCTransferView
        {
            get
            {
                return _rowDestinationRCTransferView;
            }
            set
            {
                _rowDestinationRCTransferView = value;
                RaisePropertyChanged("rowDestinationRCTransferView");
            }
        }

        public dbmlRCTransferView rowDestinationRCTransferViewTemp
        {
            get
            {
                return _rowDestinationRCTransferViewTemp;
            }
            set
            {
                _rowDestinationRCTransferViewTemp = value;
            }
        }

        /// <summary>
        /// Rows for the search window grid, replaced by BulkTransferSearchViewGetByBPIdCompleted
        /// each time ShowSearchWindow opens the window.
        /// </summary>
        public ObservableCollection<dbmlBulkTransferSearchView> listBulkTransferSearchView
        {
            get { return _listBulkTransferSearchView; }
            set
            {
                _listBulkTransferSearchView = value;
                RaisePropertyChanged("listBulkTransferSearchView");
            }
        }

        /// <summary>
        /// Reason lookup values, filled by MastersCollectionGetByBPIdCompleted from the lookup that
        /// InitializeCommands requests with the fixed id 1489.
        /// </summary>
        public ObservableCollection<dbmlMastersCollection> listReasonMC
        {
            get { return _listReasonMC; }
            set
            {
                _listReasonMC = value;
                RaisePropertyChanged("listReasonMC");
            }
        }

        /// <summary>
        /// FPS picker lists. ActiveFPSGetAllCompleted assigns the same returned collection object
        /// to both this property and listDestinationActiveFPS, so the two pickers share one list.
        /// </summary>
        public ObservableCollection<dbmlActiveHeaderView> listSourceActiveFPS
        {
            get { return _listSourceActiveFPS; }
            set
            {
                _listSourceActiveFPS = value;
                RaisePropertyChanged("listSourceActiveFPS");
            }
        }
        public ObservableCollection<dbmlActiveHeaderView> listDestinationActiveFPS
        {
            get { return _listDestinationActiveFPS; }
            set
            {
                _listDestinationActiveFPS = value;
                RaisePropertyChanged("listDestinationActiveFPS");
            }
        }

        /// <summary>
        /// Employees returned for the designation id from
        /// CommonHardCodeFunctions.GetFICDesignationId, filled by
        /// EmployeeGetByDesignationIdCompleted.
        /// </summary>
        public ObservableCollection<dbmlEmployee> listEmployee
        {
            get { return _listEmployee; }
            set
            {
                _listEmployee = value;
                RaisePropertyChanged("listEmployee");
            }
        }
        /// <summary>
        /// Stages offered in the submit pop-up. BindWorkFlow builds a new collection for it each
        /// time ActionId changes, so the pop-up list matches the chosen action.
        /// </summary>
        public ObservableCollection<dbmlWorkFlow> dbmlLstWorkFlow
        {
            get { return _dbmlLstWorkFlow; }
            set
            {
                _dbmlLstWorkFlow = value;
                RaisePropertyChanged("dbmlLstWorkFlow");
            }
        }
        /// <summary>
        /// Actions offered in a pop-up: oncmdChangeStatus puts the hold list here, oncmdSubmit the
        /// create, approve or general list depending on the current stage's type.
        /// </summary>
        public List<ActivityStatus> lstActivityStatus
        {
            get { return _lstActivityStatus; }
            set
            {
                _lstActivityStatus = value;
                RaisePropertyChanged("lstActivityStatus");
            }
        }

        private ObservableCollection<dbmlDocument> _objdbmlDocument;
        /// <summary>
        /// All stages of the business process. It stays null until the attachment control is handed
        /// in, becomes an empty placeholder while WorkFlowGetByBPIdCompleted is awaited, and then
        /// holds the service's list; BindWorkFlow, oncmdSubmit and SetSearchedDocument look stages
        /// up here by WorkFlowId or Sequence.
        /// </summary>
        private ObservableCollection<dbmlWorkFlow> _objdbmlWorkFlow;
        /// <summary>
        /// Activity rows of the loaded document as returned by the service; the code here reads
        /// only the first row, which carries the current stage (WorkFlowId), status
        /// (StatusPropertyId) and holder (UserId, 0 when nobody holds it).
        /// </summary>
        private ObservableCollection<dbmlWorkFlowActivityView> _objdbmlWorkFlowActivityView;
        private ObservableCollection<dbmlBPWFElementLinkView> _objdbmlBPWFElementLinkView;
        public ObservableCollection<dbmlDocument> objdbmlDocument
        {
            get { return _objdbmlDocument; }
            set { _objdbmlDocument = value; }
        }
        public ObservableCollection<dbmlWorkFlow> objdbmlWorkFlow
        {
            get { return _objdbmlWorkFlow; }
            set { _objdbmlWorkFlow = value; }
        }
        public ObservableCollection<dbmlWorkFlowActivityView> objdbmlWorkFlowActivityView
        {
            get { return _objdbmlWorkFlowActivityView; }
            set { _objdbmlWorkFlowActivityView = value; }
        }
        public ObservableCollection<dbmlBPWFElementLinkView> objdbmlBPWFElementLinkView
        {
            get { return _objdbmlBPWFElementLinkView; }
            set { _objdbmlBPWFElementLinkView = value; }
        }
        /// <summary>
        /// Element rights of the first workflow stage, set only by WorkFlowGetByBPIdCompleted.
        /// objdbmlBPWFElementLinkView starts with the same rights but is replaced whenever rights
        /// for a loaded document's stage are fetched, while this copy keeps the first-stage rights.
        /// </summary>
        private ObservableCollection<dbmlBPWFElementLinkView> _objdbmlBPWFElementLinkViewForAdd = new ObservableCollection<dbmlBPWFElementLinkView>();
        public ObservableCollection<dbmlBPWFElementLinkView> objdbmlBPWFElementLinkViewForAdd
        {
            get { return _objdbmlBPWFElementLinkViewForAdd; }
            set { _objdbmlBPWFElementLinkViewForAdd = value; }
        }
        /// <summary>
        /// Taken once from SecurityInfoClient.DateFormat when the view model is constructed.
        /// </summary>
        private String _dateFormat = SecurityInfoClient.DateFormat;
        public String dateFormat
        {
            get { return _dateFormat; }
            set
            {
                _dateFormat = value;
                RaisePropertyChanged("dateFormat");
            }
        }

        /// <summary>
        /// Count label text such as " Total Rationcard : 7", set by the load and move commands;
        /// SetSearchedDocument sets both labels to null.
        /// </summary>
        private string _txtSourceRCCount = "";
        public string txtSourceRCCount
        {
            get { return _txtSourceRCCount; }
            set
            {
                _txtSourceRCCount = value;
                RaisePropertyChanged("txtSourceRCCount");
            }
        }

        private string _txtDestinationRCCount = "";
        public string txtDestinationRCCount
        {
            get { return _txtDestinationRCCount; }
            set
            {
                _txtDestinationRCCount = value;
                RaisePropertyChanged("txtDestinationRCCount");
            }
        }

        /// <summary>
        /// State of the source grid's select-all box: oncmdRevertData always clears it,
        /// oncmdTransferData only when the source grid ends up empty.
        /// </summary>
        public bool IsCheckedSource
        {
            get { return _IsCheckedSource; }
            set
            {
                _IsCheckedSource = value;
                RaisePropertyChanged("IsCheckedSource");
            }
        }

        /// <summary>
        /// State of the destination grid's select-all box: oncmdTransferData always clears it,
        /// oncmdRevertData only when the destination grid ends up empty.
        /// </summary>
        public bool IsCheckedDestination
        {
            get { return _IsCheckedDestination; }
            set
            {
                _IsCheckedDestination = value;
                RaisePropertyChanged("IsCheckedDestination");
            }
        }

        /// <summary>
        /// Id of the document on screen, set after an insert and by SetSearchedDocument. The
        /// edit-save reload and the track tab use it; 0 means no document, and the track tab then
        /// loads nothing.
        /// </summary>
        private int intPKBulkTransHeaderId = 0;
        private int intNavBulkTransHeaderId = 0;
        /// <summary>
        /// Mode flags: add, edit, or both false for view mode. Every assignment sets them so that
        /// at most one is true. oncmdSave picks insert or edit from them, and with both false it
        /// sends nothing after the confirmation box, only stamping the header in SetValueDocument.
        /// </summary>
        private bool IsAddHeader = false;
        private bool IsEditHeader = false;
        #region BaseMethodsAndProp
        /// <summary>
        /// Set from the navigation parameter; most service calls, the rights lookups and the
        /// user-control setup on this screen pass it.
        /// </summary>
        private int _businessProcessId;
        public int BusinessProcessId
        {
            get { return _businessProcessId; }
            set
            {
                _businessProcessId = value;
                RaisePropertyChanged(() => BusinessProcessId);
            }
        }
        private bool _isBusy = false;
        public bool isBusy
        {
            get { return _isBusy; }
            set
            {
                _isBusy = value;
                this.RaisePropertyChanged("isBusy");
            }
        }
        private String _ViewTitle = "";
        public String ViewTitle
        {
            get { return _ViewTitle; }
            set
            {
                _ViewTitle = value;
                this.RaisePropertyChanged("ViewTitle");
            }
        }
        /// <summary>
        /// True while adding or editing; oncmdEdit and AddSettings set it, and cancel and a
        /// successful save clear it.
        /// </summary>
        private bool _EnableControl = false;
        public bool EnableControl
        {
            get { return _EnableControl; }
            set
            {
                _EnableControl = value;
                this.RaisePropertyChanged("EnableControl");
            }
        }
        /// <summary>
        /// The setter calls BindWorkFlow after raising the change, so picking an action in the
        /// submit pop-up at once rebuilds the stage list and may preselect WorkFlowId; assigning it
        /// in code does the same.
        /// </summary>
        private int? _ActionId;
        public int? ActionId
        {
            get
            { return _ActionId; }
            set
            {
                _ActionId = value;
                RaisePropertyChanged("ActionId");
                BindWorkFlow();
            }
        }
        /// <summary>
        /// Target stage chosen in the submit pop-up. oncmdSubmitDoc copies it onto the new pending
        /// activity row as both WorkFlowId and StatusWorkflowId.
        /// </summary>
        private int? _WorkFlowId;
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
        /// Enables the stage picker; BindWorkFlow resets it to false on every call and sets it true
        /// only for Revert, where the user has to choose the earlier stage.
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
        /// <summary>
        /// Status chosen in the hold pop-up; null or 0 makes oncmdDocStatusChange keep the current
        /// status and record only the remark.
        /// </summary>
        private int? _HoldActionId;
        public int? HoldActionId
        {
            get { return _HoldActionId; }
            set
            {
                _HoldActionId = value;
                RaisePropertyChanged("HoldActionId");
            }
        }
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
        /// Raised by ConfirmNavigationRequest to ask the user; readonly, so it is created once in
        /// the constructor.
        /// </summary>
        private readonly InteractionRequest<Confirmation> navigationInteractionRequest;
        public IInteractionRequest NavigationInteractionRequest
        {
            get
            {
                return navigationInteractionRequest;
            }
        }
        /// <summary>
        /// While false, its initial value, ConfirmNavigationRequest approves leaving the view
        /// without asking.
        /// </summary>
        private bool _confirmNavigation;
        public bool ConfirmNavigation
        {
            get { return _confirmNavigation; }
            set
            {
                _confirmNavigation = value;
                RaisePropertyChanged(() => ConfirmNavigation);
            }
        }

        /// <summary>
        /// Prism waits for continuationCallback before it navigates away, so each branch calls it
        /// once: with the user's answer from the confirmation, or with true at once.
        /// </summary>
        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            if (ConfirmNavigation)
            {
                navigationInteractionRequest.Raise(new Confirmation { Content = "Proceed with navigation?", Title = "Confirm Navigation" },
                    c => { continuationCallback(c.Confirmed); });
            }
            else
            {
                continuationCallback(true);
            }
        }
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }
        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }
        /// <summary>
        /// Runs on each arrival. Without a BusinessProcessId parameter it returns without doing
        /// anything, so no commands are created.
        /// </summary>
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            var id = navigationContext.Parameters["BusinessProcessId"];
            if (!string.IsNullOrEmpty(id))
            {
                int bpId;
                // TryParse leaves bpId at 0 when the text is not a number.
                Int32.TryParse(id, out bpId);
                this.BusinessProcessId = bpId;
                // The id has to be found in commonStatic.dbmlBusinessProcessList, since the title
                // code below reads CurrentItem's properties directly.
                this.CurrentItem = commonStatic.dbmlBusinessProcessList.FirstOrDefault(item => item.BusinessProcessId == Convert.ToInt32(id));
                ViewTitle = Convert.ToString(navigationContext.Parameters["ViewTitleHin"]) + "  " + Convert.ToString(navigationContext.Parameters["ViewTitleEng"]);
                // Title preference: both titles joined with " / " (e.g. "A" and "B" give "A / B"),
                // otherwise whichever one is present, otherwise BusinessProcessName. Either branch
                // replaces the title built from the navigation parameters just above.
                if (!string.IsNullOrEmpty(this.CurrentItem.ViewTitleHindi) && !string.IsNullOrEmpty(this.CurrentItem.ViewTitle))
                {
                    ViewTitle = Convert.ToString(this.CurrentItem.ViewTitleHindi) + " / " + Convert.ToString(this.CurrentItem.ViewTitle);
                }
                else
                {
                    ViewTitle = (!string.IsNullOrEmpty(this.CurrentItem.ViewTitleHindi)) ? Convert.ToString(this.CurrentItem.ViewTitleHindi) : ((!string.IsNullOrEmpty(this.CurrentItem.ViewTitle)) ? Convert.ToString(this.CurrentItem.ViewTitle) : this.CurrentItem.BusinessProcessName);
                }

                RaisePropertyChanged("CurrentItem");
                // Called on every arrival with an id; since the instance is reused, each such
                // navigation rebuilds the command objects and asks the services again for reasons,
                // FPS lists and employees.
                InitializeCommands();
            }
        }
        #endregion

        #region Buttons
        /// <summary>
        /// Commands are created in InitializeCommands, so they stay null until the first navigation
        /// that carries a business process id; private setters keep the view from replacing them.
        /// </summary>
        public ICommand cmdAdd
        {
            get;
            private set;
        }
        public ICommand cmdEdit
        {
            get;
            private set;
        }
        public ICommand cmdDelete
        {
            get;
            private set;
        }
        public ICommand cmdSave
        {
            get;
            private set;
        }
        public ICommand cmdSearch
        {
            get;
            private set;
        }
        public ICommand cmdCancel
        {
            get;
            private set;
        }
        public ICommand cmdAccept
        {
            get;
            private set;
        }
        public ICommand cmdChangeStatus
        {
            get;
            private set;
        }
        public ICommand cmdSubmit
        {
            get;
            private set;
        }
        public ICommand cmdClose
        {
            get;
            private set;
        }
        public ICommand CloseCommand
        {
            get;
            private set;
        }
        /// <summary>
        /// Starts a new document through AddSettings. Like most handlers here, errors end in
        /// ExceptionHandleClass's message box instead of reaching the view.
        /// </summary>
        private void oncmdAdd(object obj)
        {
            try
            {
                AddSettings();
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        /// <summary>
        /// Switches to edit mode without reloading anything: the header fields on screen become
        /// editable and the next save takes the edit branch. No snapshot is taken here; cancel
        /// restores from rowBulkTransferRationcardGlobal, which SetSearchedDocument filled when the
        /// document was loaded.
        /// </summary>
        private void oncmdEdit(object obj)
        {
            this.objucButtonControl.EnableDisableActions("edit");
            this.IsAddHeader = false;
            this.IsEditHeader = true;
            this.EnableControl = true;
        }
        /// <summary>
        /// Deletes the document on screen after a confirmation. The service call is synchronous; on
        /// OK the buttons take their after-delete state and ClearAll empties the header, grids,
        /// attachments and track, and on failure the service's status text is shown. isBusy is
        /// cleared in finally on every path.
        /// </summary>
        private void oncmdDelete(object obj)
        {
            try
            {
                if (commonStatic.MessageBoxConfirmation("Do you want to Delete.") == MessageBoxResult.Yes)
                {
                    if (rowBulkTransferRationcard != null)
                    {
                        this.isBusy = true;
                        returndbmlStatus objreturndbmlStatus = AgentFPS.BulkTransferRationcardDelete(rowBulkTransferRationcard.BullkTransHeaderId);
                        if (objreturndbmlStatus.objdbmlStatus.StatusId == (int)CommonEnumAndInts.StatusIds.OK)
                        {
                            this.objucButtonControl.EnableDisableActions("delete");
                            this.ClearAll();
                            commonStatic.MessageBoxInformation("Data Deleted Successfully!");
                        }
                        else
                            commonStatic.MessageBoxError(objreturndbmlStatus.objdbmlStatus.Status);

                    }
                }
            }
            catch (Exception ex)
            { ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString()); }
            finally
            { isBusy = false; }
        }

        /// <summary>
        /// Saves the header and one detail row per destination grid row. The order matters:
        /// CheckValidate runs before the confirmation box, SetValueDocument runs before the details
        /// are built so they copy the header id it set, and only an OK reply leads to a reload of
        /// the stored document.
        /// </summary>
        private void oncmdSave(object obj)
        {
            try
            {
                #region Case 1
                // CheckValidate shows its own message listing what is missing, so a false result
                // simply ends the save.
                if (CheckValidate())
                {
                    returndbmlBulkTransferRationcard RCHeader = new returndbmlBulkTransferRationcard();
                    ObservableCollection<dbmlBulkTransferRationcard> dbmlBulkTransRC = new ObservableCollection<dbmlBulkTransferRationcard>();
                    ObservableCollection<dbmlBulkTransferRationcardDetail> dbmlBulkTransRCDetail = new ObservableCollection<dbmlBulkTransferRationcardDetail>();
                    ObservableCollection<dbmlWorkFlowActivityView> objActivity = new ObservableCollection<dbmlWorkFlowActivityView>();
                    if (commonStatic.MessageBoxConfirmation("Do You Want to Save") == MessageBoxResult.Yes)
                    {
                        // Stamps office, updater and time on the header, and for a new document
                        // zeroes its id and sets the creator fields; this has to come before the
                        // loop below reads BullkTransHeaderId.
                        SetValueDocument(CommonHardCodeFunctions.GetOpenStatus());

                        #region Setting of dbmlBulkTransferRationcardDetail
                        // An empty destination grid is not refused: the header then goes out with
                        // an empty detail collection.
                        if (listDestinationRCTransferView.Count > 0)
                        {

                            // Each grid row becomes a new detail (BullkTransDetailId 0) with its
                            // card id and number and the current user and time; e.g. three rows in
                            // the grid give three details, all carrying the header's id.
                            foreach (var item in listDestinationRCTransferView)
                            {
                                dbmlBulkTransRCDetail.Add(
                                    new dbmlBulkTransferRationcardDetail
                                    {
                                        BullkTransDetailId = 0,
                                        BullkTransHeaderId = rowBulkTransferRationcard.BullkTransHeaderId,
                                        RationcardId = item.RationCardId,
                                        RationcardNo = item.RationcardNo,
                                        UpdateId = SecurityInfoClient.UserId,
                                        Updatedate = DateTime.Now
                                    });
                            }
                        }
                        #endregion

                        // The service takes collections, so the single header is wrapped in a
                        // one-element collection alongside the details.
                        RCHeader.objdbmlBulkTransferRationcard = dbmlBulkTransRC;
                        RCHeader.objdbmlBulkTransferRationcard.Add(rowBulkTransferRationcard);
                        RCHeader.objdbmlBulkTransferRationcardDetail = dbmlBulkTransRCDetail;
                        if (IsAddHeader)
                        {
                            isBusy = true;
                            // The insert is synchronous, and no workflow activity is sent with a
                            // new document.
                            returndbmlBulkTransferRationcard ReturnResult = AgentFPS.RCBulkTransferRationcardInsert(RCHeader);
                            if (ReturnResult.objdbmlStatus.StatusId == (int)CommonEnumAndInts.StatusIds.OK)
                            {
                                // The new key comes back in objdbmlPKTable.PKTableId. It becomes
                                // the current document id, and the document is fetched again
                                // asynchronously so
                                // BulkTransferRCHeaderGetByBullkTransHeaderIdCompleted fills the
                                // grids, workflow, attachments and buttons from what was stored.
                                intPKBulkTransHeaderId = ReturnResult.objdbmlPKTable.PKTableId;
                                AgentFPS.BulkTransferRCHeaderGetByBullkTransHeaderId(intPKBulkTransHeaderId, BulkTransferRCHeaderGetByBullkTransHeaderIdCompleted);
                                objucButtonControl.EnableDisableActions("save");
                                // The chained assignment clears both flags, returning the screen
                                // to view mode.
                                this.IsAddHeader = IsEditHeader = false;
                                this.EnableControl = false;
                                commonStatic.MessageBoxInformation("Data Saved Successfully!");

                            }
                            else
                                commonStatic.MessageBoxError(ReturnResult.objdbmlStatus.Status);
                        }
                        else if (IsEditHeader)
                        {
                            isBusy = true;
                            // objActivity gets copies of the loaded activity rows, so the loaded
                            // activity stays as it is if the server refuses the edit. An Edit
                            // activity with zeroed identifiers and the current user is stamped
                            // onto the copy.
                            GeneralColl<dbmlWorkFlowActivityView>.CopyCollection(this.objdbmlWorkFlowActivityView, objActivity);
                            objActivity.FirstOrDefault().WorkFlowActivityId = 0;
                            objActivity.FirstOrDefault().AuditId = 0;
                            objActivity.FirstOrDefault().OfficeId = SecurityInfoClient.OfficeId;
                            objActivity.FirstOrDefault().ActivityPropId = CommonHardCodeFunctions.GetEditActivityId();
                            objActivity.FirstOrDefault().Active = true;
                            objActivity.FirstOrDefault().UserId = SecurityInfoClient.UserId;
                            RCHeader.objdbmlWorkFlowActivityView = objActivity;

                            // Unlike the insert, the edit sends the Edit activity copy together
                            // with the header and details, and the reply is checked for null
                            // before its status is read.
                            returndbmlBulkTransferRationcard ReturnResult = AgentFPS.BulkTransferRationcardEdit(RCHeader);
                            if (ReturnResult != null && ReturnResult.objdbmlStatus.StatusId == (int)CommonEnumAndInts.StatusIds.OK)
                            {
                                // Reloads by intPKBulkTransHeaderId, the id of the document that
                                // was searched or inserted earlier, so the screen shows the stored
                                // version.
                                AgentFPS.BulkTransferRCHeaderGetByBullkTransHeaderId(intPKBulkTransHeaderId, BulkTransferRCHeaderGetByBullkTransHeaderIdCompleted);
                                objucButtonControl.EnableDisableActions("save");
                                this.EnableControl = false;
                                commonStatic.MessageBoxInformation("Data Saved Successfully!");

                            }
                            else
                                commonStatic.MessageBoxError(ReturnResult.objdbmlStatus.Status);
                        }
                    }
                }
                #endregion
            }
            catch (Exception ex)
            { ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString()); }
            finally
            { isBusy = false; }
        }

        /// <summary>
        /// Cancel in add mode throws the unsaved document away through ClearAll; cancel in edit
        /// mode copies rowBulkTransferRationcardGlobal back onto the header on screen, so typed
        /// header changes are lost while both grids stay as they are. In view mode nothing happens.
        /// </summary>
        private void oncmdCancel(object obj)
        {
            try
            {
                if (this.IsAddHeader)
                {
                    ClearAll();

                    this.objucButtonControl.EnableDisableActions("addcancel");
                    this.IsAddHeader = false;
                    this.IsEditHeader = false;
                    this.EnableControl = false;
                }
                // The add branch has already cleared IsEditHeader, so this branch can't also run
                // in the same call.
                if (this.IsEditHeader)
                {
                    this.objucButtonControl.EnableDisableActions("editcancel");
                    this.IsAddHeader = false;
                    this.IsEditHeader = false;
                    this.IsAddHeader = false;
                    this.IsEditHeader = false;
                    this.EnableControl = false;
                    // CopyObject takes the source first: here the snapshot is the source and the
                    // header on screen the target, the reverse of the copy in SetSearchedDocument.
                    GeneralColl<dbmlBulkTransferRationcard>.CopyObject(rowBulkTransferRationcardGlobal, rowBulkTransferRationcard);
                }
            }
            catch (Exception ex)
            { ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString()); }
        }

        /// <summary>
        /// Opens the search window, which also requests its rows; picking a row is handled by
        /// oncmdMouseDoubleClick.
        /// </summary>
        private void oncmdSearch(object obj)
        {
            try
            {
                ShowSearchWindow(true);
            }
            catch (Exception ex)
            { ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString()); }
        }

        /// <summary>
        /// One button with two meanings, chosen from the current activity row. A pending or
        /// revert-pending row with no holder (UserId 0) is accepted by the current user; an open
        /// row held by the current user is released. In any other state the button does nothing. It
        /// expects a loaded document, as the first activity row is read directly.
        /// </summary>
        private void oncmdAccept(object obj)
        {
            try
            {

                ObservableCollection<dbmlWorkFlowActivityView> objActivity = new ObservableCollection<dbmlWorkFlowActivityView>();
                dbmlWorkFlowActivityView objWfActAccept = new dbmlWorkFlowActivityView();
                dbmlWorkFlowActivityView objWfActPending = new dbmlWorkFlowActivityView();
                // Both working rows start as copies of the current activity row, so the document,
                // stage and other fields travel unchanged and only the fields set below differ.
                GeneralColl<dbmlWorkFlowActivityView>.CopyObject(objdbmlWorkFlowActivityView.FirstOrDefault(), objWfActAccept);
                GeneralColl<dbmlWorkFlowActivityView>.CopyObject(objdbmlWorkFlowActivityView.FirstOrDefault(), objWfActPending);
                ///for accept condition
                if ((objdbmlWorkFlowActivityView.FirstOrDefault().StatusPropertyId == CommonHardCodeFunctions.GetPendingStatus() || objdbmlWorkFlowActivityView.FirstOrDefault().StatusPropertyId == CommonHardCodeFunctions.GetRevertPendingStatus()) && objdbmlWorkFlowActivityView.FirstOrDefault().UserId == 0)
                {
                    if (commonStatic.MessageBoxConfirmation("Do You Want to Accept?") == MessageBoxResult.Yes)
                    {
                        #region Submit Parameters
                        strSubmitOperation = "accept";
                        objWfActAccept.OfficeId = SecurityInfoClient.OfficeId;
                        // Accept keeps WorkFlowActivityId and sends the row to
                        // WorkFlowActivityEdit, so the existing row is changed in place: open
                        // status, active, held by the current user in the current office. The
                        // reply arrives in WorkFlowActivityEditCompleted.
                        objWfActAccept.ActivityPropId = CommonHardCodeFunctions.GetAcceptActivityId();
                        objWfActAccept.StatusPropertyId = CommonHardCodeFunctions.GetOpenStatus();
                        objWfActAccept.Active = true;
                        objWfActAccept.UserId = SecurityInfoClient.UserId;

                        objActivity.Add(objWfActAccept);

                        AgentCommon.WorkFlowActivityEdit(objActivity, WorkFlowActivityEditCompleted);
                        #endregion
                    }
                }
                ///for release condition
                else if ((objdbmlWorkFlowActivityView.FirstOrDefault().StatusPropertyId == CommonHardCodeFunctions.GetOpenStatus() && objdbmlWorkFlowActivityView.FirstOrDefault().UserId == SecurityInfoClient.UserId))
                {
                    if (commonStatic.MessageBoxConfirmation("Do You Want to Release?") == MessageBoxResult.Yes)
                    {
                        #region Submit Parameters
                        // Release inserts two rows with zeroed ids: the current user's row, now
                        // inactive with release status, and a fresh active pending row with UserId
                        // 0, so the document is open to be accepted again. The reply comes to
                        // WorkFlowActivityInsertCompleted, which strSubmitOperation steers to its
                        // release case.
                        strSubmitOperation = "release";
                        objWfActAccept.WorkFlowActivityId = 0;
                        objWfActAccept.AuditId = 0;
                        objWfActAccept.OfficeId = SecurityInfoClient.OfficeId;
                        objWfActAccept.ActivityPropId = CommonHardCodeFunctions.GetReleaseActivityId();
                        objWfActAccept.StatusPropertyId = CommonHardCodeFunctions.GetReleaseStatus();
                        objWfActAccept.Active = false;
                        objWfActAccept.UserId = SecurityInfoClient.UserId;

                        objWfActPending.WorkFlowActivityId = 0;
                        objWfActPending.AuditId = 0;
                        objWfActPending.OfficeId = SecurityInfoClient.OfficeId;
                        objWfActPending.ActivityPropId = CommonHardCodeFunctions.GetPendingActivityId();
                        objWfActPending.StatusPropertyId = CommonHardCodeFunctions.GetPendingStatus();
                        objWfActPending.Active = true;
                        objWfActPending.UserId = 0;

                        objActivity.Add(objWfActAccept);
                        objActivity.Add(objWfActPending);
                        AgentCommon.WorkFlowActivityInsert(objActivity, WorkFlowActivityInsertCompleted);
                        #endregion
                    }
                }
            }
            catch (Exception ex)
            { ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString()); }
        }

        /// <summary>
        /// Prepares the hold pop-up with the hold action list and empty choices, then shows it;
        /// oncmdDocStatusChange later reads HoldActionId and HoldRemark.
        /// </summary>
        private void oncmdChangeStatus(object obj)
        {
            try
            {
                ///get all list activitystatus for Hold button click
                lstActivityStatus = CommonHardCodeFunctions.GetActivityStatusListHold();
                // Starting with HoldRemark null means oncmdDocStatusChange refuses until a remark
                // is typed.
                HoldActionId = null;
                HoldRemark = null;
                ShowChangeStatusWindow(true);
            }
            catch (Exception ex)
            { ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString()); }
        }
        /// <summary>
        /// Prepares and opens the submit pop-up. It reads the current stage from objdbmlWorkFlow,
        /// so the stage list and a loaded document must both be present.
        /// </summary>
        private void oncmdSubmit(object obj)
        {
            try
            {
                //get documentStatusId of dbmlWorkFlow for current record							
                int intDocStatusId;
                // The current stage's Sequence is kept in intWFSequence for BindWorkFlow, which
                // uses it to find the next, earlier or same stage; it has to be set before
                // ActionId below, whose setter runs BindWorkFlow.
                this.intWFSequence = objdbmlWorkFlow.Where(itm => itm.WorkFlowId == objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId).FirstOrDefault().Sequence.Value;
                // The stage's PropertyId is its type: a create-type stage gets the create action
                // list, an approve-type stage the approve list, any other stage the general list.
                intDocStatusId = objdbmlWorkFlow.Where(itm => itm.WorkFlowId == objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId).FirstOrDefault().PropertyId.Value;
                ///get all list activitystatus for Submit button click
                if (intDocStatusId == CommonHardCodeFunctions.GetCreateWorkFlowTypeId())
                {
                    lstActivityStatus = CommonHardCodeFunctions.GetActivityStatusListCreate();
                }
                else if (intDocStatusId == CommonHardCodeFunctions.GetApproveWorkFlowTypeId())
                {
                    lstActivityStatus = CommonHardCodeFunctions.GetActivityStatusListApprove();
                }
                else
                {
                    lstActivityStatus = CommonHardCodeFunctions.GetActivityStatusList();
                }
                // WorkFlowId and Remark are cleared before ActionId is set, because setting
                // ActionId runs BindWorkFlow, which may preselect a WorkFlowId that a later clear
                // would wipe. The action list must be non-empty, as its first action is
                // preselected.
                WorkFlowId = null;
                Remark = null;
                ActionId = lstActivityStatus.FirstOrDefault().StatusId;
                ShowSubmitWindow(true);

            }
            catch (Exception ex)
            { ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString()); }
        }
        /// <summary>
        /// Only moves the button control to its close state.
        /// </summary>
        private void oncmdClose(object obj)
        {
            try
            {
                this.objucButtonControl.EnableDisableActions("close");
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        //submit
        public ICommand cmdSubmitDoc
        {
            get;
            private set;
        }
        /// <summary>
        /// objucSubmitWindow arrives through cmducAttachment; if it hasn't been handed in yet, the
        /// call fails and the catch reports it.
        /// </summary>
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
            { ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString()); }
        }

        /// <summary>
        /// Applies the submit pop-up. The checks run in order: an action must be chosen, Revert
        /// needs a stage, Approve and Forward need a stage, Revert and Reject need a remark; then
        /// one or two activity rows are built and inserted.
        /// </summary>
        private void oncmdSubmitDoc(object obj)
        {
            try
            {
                //Check for the valid values selected by the user on popup
                if (ActionId != null && ActionId != 0)
                {
                    // Revert passes only with a stage chosen (WorkFlowId neither null nor 0); any
                    // other action passes this check. Failing it shows "Select WorkFlow".
                    if ((ActionId == CommonHardCodeFunctions.GetRevertStatus() && WorkFlowId != null && WorkFlowId != 0)
                        || (ActionId != CommonHardCodeFunctions.GetRevertStatus()))
                    {
                        // Approve or Forward without a stage fails this check, and the method then
                        // returns without a message.
                        if (!(ActionId == CommonHardCodeFunctions.GetApproveStatus() && WorkFlowId == null) && !(ActionId == CommonHardCodeFunctions.GetForwardStatus() && WorkFlowId == null))
                        {

                            // For Revert and Reject, Remark must not be null; oncmdSubmit sets it
                            // to null each time the pop-up opens, so a remark has to be typed.
                            if (ActionId == CommonHardCodeFunctions.GetRevertStatus() || ActionId == CommonHardCodeFunctions.GetRejectStatus())
                            {
                                if (Remark == null)
                                {
                                    commonStatic.MessageBoxInformation("enter Remark"); return;
                                }
                            }

                            ObservableCollection<dbmlWorkFlowActivityView> objActivity = new ObservableCollection<dbmlWorkFlowActivityView>();
                            ///objActivity for saving prevoius activity
                            dbmlWorkFlowActivityView objForPreviousSave = new dbmlWorkFlowActivityView();
                            ///objActivity for saving current activity
                            dbmlWorkFlowActivityView objForCurrentSave = new dbmlWorkFlowActivityView();

                            // Both rows start as copies of the current activity, keeping its
                            // document and stage; the fields set below are what differ.
                            GeneralColl<dbmlWorkFlowActivityView>.CopyObject(objdbmlWorkFlowActivityView.FirstOrDefault(), objForPreviousSave);
                            GeneralColl<dbmlWorkFlowActivityView>.CopyObject(objdbmlWorkFlowActivityView.FirstOrDefault(), objForCurrentSave);

                            #region Code for final submit like Reject
                            //for final submit
                            if ((!(ActionId == CommonHardCodeFunctions.GetRejectStatus()) && objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId != objdbmlWorkFlow.Where(itm => itm.Sequence == objdbmlWorkFlow.Max(seq => seq.Sequence).Value).FirstOrDefault().WorkFlowId)
                                || (ActionId == CommonHardCodeFunctions.GetRevertStatus()))
                            {
                                // Two-row case, taken for Revert, or for any action other than
                                // Reject while the document is not at the last stage (highest
                                // Sequence). The current stage's row is closed (inactive) as a
                                // submit activity carrying the chosen action, and a new pending
                                // row opens at the chosen WorkFlowId with no holder yet and the
                                // submitter as PriorUserId. E.g. Forward at stage 1 of 3 closes
                                // stage 1 and opens a pending row at stage 2.
                                objForPreviousSave.WorkFlowActivityId = 0;
                                objForPreviousSave.AuditId = 0;
                                objForPreviousSave.OfficeId = SecurityInfoClient.OfficeId;
                                objForPreviousSave.ActivityPropId = CommonHardCodeFunctions.GetSubmitActivityId();
                                objForPreviousSave.StatusWorkflowId = WorkFlowId;

                                objForPreviousSave.StatusPropertyId = ActionId.Value;

                                objForPreviousSave.Active = false;
                                objForPreviousSave.UserId = SecurityInfoClient.UserId;
                                objForPreviousSave.Remark = Remark;
                                objForCurrentSave.WorkFlowActivityId = 0;
                                objForCurrentSave.AuditId = 0;
                                objForCurrentSave.OfficeId = SecurityInfoClient.OfficeId;
                                objForCurrentSave.ActivityPropId = CommonHardCodeFunctions.GetPendingActivityId();
                                objForCurrentSave.WorkFlowId = WorkFlowId.Value;
                                ///for Revert WorkflowId will be on login else null
                                objForCurrentSave.StatusWorkflowId = WorkFlowId;

                                if (ActionId == CommonHardCodeFunctions.GetRevertStatus())
                                {
                                    // A revert puts the new row in revert-pending status, any
                                    // other action in plain pending status; oncmdAccept accepts
                                    // rows in either status.
                                    objForCurrentSave.StatusPropertyId = CommonHardCodeFunctions.GetRevertPendingStatus();
                                }
                                else
                                {
                                    objForCurrentSave.StatusPropertyId = CommonHardCodeFunctions.GetPendingStatus();
                                }
                                objForCurrentSave.Active = true;
                                objForCurrentSave.PriorUserId = SecurityInfoClient.UserId;
                                objForCurrentSave.UserId = 0;
                                objForCurrentSave.Remark = Remark;

                                objActivity.Add(objForPreviousSave);
                                objActivity.Add(objForCurrentSave);
                            }
                            //for submit for approval
                            else
                            {
                                // One-row case, for Reject at any stage, or for any action other
                                // than Revert at the last stage: a single active row with the
                                // chosen status and remark is inserted at the current stage, and
                                // no pending row is opened, so the document doesn't move to
                                // another stage.
                                objForPreviousSave.WorkFlowActivityId = 0;
                                objForPreviousSave.AuditId = 0;
                                objForPreviousSave.OfficeId = SecurityInfoClient.OfficeId;
                                objForPreviousSave.ActivityPropId = CommonHardCodeFunctions.GetSubmitActivityId();

                                objForPreviousSave.StatusPropertyId = ActionId.Value;

                                objForPreviousSave.Active = true;
                                objForPreviousSave.UserId = SecurityInfoClient.UserId;
                                objForPreviousSave.Remark = Remark;
                                objActivity.Add(objForPreviousSave);
                            }
                            #endregion
                            // Set before the call so WorkFlowActivityInsertCompleted takes its
                            // submit case.
                            strSubmitOperation = "submit";
                            AgentCommon.WorkFlowActivityInsert(objActivity, WorkFlowActivityInsertCompleted);
                        }
                    }
                    else { commonStatic.MessageBoxInformation("Select WorkFlow"); }
                }
                else { commonStatic.MessageBoxInformation("Select Action"); }
            }
            catch (Exception ex)
            { ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString()); }
        }

        //change status
        public ICommand cmdDocStatusChange
        {
            get;
            private set;
        }
        /// <summary>
        /// objucChangeStatusWindow arrives through cmducAttachment, like the submit pop-up.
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
            { ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString()); }
        }

        /// <summary>
        /// Applies the Hold pop-up. It requires a remark that is not blank (whitespace alone counts
        /// as blank) and sends a change-status activity built from the current activity record.
        /// </summary>
        private void oncmdDocStatusChange(object obj)
        {
            try
            {
                ///Check for the valid values selected by the user on popup
                if (HoldRemark != null && HoldRemark.Trim() != "")
                {
                    ObservableCollection<dbmlWorkFlowActivityView> objActivity = new ObservableCollection<dbmlWorkFlowActivityView>();
                    // As in the save path, objActivity gets copies of the loaded activity rows,
                    // so the hold values are written onto a copy of the current activity and the
                    // loaded one stays as it is if the server refuses the change.
                    GeneralColl<dbmlWorkFlowActivityView>.CopyCollection(this.objdbmlWorkFlowActivityView, objActivity);
                    objActivity.FirstOrDefault().WorkFlowActivityId = 0;
                    objActivity.FirstOrDefault().AuditId = 0;
                    objActivity.FirstOrDefault().OfficeId = SecurityInfoClient.OfficeId;
                    objActivity.FirstOrDefault().ActivityPropId = CommonHardCodeFunctions.GetChangeStatusActivityId();
                    // With no hold action chosen (null or 0), the status copied from the current
                    // activity stays, so only the remark, user and change-status activity are
                    // recorded.
                    if (HoldActionId != null && HoldActionId != 0) objActivity.FirstOrDefault().StatusPropertyId = HoldActionId.Value;
                    objActivity.FirstOrDefault().Active = true;
                    objActivity.FirstOrDefault().UserId = SecurityInfoClient.UserId;
                    objActivity.FirstOrDefault().Remark = HoldRemark;
                    // Steers WorkFlowActivityInsertCompleted to its changestatus case.
                    strSubmitOperation = "changestatus";
                    AgentCommon.WorkFlowActivityInsert(objActivity, WorkFlowActivityInsertCompleted);
                }
                else
                {
                    commonStatic.MessageBoxInformation("Remark Required");
                }
            }
            catch (Exception ex)
            { ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString()); }
        }

        public RelayCommand<object> cmdRCTabItemChanged
        {
            get;
            private set;
        }
        /// <summary>
        /// Loads the track tab lazily: only when the tab named dxTabItmTrack becomes selected and a
        /// document id is set (above 0). Any other tab, or no document, does nothing.
        /// </summary>
        private void oncmdRCTabItemChanged(object obj)
        {
            if (obj != null && obj is DXTabControl)
            {
                DXTabControl objTabControl = obj as DXTabControl;
                DXTabItem item = (DXTabItem)objTabControl.SelectedItem;
                if (item.Name == "dxTabItmTrack" && intPKBulkTransHeaderId > 0)
                {
                    objucTrack.LoadData(BusinessProcessId, intPKBulkTransHeaderId);
                }
            }
        }
        #endregion

        #region User Controls Command
        public RelayCommand<object> cmducButtonControl
        {
            get;
            private set;
        }
        public RelayCommand<object> cmducWorkFlow
        {
            get;
            private set;
        }
        public RelayCommand<object> cmducAttachment
        {
            get;
            private set;
        }
        public RelayCommand<RoutedEventArgs> cmdLostFocus
        {
            get;
            private set;
        }
        /// <summary>
        /// Controls hosted by the view, each captured once by a hand-off command and kept
        /// afterwards; the null checks in those commands make repeated hand-offs harmless. Much of
        /// the class calls them without null checks, so the view has to hand them in before the
        /// buttons are used.
        /// </summary>
        ucButtonControl objucButtonControl;
        ucWorkFlow objucWorkFlow;
        ucAttachment objucAttachment;
        ucSubmitWindow objucSubmitWindow;
        ucChangeStatusWindow objucChangeStatusWindow;
        ucTrack objucTrack;
        ucReportViewerView objucReportViewerView;
        /// <summary>
        /// Last loaded document, stored by BulkTransferRCHeaderGetByBullkTransHeaderIdCompleted
        /// just before SetSearchedDocument reads it.
        /// </summary>
        returndbmlBulkTransferRationcard objreturndbmlBulkTransferRationcard;
        cwTransferbulkRCViewSearchView objcwTransferbulkRCViewSearchView;
        /// <summary>
        /// intWFSequence holds the current stage's Sequence, written by oncmdSubmit and read by
        /// BindWorkFlow.
        /// </summary>
        int intWFSequence,
            intWFTypeId;
        /// <summary>
        /// The first hand-off wins. Page-load rights start with workflow id 0, as no stage is known
        /// yet; WorkFlowGetByBPIdCompleted and the document load later apply stage rights.
        /// </summary>
        private void oncmducButtonControl(object obj)
        {
            if (obj != null && objucButtonControl == null)
            {
                objucButtonControl = (ucButtonControl)obj;
                objucButtonControl.EnableDisableActionsPageLoad(BusinessProcessId, 0);
            }
        }
        /// <summary>
        /// The first hand-off wins, and the workflow control is set up with the process's stages at
        /// once.
        /// </summary>
        private void oncmducWorkFlow(object obj)
        {
            if (obj != null && objucWorkFlow == null)
            {
                objucWorkFlow = (ucWorkFlow)obj;
                objucWorkFlow.SetWorkFlowByBPId(BusinessProcessId);
            }
        }
        /// <summary>
        /// Shared hand-off command for four control types, told apart by type test; each slot fills
        /// once. The workflow-stage load starts on the first call that finds the attachment control
        /// present and no stage list, so it runs once whatever order the controls arrive in.
        /// </summary>
        private void oncmducAttachment(object obj)
        {
            try
            {
                if (obj != null)
                {
                    if (obj is ucAttachment && objucAttachment == null)
                    {
                        objucAttachment = (ucAttachment)obj;
                        // LoadDocuments is given only the business process id here;
                        // SetSearchedDocument later gives the control a DocId.
                        objucAttachment.LoadDocuments(BusinessProcessId);
                    }
                    if (obj is ucTrack && objucTrack == null)
                    {
                        objucTrack = (ucTrack)obj;
                    }
                    if (obj is ucSubmitWindow && objucSubmitWindow == null)
                    {
                        objucSubmitWindow = (ucSubmitWindow)obj;
                    }

                    if (obj is ucChangeStatusWindow && objucChangeStatusWindow == null)
                    {
                        objucChangeStatusWindow = (ucChangeStatusWindow)obj;
                    }
                    ///following code will get the wfworkflowid and set the workflow and button control
                    if (objucAttachment != null)
                    {
                        if (objdbmlWorkFlow == null)
                        {
                            // The empty placeholder is set before the asynchronous call, so later
                            // hand-offs see a non-null list and don't ask again; until the reply
                            // arrives, stage lookups find nothing.
                            objdbmlWorkFlow = new ObservableCollection<dbmlWorkFlow>();
                            Agent.WorkFlowGetByBPId(BusinessProcessId, WorkFlowGetByBPIdCompleted);
                        }
                    }
                }
            }
            catch (Exception ex)
            { ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString()); }
        }

        ///Function to Set Rights after change status
        private void SetRightsAfterChangeStatus()
        {
            // Sets button and attachment state from who holds the current activity: the current
            // user (open gives Acceptsearch, hold gives holdchangestatus, any other status
            // submitsearch), nobody with UserId 0 (Pendingsearch), or another user (Othersearch).
            // Each completion handler calls it after RefreshWorkFlowElementLink, so the button
            // control already has the new stage's rights.
            var objdbmlWorkFlow = this.objdbmlWorkFlow.Where(itm => itm.WorkFlowId == this.objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId).FirstOrDefault();
            if (objdbmlWorkFlowActivityView.FirstOrDefault().UserId == SecurityInfoClient.UserId)
            {
                if (objdbmlWorkFlowActivityView.FirstOrDefault().StatusPropertyId == CommonHardCodeFunctions.GetOpenStatus())
                {
                    objucButtonControl.EnableDisableActions("Acceptsearch");
                }
                else if (objdbmlWorkFlowActivityView.FirstOrDefault().StatusPropertyId == CommonHardCodeFunctions.GetHoldStatus())
                {
                    // In the holder's hold case and other-status case the attachment control is
                    // locked; in the open case it is left as it was.
                    objucAttachment.EnabledControl = false;
                    objucButtonControl.EnableDisableActions("holdchangestatus");
                }
                else
                {
                    objucAttachment.EnabledControl = false;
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
            ///Following conditions restricts the user to had forward rights on attachment control if save is not allowed 
            ///to that user
            if (objucButtonControl.IsBaseEdit)
            {

            }
            else
            {
                // Without base edit rights attachments are locked; with them they keep their
                // current state, so this method never unlocks them, unlike SetSearchedDocument.
                objucAttachment.EnabledControl = false;
            }
        }

        /// <summary>
        /// Fetches element rights for the current activity's stage synchronously and resets the
        /// button control's page-load rights for that stage. SetRightsAfterChangeStatus is called
        /// after it in each completion handler, so the button states are built on these reset
        /// rights.
        /// </summary>
        private void RefreshWorkFlowElementLink()
        {
            int intWorkFlowId = this.objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId;
            returndbmlBPWFElementLinkView objreturndbmlBPWFElementLinkView = Agent.ElementsRightsViewGetByBPIdWorkFlowIdOfficeIdUserId(BusinessProcessId, intWorkFlowId);
            if (objreturndbmlBPWFElementLinkView != null && objreturndbmlBPWFElementLinkView.objdbmlStatus.StatusId == (int)CommonEnumAndInts.StatusIds.OK)
            {
                this.objdbmlBPWFElementLinkView = objreturndbmlBPWFElementLinkView.objdbmlBPWFElementLinkView;
            }
            else
            {
                // On a failed lookup the previous rights stay and the status text is shown; the
                // page-load rights below are reset either way.
                commonStatic.MessageBoxError(objreturndbmlBPWFElementLinkView.objdbmlStatus.Status);
            }
            objucButtonControl.EnableDisableActionsPageLoad(BusinessProcessId, objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId);
        }

        ///Function to fill the workflow list as per the selected action
        private void BindWorkFlow()
        {
            // Builds the stage list for the chosen action relative to intWFSequence, the current
            // stage's Sequence. With stages at Sequence 1, 2 and 3 and the document at 2: Forward
            // or Approve offers stage 3 and preselects it; Revert offers stage 1, enables the
            // picker and leaves WorkFlowId empty for the user; Reject offers stage 2 and
            // preselects it. At the last stage, Forward or Approve offer only the current stage.
            EnabledWF = false;
            // Before the stage list arrives, or when ActionId is null, nothing is rebuilt and the
            // previous list stays, though EnabledWF has already been reset.
            if (_ActionId != null && objdbmlWorkFlow != null && objdbmlWorkFlow.Count > 0)
            {
                // Last-stage test: the current activity's stage is the one with the highest
                // Sequence.
                if ((_ActionId == CommonHardCodeFunctions.GetForwardStatus() || _ActionId == CommonHardCodeFunctions.GetApproveStatus())
                    && objdbmlWorkFlowActivityView != null
                    && objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId == objdbmlWorkFlow.Where(itm => itm.Sequence == objdbmlWorkFlow.Max(seq => seq.Sequence).Value).FirstOrDefault().WorkFlowId)
                {
                    dbmlLstWorkFlow = new ObservableCollection<dbmlWorkFlow>(objdbmlWorkFlow.Where(itm => itm.WorkFlowId == objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId));
                    WorkFlowId = objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId;
                }
                else
                {
                    if (_ActionId == CommonHardCodeFunctions.GetForwardStatus() || _ActionId == CommonHardCodeFunctions.GetApproveStatus())
                    {
                        // No stage with the next Sequence leaves an empty list and WorkFlowId
                        // unchanged, which is null right after oncmdSubmit.
                        dbmlLstWorkFlow = new ObservableCollection<dbmlWorkFlow>(objdbmlWorkFlow.Where(itm => itm.Sequence == intWFSequence + 1));
                        if (dbmlLstWorkFlow.Count > 0) WorkFlowId = dbmlLstWorkFlow.FirstOrDefault().WorkFlowId;
                    }
                    if (_ActionId == CommonHardCodeFunctions.GetRevertStatus())
                    {
                        // Sequence below intWFSequence means every earlier stage, e.g. stages 1
                        // and 2 when the document is at 3.
                        dbmlLstWorkFlow = new ObservableCollection<dbmlWorkFlow>(objdbmlWorkFlow.Where(itm => itm.Sequence < intWFSequence));
                        EnabledWF = true;
                        WorkFlowId = null;
                    }
                    if (_ActionId == CommonHardCodeFunctions.GetRejectStatus())
                    {
                        dbmlLstWorkFlow = new ObservableCollection<dbmlWorkFlow>(objdbmlWorkFlow.Where(itm => itm.Sequence == intWFSequence));
                        if (dbmlLstWorkFlow.Count > 0) WorkFlowId = dbmlLstWorkFlow.FirstOrDefault().WorkFlowId;
                    }
                }
            }
        }


        #endregion

        #region Initialize
        /// <summary>
        /// Backing lists start as empty collections so bindings have a list before the services
        /// answer.
        /// </summary>
        private ObservableCollection<dbmlBulkTransferSearchView> _listBulkTransferSearchView = new ObservableCollection<dbmlBulkTransferSearchView>();

        private ObservableCollection<dbmlMastersCollection> _listReasonMC = new ObservableCollection<dbmlMastersCollection>();

        private ObservableCollection<dbmlActiveHeaderView> _listSourceActiveFPS = new ObservableCollection<dbmlActiveHeaderView>();

        private ObservableCollection<dbmlActiveHeaderView> _listDestinationActiveFPS = new ObservableCollection<dbmlActiveHeaderView>();

        private ObservableCollection<dbmlEmployee> _listEmployee = new ObservableCollection<dbmlEmployee>();

        ObservableCollection<dbmlWorkFlow> _dbmlLstWorkFlow = new ObservableCollection<dbmlWorkFlow>();

        List<ActivityStatus> _lstActivityStatus = new List<ActivityStatus>();
        ///Constructor
        public TransferbulkRationCardViewModel(IDataService dataService, IEventAggregator eventAggregator, IRegionManager regionManager)
        {
            // Only the navigation interaction request is created here; commands and data loads
            // wait for OnNavigatedTo, which supplies the business process id they need.
            try
            {
                this.navigationInteractionRequest = new InteractionRequest<Confirmation>();
            }
            catch (Exception ex)
            { ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString()); }
        }

        /// <summary>
        /// Names the workflow operation in flight ("accept", "release", "submit", "changestatus").
        /// WorkFlowActivityInsertCompleted switches on it lower-cased, so it has to be set before
        /// the service call; an unmatched value makes that handler skip the case-specific steps.
        /// </summary>
        string strSubmitOperation = string.Empty;

        private ObservableCollection<dbmlBulkTransferRationcard> _listBulkTransferRationcard = new ObservableCollection<dbmlBulkTransferRationcard>();
        /// <summary>
        /// Header, detail and row fields start as empty objects rather than null, so bindings and
        /// the first add have objects to write into.
        /// </summary>
        private dbmlBulkTransferRationcard _rowBulkTransferRationcard = new dbmlBulkTransferRationcard();
        private dbmlBulkTransferRationcard _rowBulkTransferRationcardGlobal = new dbmlBulkTransferRationcard();
        private ObservableCollection<dbmlBulkTransferRationcardDetail> _listBulkTransferRationcardDetail = new ObservableCollection<dbmlBulkTransferRationcardDetail>();
        private dbmlBulkTransferRationcardDetail _rowBulkTransferRationcardDetail = new dbmlBulkTransferRationcardDetail();

        private ObservableCollection<dbmlRCTransferView> _listSourceRCTransferView = new ObservableCollection<dbmlRCTransferView>();
        private ObservableCollection<dbmlbulkTransDetailView> _listbulkTransDetailView = new ObservableCollection<dbmlbulkTransDetailView>();
        private ObservableCollection<dbmlRCTransferView> _listSourceRCTransferViewTemp = new ObservableCollection<dbmlRCTransferView>();
        private dbmlRCTransferView _rowSourceRCTransferView = new dbmlRCTransferView();

        private ObservableCollection<dbmlRCTransferView> _listDestinationRCTransferView = new ObservableCollection<dbmlRCTransferView>();
        private ObservableCollection<dbmlRCTransferView> _listDestinationRCTransferViewTemp = new ObservableCollection<dbmlRCTransferView>();

        private dbmlRCTransferView _rowDestinationRCTransferView = new dbmlRCTransferView();
        private dbmlRCTransferView _rowDestinationRCTransferViewTemp = new dbmlRCTransferView();
        public ICommand cmdGetRCData
        {
            get;
            private set;
        }
        public ICommand cmdTransferData
        {
            get;
            private set;
        }
        public ICommand cmdRevertData
        {
            get;
            private set;
        }
        public ICommand cmdCheckedSourceAll
        {
            get;
            private set;
        }
        public ICommand cmdCheckedDestinationAll
        {
            get;
            private set;
        }
        bool _IsCheckedSource = false;
        bool _IsCheckedDestination = false;
        /// <summary>
        /// Creates the command objects and starts the three master-data loads. isBusy is set here
        /// and cleared by the first of the three completion handlers to finish, each of which
        /// clears it in finally.
        /// </summary>
        public void InitializeCommands()
        {
            try
            {
                isBusy = true;
                // Resets the destination grid's current row to a fresh object.
                rowDestinationRCTransferView = new dbmlRCTransferView();
                cmdAdd = new DelegateCommand<object>(this.oncmdAdd);
                cmdEdit = new DelegateCommand<object>(this.oncmdEdit);
                cmdDelete = new DelegateCommand<object>(this.oncmdDelete);
                cmdSave = new DelegateCommand<object>(this.oncmdSave);
                cmdSearch = new DelegateCommand<object>(this.oncmdSearch);
                cmdCancel = new DelegateCommand<object>(this.oncmdCancel);
                cmdClose = new DelegateCommand<object>(this.oncmdClose);

                cmdAccept = new DelegateCommand<object>(this.oncmdAccept);
                cmdChangeStatus = new DelegateCommand<object>(this.oncmdChangeStatus);
                cmdSubmit = new DelegateCommand<object>(this.oncmdSubmit);
                cmdClose = new DelegateCommand<object>(this.oncmdClose);

                cmducButtonControl = new RelayCommand<object>(this.oncmducButtonControl);
                cmducWorkFlow = new RelayCommand<object>(this.oncmducWorkFlow);
                cmducAttachment = new RelayCommand<object>(this.oncmducAttachment);
                cmdMouseDoubleClick = new DelegateCommand<Object>(this.oncmdMouseDoubleClick);
                cmdGDLoadSearch = new RelayCommand<RoutedEventArgs>(this.oncmdGDLoadSearch);

                cmdDocStatusChange = new DelegateCommand<object>(this.oncmdDocStatusChange);

                cmdSubmitDoc = new DelegateCommand<object>(this.oncmdSubmitDoc);

                cmdRCTabItemChanged = new RelayCommand<object>(this.oncmdRCTabItemChanged);

                cmdGetRCData = new DelegateCommand<object>(this.oncmdGetRCData);
                cmdTransferData = new DelegateCommand<object>(this.oncmdTransferData);
                cmdRevertData = new DelegateCommand<object>(this.oncmdRevertData);

                cmdCheckedSourceAll = new DelegateCommand<object>(this.oncmdCheckedSourceAll);
                cmdCheckedDestinationAll = new DelegateCommand<object>(this.oncmdCheckedDestinationAll);

                ///Master Fill
                Agent.MastersCollectionGetByBPIdForLookup(1489, MastersCollectionGetByBPIdCompleted);
                // Together with the reason lookup just above, these run concurrently; the FPS list
                // fills both pickers and the employee list is fetched for one designation.
                AgentFPS.ActiveFPSGetAll(ActiveFPSGetAllCompleted);
                Agent.EmployeeGetByDesignationId(CommonHardCodeFunctions.GetFICDesignationId(), EmployeeGetByDesignationIdCompleted);
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Fills the source grid with the source FPS's cards for a loaded document held by the
        /// current user. Unlike oncmdGetRCData it leaves the grid as it is and shows nothing when
        /// no cards come back, and it doesn't set the count label.
        /// </summary>
        private void SearchRCDataForRemaining(int intuniqueFPSId)
        {
            try
            {
                isBusy = true;
                returndbmlBulkTransferRationcard RCTransferHeader = AgentFPS.RCTransferViewGetbyFPSuniqueId(intuniqueFPSId);
                if (RCTransferHeader.objdbmlStatus.StatusId == (int)CommonEnumAndInts.StatusIds.OK)
                {
                    if (RCTransferHeader.objdbmlRCTransferView != null && RCTransferHeader.objdbmlRCTransferView.Count > 0)
                    {
                        listSourceRCTransferView = RCTransferHeader.objdbmlRCTransferView;
                    }
                }
                else
                {
                    commonStatic.MessageBoxError(RCTransferHeader.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            { ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString()); }
            finally
            { isBusy = false; }
        }

        /// <summary>
        /// Rebuilds the destination grid from the saved transfer details, looked up by the
        /// destination shop id and kept to the cards in this transfer's detail rows
        /// (listBulkTransferRationcardDetail), as the shop also lists the cards of its other
        /// transfers. Six display fields are copied into each dbmlRCTransferView row, and
        /// its other fields keep their defaults. Rows are appended, so the list has to be emptied
        /// first, as SetSearchedDocument does through ClearAll.
        /// </summary>
        private void SearchSetDestinationRC(int intdestUniFPSId)
        {
            try
            {
                isBusy = true;
                // Synchronous lookup by destination FPS; isBusy is cleared in finally whatever
                // happens.
                returndbmlBulkTransferRationcard RCTransferHeader = AgentFPS.bulkTransDetailViewGetbyDestFPSuniqueId(intdestUniFPSId);
                if (RCTransferHeader.objdbmlStatus.StatusId == (int)CommonEnumAndInts.StatusIds.OK)
                {
                    if (RCTransferHeader.objdbmlbulkTransDetailView != null && RCTransferHeader.objdbmlbulkTransDetailView.Count > 0)
                    {
                        listbulkTransDetailView = RCTransferHeader.objdbmlbulkTransDetailView;

                        // Keeps only cards listed in this transfer's details; e.g. the FPS returns
                        // cards 11, 12 and 13 and the details hold 11 and 13, so two rows are
                        // appended.
                        foreach (var item in listbulkTransDetailView.Where(itm => listBulkTransferRationcardDetail.Any(row => row.RationcardId == itm.RationCardId)))
                        {
                            listDestinationRCTransferView.Add(new dbmlRCTransferView { RationCardId = item.RationCardId,
                                RationcardNo = item.RationcardNo,
                                Category = item.Category,
                                SmartCardNo = item.SmartCardNo,
                                MobileNo = item.MobileNo,
                                ApplicantName = item.ApplicantName});
                        }
                    }
                }
                else
                {
                    commonStatic.MessageBoxError(RCTransferHeader.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            { ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString()); }
            finally
            { isBusy = false; }
        }

        /// <summary>
        /// Loads the source grid for the SourceFPSUniqueId on the header, replacing the whole list,
        /// and shows the count, e.g. 25 rows give " Total Rationcard : 25". With no cards the old
        /// list stays and "Record not Found !" is shown.
        /// </summary>
        private void oncmdGetRCData(object obj)
        {
            try
            {
                isBusy = true;
                returndbmlBulkTransferRationcard RCTransferHeader = AgentFPS.RCTransferViewGetbyFPSuniqueId(rowBulkTransferRationcard.SourceFPSUniqueId);
                if (RCTransferHeader.objdbmlStatus.StatusId == (int)CommonEnumAndInts.StatusIds.OK)
                {
                    if (RCTransferHeader.objdbmlRCTransferView != null && RCTransferHeader.objdbmlRCTransferView.Count > 0)
                    {
                        listSourceRCTransferView = RCTransferHeader.objdbmlRCTransferView;
                        txtSourceRCCount = " Total Rationcard : " + listSourceRCTransferView.Count.ToString();
                    }
                    else
                    {
                        commonStatic.MessageBoxError("Record not Found !");
                    }
                }
                else
                {
                    commonStatic.MessageBoxError(RCTransferHeader.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            { ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString()); }
            finally
            { isBusy = false; }
        }

        /// <summary>
        /// Moves every ZZSelect-ed source row to the destination grid and updates both counts. obj
        /// only has to be non-null; with nothing ticked it does nothing.
        /// </summary>
        private void oncmdTransferData(object obj)
        {
            try
            {
                if (obj != null)
                {
                    if (listSourceRCTransferView.Where(Item => Item.ZZSelect).ToList().Count > 0)
                    {
                        // The duplicate test looks only at rowSourceRCTransferView's card id: if
                        // that card is already in the destination, a message is shown and nothing
                        // moves.
                        var Destcount = listDestinationRCTransferView.Where(item => rowSourceRCTransferView != null && item.RationCardId == rowSourceRCTransferView.RationCardId).Count();
                        if (Destcount >= 1)
                        {
                            commonStatic.MessageBoxInformation("Record already exist.");
                        }
                        else
                        {
                            // ToList takes a snapshot first, because removing rows from
                            // listSourceRCTransferView while enumerating it directly would throw.
                            // The same row objects move, still ticked until the pass below.
                            foreach (var item in listSourceRCTransferView.Where(Item => Item.ZZSelect).ToList())
                            {
                                listDestinationRCTransferView.Add(item);
                                listSourceRCTransferView.Remove(item);
                            }
                            if (listDestinationRCTransferView.Count > 0)
                            {
                                // Unticks every destination row by copying through the Temp list
                                // and back, so moved rows arrive unticked.
                                GeneralColl<dbmlRCTransferView>.CopyCollection(listDestinationRCTransferView, listDestinationRCTransferViewTemp);
                                foreach (var item in listDestinationRCTransferViewTemp)
                                {
                                    item.ZZSelect = false;
                                }
                                GeneralColl<dbmlRCTransferView>.CopyCollection(listDestinationRCTransferViewTemp, listDestinationRCTransferView);
                            }

                            // E.g. 10 source rows with 3 ticked and an empty destination give
                            // counts of 7 and 3.
                            txtSourceRCCount = " Total Rationcard : " + listSourceRCTransferView.Count.ToString();
                            txtDestinationRCCount = " Total Rationcard : " + listDestinationRCTransferView.Count.ToString();

                            if (listSourceRCTransferView.Count == 0)
                            {
                                IsCheckedSource = false;
                            }

                            IsCheckedDestination = false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                isBusy = false;
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        /// <summary>
        /// Reverse of oncmdTransferData: ticked destination rows return to the source grid, and
        /// source rows are unticked afterwards. No duplicate test is made in this direction.
        /// </summary>
        private void oncmdRevertData(object obj)
        {
            try
            {
                if (obj != null)
                {
                    if (listDestinationRCTransferView.Where(Item => Item.ZZSelect).ToList().Count > 0)
                    {
                        // Same snapshot rule as in oncmdTransferData.
                        foreach (var item in listDestinationRCTransferView.Where(Item => Item.ZZSelect).ToList())
                        {
                            listSourceRCTransferView.Add(item);
                            listDestinationRCTransferView.Remove(item);
                        }
                        if (listSourceRCTransferView.Count > 0)
                        {
                            GeneralColl<dbmlRCTransferView>.CopyCollection(listSourceRCTransferView, listSourceRCTransferViewTemp);
                            foreach (var item in listSourceRCTransferViewTemp)
                            {
                                item.ZZSelect = false;
                            }
                            GeneralColl<dbmlRCTransferView>.CopyCollection(listSourceRCTransferViewTemp, listSourceRCTransferView);
                        }
                        if (listDestinationRCTransferView.Count == 0)
                        {
                            IsCheckedDestination = false;
                        }
                        IsCheckedSource = false;
                        txtSourceRCCount = " Total Rationcard : " + listSourceRCTransferView.Count.ToString();
                        txtDestinationRCCount = " Total Rationcard : " + listDestinationRCTransferView.Count.ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                isBusy = false;
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Select-all for the source grid. obj must be the RoutedEventArgs raised by a DevExpress
        /// CheckEdit; its IsChecked value decides whether every source row is ticked or unticked,
        /// through the Temp list and back. An empty grid is left alone.
        /// </summary>
        private void oncmdCheckedSourceAll(object obj)
        {
            try
            {
                if (obj != null)
                {
                    if (listSourceRCTransferView.Count > 0)
                    {

                        if (((DevExpress.Xpf.Editors.CheckEdit)(((System.Windows.RoutedEventArgs)(obj)).OriginalSource)).IsChecked.Value == true)
                        {
                            GeneralColl<dbmlRCTransferView>.CopyCollection(listSourceRCTransferView, listSourceRCTransferViewTemp);
                            foreach (var item in listSourceRCTransferViewTemp)
                            {
                                item.ZZSelect = true;
                            }
                            GeneralColl<dbmlRCTransferView>.CopyCollection(listSourceRCTransferViewTemp, listSourceRCTransferView);
                        }
                        else
                        {
                            if (obj != null && listSourceRCTransferView.Count > 0)
                            {
                                GeneralColl<dbmlRCTransferView>.CopyCollection(listSourceRCTransferView, listSourceRCTransferViewTemp);
                                foreach (var item in listSourceRCTransferViewTemp)
                                {
                                    item.ZZSelect = false;
                                }
                                GeneralColl<dbmlRCTransferView>.CopyCollection(listSourceRCTransferViewTemp, listSourceRCTransferView);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            { ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString()); }
        }

        /// <summary>
        /// Same as oncmdCheckedSourceAll, for the destination grid and its Temp list.
        /// </summary>
        private void oncmdCheckedDestinationAll(object obj)
        {
            try
            {
                if (obj != null)
                {
                    if (listDestinationRCTransferView.Count > 0)
                    {

                        if (((DevExpress.Xpf.Editors.CheckEdit)(((System.Windows.RoutedEventArgs)(obj)).OriginalSource)).IsChecked.Value == true)
                        {
                            GeneralColl<dbmlRCTransferView>.CopyCollection(listDestinationRCTransferView, listDestinationRCTransferViewTemp);
                            foreach (var item in listDestinationRCTransferViewTemp)
                            {
                                item.ZZSelect = true;
                            }
                            GeneralColl<dbmlRCTransferView>.CopyCollection(listDestinationRCTransferViewTemp, listDestinationRCTransferView);
                        }
                        else
                        {
                            if (obj != null && listDestinationRCTransferView.Count > 0)
                            {
                                GeneralColl<dbmlRCTransferView>.CopyCollection(listDestinationRCTransferView, listDestinationRCTransferViewTemp);
                                foreach (var item in listDestinationRCTransferViewTemp)
                                {
                                    item.ZZSelect = false;
                                }
                                GeneralColl<dbmlRCTransferView>.CopyCollection(listDestinationRCTransferViewTemp, listDestinationRCTransferView);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            { ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString()); }
        }
        #endregion
        ///Function to open searchwindow
        private void ShowSearchWindow(bool blnShow)
        {
            // Opening asks for the search rows asynchronously and shows the window at once; the
            // grid fills when BulkTransferSearchViewGetByBPIdCompleted replaces
            // listBulkTransferSearchView. The window is the control captured by oncmdGDLoadSearch.
            if (blnShow)
            {
                AgentFPS.BulkTransferSearchViewGetByBPId(BusinessProcessId,BulkTransferSearchViewGetByBPIdCompleted);
                objcwTransferbulkRCViewSearchView.ShowHandlerDialog();
            }
            else
            {
                objcwTransferbulkRCViewSearchView.HideHandlerDialog();
            }
        }

        public ICommand cmdMouseDoubleClick
        {
            get;
            private set;
        }
        public RelayCommand<RoutedEventArgs> cmdGDLoadSearch
        {
            get;
            private set;
        }
        /// <summary>
        /// The first RoutedEventArgs handed in supplies the search window through its
        /// OriginalSource; later calls are ignored. The cast requires that source to be a
        /// cwTransferbulkRCViewSearchView.
        /// </summary>
        private void oncmdGDLoadSearch(RoutedEventArgs obj)
        {
            if (obj != null)
            {
                if (objcwTransferbulkRCViewSearchView == null)
                {
                    objcwTransferbulkRCViewSearchView = (cwTransferbulkRCViewSearchView)obj.OriginalSource;
                }
            }
        }
        /// <summary>
        /// Loads the search grid's focused row and closes the search window on every path. The
        /// document arrives later in BulkTransferRCHeaderGetByBullkTransHeaderIdCompleted, which
        /// fills the screen through SetSearchedDocument.
        /// </summary>
        private void oncmdMouseDoubleClick(Object obj)
        {
            try
            {
                if (obj != null)
                {
                    //Get the clicked row
                    dbmlBulkTransferSearchView lstRow = new dbmlBulkTransferSearchView();
                    lstRow = (dbmlBulkTransferSearchView)objcwTransferbulkRCViewSearchView.grdBulkTrans.GetFocusedRow();
                    if (lstRow != null)
                    {
                        isBusy = true;
                        AgentFPS.BulkTransferRCHeaderGetByBullkTransHeaderId(lstRow.BullkTransHeaderId, BulkTransferRCHeaderGetByBullkTransHeaderIdCompleted);
                    }
                    else
                    {
                        ShowSearchWindow(false);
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

        #region Function Set Document
        /// <summary>
        /// Resets header and both grids to new objects, raising change notifications, and clears
        /// attachments and track. objucAttachment and objucTrack must already be handed in. The
        /// detail list, current activity and intPKBulkTransHeaderId are not touched here.
        /// </summary>
        private void ClearAll()
        {
            rowBulkTransferRationcard = new dbmlBulkTransferRationcard();
            listSourceRCTransferView = new ObservableCollection<dbmlRCTransferView>();
            listDestinationRCTransferView = new ObservableCollection<dbmlRCTransferView>();
            objucAttachment.ClearDocuments();
            objucTrack.DSQueryTrack = null;
        }
        /// <summary>
        /// Prepares a blank new document: clears the screen, puts buttons in add mode, sets the add
        /// flag, unlocks the header fields, resets the workflow control to the process's stages and
        /// dates the document now.
        /// </summary>
        private void AddSettings()
        {
            try
            {
                ClearAll();
                objucButtonControl.EnableDisableActions("add");

                IsAddHeader = true;
                IsEditHeader = false;

                EnableControl = true;

                // Attachments stay locked while adding; SetSearchedDocument unlocks them after the
                // saved document has given objucAttachment a DocId.
                objucAttachment.EnabledControl = false;

                objucWorkFlow.SetWorkFlowByBPId(BusinessProcessId);

                rowBulkTransferRationcard.DocumentDate = DateTime.Now;

            }
            catch (Exception ex)
            { ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString()); }

        }
        /// <summary>
        /// Only Remark is mandatory: null or empty adds a line to strMandatoryItem, and any text
        /// there means invalid and is shown in one message box. A remark of spaces passes. An
        /// exception also counts as invalid and its message is shown.
        /// </summary>
        private bool CheckValidate()
        {
            bool blnFlage = true;
            String strMandatoryItem = string.Empty;
            try
            {
                if ((rowBulkTransferRationcard.Remark == null) || (rowBulkTransferRationcard.Remark == string.Empty))
                {
                    strMandatoryItem = strMandatoryItem + "Please enter Remark  \n";
                }

                if ((strMandatoryItem != null) && (strMandatoryItem != ""))
                {
                    blnFlage = false;
                    commonStatic.MessageBoxInformation(strMandatoryItem);
                }
            }
            catch (Exception ex)
            {
                blnFlage = false;
                commonStatic.MessageBoxInformation(ex.Message);
            }
            return blnFlage;
        }
        /// <summary>
        /// For a new document: id 0, office, BPId, acknowledgment id "0", creator and creation
        /// time. For every save: office, updater and update time, so an edit keeps its creator
        /// fields and gets fresh update fields.
        /// </summary>
        private void SetValueDocument(int intStatusPropertyId)
        {
            if (IsAddHeader)
            {
                rowBulkTransferRationcard.BullkTransHeaderId = 0;
                rowBulkTransferRationcard.OfficeId = SecurityInfoClient.OfficeId;
                rowBulkTransferRationcard.BPId = BusinessProcessId;
                rowBulkTransferRationcard.AcknowledmentId = "0";
                rowBulkTransferRationcard.CreateId = SecurityInfoClient.UserId;
                rowBulkTransferRationcard.CreateDate = DateTime.Now;

            }
            rowBulkTransferRationcard.OfficeId = SecurityInfoClient.OfficeId;
            rowBulkTransferRationcard.UpdateId = SecurityInfoClient.UserId;
            rowBulkTransferRationcard.UpdateDate = DateTime.Now;
        }

        ///This function displays the records which were searched
        private void SetSearchedDocument()
        {
            try
            {
                // Needs objreturndbmlBulkTransferRationcard set first, as it copies that reply
                // onto the screen; both edit flags end false, so the document opens in view mode.
                ClearAll();
                IsAddHeader = false;
                IsEditHeader = false;


                // The loaded header is copied into the existing rowBulkTransferRationcard, and
                // that is copied again into rowBulkTransferRationcardGlobal as the snapshot used
                // when an edit is cancelled.
                GeneralColl<dbmlBulkTransferRationcard>.CopyObject(objreturndbmlBulkTransferRationcard.objdbmlBulkTransferRationcard.FirstOrDefault(), rowBulkTransferRationcard);
                GeneralColl<dbmlBulkTransferRationcard>.CopyObject(rowBulkTransferRationcard, rowBulkTransferRationcardGlobal);

                GeneralColl<dbmlBulkTransferRationcardDetail>.CopyCollection(objreturndbmlBulkTransferRationcard.objdbmlBulkTransferRationcardDetail, listBulkTransferRationcardDetail);

                // The header id is taken from the loaded header row, so a transfer with no
                // detail rows loads as well.
                this.intPKBulkTransHeaderId = rowBulkTransferRationcard.BullkTransHeaderId;
                // The activity list is taken as returned; its first row drives the workflow
                // display, the source grid and the button state below.
                this.objdbmlWorkFlowActivityView = objreturndbmlBulkTransferRationcard.objdbmlWorkFlowActivityView;
                objucWorkFlow.SetWorkFlowByBPIdDocIdWorkFlowIdDocStatusIdUserId(BusinessProcessId, intPKBulkTransHeaderId,
                                    objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId,
                                    objdbmlWorkFlowActivityView.FirstOrDefault().StatusPropertyId,
                                    objdbmlWorkFlowActivityView.FirstOrDefault().UserId);
                // Binds attachments to this document id and loads them for it.
                objucAttachment.DocId = intPKBulkTransHeaderId;
                objucAttachment.GetDocumentsByBPIdDocId(BusinessProcessId, intPKBulkTransHeaderId);
                objucTrack.DSQueryTrack = null;


                SearchSetDestinationRC(rowBulkTransferRationcard.DestinationFPSUniqueId);

                txtDestinationRCCount = null;
                txtSourceRCCount = null;
                var objdbmlWorkFlow = this.objdbmlWorkFlow.Where(itm => itm.WorkFlowId == this.objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId).FirstOrDefault();
                // Source cards are fetched only when the current user holds the document and its
                // stage is found in the stage list. At approve status the source grid stays empty;
                // otherwise SearchRCDataForRemaining loads the source FPS's cards. If the stage
                // isn't found, a holder who is the current user lands in the Othersearch branch.
                if (objdbmlWorkFlow != null && objdbmlWorkFlowActivityView.FirstOrDefault().UserId == SecurityInfoClient.UserId)
                {
                    ///This condition is used for action when stored procedure execute 
                    ///and changed the current record workflow id sequence is approver
                    if (objdbmlWorkFlowActivityView.FirstOrDefault().StatusPropertyId == CommonHardCodeFunctions.GetApproveStatus())
                    {
                        listSourceRCTransferView = new ObservableCollection<dbmlRCTransferView>();
                    }
                    else
                    {
                        //for forwarder and checker stage
                        SearchRCDataForRemaining(rowBulkTransferRationcard.SourceFPSUniqueId);

                    }

                    // Button state for the current holder: open gives Acceptsearch, hold gives
                    // holdchangestatus, any other status submitsearch, the same mapping as
                    // SetRightsAfterChangeStatus.
                    if (objdbmlWorkFlowActivityView.FirstOrDefault().StatusPropertyId == CommonHardCodeFunctions.GetOpenStatus())
                    {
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
                    // UserId 0 means the row is waiting for someone to accept it.
                    objucButtonControl.EnableDisableActions("Pendingsearch");
                }
                else
                {
                    objucButtonControl.EnableDisableActions("Othersearch");
                }
                ///Following conditions restricts the user to had forward rights on attachment control if save is not allowed 
                ///to that user
                if (objucButtonControl.IsBaseEdit)
                {
                    // Attachments follow the button control's base edit right for the stage:
                    // unlocked with it, locked without.
                    objucAttachment.EnabledControl = true;
                }
                else
                {
                    objucAttachment.EnabledControl = false;
                }
            }
            catch (Exception ex)
            { ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString()); }
        }


        #endregion
        ///Other Functions
        #region Function to Load CompletedEvnet
        private void WorkFlowActivityEditCompleted(object sender, WorkFlowActivityEditCompletedEventArgs e)
        {
            // Completes Accept. On OK the returned activity replaces the current one, and then
            // stage rights, workflow display and button rights are refreshed in that order,
            // because SetRightsAfterChangeStatus reads both the new activity and the reloaded
            // rights. The accepted message is shown only on OK; isBusy is cleared in finally.
            try
            {
                returndbmlWorkFlowActivity objreturndbmlWorkFlowAcitvity = e.Result;
                if (objreturndbmlWorkFlowAcitvity != null && objreturndbmlWorkFlowAcitvity.objdbmlStatus.StatusId == (int)CommonEnumAndInts.StatusIds.OK)
                {

                    this.objdbmlWorkFlowActivityView = objreturndbmlWorkFlowAcitvity.objdbmlWorkFlowActivity;
                    objucButtonControl.EnableDisableActions("accept");
                    if (objdbmlWorkFlowActivityView != null)
                    {
                        RefreshWorkFlowElementLink();
                        objucWorkFlow.SetWorkFlowByBPIdDocIdWorkFlowIdDocStatusIdUserId(BusinessProcessId, objdbmlWorkFlowActivityView.FirstOrDefault().DocId, objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId,
                                                       objdbmlWorkFlowActivityView.FirstOrDefault().StatusPropertyId,
                                                       objdbmlWorkFlowActivityView.FirstOrDefault().UserId);
                        SetRightsAfterChangeStatus();
                    }
                    isBusy = false;
                    commonStatic.MessageBoxInformation("Application Accepted Successfully!");
                }
                else
                {
                    commonStatic.MessageBoxError(objreturndbmlWorkFlowAcitvity.objdbmlStatus.Status);
                }

            }
            catch (Exception ex)
            { ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString()); }
            finally
            { isBusy = false; }
        }
        /// <summary>
        /// Completes Submit, Release and the change of status sent from the Hold pop-up.
        /// </summary>
        private void WorkFlowActivityInsertCompleted(object sender, WorkFlowActivityInsertCompletedEventArgs e)
        {
            try
            {
                returndbmlWorkFlowActivity objreturndbmlWorkFlowAcitvity = e.Result;
                if (objreturndbmlWorkFlowAcitvity != null && objreturndbmlWorkFlowAcitvity.objdbmlStatus.StatusId == (int)CommonEnumAndInts.StatusIds.OK)
                {
                    this.objdbmlWorkFlowActivityView = objreturndbmlWorkFlowAcitvity.objdbmlWorkFlowActivity;
                    // Rights are reloaded for the new activity's stage before the null check
                    // below, so a successful reply is expected to carry the activity list.
                    RefreshWorkFlowElementLink();
                    if (objdbmlWorkFlowActivityView != null)
                    {
                        // An unmatched operation name skips every case, leaving only the rights
                        // refresh above.
                        switch (strSubmitOperation.ToLower())
                        {
                            case "submit":
                                // Submit closes the pop-up, ends add or edit mode, and redraws
                                // workflow and rights for the returned current row.
                                ShowSubmitWindow(false);
                                objucButtonControl.EnableDisableActions("submit");
                                IsAddHeader = false;
                                IsEditHeader = false;
                                objucWorkFlow.SetWorkFlowByBPIdDocIdWorkFlowIdDocStatusIdUserId(BusinessProcessId, objdbmlWorkFlowActivityView.FirstOrDefault().DocId, objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId,
                                                               objdbmlWorkFlowActivityView.FirstOrDefault().StatusPropertyId,
                                                               objdbmlWorkFlowActivityView.FirstOrDefault().UserId);
                                SetRightsAfterChangeStatus();
                                isBusy = false;
                                commonStatic.MessageBoxInformation("Application Submitted Successfully!");
                                break;
                            case "changestatus":
                                // Button state first follows the new status, then
                                // SetRightsAfterChangeStatus applies the holder-based state on
                                // top.
                                ShowChangeStatusWindow(false);
                                if (objdbmlWorkFlowActivityView.FirstOrDefault().StatusPropertyId == CommonHardCodeFunctions.GetHoldStatus())
                                {
                                    objucButtonControl.EnableDisableActions("holdchangestatus");
                                }
                                else
                                {
                                    objucButtonControl.EnableDisableActions("activechangestatus");
                                }
                                SetRightsAfterChangeStatus();
                                isBusy = false;
                                commonStatic.MessageBoxInformation("Application Status Changed Successfully!");
                                break;
                            case "release":
                                // Release has no pop-up to close; buttons, workflow display and
                                // rights are refreshed for the returned row.
                                objucButtonControl.EnableDisableActions("release");
                                objucWorkFlow.SetWorkFlowByBPIdDocIdWorkFlowIdDocStatusIdUserId(BusinessProcessId, objdbmlWorkFlowActivityView.FirstOrDefault().DocId, objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId,
                                                              objdbmlWorkFlowActivityView.FirstOrDefault().StatusPropertyId,
                                                              objdbmlWorkFlowActivityView.FirstOrDefault().UserId);
                                SetRightsAfterChangeStatus();
                                isBusy = false;
                                commonStatic.MessageBoxInformation("Application Released Successfully!");
                                break;
                        }
                    }
                }
                else {
                    commonStatic.MessageBoxError(objreturndbmlWorkFlowAcitvity.objdbmlStatus.Status);
                }

            }
            catch (Exception ex)
            { ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString()); }
            finally
            { isBusy = false; }
        }

        /// <summary>
        /// Stores the process's stages and applies the first stage's rights (lowest Sequence) as
        /// the starting rights, also kept in objdbmlBPWFElementLinkViewForAdd; e.g. stages with
        /// Sequence 1, 2 and 3 use the Sequence 1 stage's WorkFlowId. An empty list is stored but
        /// no rights are fetched.
        /// </summary>
        private void WorkFlowGetByBPIdCompleted(object sender, WorkFlowGetByBPIdCompletedEventArgs e)
        {
            try
            {
                returndbmlWorkFlow objreturndbmlWorkFlow = e.Result;
                if (objreturndbmlWorkFlow != null && objreturndbmlWorkFlow.objdbmlStatus.StatusId == (int)CommonEnumAndInts.StatusIds.OK)
                {
                    this.objdbmlWorkFlow = objreturndbmlWorkFlow.objdbmlWorkFlow;
                    if (objreturndbmlWorkFlow.objdbmlWorkFlow != null && objreturndbmlWorkFlow.objdbmlWorkFlow.Count > 0)
                    {
                        int intWorkFlowId = objreturndbmlWorkFlow.objdbmlWorkFlow.Where(lstRow => lstRow.Sequence == objreturndbmlWorkFlow.objdbmlWorkFlow.Min(itm => itm.Sequence).Value).FirstOrDefault().WorkFlowId;

                        var objreturndbmlWorkFlowELR = Agent.ElementsRightsViewGetByBPIdWorkFlowIdOfficeIdUserId(BusinessProcessId, intWorkFlowId);
                        // The button control has to be handed in already.
                        objucButtonControl.EnableDisableActionsPageLoad(BusinessProcessId, intWorkFlowId);
                        if ((objreturndbmlWorkFlowELR != null && objreturndbmlWorkFlowELR.objdbmlStatus.StatusId == (int)CommonEnumAndInts.StatusIds.OK))
                        {
                            this.objdbmlBPWFElementLinkView = objreturndbmlWorkFlowELR.objdbmlBPWFElementLinkView;
                            this.objdbmlBPWFElementLinkViewForAdd = objreturndbmlWorkFlowELR.objdbmlBPWFElementLinkView;
                        }
                        else
                        {
                            isBusy = false;
                            commonStatic.MessageBoxError(objreturndbmlWorkFlowELR.objdbmlStatus.Status);
                        }
                    }
                }
                else
                {
                    isBusy = false;
                    commonStatic.MessageBoxError(objreturndbmlWorkFlow.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            { isBusy = false; ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString()); }
            finally
            { }
        }

        /// <summary>
        /// Fills listEmployee; isBusy is cleared in finally whatever the outcome.
        /// </summary>
        private void EmployeeGetByDesignationIdCompleted(object sender, EmployeeGetByDesignationIdCompletedEventArgs e)
        {
            try
            {
                returndbmlEmployee objreturndbmlEmployee = e.Result;
                if (objreturndbmlEmployee != null && objreturndbmlEmployee.objdbmlStatus.StatusId == (int)CommonEnumAndInts.StatusIds.OK)
                {
                    listEmployee = objreturndbmlEmployee.objdbmlEmployee;
                }
                else
                {
                    isBusy = false;
                    commonStatic.MessageBoxError(objreturndbmlEmployee.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            { isBusy = false; ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString()); }
            finally
            { isBusy = false; }
        }

        /// <summary>
        /// Fills the reason list from the lookup requested in InitializeCommands.
        /// </summary>
        private void MastersCollectionGetByBPIdCompleted(object sender, MastersCollectionGetByBPIdForLookupCompletedEventArgs e)
        {
            try
            {
                returndbmlMastersCollection objreturndbmlMastersCollection = e.Result;
                if (objreturndbmlMastersCollection != null && objreturndbmlMastersCollection.objdbmlStatus.StatusId == (int)CommonEnumAndInts.StatusIds.OK)
                {
                    listReasonMC = objreturndbmlMastersCollection.objdbmlMastersCollection;
                }
                else
                {
                    commonStatic.MessageBoxError(objreturndbmlMastersCollection.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            { isBusy = false; ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString()); }
            finally
            { isBusy = false; }
        }

        private void ActiveFPSGetAllCompleted(object sender, ActiveFPSGetAllCompletedEventArgs e)
        {
            try
            {
                returndbmlActiveFPS objreturndbmlActiveFPS = e.Result;
                if (objreturndbmlActiveFPS != null && objreturndbmlActiveFPS.objdbmlStatus.StatusId == (int)CommonEnumAndInts.StatusIds.OK)
                {
                    // Both pickers get the same list object.
                    listSourceActiveFPS = objreturndbmlActiveFPS.objdbmlActiveHeaderView;
                    listDestinationActiveFPS = objreturndbmlActiveFPS.objdbmlActiveHeaderView;
                }
                else
                {
                    commonStatic.MessageBoxError(objreturndbmlActiveFPS.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            { ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString()); }
            finally
            { isBusy = false; }
        }
        #endregion        

        /// <summary>
        /// Fills the search grid; on failure the status text is shown and the previous rows stay.
        /// </summary>
        private void BulkTransferSearchViewGetByBPIdCompleted(object sender, BulkTransferSearchViewGetByBPIdCompletedEventArgs e)
        {
            try
            {
                returndbmlBulkTransferSearchView objreturndbmlBulkTransferSearchView = e.Result;
                if (objreturndbmlBulkTransferSearchView != null && objreturndbmlBulkTransferSearchView.objdbmlStatus.StatusId == (int)CommonEnumAndInts.StatusIds.OK)
                {
                    this.listBulkTransferSearchView = objreturndbmlBulkTransferSearchView.objdbmlBulkTransferSearchView;
                }
                else
                {
                    commonStatic.MessageBoxError(objreturndbmlBulkTransferSearchView.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            { ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString()); }
            finally
            { isBusy = false; }
        }

        /// <summary>
        /// Common end of the add save, the edit save and the search double-click. On OK it stores
        /// the reply, resets the button control's page-load rights and the element rights for the
        /// document's current stage, then calls SetSearchedDocument to fill the screen. isBusy is
        /// cleared in finally.
        /// </summary>
        private void BulkTransferRCHeaderGetByBullkTransHeaderIdCompleted(object sender, BulkTransferRCHeaderGetByBullkTransHeaderIdCompletedEventArgs e)
        {
            try
            {
                #region Search Completed

                isBusy = true;
                returndbmlBulkTransferRationcard objreturndbmlBulkTransferRationcard = e.Result;
                if (objreturndbmlBulkTransferRationcard != null && objreturndbmlBulkTransferRationcard.objdbmlStatus.StatusId == (int)CommonEnumAndInts.StatusIds.OK)
                {
                    // Stored in the field before SetSearchedDocument, which reads it from there
                    // rather than from a parameter.
                    this.objreturndbmlBulkTransferRationcard = objreturndbmlBulkTransferRationcard;

                    #region SetELR


                    objucButtonControl.EnableDisableActionsPageLoad(BusinessProcessId, objreturndbmlBulkTransferRationcard.objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId);

                    returndbmlBPWFElementLinkView objreturndbmlBPWFElementLinkView = Agent.ElementsRightsViewGetByBPIdWorkFlowIdOfficeIdUserId(BusinessProcessId, objreturndbmlBulkTransferRationcard.objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId);
                    if (objreturndbmlBPWFElementLinkView != null && objreturndbmlBPWFElementLinkView.objdbmlStatus.StatusId == (int)CommonEnumAndInts.StatusIds.OK)
                    {
                        this.objdbmlBPWFElementLinkView = objreturndbmlBPWFElementLinkView.objdbmlBPWFElementLinkView;
                    }
                    else
                    {
                        // A failed rights lookup shows its status text, but the document is still
                        // put on screen.
                        commonStatic.MessageBoxError(objreturndbmlBPWFElementLinkView.objdbmlStatus.Status);
                    }
                    SetSearchedDocument();
                    #endregion
                }
                else
                {
                    commonStatic.MessageBoxError(objreturndbmlBulkTransferRationcard.objdbmlStatus.Status);
                }
                #endregion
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

    }
}
