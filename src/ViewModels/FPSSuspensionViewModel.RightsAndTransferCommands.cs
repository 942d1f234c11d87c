/*
 * Decides which editors, grids and buttons on the FPS suspension screen are usable after a
 * workflow status change, and handles the controls that move ration card rows between a source
 * list and a destination list. SetRightsAfterChangeStatus reads the first workflow activity row
 * and the element links of the business process. It disables everything first, then switches on
 * only the panels whose element is linked, and only when the activity is open and assigned to the
 * current user. The check-all commands set or clear ZZSelect on every row of one list and then
 * reassign that list so the grid redraws. cmdGetData takes a button name as a string and routes it
 * to the loading, moving, removing, reallocating or refreshing routine.
 */
#region Using
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using Common;
using Common.CustomControls;
using System.Collections.ObjectModel;
using System.Windows;
using DevExpress.Xpf.Editors;
using Common.ServiceAgent.MasterWCFAgent;
using System.Data.Services.Client;
using GalaSoft.MvvmLight.Command;
using Common.SmartePDSService;
using DevExpress.Xpf.Grid;
using System.Windows.Controls;
using System.Reflection;
using FPSModule.ChildWindow;
using Microsoft.Practices.Prism.Interactivity;
#endregion

namespace FPSModule.ViewModels
{
    public partial class FPSSuspensionViewModel : VMbase, IConfirmNavigationRequest
    {
        #region Control/Model

