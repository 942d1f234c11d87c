/*
 * Keeps the suspension, revoke and cancellation screens in step with their child controls. Each
 * child control passes itself in through cmducAttachment as it loads, and is cached in a field the
 * first time. Once the attachment control and both address controls are cached, the workflow is
 * requested, and the header is requested if one came in by navigation. Clearing, adding, printing,
 * validation and workflow selection all read those cached controls, so they depend on the load
 * step having run first. Most methods switch on intBusinessProcessId to pick the labels, tabs,
 * report names and validator for the current process, and exceptions are shown in a message box
 * rather than rethrown.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Common;
using MenuModule;
using System.Collections.ObjectModel;
using DevExpress.Xpf.Core.Commands;
using System.Data.Services.Client;
using Common.SmartePDSService;
using System.Reflection;
using Common.CustomControls;
using System.Linq;
using GalaSoft.MvvmLight.Command;
namespace FPSModule.ViewModels
{
    public partial class FPSSuspensionViewModel : VMbase
    {

        #region Attachment Control Code

        /// <summary>
        /// Each control's field is set only while it is still null, so a control that loads again
        /// keeps the first instance and does not rerun its setup call. Because the type checks are
        /// separate ifs rather than else-ifs, one object is tested against every type; at most one
        /// branch matches.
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
                        // Documents for the current business process are loaded once, when the
                        // attachment control is first cached.
                        objucAttachment.LoadDocuments(intBusinessProcessId);
                    }
                    if (obj is ucFPSInspection && objucFPSInspection == null)
                    {
                        objucFPSInspection = (ucFPSInspection)obj;
                        objucFPSInspection.VisibleInspection(intBusinessProcessId);
                    }
                    if (obj is ucTrack && objucTrack == null)
                    {
                        objucTrack = (ucTrack)obj;
                    }
                    if (obj is ucFPSLicense && objucFPSLicense == null)
                    {
                        objucFPSLicense = (ucFPSLicense)obj;
                    }
                    // Both address controls share the ucPresentAddress type, so the control's Name
                    // decides which field receives it. A ucPresentAddress with any other name is
                    // not cached.
                    if (obj is ucPresentAddress && ((ucPresentAddress)obj).Name == "ucApplicantAddress")
                    {
                        if (objucApplicantAddress == null)
                        {
                            objucApplicantAddress = (ucPresentAddress)obj;
                        }
                    }
                    if (obj is ucPresentAddress && ((ucPresentAddress)obj).Name == "ucFPSAddress")
                    {
                        if (objucFPSAddress == null)
                        {
                            objucFPSAddress = (ucPresentAddress)obj;

                        }
                    }
                    if (obj is ChildWindow.ucFPSSuspension && objucFPSSuspension == null)
                    {
                        objucFPSSuspension = (ChildWindow.ucFPSSuspension)obj;
                        // The suspension control's lookup data is loaded once, when that control
                        // is first cached.
                        objucFPSSuspension.LoadLookUpData();
                    }
                    if (obj is ChildWindow.ucFPSRevoke && objucFPSRevoke == null)
                    {
                        objucFPSRevoke = (ChildWindow.ucFPSRevoke)obj;
                    }
                    if (obj is ChildWindow.ucFPSCancellation && objucFPSCancellation == null)
                    {
                        objucFPSCancellation = (ChildWindow.ucFPSCancellation)obj;
                    }
                    if (obj is ChildWindow.cwFPSNewAllotmentSearchWindow && objcwFPSSearchView == null)
                    {
                        objcwFPSSearchView = (ChildWindow.cwFPSNewAllotmentSearchWindow)obj;
                        // Both search windows receive the current business process id when they
                        // are cached.
                        objcwFPSSearchView.BPId = intBusinessProcessId;
                    }
                    if (obj is ChildWindow.cwActiveFPSSearch && objcwActiveFPSSearch == null)
                    {
                        objcwActiveFPSSearch = (ChildWindow.cwActiveFPSSearch)obj;
                        objcwActiveFPSSearch.BPId = intBusinessProcessId;
                        // A navigated header id of 0 means no record was opened, so the active FPS
                        // search popup is shown at once. A positive id skips the popup, and the
                        // header is fetched further down instead.
                        if (intNavFPSHeaderId == 0)
                        {
                            ShowPopupWindowActiveFPS();
                        }
                    }
                    if (obj is ucSubmitWindow && objucSubmitWindow == null)
                    {
                        objucSubmitWindow = (ucSubmitWindow)obj;
                    }
                    if (obj is ucChangeStatusWindow && objucChangeStatusWindow == null)
                    {
                        objucChangeStatusWindow = (ucChangeStatusWindow)obj;
                    }

                    // The workflow and header requests wait until the attachment control and both
                    // address controls are cached. Any other control may still be unloaded when
                    // they start.
                    if (objucAttachment != null && objucFPSAddress != null && objucApplicantAddress != null
                        && objucAttachment != null)
                    {
                        // A null collection marks the workflow and header as not yet requested; it
                        // is set to an empty collection before the async calls so a later control
                        // load does not issue the requests a second time.
                        if (objdbmlWorkFlow == null)
                        {
                            objdbmlWorkFlow = new ObservableCollection<dbmlWorkFlow>();
                            Agent.WorkFlowGetByBPId(intBusinessProcessId, WorkFlowGetByBPIdCompleted);
                            // The header is requested only for a positive navigated id; 0 leaves
                            // the screen without a loaded header.
                            if (intNavFPSHeaderId > 0)
                            {
                                FPSAgent.FPSHeaderGetByHeaderId(intNavFPSHeaderId, FPSHeaderGetByHeaderIdCompleted);
                            }
                        }

                    }
                }
            }
            catch (Exception Ex)
            {
                // Builds the message from the assembly name, class name, method name and exception
                // text. The method then returns normally.
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, Ex.Message.ToString());
            }
        }
        #endregion
        #region Properties

        /// <summary>
        /// Backing field for IsEnablebtnPrintACK. The setter raises a change notification on every
        /// assignment, including when the value has not changed.
        /// </summary>
        private bool _IsEnablebtnPrintACK;
        public bool IsEnablebtnPrintACK
        {
            get { return _IsEnablebtnPrintACK; }
            set
            {
                _IsEnablebtnPrintACK = value;
                RaisePropertyChanged("IsEnablebtnPrintACK");
            }
        }


        public RelayCommand<System.Windows.RoutedEventArgs> cmdReportViewerLoad { get; private set; }
        /// <summary>
        /// Caches the report viewer taken from the loaded event's OriginalSource, keeping only the
        /// first one. Both print commands call into this viewer.
        /// </summary>
        private void oncmdReportViewerLoad(System.Windows.RoutedEventArgs obj)
        {
            if (obj != null && objucReportViewerView == null)
            {
                objucReportViewerView = (ucReportViewerView)obj.OriginalSource;
            }

        }
        /// <summary>
        /// Caption for the main print button, filled by SetPrintButtonVisibleandCaption.
        /// </summary>
        private string _PrintbtnCaptionName;
        public string PrintbtnCaptionName 
        {
            get { return _PrintbtnCaptionName; }
            set
            {
                _PrintbtnCaptionName = value;
                RaisePropertyChanged("PrintbtnCaptionName"); 
            } 
        }

        /// <summary>
        /// Starts collapsed, so the news item print button stays hidden unless the process is
        /// suspension.
        /// </summary>
        private Visibility _IsVisiblebtnSusItem = Visibility.Collapsed;
        public Visibility IsVisiblebtnSusItem
        {
            get { return _IsVisiblebtnSusItem; }
            set 
            { 
                _IsVisiblebtnSusItem = value;
                RaisePropertyChanged("IsVisiblebtnSusItem"); 
            }
        }

        /// <summary>
        /// Only suspension shows the extra news item print button; revoke and cancellation hide it
        /// and change the caption. Any other process id leaves both values untouched.
        /// </summary>
        void SetPrintButtonVisibleandCaption()
        {
            switch ( intBusinessProcessId)
            {
                case (int)FPSBusinessProcess.Suspension:
                    {
                        IsVisiblebtnSusItem = Visibility.Visible;
                        PrintbtnCaptionName = "Suspension Order";
                    }
                    break;
                case (int)FPSBusinessProcess.Revoke:
                    {
                        IsVisiblebtnSusItem = Visibility.Collapsed;
                        PrintbtnCaptionName = "Revoke Order";
                    }
                    break;
                case (int)FPSBusinessProcess.Cancellation:
                    {
                        IsVisiblebtnSusItem = Visibility.Collapsed;
                        PrintbtnCaptionName = "Cancellation Order";
                    }
                    break;

            }
        }
        public ICommand cmdPrint
        {
            get;
            private set;
        }
        /// <summary>
        /// Prints only for a header whose HeaderId is not 0. A fresh header created by ClearAll is
        /// skipped, so nothing prints before a record is saved or loaded.
        /// </summary>
        private void oncmdPrint(object obj)
        {
            try
            {
                if (rowFPSHeader != null && rowFPSHeader.HeaderId != 0)
                {
                    BPWiseReport();
                }
            }
            catch (Exception Ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, Ex.Message.ToString());
            }
        }
        public ICommand cmdPrintSuspensionItem
        {
            get;
            private set;
        }
        private void oncmdPrintSuspensionItem(object obj)
        {
            try
            {
                // Needs a saved header, the cached suspension control and its suspension row. It
                // also calls into the report viewer cached by cmdReportViewerLoad.
                if (rowFPSHeader != null && objucFPSSuspension != null && rowFPSHeader.HeaderId != 0 && objucFPSSuspension.rowFPSSuspension !=null)
                {
                    objucReportViewerView.ReportSettingGetByBPIdFPSId("rptSuspensionNewsItem", intBusinessProcessId, rowFPSHeader.HeaderId);
                    objucReportViewerView.ShowHandlerDialog();
                }
            }
            catch (Exception Ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, Ex.Message.ToString());
            }
        }

         
        /// <summary>
        /// Maps the process to a report name: suspension uses rptFPSSuspensionOrder, revoke uses
        /// rptRevokeOrder and cancellation uses rptCancellationOrder. It then loads that report's
        /// settings for the current header and shows the viewer dialog. Any other process id prints
        /// nothing.
        /// </summary>
        private void BPWiseReport()
        {
            switch (intBusinessProcessId)
            {

                case (int)FPSBusinessProcess.Suspension:
                    {
                        if (rowFPSHeader != null)
                        {
                            objucReportViewerView.ReportSettingGetByBPIdFPSId("rptFPSSuspensionOrder", intBusinessProcessId, rowFPSHeader.HeaderId);
                            objucReportViewerView.ShowHandlerDialog();
                        }
                    }
                    break;
                case (int)FPSBusinessProcess.Revoke:
                     {
                        if (rowFPSHeader != null)
                        {
                            objucReportViewerView.ReportSettingGetByBPIdFPSId("rptRevokeOrder", intBusinessProcessId, rowFPSHeader.HeaderId);
                            objucReportViewerView.ShowHandlerDialog();
                        }
                    }
                    break;
                case (int)FPSBusinessProcess.Cancellation:
                    {
                        if (rowFPSHeader != null)
                        {
                            objucReportViewerView.ReportSettingGetByBPIdFPSId("rptCancellationOrder", intBusinessProcessId, rowFPSHeader.HeaderId);
                            objucReportViewerView.ShowHandlerDialog();
                        }
                    }
                    break;


            }
        }



        #endregion
        #region  General Functions

        private void PremisesGetAll()
        {

            // Because of the "as" cast, a result that is not a DataServiceQuery leaves the field
            // null. In that case LoadData requests it again on its next call.
            DSQueryPremisesType = Agent.DSMasterCollectionGetByBusinessProcessId(CommonHardCodeFunctions.GetPremiseTypeId()) as DataServiceQuery<dbmlMasterCollection>;
        }

        /// <summary>
        /// Every listed process hides the FPS detail and license tabs and opens tab index 1.
        /// Suspension also hides the FIC revoke panel and titles the tab "Transfer Ration Card".
        /// Revoke shows the revoke and inspection panels and relabels the date. Cancellation shows
        /// its own panel, hides inspection and clears the tab title.
        /// </summary>
        private void EnableTabBPWise()
        {
            switch (intBusinessProcessId)
            {
                case (int)FPSBusinessProcess.Suspension:
                    {

                        this.FPSDetailVisibility = Visibility.Collapsed;
                        this.FPSLicenseVisibility = Visibility.Collapsed;
                        this.FICRevokeVisibility = Visibility.Collapsed;
                        TabControlMainIndex = 1;
                        TabHeaderName = "Transfer Ration Card";
                    }
                    break;
                case (int)FPSBusinessProcess.Revoke:
                    {

                        this.FPSDetailVisibility = Visibility.Collapsed;
                        this.FPSLicenseVisibility = Visibility.Collapsed;
                        this.FPSBulkVisibility = Visibility.Collapsed;
                        revokeVisibility = Visibility.Visible;
                        FPSInspectionVisibility = Visibility.Visible;
                        AppDateLabel = "Revoke Date";
                        TabHeaderName = "Revoke FIC ";
                        TabControlMainIndex = 1;
                    }
                    break;
                case (int)FPSBusinessProcess.Cancellation:
                    {

                        this.FPSDetailVisibility = Visibility.Collapsed;
                        this.FPSLicenseVisibility = Visibility.Collapsed;
                        this.FPSBulkVisibility = Visibility.Collapsed;

                        FICRevokeVisibility = Visibility.Collapsed;
                        FPSInspectionVisibility = Visibility.Collapsed;
                        TabHeaderName = "";
                        TabControlMainIndex = 1;
                        cancellationVisibility = Visibility.Visible;

                        AppDateLabel = "Cancellation  Date";

                    }
                    break;

            }

        }
        #endregion
        /// <summary>
        /// Prepares the screen for a new record. ClearAll runs before LoadPreRequiredData, so
        /// LoadData sees the new empty header; a null TehsilId on that header means no destination
        /// FPS list is fetched. The screen is flagged as adding, not editing, and attachment and
        /// inspection input is disabled. The workflow is then set for the process, and the old
        /// detail snapshot is dropped.
        /// </summary>
        private void AddSettings()
        {
            try
            {
                ClearAll();
                objucButtonControl.EnableDisableActions("add");
                LoadPreRequiredData();
                this.IsAddHeader = true;
                IsEditHeader = false;
                objucFPSInspection.IsEditHaeder = false;
                objucAttachment.EnabledControl = false;
                objucFPSInspection.EnableControl = false;
                objucWorkFlow.SetWorkFlowByBPId(intBusinessProcessId);
                objreturndbmlFPSDetailOld = null;
            }
            catch (Exception Ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, Ex.Message.ToString());
            }
        }
        /// <summary>
        /// Assigns new empty rows and collections instead of emptying the existing ones, so
        /// anything bound to these properties receives a new object. Every cached child control
        /// must already be set. A null one throws, the exception is shown, and the assignments
        /// after it do not run.
        /// </summary>
        private void ClearAll()
        {
            try
            {
                IsCheckedDestination = false;
                IsCheckedSource=false;
                FPSNoNameLabel = string.Empty;
                intToFPSUniqueId = 0;

                rowFPSHeader = new dbmlFPSHeader();
                objucApplicantAddress.objdbmlAddressRow = new dbmlAddress();
                objucFPSAddress.objdbmlAddressRow = new dbmlAddress();
                objucFPSInspection.rowFPSInspection = new dbmlFPSInspection();
                objucFPSInspection.objdbmlWorkFlowActivityView = new ObservableCollection<dbmlWorkFlowActivityView>();
                objucFPSSuspension.rowFPSSuspension = new dbmlFPSSuspension();
                listFPSRCTransferView = new ObservableCollection<dbmlFPSRCTransferView>();
                listActiveRCViewForTransfer = new ObservableCollection<dbmlActiveRCViewForTransfer>();
                listFPSRCTransferViewRevoke = new ObservableCollection<dbmlFPSRCTransferView>();
                objucFPSLicense.rowFPSLicense = new dbmlFPSLicenseDetail();
                objucFPSLicense.objdbmlWorkFlowActivityView = new ObservableCollection<dbmlWorkFlowActivityView>();
                objucAttachment.ClearDocuments();
                // Setting the track query to null removes the track list the track control was
                // showing.
                objucTrack.DSQueryTrack = null;
                objucAttachment.ClearDocuments();
            }
            catch (Exception Ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, Ex.Message.ToString());
            }
        }

        /// <summary>
        /// Loads this view model's lookups first, then lets each address control load its own data.
        /// </summary>
        private void LoadPreRequiredData()
        {
            LoadData();
            objucApplicantAddress.LoadData();
            objucFPSAddress.LoadData();

        }
        /// <summary>
        /// Each lookup is fetched only while its query is still null, so repeated calls reuse what
        /// is already loaded. The destination FPS list needs a tehsil from the header and is
        /// skipped when TehsilId is null.
        /// </summary>
        private void LoadData()
        {
            try
            {
                if (DSQueryPremisesType == null)
                {
                    PremisesGetAll();
                }
                if (DSQueryDestinationFPS == null)
                {
                    if (rowFPSHeader != null && rowFPSHeader.TehsilId != null)
                    {
                        FPSGetByTehsilId(Convert.ToInt32(rowFPSHeader.TehsilId));
                    }
                }
            }
            catch (Exception Ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, Ex.Message.ToString());
            }
        }

        /// <summary>
        /// ClearAllRow runs before any command is created. The method ends with
        /// SetPrintButtonVisibleandCaption, so intBusinessProcessId must already be set when it is
        /// called.
        /// </summary>
        public void InitializeCommands()
        {
            try
            {
                ClearAllRow();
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
                cmdClose = new DelegateCommand<object>(oncmdClose);
                cmducButtonControl = new RelayCommand<object>(oncmducButtonControl);
                cmducWorkFlow = new RelayCommand<object>(oncmducWorkFlow);
                // Every child control registers through this one command, not only the attachment
                // control.
                cmducAttachment = new RelayCommand<object>(oncmducAttachment);
                cmdMouseDoubleClickSearch = new DelegateCommand<object>(oncmdMouseDoubleClickSearch);
                cmdDocStatusChange = new DelegateCommand<object>(oncmdDocStatusChange);
                cmdSubmitDoc = new DelegateCommand<object>(oncmdSubmitDoc);
                cmdRCTabItemChanged = new RelayCommand<object>(oncmdRCTabItemChanged);
                cmdReportViewerLoad = new RelayCommand<RoutedEventArgs>(oncmdReportViewerLoad);
                cmdPrint = new DelegateCommand<object>(oncmdPrint);
                cmdPrintSuspensionItem = new DelegateCommand<object>(oncmdPrintSuspensionItem);
                cmdGetData = new DelegateCommand<object>(oncmdGetData);
                cmdCheckedSource = new DelegateCommand<object>(oncmdCheckedSource);
                cmdCheckedDestination = new DelegateCommand<object>(oncmdCheckedDestination);
                cmdCheckedPresentToPermanent = new DelegateCommand<object>(oncmdCheckedPresentToPermanent);
                SetPrintButtonVisibleandCaption();
            }
            catch (Exception Ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, Ex.Message.ToString());
            }
        }



        /// <summary>
        /// Builds the list of selectable workflow steps and a default WorkFlowId from the chosen
        /// action. The workflow choice is locked unless the action is revert. Example with step
        /// sequences 1 to 4 and intWFSequence = 2: forward or approve offers step 3, revert offers
        /// steps 1 only, and reject offers step 2.
        /// </summary>
        private void BindWorkFlow()
        {
            EnabledWF = false;
            if (_ActionId != null && objdbmlWorkFlow != null && objdbmlWorkFlow.Count > 0)
            {
                if (_ActionId == CommonHardCodeFunctions.GetForwardStatus() || _ActionId == CommonHardCodeFunctions.GetApproveStatus())
                {
                    // If the current activity is already at the step with the highest sequence,
                    // forward or approve keeps that same step instead of looking for sequence + 1.
                    // With sequences 1 to 4 and the activity at step 4, the list holds only step
                    // 4.
                    if (objdbmlWorkFlowActivityView != null && objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId == (objdbmlWorkFlow.Where(itm => itm.Sequence == objdbmlWorkFlow.Max(seq => seq.Sequence)).FirstOrDefault().WorkFlowId))
                    {
                        dbmlLstWorkFlow = new ObservableCollection<dbmlWorkFlow>(objdbmlWorkFlow.Where(itm => itm.WorkFlowId == objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId));
                        WorkFlowId = objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId;
                    }
                    else
                    {
                        dbmlLstWorkFlow = new ObservableCollection<dbmlWorkFlow>(objdbmlWorkFlow.Where(itm => itm.Sequence == intWFSequence + 1));
                        // WorkFlowId changes only when a step with the next sequence exists;
                        // otherwise the earlier value stays.
                        if (dbmlLstWorkFlow.Count > 0) WorkFlowId = dbmlLstWorkFlow.FirstOrDefault().WorkFlowId;
                    }
                }
                else if (_ActionId == CommonHardCodeFunctions.GetRevertStatus())
                {
                    dbmlLstWorkFlow = new ObservableCollection<dbmlWorkFlow>(objdbmlWorkFlow.Where(itm => itm.Sequence < intWFSequence));
                    // Revert is the only action that unlocks the choice, and it leaves no step
                    // preselected.
                    EnabledWF = true;
                    WorkFlowId = null;
                }
                else if (_ActionId == CommonHardCodeFunctions.GetRejectStatus())
                {
                    dbmlLstWorkFlow = new ObservableCollection<dbmlWorkFlow>(objdbmlWorkFlow.Where(itm => itm.Sequence == intWFSequence));
                    if (dbmlLstWorkFlow.Count > 0) WorkFlowId = dbmlLstWorkFlow.FirstOrDefault().WorkFlowId;
                }
            }
        }

        /// <summary>
        /// Turns the transfer ration card fields and both FPS grids on or off together.
        /// </summary>
        private void EnableDisableControlTransferRationCard(bool blnStatus)
        {
            ControlEnabledTranFIC = blnStatus;
            IsEnabledGridSourceFPS = blnStatus;
            IsEnabledGridDestinationFPS = blnStatus;
        }

        private void SetInspectionTabControlIndex()
        {
            // Resetting to 0 first means a process id not listed below lands on the first tab.
            TabControlMainIndex = 0;
            switch (intBusinessProcessId)
            {
                // Each process opens its own tab index: suspension 7, revoke 3, cancellation 2.
                case (int)FPSBusinessProcess.Suspension:
                    {
                        TabControlMainIndex = 7;
                    }
                    break;
                case (int)FPSBusinessProcess.Revoke:
                    {
                        TabControlMainIndex = 3;
                    }
                    break;
                case (int)FPSBusinessProcess.Cancellation:
                    {
                        TabControlMainIndex = 2;
                    }
                    break;

            }
        }
        /// <summary>
        /// Builds "ShopNo / ShopName" when both are present, the shop number alone when only the
        /// number is present, and an empty label when there is no number, even if a name exists.
        /// For example, "12" and "Main" give "12 / Main". rowFPSHeader must not be null.
        /// </summary>
        private void FOSNoandNameDetail()
        {
            FPSNoNameLabel = string.Empty;
            if (rowFPSHeader.ShopNo != null && rowFPSHeader.ShopNo != string.Empty)
            {
                FPSNoNameLabel = rowFPSHeader.ShopNo;
            }

            if (rowFPSHeader.ShopNo != null && rowFPSHeader.ShopNo != string.Empty && rowFPSHeader.ShopName != null && rowFPSHeader.ShopName != string.Empty)
            {
                FPSNoNameLabel = string.Empty;
                FPSNoNameLabel = rowFPSHeader.ShopNo + " / " + rowFPSHeader.ShopName;
            }
        }
        
        /// <summary>
        /// Passes validation to the child control of the current process. A process id not listed
        /// returns true, and an exception shows its message and returns false.
        /// </summary>
        private Boolean CheckValidate()
        {
            bool blnvalid = true;

            try
            {
                switch (intBusinessProcessId)
                {
                    case (int)FPSBusinessProcess.Suspension:
                        {
                           blnvalid = objucFPSSuspension.CheckValidate();
                        } 
                        break;
                    case (int)FPSBusinessProcess.Revoke:
                        {
                            blnvalid = objucFPSRevoke.CheckValidate();
                        }
                        break;
                    case (int)FPSBusinessProcess.Cancellation:
                        {
                            blnvalid = objucFPSCancellation.CheckValidate(); 
                        }
                        break;
                }

            }
            catch (Exception e)
            {
                blnvalid = false;
                commonStatic.MessageBoxInformation(e.Message);
            }
            return blnvalid;

        }



    }
}
