/*
 * Shows or hides the active FPS search dialog, fills the form from a header picked in that search,
 * and reloads the area list for the FPS address's tehsil. A successful header fetch copies the
 * header, picks the present and FPS addresses, sets the form to view-only and then requests areas
 * for the FPS address's tehsil. The area lookup focus command and the refresh command request
 * areas the same way, and all replies go to AreaGetByTehsilIdCompleted. Each handler catches its
 * own exceptions and reports them in a message box instead of rethrowing.
 */
using System;
using System.Linq;
using System.Windows.Input;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using System.Windows;
using Common;
using Common.SmartePDSService;
using Common.ServiceAgent.MasterWCFAgent;
using FPSModule.ChildWindow;
using Common.CustomControls;


namespace FPSModule.ViewModels
{
    public partial class NewFPSAllotmentViewModel : VMbase, IConfirmNavigationRequest, INavigationAware
    {
        /// <summary>
        /// Passing true shows the search dialog and false hides it; a failure in either call is
        /// reported, not thrown.
        /// </summary>
        private void ShowActiveFPSWindow(bool blnShow)
        {
            try
            {
                if (blnShow == true)
                {
                    objcwActiveFPSSearch.ShowHandlerDialog();
                }
                else
                {
                    objcwActiveFPSSearch.HideHandlerDialog();
                }

            }

            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        #region HeaderComplete

        /// <summary>
        /// Reply to the header fetch; the form is filled only when a result came back and its
        /// status is OK.
        /// </summary>
        private void ActiveFPSHeaderGetByHeaderIdCompleted(object sender, FPSHeaderGetByHeaderIdCompletedEventArgs e)
        {
            try
            {
                returndbmlFPSDetail objreturndbmlFPSDetail = e.Result;
                if (objreturndbmlFPSDetail != null && objreturndbmlFPSDetail.objdbmlStatus.StatusId == (int)CommonEnumAndInts.StatusIds.OK)
                {
                    // The form is cleared and its prerequisite data loaded before the fetched
                    // record is copied in.
                    ClearAll();
                    objucButtonControl.EnableEditbuttonTemp();
                    LoadPreRequiredData();

                    // These flags turn off editing in the header and in the inspection, licence,
                    // attachment and both address controls, so the loaded record is shown
                    // read-only.
                    IsAddHeader = true;
                    IsEditHeader = false;
                    objucFPSInspection.IsEnabledEdit = false;
                    objucFPSLicense.IsBankDetail = false;
                    objucFPSLicense.IsLicenseDetail = false;
                    objucFPSLicense.IsEnabledEdit = false;
                    objucFPSInspection.IsEditHaeder = false;

                    objucAttachment.EnabledControl = false;
                    EnableControl = false;
                    objucApplicantAddress.EnabledControl = false;
                    objucFPSAddress.EnabledControl = false;



                    // Only the first header is used; if the header list is empty, FirstOrDefault
                    // gives null, the FPSUniqueId read below throws, and the catch reports it.
                    GeneralColl<dbmlFPSHeader>.CopyObject(objreturndbmlFPSDetail.objdbmlHeader.FirstOrDefault(), rowFPSHeader);
                    objucApplicantAddress.blnIsSearchedAddress = true;
                    objucFPSAddress.blnIsSearchedAddress = true;
                    objucFPSOwnerPhoto.LoadData(objreturndbmlFPSDetail.objdbmlHeader.FirstOrDefault().FPSUniqueId.Value);

                    // Rows are matched by address type: the present-address type goes to the
                    // applicant control and the FPS-address type to the FPS control. A control is
                    // set only when a matching row exists.
                    if (objreturndbmlFPSDetail.objdbmlAddress.FirstOrDefault(itm => itm.AddressTypePropId == CommonHardCodeFunctions.GetPresentAddressTypeId()) != null)
                    {
                        objucApplicantAddress.objdbmlAddressRow =
                       objreturndbmlFPSDetail.objdbmlAddress.FirstOrDefault(itm => itm.AddressTypePropId == CommonHardCodeFunctions.GetPresentAddressTypeId());
                    }

                    if (objreturndbmlFPSDetail.objdbmlAddress.FirstOrDefault(itm => itm.AddressTypePropId == CommonHardCodeFunctions.GetFPSAddressTypeId()) != null)
                    {
                        objucFPSAddress.objdbmlAddressRow =
                       objreturndbmlFPSDetail.objdbmlAddress.FirstOrDefault(itm => itm.AddressTypePropId == CommonHardCodeFunctions.GetFPSAddressTypeId());
                    }

                    // Areas are requested only when an FPS address is present. Convert.ToInt32
                    // turns a null TehsilId into 0, so the request then asks for tehsil 0.
                    if (objucFPSAddress.objdbmlAddressRow != null)
                    {
                        this.Agent.AreaGetByTehsilId(Convert.ToInt32(objucFPSAddress.objdbmlAddressRow.TehsilId), this.AreaGetByTehsilIdCompleted);
                    }
                    // Assigning each row to itself runs the property setters again with the rows
                    // chosen above.
                    objucApplicantAddress.objdbmlAddressRow = objucApplicantAddress.objdbmlAddressRow;
                    objucFPSAddress.objdbmlAddressRow = objucFPSAddress.objdbmlAddressRow;
                    // A null row is replaced by an empty dbmlAddress, so both address controls
                    // hold a row after a successful load.
                    if (objucApplicantAddress.objdbmlAddressRow == null)
                    {
                        objucApplicantAddress.objdbmlAddressRow = new dbmlAddress();
                    }
                    if (objucFPSAddress.objdbmlAddressRow == null)
                    {
                        objucFPSAddress.objdbmlAddressRow = new dbmlAddress();
                    }
                }
                else
                {
                    // Shows the server's status text, or a fixed message when no result arrived.
                    commonStatic.MessageBoxError(e.Result != null ? e.Result.objdbmlStatus.Status : "No result from the server.");
                }
            }
            catch (Exception exc)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, exc.Message.ToString());
            }
            finally
            {
            }
        }

        #endregion

        /// <summary>
        /// Bound to the area lookup's focus event; the private setter means only this class assigns
        /// the command.
        /// </summary>
        public RelayCommand<Object> cmdAreaLookupGotFocus
        {
            get { return _cmdAreaLookupGotFocus; }
            private set { _cmdAreaLookupGotFocus = value; }
        }

        /// <summary>
        /// Requests the areas of the tehsil on the current FPS address. It does nothing while the
        /// control or its row is null. The reply goes to the same handler the header load uses.
        /// </summary>
        private void oncmdAreaLookupGotFocus(Object obj)
        {
            try
            {
                if (objucFPSAddress != null && objucFPSAddress.objdbmlAddressRow != null)
                {
                    int tehsilId = Convert.ToInt32(objucFPSAddress.objdbmlAddressRow.TehsilId);
                    Agent.AreaGetByTehsilId(tehsilId, this.AreaGetByTehsilIdCompleted);
                }       
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }


        /// <summary>
        /// Exposed as a plain ICommand for the refresh button; its handler reuses the focus logic.
        /// </summary>
        public ICommand cmdRefreshArea
        {
            get { return _cmdRefreshArea; }
            private set { _cmdRefreshArea = value; }
        }

        private void oncmdRefreshArea(Object obj)
        {
            try
            {
                // Reloads the areas of the chosen tehsil, as the area lookup does when it gets focus.
                oncmdAreaLookupGotFocus(obj);
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
    }
}
