/*
 * Loads a license detail from a service reply into the suspension view model and handles Prism
 * region navigation for it. OnNavigatedTo reads BusinessProcessId and DocId from the navigation
 * parameters, picks the matching business process from the shared list, builds the view title,
 * then sets up commands and tabs. IsNavigationTarget reuses this instance only when its current
 * process id equals the requested one. ConfirmNavigationRequest asks the user through the
 * interaction request when ConfirmNavigation is set, and otherwise lets navigation go ahead.
 */
#region NameSpaces

using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Reflection;
using System.Data.Services.Client;

using Common;
using Common.SmartePDSService;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using DevExpress.Xpf.Core;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Prism;
using Microsoft.Practices.Prism.Interactivity;

#endregion
namespace FPSModule.ViewModels
{
    public partial class FPSSuspensionViewModel : VMbase, IConfirmNavigationRequest, INavigationAware
    {
        #region Methods

        #region objSmartePisaServiceClient_LicenseDetailGetByFPSHeaderIdCompleted

        /// <summary>
        /// Completion handler for the license lookup by header id. It acts only when the reply, its
        /// detail list and an OK status are all present. If the list is empty, nothing is copied,
        /// but the row is still reset below.
        /// </summary>
        void FPSLicenseDetailGetByFPSHeaderId(object sender, FPSLicenseDetailGetByFPSHeaderIdCompletedEventArgs e)
        {
            try
            {
                returndbmlFPSLicenseDetail objreturndbmlFPSLicenseDetail = e.Result;
                if (objreturndbmlFPSLicenseDetail != null && objreturndbmlFPSLicenseDetail.objdbmlLicenseDetail != null && objreturndbmlFPSLicenseDetail.objdbmlStatus.StatusId == (int)CommonEnumAndInts.StatusIds.OK)
                {
                    if (objreturndbmlFPSLicenseDetail.objdbmlLicenseDetail.FirstOrDefault() != null)
                    {
                        GeneralColl<dbmlFPSLicenseDetail>.CopyObject(objreturndbmlFPSLicenseDetail.objdbmlLicenseDetail.FirstOrDefault(), this.rowFPSLicense);
                    }
                    // After the copy, the ids and validity date are cleared, so the row keeps the
                    // fetched field values but not the source record's keys. Renewal, create and
                    // update stamps take the current time and user.
                    this.rowFPSLicense.ValidityDate = null;
                    this.rowFPSLicense.RenewalDate = DateTime.Now;
                    this.rowFPSLicense.LicenseDetailId = 0;
                    this.rowFPSLicense.FPSHeaderId = 0;
                    this.rowFPSLicense.UpdateId = SecurityInfoClient.UserId;
                    this.rowFPSLicense.UpdateDate = DateTime.Now;
                    this.rowFPSLicense.CreateDate = DateTime.Now;
                    this.rowFPSLicense.CreateId = SecurityInfoClient.UserId;

                }
                else
                {
                    // A reply without an OK status or without details shows the reply's status
                    // text as an error.
                    commonStatic.MessageBoxError(objreturndbmlFPSLicenseDetail.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                // Any exception is reported with the assembly, class and method names and the
                // message, and is not rethrown.
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
            finally
            {
            }
        }
              
        #endregion objSmartePisaServiceClient_LicenseDetailGetByFPSHeaderIdCompleted

        #endregion Methods

        #region IConfirmNavigationRequest

        public IInteractionRequest NavigationInteractionRequest 
        {
            get 
            {
                return this.navigationInteractionRequest; 
            }
        }

        public bool ConfirmNavigation
        {
            get 
            { 
                return _confirmNavigation; 
            }
            set
            {
                _confirmNavigation = value;
                // Raises a change notification so that bindings on this flag update.
                this.RaisePropertyChanged(() => ConfirmNavigation);
            }
        }

        /// <summary>
        /// Prism calls this before leaving the view. Navigation goes ahead only once
        /// continuationCallback is called. With confirmation on, that happens when the dialog
        /// closes, passing true or false from the user's choice.
        /// </summary>
        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            if (ConfirmNavigation)
            {
                navigationInteractionRequest.Raise(
                    new Confirmation { Content = "Proceed with navigation?", Title = "Confirm Navigation" },
                    c => { continuationCallback(c.Confirmed); });
            }
            else
            {
                continuationCallback(true);
            }
        }

        #endregion

        #region INavigationAware
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            bool boolValue = false;
            // Convert.ToInt32 turns a null parameter into 0, so a missing id matches only a
            // process whose id is 0.
            string id = navigationContext.Parameters["BusinessProcessId"];
            if (this.CurrentItem != null)
            {
                if (this.CurrentItem.BusinessProcessId == Convert.ToInt32(id))
                {
                    boolValue = true;
                }
            }

            return boolValue;
        }
        /// <summary>
        /// Nothing is saved or torn down when leaving the view.
        /// </summary>
        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }
        public void OnNavigatedTo(NavigationContext navigationContext)
        {

            string id = navigationContext.Parameters["BusinessProcessId"];
            if (!string.IsNullOrEmpty(id))
            {
                // TryParse leaves 0 when parsing fails, so "abc" stores 0. The lookup below uses
                // Convert.ToInt32 on the same text, and that throws into the catch.
                int outnum; int.TryParse(id, out outnum); intBusinessProcessId = outnum;
                var strDocId = navigationContext.Parameters["DocId"];
                // A missing DocId gives header id 0, and "15" gives 15.
                intNavFPSHeaderId = string.IsNullOrEmpty(strDocId) ? 0 : Convert.ToInt32(strDocId);
                try
                {                   
                    // If no process matches, CurrentItem is null and the next line throws into the
                    // catch, which reports it; commands and tabs are not set up.
                    base.CurrentItem = commonStatic.dbmlBusinessProcessList.FirstOrDefault(item => item.BusinessProcessId == Convert.ToInt32(id));                                     

                    // When both titles are set, the result is "Hindi / English". Otherwise the
                    // first non-empty value among the Hindi title, the English title and
                    // BusinessProcessName is used.
                    if (!string.IsNullOrEmpty(base.CurrentItem.ViewTitleHindi) && !string.IsNullOrEmpty(base.CurrentItem.ViewTitle))
                    {
                        this.ViewTitle = base.CurrentItem.ViewTitleHindi + " / " + base.CurrentItem.ViewTitle;
                    }
                    else
                    {
                        this.ViewTitle = !string.IsNullOrEmpty(base.CurrentItem.ViewTitleHindi) ? base.CurrentItem.ViewTitleHindi : !string.IsNullOrEmpty(base.CurrentItem.ViewTitle) ? base.CurrentItem.ViewTitle : base.CurrentItem.BusinessProcessName;
                    }

                    // Raised by name so that views bound to CurrentItem refresh once the title is
                    // in place.
                    this.RaisePropertyChanged("CurrentItem");

                    // Runs only after CurrentItem and the title are set. If any earlier step
                    // throws, neither commands nor tabs are initialized.
                    InitializeCommands();
                    EnableTabBPWise();
                }
                catch (Exception Ex)
                {
                    // Failures in the lookup or setup are reported here and are not rethrown.
                    ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, Ex.Message.ToString());
                }

            }

        }
        #endregion

    }
}