        /// <summary>
        /// Expects objdbmlWorkFlowActivityView to hold at least one row, because every branch reads
        /// FirstOrDefault() without a null check. Unlike the command handlers, any exception here
        /// goes to the caller unchanged.
        /// </summary>
        private void SetRightsAfterChangeStatus()
        {
            try
            {
                // The workflow row is matched on the WorkFlowId of the first activity row. Its
                // PropertyId decides further down whether the transfer controls may open.
                dbmlWorkFlow rowWorkFlow = objdbmlWorkFlow.Where(itm => itm.WorkFlowId
                                    == objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId).FirstOrDefault();
                // Everything is disabled first, so each branch below only switches on what the
                // current state allows. Any control that no branch touches stays disabled.
                DisableControls();
                // Only the user the activity is assigned to can get editable controls. UserId 0
                // gets the "Pendingsearch" button set, and any other user gets "Othersearch".
                if (objdbmlWorkFlowActivityView.FirstOrDefault().UserId == SecurityInfoClient.UserId)
                {
                    // Panels become editable only while the activity is open. Hold and every other
                    // status only choose a button set.
                    if (objdbmlWorkFlowActivityView.FirstOrDefault().StatusPropertyId == CommonHardCodeFunctions.GetOpenStatus())
                    {
                        // Each check below counts the links whose ElementId equals that element's
                        // id for this business process, and any count above zero turns the
                        // matching panel on. For example, if the attachment element is linked
                        // once, Count is 1 and attachments become editable.
                        if (objdbmlBPWFElementLinkView.Where(itm => itm.ElementId ==
                                CommonHardCodeFunctions.GetFPSAttachmentElementId(intBusinessProcessId)).ToList().Count > 0)
                        {
                            objucAttachment.EnabledControl = true;
                        }
                        // The transfer controls need both the inspection workflow type and a
                        // linked transfer element. Either condition alone leaves them disabled.
                        if ((rowWorkFlow.PropertyId == CommonHardCodeFunctions.GetInspectionWorkFlowTypeId())
                            && objdbmlBPWFElementLinkView.Where(itm => itm.ElementId ==
                                CommonHardCodeFunctions.GetTransferRationCardElementId(intBusinessProcessId)).ToList().Count > 0)
                        {
                            EnableDisableControlTransferRationCard(true);
                            
                        }

                        if (objdbmlBPWFElementLinkView.Where(itm => itm.ElementId ==
                               CommonHardCodeFunctions.GetRevokeRationCardElementId(intBusinessProcessId)).ToList().Count > 0)
                        {
                            // The revoke grid and its fetch button open only while no revoke rows
                            // are loaded. The reallocate button is kept off in that case, and once
                            // revoke rows exist, the state left by DisableControls stands.
                            if (listFPSRCTransferViewRevoke == null || listFPSRCTransferViewRevoke.Count == 0)
                            {
                                IsEnablebtnGetRationCardReAllocated = true;
                                IsEnableGridRationCardRevoke = true;
                                IsEnablebtnReAllocated = false;
                            }
                        }
                        if (objdbmlBPWFElementLinkView.Where(itm => itm.ElementId ==
                                CommonHardCodeFunctions.GetFPSInspectionElementId(intBusinessProcessId)).ToList().Count > 0)
                        {
                            objucFPSInspection.IsEnabledEdit = true;
                            // When the inspection element is linked, the screen opens on the
                            // inspection tab, whose index depends on the process.
                            SetInspectionTabControlIndex();
                        }
                        if (objdbmlBPWFElementLinkView.Where(itm => itm.ElementId ==
                                CommonHardCodeFunctions.GetFPSBankDetailElementId(intBusinessProcessId)).ToList().Count > 0)
                        {
                            // Bank detail and license detail both enable the same license panel,
                            // each through its own flag. When both elements are linked, the panel
                            // ends up with both flags set.
                            objucFPSLicense.IsEnabledEdit = true;
                            objucFPSLicense.IsBankDetail = true;
                        }
                        if (objdbmlBPWFElementLinkView.Where(itm => itm.ElementId ==
                                CommonHardCodeFunctions.GetFPSLicenseDetailElementId(intBusinessProcessId)).ToList().Count > 0)
                        {
                            objucFPSLicense.IsEnabledEdit = true;
                            objucFPSLicense.IsLicenseDetail = true;
                        }
                        if (objdbmlBPWFElementLinkView.Where(itm => itm.ElementId ==
                                CommonHardCodeFunctions.GetFPSSuspensionElementId(intBusinessProcessId)).ToList().Count > 0)
                        {
                            objucFPSSuspension.IsEnabledEdit = true;
                        }
                        if (objdbmlBPWFElementLinkView.Where(itm => itm.ElementId ==
                                CommonHardCodeFunctions.GetFPSRevokeElementId(intBusinessProcessId)).ToList().Count > 0)
                        {
                            objucFPSRevoke.IsEnabledEdit = true;
                            // The panel saves with its own copy of the case's current activity, so it reloads after the step changed.
                            objucFPSRevoke.LoadData(intPKFPSHeaderId, intBusinessProcessId);
                        }
                        if (objdbmlBPWFElementLinkView.Where(itm => itm.ElementId ==
                                CommonHardCodeFunctions.GetFPSCancellationElementId(intBusinessProcessId)).ToList().Count > 0)
                        {
                            objucFPSCancellation.IsEnabledEdit = true;
                            objucFPSCancellation.LoadData(intPKFPSHeaderId, intBusinessProcessId);
                        }
                        // This button set applies whenever the activity is open and owned by the
                        // current user, whichever elements are linked.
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
                }
                else
                {
                }
            }
            catch (Exception)
            {

                throw;

            }
        }

        /// <summary>
        /// The setter is private, so only this class can assign the command that the view fires on
        /// a tab change.
        /// </summary>
        public RelayCommand<object> cmdRCTabItemChanged
        {
            get { return _cmdRCTabItemChanged; }
            private set { _cmdRCTabItemChanged = value; }
        }
        /// <summary>
        /// Acts only when the sender is the DXTabControl named TabControlMain and its selected tab
        /// is DXTabItmTrack. Both names are compared after ToUpper, so letter case does not matter.
        /// Any other sender, or any other selected tab, is ignored.
        /// </summary>
        private void oncmdRCTabItemChanged(object obj)
        {
            try
            {
                if (obj != null)
                {
                    if (obj is DevExpress.Xpf.Core.DXTabControl)
                    {
                        DevExpress.Xpf.Core.DXTabControl TabControlMainSelect = obj as DevExpress.Xpf.Core.DXTabControl;
                        if (TabControlMainSelect.Name.ToUpper() == "TABCONTROLMAIN")
                        {
                            DevExpress.Xpf.Core.DXTabItem dXTabItem;
                            dXTabItem = (DevExpress.Xpf.Core.DXTabItem)TabControlMainSelect.SelectedItem;
                            if (dXTabItem.Name.ToUpper() == "DXTABITMTRACK")
                            {
                                // The tracking panel needs a loaded detail with at least one
                                // header. Without one, switching to the tab loads nothing.
                                if (objreturndbmlFPSDetail != null)
                                {
                                    if (objreturndbmlFPSDetail.objdbmlHeader != null && objreturndbmlFPSDetail.objdbmlHeader.Count > 0)
                                    {
                                        // Tracking is loaded for the first header of the current
                                        // detail, under the current business process.
                                        objucTrack.LoadData(intBusinessProcessId, objreturndbmlFPSDetail.objdbmlHeader.FirstOrDefault().HeaderId);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception EX)
            {
                // The exception is shown in a message box naming the assembly, the declaring class
                // and the method, so the command does not throw back into the view.
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
                                                    MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                                                    MethodBase.GetCurrentMethod().Name, EX.Message.ToString());
            }
        }

        #endregion

        #region Properties

        #region BOOL-Property
        /// <summary>
        /// Each setter raises PropertyChanged on every assignment, even when the value is
        /// unchanged.
        /// </summary>
        public bool ControlEnabledTranFIC
        {
            get { return _ControlEnabledTranFIC; }
            set { _ControlEnabledTranFIC = value; RaisePropertyChanged("ControlEnabledTranFIC"); }
        }

        public bool IsEnabledGridSourceFPS
        {
            get { return _IsEnabledGridSourceFPS; }
            set { _IsEnabledGridSourceFPS = value; RaisePropertyChanged("IsEnabledGridSourceFPS"); }
        }

        public bool IsEnabledGridDestinationFPS
        {
            get { return _IsEnabledGridDestinationFPS; }
            set { _IsEnabledGridDestinationFPS = value; RaisePropertyChanged("IsEnabledGridDestinationFPS"); }
        }

        public int intToFPSUniqueId
        {
            get { return _intToFPSUniqueId; }
            set { _intToFPSUniqueId = value; RaisePropertyChanged("intToFPSUniqueId"); }
        }
        #endregion

        #region List-Property

        /// <summary>
        /// Source-side rows bound to a grid. The check-all command relies on reassigning this
        /// property, not on editing its items, to make the grid refresh.
        /// </summary>
        public ObservableCollection<dbmlActiveRCViewForTransfer> listActiveRCViewForTransfer
        {
            get
            {
                return _objdbmlActiveRCViewForTransfer;
            }
            set
            {
                _objdbmlActiveRCViewForTransfer = value;
                RaisePropertyChanged("listActiveRCViewForTransfer");
            }
        }

        /// <summary>
        /// Destination-side rows, refreshed the same way by the destination check-all command.
        /// </summary>
        public ObservableCollection<dbmlFPSRCTransferView> listFPSRCTransferView
        {
            get
            {
                return _objdbmlFPSRCTransferView;
            }
            set
            {
                _objdbmlFPSRCTransferView = value;
                RaisePropertyChanged("listFPSRCTransferView");
            }
        }

        /// <summary>
        /// Unlike the lists above, assigning either Global list raises no PropertyChanged, so
        /// bindings do not see a new collection.
        /// </summary>
        public ObservableCollection<dbmlActiveRCViewForTransfer> GlobalActiveRCViewForTransferList
        {
            get { return _dbmlActiveRCViewForTransferGlobal; }
            set
            {
                _dbmlActiveRCViewForTransferGlobal = value;
            }
        }
        public ObservableCollection<dbmlFPSRCTransferView> GloballistFPSRCTransferView
        {
            get { return _GloballistFPSRCTransferView; }
            set
            {
                _GloballistFPSRCTransferView = value;
            }
        }
        #endregion

        #region Query-Property

        /// <summary>
        /// The agent's result is cast with as, so a result of any other type stores null. The
        /// setter then raises DSQueryDestinationFPS so bindings pick up the new query.
        /// </summary>
        void FPSGetByTehsilId(int intTehsilId)
        {
            DSQueryDestinationFPS = Agent.DSActiveFPSHeaderViewGetByTehsilId(intTehsilId) as DataServiceQuery;
        }

        public DataServiceQuery DSQueryDestinationFPS
        {
            get { return _DSQueryDestinationFPS; }
            set
            {
                _DSQueryDestinationFPS = value; RaisePropertyChanged("DSQueryDestinationFPS");
            }
        }
        #endregion

        #region BOOLListProperty
        public bool IsCheckedDestination
        {
            get { return _IsCheckedDestination; }
            set { _IsCheckedDestination = value; RaisePropertyChanged("IsCheckedDestination"); }
        }

        public ICommand cmdCheckedDestination
        {
            get { return _cmdCheckedDestination; }
            private set { _cmdCheckedDestination = value; }
        }
        /// <summary>
        /// Expects a RoutedEventArgs whose OriginalSource is a CheckEdit. Another type makes the
        /// cast throw, and the catch below shows that as a message box. A null IsChecked also
        /// throws at Value.
        /// </summary>
        private void oncmdCheckedDestination(object obj)
        {

            try
            {
                if (obj != null)
                {
                    RoutedEventArgs e = (RoutedEventArgs)obj;
                    var srcElement = (CheckEdit)e.OriginalSource;
                    if (srcElement.IsChecked.Value)
                    {
                        if (listFPSRCTransferView != null && listFPSRCTransferView.Count > 0)
                        {
                            foreach (dbmlFPSRCTransferView item in listFPSRCTransferView)
                            {
                                // A null or empty list is skipped, so the check box changes
                                // nothing.
                                item.ZZSelect = true;
                            }
                            // A new collection with the same items is assigned so the setter
                            // raises PropertyChanged and the grid re-reads each row's ZZSelect.
                            // This code does not announce the item changes alone. Example: with
                            // three unchecked rows, all three get ZZSelect true, and the list is
                            // rebuilt with those three rows.
                            listFPSRCTransferView = new ObservableCollection<dbmlFPSRCTransferView>(listFPSRCTransferView);
                        }
                    }
                    else
                    {
                        if (listFPSRCTransferView != null && listFPSRCTransferView.Count > 0)
                        {
                            foreach (dbmlFPSRCTransferView item in listFPSRCTransferView)
                            {
                                item.ZZSelect = false;
                            }
                            // Same rebuild as above, after every row has been cleared.
                            listFPSRCTransferView = new ObservableCollection<dbmlFPSRCTransferView>(listFPSRCTransferView);
                        }
                    }
                }
            }
            catch (Exception EX)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
                                                    MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                                                    MethodBase.GetCurrentMethod().Name, EX.Message.ToString());
            }
        }

        public bool IsCheckedSource
        {
            get { return _IsCheckedSource; }
            set { _IsCheckedSource = value; RaisePropertyChanged("IsCheckedSource"); }
        }

        public ICommand cmdCheckedSource
        {
            get { return _cmdCheckedSource; }
            private set { _cmdCheckedSource = value; }
        }
        /// <summary>
        /// Same steps as oncmdCheckedDestination, applied to listActiveRCViewForTransfer and driven
        /// by the source header check box.
        /// </summary>
        private void oncmdCheckedSource(object obj)
        {

            try
            {
                if (obj != null)
                {
                    RoutedEventArgs e = (RoutedEventArgs)obj;
                    var srcElement = (CheckEdit)e.OriginalSource;
                    if (srcElement.IsChecked.Value)
                    {
                        if (listActiveRCViewForTransfer != null && listActiveRCViewForTransfer.Count > 0)
                        {
                            foreach (dbmlActiveRCViewForTransfer item in listActiveRCViewForTransfer)
                            {
                                item.ZZSelect = true;
                            }
                            // The reassignment makes the source grid show the new ZZSelect values.
                            listActiveRCViewForTransfer = new ObservableCollection<dbmlActiveRCViewForTransfer>(listActiveRCViewForTransfer);
                        }
                    }
                    else
                    {
                        if (listActiveRCViewForTransfer != null && listActiveRCViewForTransfer.Count > 0)
                        {
                            foreach (dbmlActiveRCViewForTransfer item in listActiveRCViewForTransfer)
                            {
                                item.ZZSelect = false;
                            }
                            listActiveRCViewForTransfer = new ObservableCollection<dbmlActiveRCViewForTransfer>(listActiveRCViewForTransfer);
                        }
                    }
                }
            }
            catch (Exception EX)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
                                                    MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                                                    MethodBase.GetCurrentMethod().Name, EX.Message.ToString());
            }
        }
        #endregion

        #region Lookup/RadioButton-Property
        public ICommand cmdGetData
        {
            get { return _cmdGetData; }
            private set { _cmdGetData = value; }
        }
        /// <summary>
        /// Dispatches on the runtime type name of the parameter, and only String is handled. The
        /// string is the button name, and an unknown name or a non-string parameter does nothing.
        /// </summary>
        private void oncmdGetData(object obj)
        {
            try
            {
                if (obj != null)
                {
                    Type objType = obj.GetType();
                    string strTypeName = objType.Name;
                    switch (strTypeName)
                    {
                        case "String":
                            switch (obj.ToString())
                            {
                                case "btnGetData":
                                    // FPSUniqueId must be non-null and positive. The source check
                                    // box is cleared before loading so it does not stay checked
                                    // over the newly loaded rows. The header id is passed along
                                    // with the unique id.
                                    if (rowFPSHeader != null && rowFPSHeader.FPSUniqueId != null && rowFPSHeader.FPSUniqueId > 0)
                                    {
                                        IsCheckedSource = false;
                                        GetDataActiveRCViewForTransferGetByFPSId(Convert.ToInt32(rowFPSHeader.FPSUniqueId),
                                                                                                    rowFPSHeader.HeaderId);
                                    }
                                    break;
                                case "btnSourceFIC":
                                    // No header guard here, unlike the loading buttons. The called
                                    // routine works on whatever rows are in the lists.
                                    SetTransferFICSourceToDestination();
                                    break;
                                case "btnDestinationFPS":
                                    DeleteDestinationToSourceFPS();
                                    break;
                                case "btnGetRationCardReAllocated":
                                    // LinkId must be non-null and positive. It is converted to int
                                    // and used as the id for fetching cards to reallocate.
                                    if (rowFPSHeader != null && rowFPSHeader.LinkId != null && rowFPSHeader.LinkId > 0)
                                    {
                                        // The first argument is the suspension process; the
                                        // refresh below passes the same value.
                                        GetRationCardReAllocated((int)FPSBusinessProcess.Suspension, Convert.ToInt32(rowFPSHeader.LinkId));
                                    }
                                    break;
                                case "btnReAllocated":
                                    // No precondition is checked before InsertRevokeFIC runs.
                                    InsertRevokeFIC();
                                    break;
                                case "btnRefresh":
                                    // Needs a positive HeaderId. The destination check box is
                                    // cleared, then the destination cards for this header are
                                    // reloaded under the suspension process.
                                    if (rowFPSHeader != null && rowFPSHeader.HeaderId > 0)
                                    {
                                        IsCheckedDestination = false;
                                        GetRationCardFromDestinationFPS((int)FPSBusinessProcess.Suspension,
                                                                                        rowFPSHeader.HeaderId);
                                    }
                                    break;

                            }

                            break;

                    }

                }


            }
            catch (Exception EX)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
                                                    MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                                                    MethodBase.GetCurrentMethod().Name, EX.Message.ToString());
            }
        }
        #endregion

        #endregion
    }
}
