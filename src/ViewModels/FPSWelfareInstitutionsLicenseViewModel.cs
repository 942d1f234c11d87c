/*
 * Wires the welfare institution license screen's view events to data loading, pop-up windows and
 * action-button rights. Loaded-event commands each store a child control or pop-up in a field the
 * first time it arrives. Once the attachment control has been captured, the same handler starts
 * loading the workflows and, if a navigation key is waiting, the record itself. Double-clicking a
 * search grid row fetches that record through the service agent and closes the pop-ups, and the
 * named completion callbacks receive the results. The rights helpers read the element-link lists
 * and the first workflow activity to enable buttons, attachments and inspection editing, while
 * SetValue and CheckValidate prepare and check the header row and its commodity list.
 */
using System;
using System.Reflection;
using System.Collections.ObjectModel;
using System.Windows.Input;
using System.Linq;
using Microsoft.Practices.Prism.Regions;
using GalaSoft.MvvmLight.Command;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Core;
using Common;
using Common.SmartePDSService;

namespace FPSModule.ViewModels
{
    /// <summary>
    /// View Model for Transaction "FPSWelfareInstitutionsLicense"
    /// </summary>
    public partial class FPSWelfareInstitutionsLicenseViewModel : VMbase,
                                                                  IConfirmNavigationRequest,
                                                                  INavigationAware
    {
        #region State EventHandlers

        #region User Control ucButtonControl
        /// <summary>
        /// Handles the Loaded event of control UcButtonControl
        /// </summary>
        /// <param name="obj"></param>
        private void oncmducButtonControl(System.Windows.RoutedEventArgs obj)
        {
            try
            {
                // Loaded can fire many times, so the null check keeps the first captured button
                // control and runs page-load enabling only once. The second argument is 0 here,
                // whereas RefreshWorkFlowElementLink later passes the current activity's
                // WorkFlowId.
                if (obj != null && objucButtonControl == null)
                {
                    objucButtonControl = (Common.CustomControls.ucButtonControl)obj.OriginalSource;
                    objucButtonControl.EnableDisableActionsPageLoad(intBusinessProcessId, 0);
                }
            }
            catch (Exception ex)
            {
                // The exception is reported with the assembly, class and method names and is not
                // rethrown, so it never leaves the event handler.
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
                                                               MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                                                               MethodBase.GetCurrentMethod().Name,
                                                               ex.Message.ToString());
            }
        }
        #endregion

        #region LostFocus
        /// <summary>
        /// Gets/Sets the LostFocus event of RelayCommand
        /// </summary>
        public RelayCommand<System.Windows.RoutedEventArgs> cmdLostFocus { get; private set; }

        /// <summary>
        /// Handles the LostFocus event of control UcButtonControl
        /// </summary>
        /// <param name="obj"></param>
        private void oncmdLostFocus(System.Windows.RoutedEventArgs obj)
        {
        }

        #endregion

        #region User Control State

        public RelayCommand<System.Windows.RoutedEventArgs> cmducWorkFlow { get; private set; }

