/*
 * Handles the service replies that load, save, edit and delete an FPS header record, and answers
 * Prism navigation requests for this view model. A successful insert or edit asks FPSAgent for the
 * same header again, and FPSHeaderGetByHeaderIdCompleted copies that record and its addresses into
 * the bound rows, sets button states and fetches element rights for the record's workflow.
 * ActiveFPSHeaderGetByHeaderIdCompleted works differently: it uses an existing header as the
 * template for a new linked application by zeroing ids and resetting dates. OnNavigatedTo reads
 * BusinessProcessId and DocId, sets the title and commands, and can start a document load. The
 * handlers share rowFPSHeader, intBusinessProcessId and intNavFPSHeaderId.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows;
using Common;
using Common.SmartePDSService;
using Common.ServiceAgent.FPSWCFAgent;
using Common.CustomControls;
using Common.ServiceAgent.MasterWCFAgent;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;

namespace FPSModule.ViewModels
{
    public partial class FPSReAllotmentViewModel : VMbase, IConfirmNavigationRequest
    {
        #region Delegates

        /// <summary>
        /// Applies a fetched header to the form only when the reply is not null and its status is
        /// OK, and shows the server's status text otherwise.
        /// </summary>
        void FPSHeaderGetByHeaderIdCompleted(object sender, FPSHeaderGetByHeaderIdCompletedEventArgs e)
        {
            try
            {
                var objreturndbmlFPSDetail = e.Result;
                if (objreturndbmlFPSDetail != null && objreturndbmlFPSDetail.objdbmlStatus.StatusId == (int)CommonEnumAndInts.StatusIds.OK)
                {
                    // Clears the header id taken from the DocId navigation parameter now that a
                    // record has loaded.
                    intNavFPSHeaderId = 0;
                    this.objreturndbmlFPSDetail = objreturndbmlFPSDetail;
                    {
                        GeneralColl<dbmlFPSHeader>.CopyObject(objreturndbmlFPSDetail.objdbmlHeader.FirstOrDefault(), rowFPSHeader);

                        // Address rows are told apart by AddressTypePropId: the present-address
                        // type fills the applicant address and the FPS address type fills the shop
                        // address. If a type appears more than once, only the first match is used.
                        GeneralColl<dbmlAddress>.CopyObject(objreturndbmlFPSDetail.objdbmlAddress.Where(itm=>itm.AddressTypePropId==CommonHardCodeFunctions.GetPresentAddressTypeId()).FirstOrDefault(), rowGlobalApplicantAddress);
                        GeneralColl<dbmlAddress>.CopyObject(objreturndbmlFPSDetail.objdbmlAddress.Where(itm => itm.AddressTypePropId == CommonHardCodeFunctions.GetFPSAddressTypeId()).FirstOrDefault(), rowGlobalFPSAddress);

                        
                        GeneralColl<dbmlFPSHeader>.CopyObject(rowFPSHeader, rowGlobaldbmlFPSHeader);

                        // Both the button states and the rights lookup below are keyed on the
                        // current business process and the WorkFlowId of the first workflow
                        // activity row.
                        objucButtonControl.EnableDisableActionsPageLoad(intBusinessProcessId, objreturndbmlFPSDetail.objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId);

                        // The rights call returns its result directly instead of through a
                        // callback. When it fails, the error is shown but loading still continues
                        // to SetSearchedDocument.
                        var objreturndbmlBPWFElementLinkView = Agent.ElementsRightsViewGetByBPIdWorkFlowIdOfficeIdUserId(intBusinessProcessId, objreturndbmlFPSDetail.objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId);
                        if (objreturndbmlBPWFElementLinkView != null && objreturndbmlBPWFElementLinkView.objdbmlStatus.StatusId == (int)CommonEnumAndInts.StatusIds.OK)
                        {
                            objdbmlBPWFElementLinkView = objreturndbmlBPWFElementLinkView.objdbmlBPWFElementLinkView;

                        }
                        else
                        {
                            // Shows a fixed message when no reply came back, and the server's
                            // status text otherwise.
                            commonStatic.MessageBoxError(objreturndbmlBPWFElementLinkView != null ? objreturndbmlBPWFElementLinkView.objdbmlStatus.Status : "No result from the server.");
                        }

                        SetSearchedDocument();
                    }
                    
                }
                else
                {
                    commonStatic.MessageBoxError(objreturndbmlFPSDetail.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                // Reports the exception with the assembly, class and method names, so a failure in
                // any handler here leaves the form as it was at that point.
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// On a successful insert, marks the save action and requests the stored header by the
        /// HeaderId the server returned. The form then shows the saved record through
        /// FPSHeaderGetByHeaderIdCompleted.
        /// </summary>
        void FPSHeaderInsertCompleted(object sender, FPSHeaderInsertCompletedEventArgs e)
        {
            try
            {
                var objreturndbmlFPSDetail = e.Result;
                if (objreturndbmlFPSDetail != null && objreturndbmlFPSDetail.objdbmlStatus.StatusId == (int)CommonEnumAndInts.StatusIds.OK)
                {
                    objucButtonControl.EnableDisableActions("save");


                    FPSAgent.FPSHeaderGetByHeaderId(objreturndbmlFPSDetail.objdbmlHeader.FirstOrDefault().HeaderId, FPSHeaderGetByHeaderIdCompleted);

                    // The confirmation appears once the reload has been requested, whether or not
                    // that reload has finished.
                    commonStatic.MessageBoxInformation("Data Saved Successfully!");
                }
                else
                {
                    commonStatic.MessageBoxError(objreturndbmlFPSDetail.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Follows the same path as the insert reply: mark save, reload by the returned HeaderId,
        /// then confirm.
        /// </summary>
        void FPSHeaderEditCompleted(object sender, FPSHeaderEditCompletedEventArgs e)
        {
            try
            {
                var objreturndbmlFPSDetail = e.Result;
                if (objreturndbmlFPSDetail != null && objreturndbmlFPSDetail.objdbmlStatus.StatusId == (int)CommonEnumAndInts.StatusIds.OK)
                {
                    objucButtonControl.EnableDisableActions("save");


                    FPSAgent.FPSHeaderGetByHeaderId(objreturndbmlFPSDetail.objdbmlHeader.FirstOrDefault().HeaderId, FPSHeaderGetByHeaderIdCompleted);

                    commonStatic.MessageBoxInformation("Data Saved Successfully!");
                }
                else
                {
                    commonStatic.MessageBoxError(objreturndbmlFPSDetail.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// After a delete, clears the form and, for the owner-photograph process, puts the photo
        /// control back into add mode. It then requests the workflow for the business process again
        /// and resets the workflow control, so the screen is ready for a new entry.
        /// </summary>
        void FPSHeaderDeleteCompleted(object sender, FPSHeaderDeleteCompletedEventArgs e)
        {
            try
            {
                var objreturndbmlFPSDetail = e.Result;
                if (objreturndbmlFPSDetail.objdbmlStatus.StatusId == (int)CommonEnumAndInts.StatusIds.OK)
                {
                    objucButtonControl.EnableDisableActions("delete");
                    ClearAll();
                    if (intBusinessProcessId == (int)BusinessProcessEnum.FPSOwnerPhotograph)
                    {
                        objucFPSOwnerPhoto.IsEditFPSOwnerPhoto = false;
                        objucFPSOwnerPhoto.buttonCaption = "Add Photo";
                    }
                    Agent.WorkFlowGetByBPId(intBusinessProcessId, WorkFlowGetByBPIdCompleted);

                    objucWorkFlow.SetWorkFlowByBPId(intBusinessProcessId);

                }
                else
                {
                    commonStatic.MessageBoxError(objreturndbmlFPSDetail.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Prepares a new application linked to an existing header instead of showing that header
        /// for editing. Example: for a fetched HeaderId of 57, the form gets HeaderId 0, LinkId 57,
        /// AcknowledgementId 0 and today's ApplicationDate, so a save creates a new record that
        /// points back to 57.
        /// </summary>
        void ActiveFPSHeaderGetByHeaderIdCompleted(object sender, FPSHeaderGetByHeaderIdCompletedEventArgs e)
        {
            try
            {
                var objreturndbmlFPSDetail = e.Result;
                if (objreturndbmlFPSDetail != null && objreturndbmlFPSDetail.objdbmlStatus.StatusId == (int)CommonEnumAndInts.StatusIds.OK)
                {
                    // Settings are applied before any of the branches below touch the rows.
                    this.AddSettings();
                    
                    if (intBusinessProcessId == (int)BusinessProcessEnum.FPSOwnerPhotograph)
                    {
                        // For the owner-photograph process, only the shop number and the link are
                        // taken from the existing header. The photo is cleared and both address
                        // controls are given the user's state as a fresh entry.
                        rowFPSHeader.ShopNo = objreturndbmlFPSDetail.objdbmlHeader.FirstOrDefault().ShopNo;
                        rowFPSHeader.AcknowledgementId = 0;
                        rowFPSHeader.ApplicationDate = DateTime.Now;
                        rowFPSHeader.HeaderId = 0;
                        rowFPSHeader.LinkId = objreturndbmlFPSDetail.objdbmlHeader.FirstOrDefault().HeaderId;

                        objucFPSOwnerPhoto.buttonCaption = "Add Photo";
                        objucFPSOwnerPhoto.ClearImage();

                        rowFPSHeader.VisitDate = null;
                        rowFPSHeader.VisitTime = null;
                        
                        objucApplicantAddress.objdbmlAddressRow.StateId = SecurityInfoClient.StateId;
                        objucApplicantAddress.objdbmlAddressRow.StateHindi = SecurityInfoClient.StateHindi;
                        objucApplicantAddress.objdbmlAddressRow.State = SecurityInfoClient.StateEnglish;
                        objucApplicantAddress.blnIsSearchedAddress = false;

                        objucFPSInspection.IsEditHaeder = false; 

                        objucFPSAddress.objdbmlAddressRow.StateId = SecurityInfoClient.StateId;
                        objucFPSAddress.objdbmlAddressRow.StateHindi = SecurityInfoClient.StateHindi;
                        objucFPSAddress.objdbmlAddressRow.State = SecurityInfoClient.StateEnglish;
                        objucFPSAddress.blnIsSearchedAddress = false;

                    }
                    else if (intBusinessProcessId == (int)BusinessProcessEnum.FPSTransfer || intBusinessProcessId == (int)BusinessProcessEnum.FPSOwnerNameChange || intBusinessProcessId == (int)EnumFPS.FPSClosure)
                    {
                        // Transfer, owner-name-change and closure take the whole existing header
                        // as a starting point and then reset the fields that identify a new
                        // application.
                        if (objreturndbmlFPSDetail.objdbmlHeader.FirstOrDefault() != null)
                        {
                            GeneralColl<dbmlFPSHeader>.CopyObject(objreturndbmlFPSDetail.objdbmlHeader.FirstOrDefault(), rowFPSHeader);
                            // A stored phone number of "0" is treated as no phone number, so the
                            // field shows empty instead of "0".
                            if (rowFPSHeader.PhoneNo != null && rowFPSHeader.PhoneNo.Trim() == "0")
                            {
                                rowFPSHeader.PhoneNo = null;
                            }

                            rowFPSHeader.AcknowledgementId = 0;
                            rowFPSHeader.ApplicationDate = DateTime.Now;
                            rowFPSHeader.HeaderId = 0;
                            rowFPSHeader.LinkId = objreturndbmlFPSDetail.objdbmlHeader.FirstOrDefault().HeaderId;

                            // Visit date and time belong to the new application, so the values
                            // copied from the old header are removed.
                            rowFPSHeader.VisitDate = null;
                            rowFPSHeader.VisitTime = null;
                            if (intBusinessProcessId == (int)BusinessProcessEnum.FPSTransfer)
                            {
                                // Only a transfer loads the licence and inspection data of the
                                // linked header. LinkId was set just above, so .Value has a value
                                // here.
                                objucFPSLicense.LoadLicenseData(rowFPSHeader.LinkId.Value,intBusinessProcessId);
                                objucFPSInspection.LoadInspectionData(rowFPSHeader.LinkId.Value, intBusinessProcessId);
                            }

                        }

                        objucApplicantAddress.blnIsSearchedAddress = true;

                        objucFPSAddress.blnIsSearchedAddress = true;

                        objucFPSInspection.IsEditHaeder = true;

                        {
                            // Each existing address is placed in its control with AddressId set to
                            // 0, so it is entered as a new address row for the new application. An
                            // address type missing from the reply leaves its control unchanged.
                            if (objreturndbmlFPSDetail.objdbmlAddress.FirstOrDefault(itm => itm.AddressTypePropId == CommonHardCodeFunctions.GetPresentAddressTypeId()) != null)
                            {
                                objucApplicantAddress.objdbmlAddressRow = objreturndbmlFPSDetail.objdbmlAddress.FirstOrDefault(itm => itm.AddressTypePropId == CommonHardCodeFunctions.GetPresentAddressTypeId());
                                objucApplicantAddress.objdbmlAddressRow.AddressId = 0;
                            }
                            if (objreturndbmlFPSDetail.objdbmlAddress.FirstOrDefault(itm => itm.AddressTypePropId == CommonHardCodeFunctions.GetFPSAddressTypeId()) != null)
                            {
                                objucFPSAddress.objdbmlAddressRow = objreturndbmlFPSDetail.objdbmlAddress.FirstOrDefault(itm => itm.AddressTypePropId == CommonHardCodeFunctions.GetFPSAddressTypeId());
                                objucFPSAddress.objdbmlAddressRow.AddressId = 0;
                            }

                            objucFPSAddress.blnIsSearchedAddress = false;
                            objucFPSAddress.EnabledControl = true;
                        }
                        {
                            EnableControl = true;
                        }
                        
                    }
                    
                }
                else
                {
                    // Falls back to a fixed message when the service returned no result.
                    commonStatic.MessageBoxError(e.Result != null ? e.Result.objdbmlStatus.Status : "No result from the server.");
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// A successful reply changes nothing here. Only a failure status produces a message.
        /// </summary>
        void OldFPSHeaderGetByHeaderIdCompleted(object sender, FPSHeaderGetByHeaderIdCompletedEventArgs e)
        {
            try
            {
                var objreturndbmlFPSDetail = e.Result;
                if (objreturndbmlFPSDetail != null && objreturndbmlFPSDetail.objdbmlStatus.StatusId == (int)CommonEnumAndInts.StatusIds.OK)
                {
                    
                }
                else
                {
                    commonStatic.MessageBoxError(objreturndbmlFPSDetail.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        #endregion
        
        
        #region INavigationAware
        /// <summary>
        /// The view binds to this request to show the confirmation dialog that
        /// ConfirmNavigationRequest raises.
        /// </summary>
        public IInteractionRequest NavigationInteractionRequest
        {
            get { return navigationInteractionRequest; }
        }
        public bool ConfirmNavigation
        {
            get { return _confirmNavigation; }
            // Raises the change notification so bindings on ConfirmNavigation are refreshed.
            set { _confirmNavigation = value; RaisePropertyChanged(() => ConfirmNavigation); }
        }

        /// <summary>
        /// When ConfirmNavigation is false, navigation continues at once. Otherwise the dialog's
        /// Confirmed result is passed to Prism, and a refusal keeps the user on this view.
        /// </summary>
        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            if (!ConfirmNavigation)
            {
                continuationCallback(true);
                return;
            }
            navigationInteractionRequest.Raise(new Confirmation { Content = "Proceed with navigation?", Title = "Confirm Navigation" }, c => continuationCallback(c.Confirmed));
        }
        /// <summary>
        /// Prism reuses this instance only when its CurrentItem has the requested
        /// BusinessProcessId. Any other id, or a view model without a CurrentItem, makes Prism
        /// treat this instance as not the target.
        /// </summary>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            var returnValue = false;
            var id = navigationContext.Parameters["BusinessProcessId"];
            if (CurrentItem != null)
            {
                if (CurrentItem.BusinessProcessId == Convert.ToInt32(id))
                {
                    returnValue = true;
                }
            }
            return returnValue;
        }
        /// <summary>
        /// Leaving the view keeps all form state as it is.
        /// </summary>
        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }
        /// <summary>
        /// Runs on every navigation to this view, including when Prism reuses the instance for the
        /// same business process.
        /// </summary>
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            var id = navigationContext.Parameters["BusinessProcessId"];
            if (!string.IsNullOrEmpty(id))
            {
                int getId;
                // A BusinessProcessId that does not parse becomes 0. The lookup below then finds
                // no match, CurrentItem is null and the title is left as it was.
                int.TryParse(id, out getId);
                intBusinessProcessId = getId;

                // A missing or empty DocId gives 0, which means no document is loaded below.
                intNavFPSHeaderId = string.IsNullOrEmpty(navigationContext.Parameters["DocId"]) ? 0 : Convert.ToInt32(navigationContext.Parameters["DocId"]);

                // Looks up the business process in the shared list loaded by commonStatic to get
                // the titles for the view.
                CurrentItem = commonStatic.dbmlBusinessProcessList.FirstOrDefault(item => item.BusinessProcessId == Convert.ToInt32(id));
                // When both titles exist they are joined, for example Hindi "A" and English "B"
                // give "A / B", with "B" kept as the SMS title. Otherwise the Hindi title is used,
                // then the English one, then BusinessProcessName.
                if (CurrentItem != null && !string.IsNullOrEmpty(CurrentItem.ViewTitleHindi) && !string.IsNullOrEmpty(CurrentItem.ViewTitle))
                {
                    ViewTitle = CurrentItem.ViewTitleHindi + " / " + CurrentItem.ViewTitle;
                    ViewTitleSMS = CurrentItem.ViewTitle;
                }
                else if (CurrentItem != null)
                {
                    ViewTitle = !string.IsNullOrEmpty(CurrentItem.ViewTitleHindi)
                                   ? CurrentItem.ViewTitleHindi
                                   : (!string.IsNullOrEmpty(CurrentItem.ViewTitle)
                                          ? CurrentItem.ViewTitle
                                          : CurrentItem.BusinessProcessName);

                    ViewTitleSMS = Convert.ToString(CurrentItem.ViewTitle);
                }
                // The notification is raised by name because CurrentItem may have been replaced
                // above.
                RaisePropertyChanged("CurrentItem");

                // Commands are set up again on each navigation, after intBusinessProcessId and
                // CurrentItem have their new values.
                InitializeCommands();
                // A document is fetched only when a positive DocId was passed and the tracking
                // control exists. FPSHeaderGetByHeaderIdCompleted later sets intNavFPSHeaderId
                // back to 0.
                if(objucTrack != null && intNavFPSHeaderId > 0)
                {
                    GetFPSDeatilByAckId();
                    
                }
                
            }
        }
        #endregion

        /// <summary>
        /// Shows the rptFPSLicense report for the header currently in rowFPSHeader. A failure here
        /// is shown as a plain error message, not through ExceptionHandleClass.
        /// </summary>
        private void btnPrintLicense_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                objucReportViewerView.ReportSetting("rptFPSLicense", rowFPSHeader.HeaderId);
                objucReportViewerView.ShowHandlerDialog();
            }
            catch (Exception ex)
            {
                commonStatic.MessageBoxError(ex.Message.ToString());
            }
        }
    }
}
