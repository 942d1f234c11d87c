/*
 * Handles Prism region navigation for the welfare institutions license view and the completion
 * callbacks of the service calls it makes. OnNavigatedTo reads BusinessProcessId and DocId from
 * the navigation parameters. It sets the date label and group box visibility, looks up CurrentItem
 * in the shared business process list, builds ViewTitle and then initializes commands. Each
 * callback checks the returned status against OK and then either copies the payload into a
 * view-model field or shows the server's status text, and any exception is routed to
 * ExceptionHandleClass. The DocId stored by OnNavigatedTo is consumed in
 * WorkFlowGetByBPIdCompleted, which either loads that document or sets up rights for the
 * lowest-sequence workflow.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using System.Windows.Controls;
using Microsoft.Practices.Prism.Commands;
using Common;
using System.Collections.ObjectModel;
using System.Data;
using System.Reflection;
using Common.SmartePDSService;
using System.Windows;
using Common.ServiceAgent.MasterWCFAgent;
using Common.ServiceAgent.FPSWCFAgent;
using Common.CustomControls;

namespace FPSModule.ViewModels
{
    public partial class FPSWelfareInstitutionsLicenseViewModel : VMbase, IConfirmNavigationRequest
    {
        /// <summary>
        /// The view binds to this request, and ConfirmNavigationRequest raises it when the user
        /// must confirm leaving.
        /// </summary>
        public IInteractionRequest NavigationInteractionRequest
        {
            get { return navigationInteractionRequest; }
        }

        /// <summary>
        /// When false, ConfirmNavigationRequest lets navigation continue with no prompt. The setter
        /// raises change notification so bindings pick up the new flag.
        /// </summary>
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
        /// Prism holds navigation pending until continuationCallback is invoked. When confirmation
        /// is off it is invoked at once with true; otherwise it receives the user's answer from the
        /// dialog.
        /// </summary>
        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            if (!ConfirmNavigation)
            {
                continuationCallback(true);
                return;
            }

            // The lambda runs after the dialog closes and passes Confirmed, so a cancel yields
            // false and the region keeps this view.
            navigationInteractionRequest.Raise(
                new Confirmation { Content = "Proceed with navigation?", Title = "Confirm Navigation" },
                c => { continuationCallback(c.Confirmed); });
        }

        /// <summary>
        /// Called to determine if this instance can handle the navigation request.
        /// </summary>
        /// <param name="navigationContext">The navigation context.</param>
        /// <returns><see langword="true" /> if this instance accepts the navigation request; otherwise, <see langword="false" />.</returns>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            var IsNavTargetTrue = false;
            // The parameter comes back as a string. Convert.ToInt32 below maps a null value to 0,
            // so a missing id matches only a CurrentItem whose BusinessProcessId is 0.
            var id = navigationContext.Parameters["BusinessProcessId"];
            // With no CurrentItem yet, the method returns false and Prism does not reuse this
            // instance.
            if (CurrentItem != null)
            {
                // Example: parameter "1150" with CurrentItem.BusinessProcessId 1150 returns true
                // and this instance is reused; parameter "1151" returns false.
                if (CurrentItem.BusinessProcessId == Convert.ToInt32(id))
                {
                    IsNavTargetTrue = true;
                }
            }
            return IsNavTargetTrue;
        }

        /// <summary>
        /// Called when the implementer is being navigated away from.
        /// </summary>
        /// <param name="navigationContext">The navigation context.</param>
        public void OnNavigatedFrom(NavigationContext navigationContext) { }

        /// <summary>
        /// Called when the implementer has been navigated to.
        /// </summary>
        /// <param name="navigationContext">The navigation context.</param>
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            Int32 NativationId;
            var id = navigationContext.Parameters["BusinessProcessId"];
            // A missing or empty BusinessProcessId skips the whole block, leaving labels, title,
            // CurrentItem and commands as they were.
            if (!string.IsNullOrEmpty(id))
            {
                // The return value of TryParse is ignored. On a parse failure the out variable is
                // set to 0, so intBusinessProcessId becomes 0 and none of the label branches below
                // match.
                Int32.TryParse(id, out NativationId);
                intBusinessProcessId = NativationId;
                // The process id chooses the date caption and the group box visibility. 1151 gives
                // "Renewal Date" and 1150 gives "Document Date", both with the box visible; 1159
                // gives "Termination Date" with the box hidden. Any other id leaves both values
                // unchanged.
                if (intBusinessProcessId == 1151)
                {
                    IsVisibleGrpBox = Visibility.Visible;
                    txtDOCRenewalDate = "Renewal Date";
                }
                else if (intBusinessProcessId == 1150)
                {
                    IsVisibleGrpBox = Visibility.Visible;
                    txtDOCRenewalDate = "Document Date";
                }
                else if (intBusinessProcessId == 1159)
                {
                    txtDOCRenewalDate = "Termination Date";
                    IsVisibleGrpBox = Visibility.Hidden;
                }               
                // An absent or empty DocId becomes 0. WorkFlowGetByBPIdCompleted treats a positive
                // value as a document to load and resets the field to 0 after using it.
                intNavPKWelfareInstId = string.IsNullOrEmpty(navigationContext.Parameters["DocId"]) ? 0 : Convert.ToInt32(navigationContext.Parameters["DocId"]);
                // FirstOrDefault picks the first entry in commonStatic's shared list whose id
                // matches. This CurrentItem is what IsNavigationTarget later compares against.
                CurrentItem = commonStatic.dbmlBusinessProcessList.Where(item => item.BusinessProcessId == Convert.ToInt32(id)).FirstOrDefault();
                
                // Both branches of the following if/else assign ViewTitle again, so this
                // parameter-based title, joined by two spaces, is replaced by one built from
                // CurrentItem.
                this.ViewTitle = Convert.ToString(navigationContext.Parameters["ViewTitleHin"]) + "  " + Convert.ToString(navigationContext.Parameters["ViewTitleEng"]);
                // When both titles are present the result is "ViewTitleHindi / ViewTitle".
                // Otherwise the first non-empty of ViewTitleHindi and ViewTitle is used, falling
                // back to BusinessProcessName. Example: ViewTitleHindi empty and ViewTitle
                // "License" gives "License".
                if (!string.IsNullOrEmpty(CurrentItem.ViewTitleHindi) && !string.IsNullOrEmpty(CurrentItem.ViewTitle))
                {
                    this.ViewTitle = CurrentItem.ViewTitleHindi + " / " + CurrentItem.ViewTitle;
                }
                else
                {
                    this.ViewTitle = !string.IsNullOrEmpty(CurrentItem.ViewTitleHindi) ? CurrentItem.ViewTitleHindi : (!string.IsNullOrEmpty(CurrentItem.ViewTitle) ? CurrentItem.ViewTitle : CurrentItem.BusinessProcessName);
                }
                // Notification is raised by name after the title is set. InitializeCommands runs
                // last, after the process id, the document id and CurrentItem have all been
                // assigned.
                RaisePropertyChanged("CurrentItem");
                InitializeCommands();
            }
        }

        #region Webservice & Collection Events

        /// <summary>
        /// Completion of the save call. On an OK status it sets the button state for "save" and
        /// keeps the returned record in objreturndbmlWelfareInstitutions. When workflow activity
        /// came back, it refreshes button state and element rights from the first activity's
        /// WorkFlowId. It then calls SetSearchedDocument and confirms the save.
        /// </summary>
        private void WelfareInstitutionsEditCompleted(object sender, WelfareInstitutionsEditCompletedEventArgs e)
        {
            try
            {
                var objreturnWelfareInstitutions = e.Result;
                if (objreturnWelfareInstitutions != null && objreturnWelfareInstitutions.objdbmlStatus.StatusId == (int)CommonEnumAndInts.StatusIds.OK)
                {
                    objucButtonControl.EnableDisableActions("save");
                    objreturndbmlWelfareInstitutions = objreturnWelfareInstitutions;                    
                    // Rights are refreshed only when the save returned activity rows. Otherwise
                    // objdbmlBPWFElementLinkView keeps its earlier value.
                    if (objreturnWelfareInstitutions.objdbmlWorkFlowActivityView != null && objreturnWelfareInstitutions.objdbmlWorkFlowActivityView.Count() > 0)
                    {
                        objucButtonControl.EnableDisableActionsPageLoad(intBusinessProcessId, objreturndbmlWelfareInstitutions.objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId);
                        // This Agent call returns its result directly instead of through a
                        // callback, so the rights are assigned before SetSearchedDocument runs.
                        var objretElementsRightsView = Agent.ElementsRightsViewGetByBPIdWorkFlowIdOfficeIdUserId(intBusinessProcessId, objreturndbmlWelfareInstitutions.objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId);
                        if (objretElementsRightsView != null && objretElementsRightsView.objdbmlStatus.StatusId == (int)CommonEnumAndInts.StatusIds.OK)
                        {
                            objdbmlBPWFElementLinkView = objretElementsRightsView.objdbmlBPWFElementLinkView;
                        }
                        else
                        {
                            commonStatic.MessageBoxError(objretElementsRightsView.objdbmlStatus.Status);
                        }
                    }
                    // This runs on every OK save, even when the rights lookup above ended in an
                    // error message.
                    SetSearchedDocument();
                    commonStatic.MessageBoxInformation("Data Saved Successfully!");
                }
                else
                {
                    commonStatic.MessageBoxError(objreturnWelfareInstitutions.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                // Exceptions are reported with the assembly, class and method names plus the
                // message, rather than being left to propagate out of the service callback.
                ExceptionHandleClass.MessageBoxExceptionHandle
                    (
                        Assembly.GetExecutingAssembly().GetName().Name,
                        MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                        MethodBase.GetCurrentMethod().Name,
                        ex.Message.ToString()
                    );
            }
        }

        /// <summary>
        /// Completion of the delete call. On an OK status it sets the button state for "delete",
        /// clears the form and requests the workflows for the business process again, so
        /// WorkFlowGetByBPIdCompleted sets up rights for the next entry.
        /// </summary>
        private void WelfareInstitutionsDeleteCompleted(object sender, WelfareInstitutionsDeleteCompletedEventArgs e)
        {
            try
            {
                var returndbmlStatus = e.Result;
                if (returndbmlStatus != null && returndbmlStatus.objdbmlStatus.StatusId == (int)CommonEnumAndInts.StatusIds.OK)
                {
                    objucButtonControl.EnableDisableActions("delete");
                    ClearAll();
                    // The request is asynchronous, so the success message appears before
                    // WorkFlowGetByBPIdCompleted runs. If intNavPKWelfareInstId is 0 at that
                    // point, the handler takes the lowest-sequence workflow path.
                    Agent.WorkFlowGetByBPId(intBusinessProcessId, WorkFlowGetByBPIdCompleted);
                    commonStatic.MessageBoxInformation("Delete Successfully!");
                }
                else
                {
                    commonStatic.MessageBoxError(returndbmlStatus.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle
                    (
                        Assembly.GetExecutingAssembly().GetName().Name,
                        MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                        MethodBase.GetCurrentMethod().Name,
                        ex.Message.ToString()
                    );
            }
            finally
            {
            }
        }

        /// <summary>
        /// Replaces objdbmlUserList with the user list from the server when the status is OK, and
        /// otherwise shows the status text.
        /// </summary>
        private void UserGetAllCompleted(object sender, UserGetAllCompletedEventArgs e)
        {
            try
            {
                var objreturnUser = e.Result;
                if (objreturnUser.objdbmlStatus.StatusId == (int)CommonEnumAndInts.StatusIds.OK)
                {
                    objdbmlUserList = objreturnUser.objdbmlUser;
                }
                else
                {
                    commonStatic.MessageBoxError(objreturnUser.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle
                    (
                        Assembly.GetExecutingAssembly().GetName().Name,
                        MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                        MethodBase.GetCurrentMethod().Name,
                        ex.Message.ToString()
                    );
            }
        }

        /// <summary>
        /// Replaces objdbmlCommodityList with the commodity list on an OK status, and otherwise
        /// shows the server status.
        /// </summary>
        private void CommodityGetAllCompleted(object sender, CommodityGetAllCompletedEventArgs e)
        {
            try
            {
                var objreturndbmlCommodity = e.Result;
                if (objreturndbmlCommodity != null && objreturndbmlCommodity.objdbmlStatus.StatusId == (int)CommonEnumAndInts.StatusIds.OK)
                {
                    objdbmlCommodityList = objreturndbmlCommodity.objdbmlCommodity;
                }
                else
                {
                    commonStatic.MessageBoxError(objreturndbmlCommodity.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle
                    (
                        Assembly.GetExecutingAssembly().GetName().Name,
                        MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                        MethodBase.GetCurrentMethod().Name,
                        ex.Message.ToString()
                    );
            }
        }

        /// <summary>
        /// Loads properties for a property type, then trims the list down to the per-card and
        /// per-member entries whose ids come from CommonHardCodeFunctions.
        /// </summary>
        private void PropertiesGetByPropertyTypeIdCompleted(object sender, PropertiesGetByPropertyTypeIdCompletedEventArgs e)
        {
            try
            {
                var objreturndbmlProperties = e.Result;
                if (objreturndbmlProperties != null && objreturndbmlProperties.objdbmlStatus.StatusId == (int)CommonEnumAndInts.StatusIds.OK)
                {
                    objdbmlPropertiesList = objreturndbmlProperties.objdbmlProperties;
                    //Allow only Per Card and Per Member
                    var RemoveList = objdbmlPropertiesList.Where(property => property.PropertyId != CommonHardCodeFunctions.GetPerCardPropertiesId() && property.PropertyId != CommonHardCodeFunctions.GetPerMemberPropertiesId()).ToList();
                    foreach (var item in RemoveList)
                    {
                        objdbmlPropertiesList.Remove(item);
                    }
                }
                else
                {
                    commonStatic.MessageBoxError(objreturndbmlProperties.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle
                    (
                        Assembly.GetExecutingAssembly().GetName().Name,
                        MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                        MethodBase.GetCurrentMethod().Name,
                        ex.Message.ToString()
                    );
            }
        }

        /// <summary>
        /// Stores the rate categories on an OK status. The error branch also handles a null result
        /// by showing a fixed message instead of a server status.
        /// </summary>
        private void DistinctRateCategoryGetAllCompleted(object sender, DistinctRateCategoryGetAllCompletedEventArgs e)
        {
            try
            {
                var objreturnRateCategory = e.Result;
                if (objreturnRateCategory != null && objreturnRateCategory.objdbmlStatus.StatusId == (int)CommonEnumAndInts.StatusIds.OK)
                {
                    objdbmlRateCategoryList = objreturnRateCategory.objdbmlRateCategory;
                }
                else
                {
                    commonStatic.MessageBoxError(objreturnRateCategory != null ? objreturnRateCategory.objdbmlStatus.Status : "No result from the server.");
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle
                    (
                        Assembly.GetExecutingAssembly().GetName().Name,
                        MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                        MethodBase.GetCurrentMethod().Name,
                        ex.Message.ToString()
                    );
            }
        }

        /// <summary>
        /// Replaces objdbmlUOMList with the units of measure on an OK status, and otherwise shows
        /// the server status.
        /// </summary>
        private void UOMGetAllCompleted(object sender, UOMGetAllCompletedEventArgs e)
        {
            try
            {
                var objreturndbmlUOM = e.Result;
                if (objreturndbmlUOM != null && objreturndbmlUOM.objdbmlStatus.StatusId == (int)CommonEnumAndInts.StatusIds.OK)
                {
                    objdbmlUOMList = objreturndbmlUOM.objdbmlUOM;
                }
                else
                {
                    commonStatic.MessageBoxError(objreturndbmlUOM.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle
                    (
                        Assembly.GetExecutingAssembly().GetName().Name,
                        MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                        MethodBase.GetCurrentMethod().Name,
                        ex.Message.ToString()
                    );
            }
        }

        /// <summary>
        /// Stores the workflows for the business process, then takes one of two paths. When a
        /// document id is pending it loads that document; otherwise it prepares button state and
        /// element rights for a new entry from the first workflow step.
        /// </summary>
        private void WorkFlowGetByBPIdCompleted(object sender, WorkFlowGetByBPIdCompletedEventArgs e)
        {
            try
            {
                var objreturndbmlWorkFlow = e.Result;
                if (objreturndbmlWorkFlow != null && objreturndbmlWorkFlow.objdbmlStatus.StatusId == (int)CommonEnumAndInts.StatusIds.OK)
                {
                    objdbmlWorkFlow = objreturndbmlWorkFlow.objdbmlWorkFlow;
                    // A positive id means OnNavigatedTo received a DocId, so that record is
                    // fetched for the user's office. The field is reset to 0 so that later
                    // reloads, such as the one after a delete, take the new-entry path.
                    if (intNavPKWelfareInstId > 0)
                    {
                        intOfficeId = SecurityInfoClient.OfficeId;
                        FPSAgent.WelfareInstitutionsGetByWelfareInstitutionsId(intBusinessProcessId, intOfficeId, intNavPKWelfareInstId, WelfareInstitutionsGetByWelfareInstitutionsIdCompleted);
                        intNavPKWelfareInstId = 0;
                    }
                    else
                    {
                        if (objreturndbmlWorkFlow.objdbmlWorkFlow != null && objreturndbmlWorkFlow.objdbmlWorkFlow.Count() > 0)
                        {
                            // Picks the workflow with the smallest Sequence. Example: sequences 3,
                            // 1 and 2 select the row with 1. When two rows share the minimum, the
                            // first in list order wins.
                            var intWorkflowId = objreturndbmlWorkFlow.objdbmlWorkFlow
                                                    .Where(lstRow => lstRow.Sequence == objreturndbmlWorkFlow.objdbmlWorkFlow.Min(itm => itm.Sequence))
                                                    .FirstOrDefault().WorkFlowId;
                            // A synchronous call whose returned rights are assigned just below.
                            // The same list goes into both fields here, whereas
                            // WelfareInstitutionsEditCompleted sets only
                            // objdbmlBPWFElementLinkView.
                            var objretElementsRightsView = Agent.ElementsRightsViewGetByBPIdWorkFlowIdOfficeIdUserId(intBusinessProcessId, intWorkflowId);
                            objucButtonControl.EnableDisableActionsPageLoad(intBusinessProcessId, intWorkflowId);
                            if (objretElementsRightsView != null && objretElementsRightsView.objdbmlStatus.StatusId == (int)CommonEnumAndInts.StatusIds.OK)
                            {
                                objdbmlBPWFElementLinkView = objretElementsRightsView.objdbmlBPWFElementLinkView;
                                objdbmlBPWFElementLinkViewForAdd = objretElementsRightsView.objdbmlBPWFElementLinkView;
                            }
                            else
                            {
                                commonStatic.MessageBoxError(objretElementsRightsView.objdbmlStatus.Status);
                            }
                        }
                    }
                }
                else
                {
                    commonStatic.MessageBoxError(objreturndbmlWorkFlow.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle
                    (
                        Assembly.GetExecutingAssembly().GetName().Name,
                        MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                        MethodBase.GetCurrentMethod().Name,
                        ex.Message.ToString()
                    );
            }
        }

        /// <summary>
        /// Completion of a workflow activity insert. On an OK status it keeps the returned
        /// activity, refreshes the element links and disables inspection, grid editing and
        /// controls. It then finishes the operation named in strSubmitOperation.
        /// </summary>
        private void WorkFlowActivityInsertCompleted(object sender, WorkFlowActivityInsertCompletedEventArgs e)
        {
            try
            {
                var objreturndbmlWorkFlowActivity = e.Result;
                if (objreturndbmlWorkFlowActivity != null && objreturndbmlWorkFlowActivity.objdbmlStatus.StatusId == (int)CommonEnumAndInts.StatusIds.OK)
                {
                    objdbmlWorkFlowActivityView = objreturndbmlWorkFlowActivity.objdbmlWorkFlowActivity;
                    RefreshWorkFlowElementLink();
                    DisableInspection();
                    AllowGridEdit = false;
                    EnableControl = false;
                    // The lowercased value makes the match case-insensitive. Any other value still
                    // leaves the form locked, with no message.
                    switch (strSubmitOperation.ToLower())
                    {
                        case "submit":
                            // On submit, the submit window is closed and the button state is set.
                            // The workflow control then gets the first activity row's DocId,
                            // WorkFlowId, StatusPropertyId and UserId.
                            ShowSubmitWindow(false);
                            objucButtonControl.EnableDisableActions("submit");
                            objucWorkFlow.SetWorkFlowByBPIdDocIdWorkFlowIdDocStatusIdUserId(intBusinessProcessId,
                                                                                    objdbmlWorkFlowActivityView.FirstOrDefault().DocId,
                                                                                    objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId,
                                                                                    objdbmlWorkFlowActivityView.FirstOrDefault().StatusPropertyId,
                                                                                    objdbmlWorkFlowActivityView.FirstOrDefault().UserId);
                            commonStatic.MessageBoxInformation("Application Submitted Successfully!");
                            SetRightsAfterChangeStatus();
                            break;
                        case "changestatus":
                            // A status change closes its window, and its button state depends on
                            // whether the new status is the hold status. Unlike submit and
                            // release, this branch does not update objucWorkFlow.
                            ShowChangeStatusWindow(false);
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
                            // Release updates the buttons and the workflow control like submit
                            // does, but has no window to close.
                            objucButtonControl.EnableDisableActions("release");
                            objucWorkFlow.SetWorkFlowByBPIdDocIdWorkFlowIdDocStatusIdUserId(intBusinessProcessId,
                                                                                    objdbmlWorkFlowActivityView.FirstOrDefault().DocId,
                                                                                    objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId,
                                                                                    objdbmlWorkFlowActivityView.FirstOrDefault().StatusPropertyId,
                                                                                    objdbmlWorkFlowActivityView.FirstOrDefault().UserId);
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
                ExceptionHandleClass.MessageBoxExceptionHandle
                    (
                        Assembly.GetExecutingAssembly().GetName().Name,
                        MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                        MethodBase.GetCurrentMethod().Name,
                        ex.Message.ToString()
                    );
            }
            finally
            {
            }
        }

        /// <summary>
        /// Completion of a workflow activity edit, used for accepting an application. On an OK
        /// status it sets the "accept" button state. When activity rows came back, it also
        /// refreshes the links, updates the workflow control from the first row and reapplies
        /// rights. The acceptance message is shown in either case.
        /// </summary>
        private void WorkFlowActivityEditCompleted(object sender, WorkFlowActivityEditCompletedEventArgs e)
        {
            try
            {
                var returndbmlWorkFlowActivityEditCompleted = e.Result;
                if (returndbmlWorkFlowActivityEditCompleted != null && returndbmlWorkFlowActivityEditCompleted.objdbmlStatus.StatusId == (int)CommonEnumAndInts.StatusIds.OK)
                {
                    objdbmlWorkFlowActivityView = returndbmlWorkFlowActivityEditCompleted.objdbmlWorkFlowActivity;
                    objucButtonControl.EnableDisableActions("accept");
                    if (objdbmlWorkFlowActivityView != null)
                    {
                        RefreshWorkFlowElementLink();
                        objucWorkFlow.SetWorkFlowByBPIdDocIdWorkFlowIdDocStatusIdUserId(intBusinessProcessId,
                                                                                objdbmlWorkFlowActivityView.FirstOrDefault().DocId,
                                                                                objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId,
                                                                                objdbmlWorkFlowActivityView.FirstOrDefault().StatusPropertyId,
                                                                                objdbmlWorkFlowActivityView.FirstOrDefault().UserId);
                        SetRightsAfterChangeStatus();
                    }
                    commonStatic.MessageBoxInformation("Application Accepted Successfully!");
                }
                else
                {
                    commonStatic.MessageBoxError(returndbmlWorkFlowActivityEditCompleted.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle
                    (
                        Assembly.GetExecutingAssembly().GetName().Name,
                        MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                        MethodBase.GetCurrentMethod().Name,
                        ex.Message.ToString()
                    );
            }
            finally
            {
            }
        }

        #endregion
    }
}