        /// <summary>
        /// Captures the workflow control on its first Loaded event and shows the workflow for the
        /// current business process through SetWorkFlowByBPId. Later events do nothing because
        /// objucWorkFlow is no longer null.
        /// </summary>
        private void oncmducWorkFlow(System.Windows.RoutedEventArgs obj)
        {
            try
            {
                //Loaded event is raised for every element.
                //Loaded event is called so many times with the help of a visual tree created.
                if (obj != null && objucWorkFlow == null)
                {
                    // OriginalSource is cast directly, so a source of any other type throws
                    // InvalidCastException, which the catch below reports.
                    objucWorkFlow = (Common.CustomControls.ucWorkFlow)obj.OriginalSource;
                    objucWorkFlow.SetWorkFlowByBPId(intBusinessProcessId);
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

        #region Html Tab State
        /// <summary>
        /// Gets/Sets the Tab Item Changed event of RelayCommand
        /// </summary>
        public RelayCommand<object> cmdRCTabItemChanged { get; private set; }
        
        /// <summary>
        /// Handle Selection Change event of Tab Item 
        /// </summary>
        /// <param name="obj"></param>
        private void oncmdRCTabItemChanged(object obj)
        {
            try
            {
                if (obj != null && obj is DXTabControl)
                {
                    DXTabControl dx = obj as DXTabControl;
                    DXTabItem dxti = ((DXTabItem)(dx.SelectedItem));
                    // The track tab is recognised by the selected tab item's Name, so renaming
                    // that tab in the view stops tracking from loading.
                    if (dxti.Name == "dxTabItmTrack")
                    {
                        // Tracking data loads only when a record is present, meaning the returned
                        // list exists and is not empty. It reloads each time the track tab is
                        // selected, keyed by the first entry's WelfareInstitutionsId.
                        if (objreturndbmlWelfareInstitutions != null && objreturndbmlWelfareInstitutions.objdbmlWelfareInstitutions != null && objreturndbmlWelfareInstitutions.objdbmlWelfareInstitutions.Count > 0)
                        {
                            objucTrack.LoadData(this.intBusinessProcessId, objreturndbmlWelfareInstitutions.objdbmlWelfareInstitutions.FirstOrDefault().WelfareInstitutionsId);
                        }
                    }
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

        #region User Control ucAttachment
        /// <summary>
        /// Gets/Sets the Loaded event of RelayCommand
        /// </summary>
        public RelayCommand<object> cmducAttachment { get; private set; }

        /// <summary>
        /// Handles the Loaded event of control UcTab
        /// </summary>
        /// <param name="obj"></param>
        private void oncmducAttachment(object obj)
        {
            try
            {
                //Loaded event is raised for every element.
                //Loaded event is called so many times with the help of a visual tree created.
                if (obj != null)
                {
                    if (obj is Common.CustomControls.ucAttachment)
                    {
                        if (objucAttachment == null)
                        {
                            objucAttachment = (Common.CustomControls.ucAttachment)obj;
                            objucAttachment.LoadDocuments(this.intBusinessProcessId);
                        }
                    }
                    if (obj is Common.CustomControls.ucPresentAddress)
                    {
                        // Only a ucPresentAddress whose Name is exactly "ucPresentAddress" is
                        // kept, so other address controls of the same type are not captured.
                        if (((Common.CustomControls.ucPresentAddress)(obj)).Name == "ucPresentAddress")
                        {
                            if (objucPresentAddress == null)
                            {
                                objucPresentAddress = (Common.CustomControls.ucPresentAddress)obj;
                            }
                        }
                    }
                    if (obj is Common.CustomControls.ucFPSInspection)
                    {
                        if (objucFPSInspection == null)
                        {
                            objucFPSInspection = (Common.CustomControls.ucFPSInspection)obj;
                        }
                    }
                    if (obj is Common.CustomControls.ucTrack)
                    {
                        if (objucTrack == null)
                        {
                            objucTrack = (Common.CustomControls.ucTrack)obj;
                        }
                    }

                    // The add-search pop-up is captured only for business processes 1151 and 1159.
                    // For every other process objcwWelInstiAddSearchView stays null.
                    if (intBusinessProcessId == 1151 ||
                    intBusinessProcessId == 1159)
                    {
                        if (obj is FPSModule.ChildWindow.cwWelInstiAddSearchView)
                        {
                            if (objcwWelInstiAddSearchView == null)
                            {
                                objcwWelInstiAddSearchView = (FPSModule.ChildWindow.cwWelInstiAddSearchView)obj;
                                // The pop-up gets this view model's business process id through
                                // BPId when it is captured.
                                objcwWelInstiAddSearchView.BPId = this.intBusinessProcessId;
                            }
                        }
                    }

                    if (obj is FPSModule.ChildWindow.cwFPSWalfareInstitutionsLicenceSearchView)
                    {
                        if (objcwFPSWalfareInstitutionsLicenceSearchView == null)
                        {
                            objcwFPSWalfareInstitutionsLicenceSearchView = (FPSModule.ChildWindow.cwFPSWalfareInstitutionsLicenceSearchView)obj;
                            // As with the add pop-up, the search pop-up is told the current
                            // business process through BPId when it is first captured.
                            objcwFPSWalfareInstitutionsLicenceSearchView.BPId = this.intBusinessProcessId;
                        }
                    }
                    if (obj is Common.CustomControls.ucSubmitWindow)
                    {
                        if (objucSubmitWindow == null)
                        {
                            objucSubmitWindow = (Common.CustomControls.ucSubmitWindow)obj;
                        }
                    }
                    if (obj is Common.CustomControls.ucChangeStatusWindow)
                    {
                        if (objucChangeStatusWindow == null)
                        {
                            objucChangeStatusWindow = (Common.CustomControls.ucChangeStatusWindow)obj;
                        }
                    }

                    #region For Loading
                    // The loading block runs on every Loaded event after the attachment control
                    // has been captured, whichever control raised it, so each load below carries
                    // its own guard against repeating.
                    if (objucAttachment != null)
                    {
                        if (objdbmlWorkFlow == null)
                        {
                            // Assigning an empty collection before the call marks the workflow
                            // request as started, so later Loaded events do not call
                            // WorkFlowGetByBPId again. WorkFlowGetByBPIdCompleted receives the
                            // result.
                            objdbmlWorkFlow = new ObservableCollection<dbmlWorkFlow>();
                            Agent.WorkFlowGetByBPId(intBusinessProcessId, WorkFlowGetByBPIdCompleted);
                        }
                        // A navigation key greater than 0 loads that record for the user's office.
                        // Resetting intNavPKWelfareInstId to 0 straight after the call keeps later
                        // Loaded events from requesting the same record again.
                        if (this.intNavPKWelfareInstId > 0)
                        {
                            intOfficeId = Common.SecurityInfoClient.OfficeId;
                            FPSAgent.WelfareInstitutionsGetByWelfareInstitutionsId(intBusinessProcessId, intOfficeId, this.intNavPKWelfareInstId, WelfareInstitutionsGetByWelfareInstitutionsIdCompleted);
                            this.intNavPKWelfareInstId = 0;
                        }
                    }
                    #endregion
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


        #region User Control PopUp Open

        /// <summary>
        /// Keeps the first search pop-up taken from the Loaded event's OriginalSource.
        /// oncmducAttachment can also set this field, and whichever handler runs first wins because
        /// of the null check.
        /// </summary>
        private void oncmdGDLoadSearch(System.Windows.RoutedEventArgs obj)
        {
            if (obj != null && objcwFPSWalfareInstitutionsLicenceSearchView == null)
                objcwFPSWalfareInstitutionsLicenceSearchView = (ChildWindow.cwFPSWalfareInstitutionsLicenceSearchView)obj.OriginalSource;
        }

        private void oncmdGDLoadAddPopUp(System.Windows.RoutedEventArgs obj)
        {
            // Uses the same business process restriction as oncmducAttachment, so the add pop-up
            // field is only ever set for 1151 and 1159.
            if (intBusinessProcessId == 1151 ||
                intBusinessProcessId == 1159)
            {
                if (obj != null && objcwWelInstiAddSearchView == null)
                    objcwWelInstiAddSearchView = (FPSModule.ChildWindow.cwWelInstiAddSearchView)obj.OriginalSource;
            }
        }

        /// <summary>
        /// Shows or hides the captured search pop-up. It needs
        /// objcwFPSWalfareInstitutionsLicenceSearchView to have been set by a Loaded handler, and
        /// any exception thrown while doing so is reported here rather than passed to the caller.
        /// </summary>
        private void ShowSearchWindow(bool blnShow)
        {
            try
            {
                if (blnShow)
                {
                    objcwFPSWalfareInstitutionsLicenceSearchView.ShowHandlerDialog();
                }
                else
                {
                    objcwFPSWalfareInstitutionsLicenceSearchView.HideHandlerDialog();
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
        /// Shows or hides the add-search pop-up in the same way. It relies on
        /// objcwWelInstiAddSearchView, which is captured only for the business processes checked in
        /// the Loaded handlers.
        /// </summary>
        private void ShowAddSearchWindow(bool blnShow)
        {
            try
            {
                if (blnShow)
                {
                    objcwWelInstiAddSearchView.ShowHandlerDialog();
                }
                else
                {
                    objcwWelInstiAddSearchView.HideHandlerDialog();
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
        #endregion

        #region Grid EventHandlers

        /// <summary>
        /// Handles the MouseDoubleClick event of control GridControl
        /// </summary>
        /// <param name="obj">obj is a parameter which is passed from XAML file</param>
        private void oncmdMouseDoubleClickSearch(object obj)
        {
            try
            {
                // The two grids are told apart by their Name. Both take the focused row, remember
                // its WelfareInstitutionsId and request the full record, but they use different
                // service calls and callbacks.
                if (obj != null)
                {
                    isBusy = true;
                    GridControl objGridControl = obj as GridControl;
                    Type type = obj.GetType();
                    // Comparing the type name matches only an object whose runtime type is named
                    // exactly GridControl. A subclass is therefore skipped even though the as cast
                    // above would succeed for it.
                    if (type.Name == "GridControl")
                    {
                        #region Search
                        if (objGridControl.Name == "grdWelfareInstitutions")
                        {
                            // A row is used only when the focused handle is non-negative, because
                            // DevExpress gives negative handles to rows that are not data rows,
                            // such as group rows. Its WelfareInstitutionsId cell must also be
                            // non-null.
                            if (objGridControl.View.FocusedRowHandle >= 0 && objGridControl.GetFocusedRowCellValue("WelfareInstitutionsId") != null)
                            {
                                object objRow = objGridControl.GetFocusedRow();
                                this.isBusy = true;
                                // The focused row arrives wrapped in DevExpress's read-only
                                // thread-safe proxy, and its OriginalRow holds the
                                // edmxWelfareInstitutionsView. The as cast gives null if the row
                                // is of another type.
                                Common.WCFDataServiceRefrence.edmxWelfareInstitutionsView objSelected = ((DevExpress.Data.Async.Helpers.ReadonlyThreadSafeProxyForObjectFromAnotherThread)(objRow)).OriginalRow as Common.WCFDataServiceRefrence.edmxWelfareInstitutionsView;
                                this.intOfficeId = SecurityInfoClient.OfficeId;
                                this.intPKWelfareInstId = objSelected.WelfareInstitutionsId;
                                // The selected row's own BPId is sent rather than
                                // intBusinessProcessId, so a search hit is loaded under the
                                // business process stored with it. intPKWelfareInstId keeps the
                                // selected key.
                                FPSAgent.WelfareInstitutionsGetByWelfareInstitutionsId((int)objSelected.BPId,
                                                                                        this.intOfficeId,
                                                                                        objSelected.WelfareInstitutionsId,
                                                                                        WelfareInstitutionsGetByWelfareInstitutionsIdCompleted);
                            }
                        }
                        #endregion

                        #region Add from Other Master BP
                        if (objGridControl.Name == "grdAddRenewalTermination")
                        {
                            if (objGridControl.View.FocusedRowHandle >= 0 && objGridControl.GetFocusedRowCellValue("WelfareInstitutionsId") != null)
                            {
                                object objRow = objGridControl.GetFocusedRow();
                                this.isBusy = true;
                                Common.WCFDataServiceRefrence.edmxWelfareInstitutionsView objSelected = ((DevExpress.Data.Async.Helpers.ReadonlyThreadSafeProxyForObjectFromAnotherThread)(objRow)).OriginalRow as Common.WCFDataServiceRefrence.edmxWelfareInstitutionsView;
                                this.intOfficeId = SecurityInfoClient.OfficeId;
                                this.intPKWelfareInstId = objSelected.WelfareInstitutionsId;
                                // This grid loads by primary key alone through
                                // WelfareInstitutionsGetByPkId, and its result goes to
                                // WelfareInstitutionsGetByPkIdCompleted rather than the search
                                // callback.
                                FPSAgent.WelfareInstitutionsGetByPkId(objSelected.WelfareInstitutionsId,
                                                                      WelfareInstitutionsGetByPkIdCompleted);
                            }
                            // The add pop-up is hidden whether or not a usable row was focused.
                            ShowAddSearchWindow(false);
                        }
                        #endregion
                    }
                }

                // The search pop-up is hidden after every call, even when obj is null or no row is
                // focused. In the catch it is hidden before the error message appears.
                ShowSearchWindow(false);
            }
            catch (Exception ex)
            {
                ShowSearchWindow(false);
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
                                                               MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                                                               MethodBase.GetCurrentMethod().Name,
                                                               ex.Message.ToString());
            }
            finally
            {
                // isBusy is cleared when this method returns. Completion arrives through the
                // callbacks passed to the agent, which may run after this point.
                this.isBusy = false;
            }
        }

        #endregion

        #region Command Buttons
        /// <summary>
        /// Gets the Add Command.
        /// </summary>
        public ICommand cmdAdd { get; private set; }

        /// <summary>
        /// Gets the Edit Command.
        /// </summary>
        public ICommand cmdEdit { get; private set; }

        /// <summary>
        /// Gets the Delete Command.
        /// </summary>
        public ICommand cmdDelete { get; private set; }

        /// <summary>
        /// Gets the Save Command.
        /// </summary>
        public ICommand cmdSave { get; private set; }

        /// <summary>
        /// Gets the Search Command.
        /// </summary>
        public ICommand cmdSearch { get; private set; }

        /// <summary>
        /// Gets the Cancel Command.
        /// </summary>
        public ICommand cmdCancel { get; private set; }

        /// <summary>
        /// Gets the Accept Command.
        /// </summary>
        public ICommand cmdAccept { get; private set; }

        /// <summary>
        /// Gets the ChangeStatus Command.
        /// </summary>
        public ICommand cmdChangeStatus { get; private set; }

        /// <summary>
        /// Gets the Submit Command.
        /// </summary>
        public ICommand cmdSubmit { get; private set; }

        /// <summary>
        /// Gets the Close Command.
        /// </summary>
        public ICommand cmdClose { get; private set; }

        /// <summary>
        /// Gets the Close Command.
        /// </summary>
        public ICommand CloseCommand { get; private set; }

        public ICommand cmdRefreshFPS { get; private set; }

        /// <summary>
        /// Gets the Loaded Command of the search window.
        /// </summary>
        public RelayCommand<System.Windows.RoutedEventArgs> cmdGDLoadSearch { get; private set; }

        /// <summary>
        /// Gets the Loaded Command of the add search window.
        /// </summary>
        public RelayCommand<System.Windows.RoutedEventArgs> cmdGDLoadAddPopUp { get; private set; }

        /// <summary>
        /// Gets the MouseDoubleClick Command of the search grids.
        /// </summary>
        public ICommand cmdMouseDoubleClickSearch { get; private set; }

        #endregion

        #region New Creation

        #region Settings Methods

        /// <summary>
        /// Refreshes the work flow element link.
        /// </summary>
        private void RefreshWorkFlowElementLink()
        {
            // The workflow id comes from the first entry of objdbmlWorkFlowActivityView. The
            // rights request returns its result directly rather than through a callback, so the
            // code after it can use the reply at once.
            int intWorkFlowId = this.objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId;
            returndbmlBPWFElementLinkView objreturndbmlBPWFElementLinkView = this.Agent.ElementsRightsViewGetByBPIdWorkFlowIdOfficeIdUserId(intBusinessProcessId, intWorkFlowId);

            // Rights are replaced only on a success status. On failure, or with no result, the old
            // objdbmlBPWFElementLinkView is kept and the error is shown.
            if (objreturndbmlBPWFElementLinkView != null && objreturndbmlBPWFElementLinkView.objdbmlStatus.StatusId == (int)CommonEnumAndInts.StatusIds.OK)
            {
                objdbmlBPWFElementLinkView = objreturndbmlBPWFElementLinkView.objdbmlBPWFElementLinkView;
            }
            else
            {
                this.isBusy = false;
                // When the reply is null a fixed message is shown, otherwise the server's status
                // text. isBusy is cleared so the busy indicator does not stay on while the error
                // is displayed.
                commonStatic.MessageBoxError(objreturndbmlBPWFElementLinkView != null ? objreturndbmlBPWFElementLinkView.objdbmlStatus.Status : "No result from the server.");
            }

            // The buttons are set up for the current workflow whether or not the rights refresh
            // succeeded, using the old rights list in the failure case.
            objucButtonControl.EnableDisableActionsPageLoad(intBusinessProcessId,
                                                            this.objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId);
        }

        /// <summary>
        /// Sets the rights after change status.
        /// </summary>
        private void SetRightsAfterChangeStatus()
        {
            try
            {
                // Looks up the workflow definition whose WorkFlowId matches the first activity's.
                // Its PropertyId decides below whether inspection editing applies at all.
                dbmlWorkFlow objdbmlWorkFlow = this.objdbmlWorkFlow.Where(itm => itm.WorkFlowId == (this.objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId)).FirstOrDefault();
                
                // Editing, grid editing and inspection are switched off first, and the branches
                // below turn parts back on. This way nothing stays enabled from an earlier state.
                EnableControl = false;
                AllowGridEdit = false;
                DisableInspection();
                // The button set is chosen by who holds the activity. For the current user it
                // depends on status: open gives "Acceptsearch", hold gives "holdchangestatus" and
                // any other status gives "submitsearch". An unassigned activity (UserId 0) gives
                // "Pendingsearch", and any other user gives "Othersearch".
                if (this.objdbmlWorkFlowActivityView.FirstOrDefault().UserId == SecurityInfoClient.UserId)
                {
                    if (objdbmlWorkFlowActivityView.FirstOrDefault().StatusPropertyId == CommonHardCodeFunctions.GetOpenStatus())
                    {
                        // Attachments are enabled only if the rights list contains this business
                        // process's attachment element id. Inspection editing additionally needs
                        // an inspection-type workflow and the inspection element id.
                        if (objdbmlBPWFElementLinkView.Where(itm => itm.ElementId == CommonHardCodeFunctions.GetWelfareInstitutionAttachmentElementId(intBusinessProcessId)).ToList().Count > 0)
                        {
                            objucAttachment.EnabledControl = true;
                        }

                        if (objdbmlWorkFlow.PropertyId == CommonHardCodeFunctions.GetInspectionWorkFlowTypeId() && objdbmlBPWFElementLinkView.Where(itm => itm.ElementId == CommonHardCodeFunctions.GetWelfareInstitutionInspectionElementId(intBusinessProcessId)).ToList().Count > 0)
                        {
                            this.IsEnabledBtnEditInspection = true;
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
                // This final block overrides the attachment and inspection settings made above.
                // For example, with an open status and the attachment right, EnabledControl is
                // first set to true, but it ends as false if IsBaseEdit is false.
                if (objucButtonControl.IsBaseEdit)
                {
                    objucAttachment.EnabledControl = true;
                    if (objdbmlWorkFlow.PropertyId == CommonHardCodeFunctions.GetInspectionWorkFlowTypeId())
                    {

                        this.IsEnabledBtnEditInspection = true;
                    }

                }
                else
                {
                    objucAttachment.EnabledControl = false;
                    if (objdbmlWorkFlow.PropertyId == CommonHardCodeFunctions.GetInspectionWorkFlowTypeId())
                    {
                        this.IsEnabledBtnEditInspection = false;
                    }
                }
            }
            catch (Exception)
            {
                // The exception is rethrown unchanged, so the caller's own handler reports it.
                throw;
            }
        }

        /// <summary>
        /// Determines whether [is rights for add].
        /// </summary>
        /// <returns><c>true</c> if [is rights for add] [the specified rows]; otherwise, <c>false</c>.</returns>
        private bool IsRightsForAdd()
        {
            // Checks objdbmlBPWFElementLinkViewForAdd, whereas IsRightsForEdit checks
            // objdbmlBPWFElementLinkView. Both return true only when their list holds the header
            // element id for this business process, and false when the list is null.
            bool isRights = false;
            if (objdbmlBPWFElementLinkViewForAdd != null && objdbmlBPWFElementLinkViewForAdd.Where(itm => itm.ElementId == CommonHardCodeFunctions.GetWelfareInstitutionHeaderElementId(intBusinessProcessId)).ToList().Count > 0)
            {
                isRights = true;
            }
            return isRights;
        }

        /// <summary>
        /// Determines whether [is rights for edit].
        /// </summary>
        /// <returns><c>true</c> if [is rights for edit] [the specified rows]; otherwise, <c>false</c>.</returns>
        private bool IsRightsForEdit()
        {
            bool isRights = false;
            if (objdbmlBPWFElementLinkView != null && objdbmlBPWFElementLinkView.Where(itm => itm.ElementId == CommonHardCodeFunctions.GetWelfareInstitutionHeaderElementId(intBusinessProcessId)).ToList().Count > 0)
            {
                isRights = true;
            }
            return isRights;
        }

        /// <summary>
        /// Sets the value.
        /// </summary>
        private void SetValue()
        {
            try
            {
                // Stamps audit fields on each commodity line. In add mode every line gets both
                // create and update stamps. In edit mode only lines with id 0 get create stamps:
                // for lines with ids 5 and 0, both get an update stamp but only the id-0 line gets
                // a create stamp.
                foreach (dbmlWelfareInstitutionsCommodity objdbml in this.objdbmlWelfareInstitutionsCommodityList)
                {
                    if (this.IsAddHeader)
                    {
                        objdbml.UpdateDate = System.DateTime.Now;
                        objdbml.UpdateId = Common.SecurityInfoClient.UserId;
                        objdbml.CreateDate = System.DateTime.Now;
                        objdbml.CreateId = Common.SecurityInfoClient.UserId;
                    }

                    if (this.IsEditHeader)
                    {
                        if (objdbml.WelfareInstitutionsCommodityId == 0)
                        {
                            objdbml.CreateDate = System.DateTime.Now;
                            objdbml.CreateId = Common.SecurityInfoClient.UserId;
                        }
                        objdbml.UpdateDate = System.DateTime.Now;
                        objdbml.UpdateId = Common.SecurityInfoClient.UserId;
                    }
                }

                if (this.IsAddHeader)
                {
                    objdbmlWelfareInstitutionsRow.RecordMode = (byte)RecordMode.Insert;
                    // The key, acknowledgement and audit ids are cleared for an insert.
                    // StatusPropertyId is set to 0 and then overwritten with the open status a few
                    // lines below.
                    objdbmlWelfareInstitutionsRow.WelfareInstitutionsId = 0;
                    objdbmlWelfareInstitutionsRow.StatusPropertyId = 0;
                    objdbmlWelfareInstitutionsRow.AcknowledgementId = 0;
                    objdbmlWelfareInstitutionsRow.AuditId = 0;
                    objdbmlWelfareInstitutionsRow.CreateId = SecurityInfoClient.UserId;
                    objdbmlWelfareInstitutionsRow.CreateDate = DateTime.Now;
                    objdbmlWelfareInstitutionsRow.UpdateId = SecurityInfoClient.UserId;
                    objdbmlWelfareInstitutionsRow.UpdateDate = DateTime.Now;

                    objdbmlWelfareInstitutionsRow.StatusPropertyId = CommonHardCodeFunctions.GetOpenStatus();
                    objucPresentAddress.objdbmlAddressRow.BPId = this.intBusinessProcessId;
                    // WelfareInstitutionsId has just been set to 0, so at this point the address
                    // carries 0 as its document id, with a zero AddressId and the present-address
                    // type.
                    objucPresentAddress.objdbmlAddressRow.DocId = objdbmlWelfareInstitutionsRow.WelfareInstitutionsId;
                    objucPresentAddress.objdbmlAddressRow.AddressId = 0;
                    objucPresentAddress.objdbmlAddressRow.AddressTypePropId = CommonHardCodeFunctions.GetPresentAddressTypeId();
                }
                if (this.IsEditHeader)
                {
                    objdbmlWelfareInstitutionsRow.RecordMode = (byte)RecordMode.Update;
                    objdbmlWelfareInstitutionsRow.UpdateId = SecurityInfoClient.UserId;
                    objdbmlWelfareInstitutionsRow.UpdateDate = DateTime.Now;
                }
                // Office and business process are set in add mode, in edit mode and also when
                // neither flag is set.
                objdbmlWelfareInstitutionsRow.OfficeId = SecurityInfoClient.OfficeId;
                objdbmlWelfareInstitutionsRow.BPId = intBusinessProcessId;
                
            }
            catch (Exception ex)
            {
                // Errors are shown in a message box and not rethrown, so the method returns
                // normally after a failure.
                ExceptionHandleClass.MessageBoxExceptionHandle( Assembly.GetExecutingAssembly().GetName().Name,
                                                                MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                                                                MethodBase.GetCurrentMethod().Name,
                                                                ex.Message.ToString());
            }
        }

        /// <summary>
        /// Makes the column with the given field name the current column of propGrd and opens its
        /// editor, so the user can type in that cell straight away.
        /// </summary>
        private void SetFocusedGridColumn(string strColumnFieldName)
        {
            this.propGrd.CurrentColumn = this.propGrd.Columns[strColumnFieldName];
            propGrd.View.ShowEditor();
        }

        /// <summary>
        /// Checks the validate.
        /// </summary>
        /// <returns></returns>
        private bool CheckValidate()
        {
            bool blnValidate = true;
            string strMessage = string.Empty;
            try
            {
                // Every failed check adds a line to one message, so the user sees all problems
                // together. For example, an empty name with FPSId 0 yields two lines and a false
                // result.
                if (string.IsNullOrEmpty(objdbmlWelfareInstitutionsRow.WelfareInstitutionsNameLL))
                {
                    strMessage += "Please enter Welfare Institution Name Hindi " + "\n";
                }
                if (string.IsNullOrEmpty(objdbmlWelfareInstitutionsRow.WelfareInstitutionsName))
                {
                    strMessage += "Please enter Welfare Institution Name " + "\n";
                }
                // For the numeric fields, 0 counts as not entered, so a real value of 0 for
                // inmates, family size or virtual card fails validation.
                if (objdbmlWelfareInstitutionsRow.FPSId == 0)
                {
                    strMessage += "Please Select FPS Name " + "\n";
                }
                if (objdbmlWelfareInstitutionsRow.NoOfInmates == 0)
                {
                    strMessage += "Please enter No. Of Inmates " + "\n";
                }
                if (objdbmlWelfareInstitutionsRow.FamilySize == 0)
                {
                    strMessage += "Please enter Family Size " + "\n";
                }
                if (objdbmlWelfareInstitutionsRow.VirtualCard == 0)
                {
                    strMessage += "Please enter Virtual Card " + "\n";
                }
                if (!objdbmlWelfareInstitutionsRow.LastRenewalDate.HasValue)
                {
                    strMessage += "Please enter Valid From " + "\n";
                }
                // Valid To is required only for business processes 1150 and 1151. Valid From is
                // required for every process.
                if (this.intBusinessProcessId == 1150 ||
                    this.intBusinessProcessId == 1151)
                {

                    if (!objdbmlWelfareInstitutionsRow.ValidUpTo.HasValue)
                    {
                        strMessage += "Please enter  Valid  To  " + "\n";
                    }
                }
                // A null commodity list and an empty one both fail with the same message.
                if (objdbmlWelfareInstitutionsCommodityList == null || objdbmlWelfareInstitutionsCommodityList.Count == 0)
                {
                    strMessage += "Please enter Commodity Detail" + "\n";
                }
                // strMessage starts empty, so any appended line makes it non-empty and turns the
                // result to false after the message box is shown.
                if (strMessage != null && strMessage != "")
                {
                    blnValidate = false;
                    commonStatic.MessageBoxInformation(strMessage);
                }
            }
            catch (Exception ex)
            {
                // An exception during the checks also returns false and shows the exception
                // message instead of the collected lines.
                blnValidate = false;
                commonStatic.MessageBoxInformation(ex.Message);
            }
            return blnValidate;
        }
        #endregion


        #endregion
    }
}
