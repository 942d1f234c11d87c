/*
 * Loads a welfare institution result from objreturndbmlWelfareInstitutions into the view model and
 * its address, workflow, attachment, track and button controls. It also works out which workflow
 * steps an action can move to, checks the inspection fields before a forward, and builds a
 * month/year list. SetSavedDocument and SetSearchedDocument both read
 * objreturndbmlWelfareInstitutions, so that result must be set before either one runs.
 * BindWorkFlow and CheckValidateSubmitDoc both depend on objdbmlWorkFlow and
 * objdbmlWorkFlowActivityView being loaded. BindWorkFlow fills dbmlLstWorkFlow and WorkFlowId from
 * _ActionId and intWFSequence.
 */
using System;
using System.Collections.ObjectModel;
using System.Data.Services.Client;
using System.Linq;
using System.Reflection;
using Microsoft.Practices.Prism.Regions;
using Common;
using Common.SmartePDSService;
using System.Windows.Input;
using GalaSoft.MvvmLight.Command;
using System.Windows;
using System.Globalization;

namespace FPSModule.ViewModels
{
    public partial class FPSWelfareInstitutionsLicenseViewModel : VMbase, IConfirmNavigationRequest, INavigationAware
    {
        #region Methods

        /// <summary>
        /// Puts the form into read-only state after a save and shows the returned document. The
        /// result must hold at least one institution row and one workflow activity row.
        /// FirstOrDefault on an empty list returns null, and the member access that follows then
        /// throws.
        /// </summary>
        private void SetSavedDocument()
        {
            IsAddHeader = false;
            IsEditHeader = false;
            AllowGridEdit = false;
            EnableControl = false;
            // Turns the inspection buttons and controls off here, so none stay enabled from an
            // earlier document before the steps below switch anything back on.
            DisableInspection();

            intPKWelfareInstId = objreturndbmlWelfareInstitutions.objdbmlWelfareInstitutions.FirstOrDefault().WelfareInstitutionsId;

            objdbmlWelfareInstitutionsRow = objreturndbmlWelfareInstitutions.objdbmlWelfareInstitutions.FirstOrDefault();
            objdbmlWelfareInstitutionsCommodityList = objreturndbmlWelfareInstitutions.objdbmlWelfareInstitutionsCommodity;

            // Runs after the row and commodity list are assigned, so the objGLobal targets get the
            // values of the document just returned.
            GeneralColl<dbmlWelfareInstitutions>.CopyObject(objdbmlWelfareInstitutionsRow, objGLobaldbmlWelfareInstitutionsRow);

            GeneralColl<dbmlWelfareInstitutionsCommodity>.CopyCollection(objdbmlWelfareInstitutionsCommodityList,
                                                                                                     objGLobaldbmlWelfareInstitutionsCommodityList);


            objdbmlWorkFlowActivityView = objreturndbmlWelfareInstitutions.objdbmlWorkFlowActivityView;

            // The attachment control is enabled only when the business process element links
            // contain the welfare attachment element. Where(...).ToList().Count > 0 is simply an
            // existence test.
            if (objdbmlBPWFElementLinkView.Where(itm => itm.ElementId ==
                                   CommonHardCodeFunctions.GetWelfareInstitutionAttachmentElementId(intBusinessProcessId)).ToList().Count > 0)
            {
                objucAttachment.EnabledControl = true;
            }

            // A new dbmlAddress is the copy target, so the present-address control gets its own
            // object instead of the row inside the returned result. If no present-address row
            // exists, FirstOrDefault passes null as the source.
            dbmlAddress objDBMLPresentAdd = new dbmlAddress();

            GeneralColl<dbmlAddress>.CopyObject(objreturndbmlWelfareInstitutions.objdbmlAddress.Where(
                                             itm => itm.AddressTypePropId == CommonHardCodeFunctions.GetPresentAddressTypeId()).FirstOrDefault(),
                                                                                                                                objDBMLPresentAdd);

            objucPresentAddress.objdbmlAddressRow = objDBMLPresentAdd;

            
            // The workflow control takes the step, status and assigned user from the first
            // activity row only.
            objucWorkFlow.SetWorkFlowByBPIdDocIdWorkFlowIdDocStatusIdUserId(intBusinessProcessId, intPKWelfareInstId,
                                          objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId, objdbmlWorkFlowActivityView.FirstOrDefault().StatusPropertyId, objdbmlWorkFlowActivityView.FirstOrDefault().UserId);

            objucButtonControl.EnableDisableActions("accept");

            // DocId is set before GetDocumentsByBPIdDocId, so the attachment control is tied to
            // the saved document while its documents load.
            objucAttachment.DocId = intPKWelfareInstId;
            objucAttachment.GetDocumentsByBPIdDocId(intBusinessProcessId, intPKWelfareInstId);
        }

        /// <summary>
        /// Fills dbmlLstWorkFlow with the steps the chosen action may target. For example, with
        /// steps at sequences 1 to 4 and intWFSequence = 2: forward or approve gives sequence 3,
        /// revert gives 1, and reject gives 2. EnabledWF becomes true only for revert, which lets
        /// the user pick the step.
        /// </summary>
        private void BindWorkFlow()
        {
            EnabledWF = false;

            // If there is no action or no workflow steps, only EnabledWF is reset. dbmlLstWorkFlow
            // and WorkFlowId keep whatever values they had before.
            if (_ActionId.HasValue && objdbmlWorkFlow != null && objdbmlWorkFlow.Count > 0)
            {
                // When the current activity already sits on the highest-sequence step, a forward
                // or approve has no next step. The list then holds just that step, and WorkFlowId
                // stays on it.
                if ((_ActionId == CommonHardCodeFunctions.GetForwardStatus() || _ActionId == CommonHardCodeFunctions.GetApproveStatus())
                    && objdbmlWorkFlowActivityView != null && (objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId ==
                            objdbmlWorkFlow.Where(itm => itm.Sequence == objdbmlWorkFlow.Max(seq => seq.Sequence)).FirstOrDefault().WorkFlowId))
                {
                    dbmlLstWorkFlow = new ObservableCollection<dbmlWorkFlow>(objdbmlWorkFlow.Where(itm => itm.WorkFlowId == objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId));
                    WorkFlowId = objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId;
                }
                else
                {
                    if (_ActionId == CommonHardCodeFunctions.GetForwardStatus() || _ActionId == CommonHardCodeFunctions.GetApproveStatus())
                    {
                        // If no step has sequence intWFSequence + 1, the list comes out empty and
                        // WorkFlowId is left unchanged.
                        dbmlLstWorkFlow = new ObservableCollection<dbmlWorkFlow>(objdbmlWorkFlow.Where(itm => itm.Sequence == (intWFSequence + 1)));

                        if (dbmlLstWorkFlow.Count > 0)
                            WorkFlowId = dbmlLstWorkFlow.FirstOrDefault().WorkFlowId;
                    }

                    if (_ActionId == CommonHardCodeFunctions.GetRevertStatus())
                    {
                        // Revert offers every earlier step and clears WorkFlowId, so no target is
                        // preselected.
                        dbmlLstWorkFlow = new ObservableCollection<dbmlWorkFlow>(objdbmlWorkFlow.Where(itm => itm.Sequence < intWFSequence));
                        EnabledWF = true;
                        WorkFlowId = null;
                    }

                    if (_ActionId == CommonHardCodeFunctions.GetRejectStatus())
                    {
                        dbmlLstWorkFlow = new ObservableCollection<dbmlWorkFlow>(objdbmlWorkFlow.Where(itm => itm.Sequence == intWFSequence));

                        if (dbmlLstWorkFlow.Count > 0)
                            WorkFlowId = dbmlLstWorkFlow.FirstOrDefault().WorkFlowId;
                    }
                }
            }
        }

        /// <summary>
        /// Shows a document found by search. It clears the form first and runs LoadPreRequiredData
        /// only once, guarded by the IsLoadPreData flag. Unlike SetSavedDocument, it checks that
        /// the activity list exists and is not empty before any workflow, attachment or button
        /// setup.
        /// </summary>
        private void SetSearchedDocument()
        {
            ClearAll();

            if (IsLoadPreData)
            {
                LoadPreRequiredData();
                IsLoadPreData = false;
            }

            IsAddHeader = false;
            IsEditHeader = false;
            AllowGridEdit = false;

            EnableControl = false;
            DisableInspection();

            intPKWelfareInstId = objreturndbmlWelfareInstitutions.objdbmlWelfareInstitutions.FirstOrDefault().WelfareInstitutionsId;

            objdbmlWelfareInstitutionsRow = objreturndbmlWelfareInstitutions.objdbmlWelfareInstitutions.FirstOrDefault();
            objdbmlWelfareInstitutionsCommodityList = objreturndbmlWelfareInstitutions.objdbmlWelfareInstitutionsCommodity;


            objucPresentAddress.objdbmlAddressRow = objreturndbmlWelfareInstitutions.objdbmlAddress.Where(
                             itm => itm.AddressTypePropId == CommonHardCodeFunctions.GetPermanentAddressTypeId()).FirstOrDefault();

            GeneralColl<dbmlWelfareInstitutions>.CopyObject(objdbmlWelfareInstitutionsRow, objGLobaldbmlWelfareInstitutionsRow);

            GeneralColl<dbmlWelfareInstitutionsCommodity>.CopyCollection(objdbmlWelfareInstitutionsCommodityList,
                                                                                                     objGLobaldbmlWelfareInstitutionsCommodityList);
            dbmlAddress objDBMLPresentAdd = new dbmlAddress();

            GeneralColl<dbmlAddress>.CopyObject(objreturndbmlWelfareInstitutions.objdbmlAddress.Where(
                                             itm => itm.AddressTypePropId == CommonHardCodeFunctions.GetPresentAddressTypeId()).FirstOrDefault(),
                                                                                                                                objDBMLPresentAdd);

            // The present-address copy is the value the address control ends up holding.
            objucPresentAddress.objdbmlAddressRow = objDBMLPresentAdd;

            objdbmlWorkFlowActivityView = objreturndbmlWelfareInstitutions.objdbmlWorkFlowActivityView;

            if (objdbmlWorkFlowActivityView != null && objdbmlWorkFlowActivityView.Count > 0)
            {
                objucWorkFlow.SetWorkFlowByBPIdDocIdWorkFlowIdDocStatusIdUserId(intBusinessProcessId, intPKWelfareInstId,
                    objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId, 
                    objdbmlWorkFlowActivityView.FirstOrDefault().StatusPropertyId, objdbmlWorkFlowActivityView.FirstOrDefault().UserId);

                objucAttachment.DocId = intPKWelfareInstId;
                objucAttachment.GetDocumentsByBPIdDocId(intBusinessProcessId, intPKWelfareInstId);

                objdbmlWorkFlowActivityView = objreturndbmlWelfareInstitutions.objdbmlWorkFlowActivityView;
                objucTrack.DSQueryTrack = null;

                 // Looks up the current workflow step by the activity's WorkFlowId. It can be
                 // null, and every later use checks for that.
                 dbmlWorkFlow objdbmlCurrentWorkFlow = objdbmlWorkFlow.Where(itm => itm.WorkFlowId ==
                                             objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId).FirstOrDefault();

                // Buttons depend on who holds the document. For the current user they depend on
                // the status: open, hold, or any other status. An activity UserId of 0 gives the
                // pending set, and any other user gives the read-only "Othersearch" set.
                if (objdbmlWorkFlowActivityView.FirstOrDefault().UserId == SecurityInfoClient.UserId)
                {
                    if (objdbmlWorkFlowActivityView.FirstOrDefault().StatusPropertyId == CommonHardCodeFunctions.GetOpenStatus())
                    {
                        if (objdbmlBPWFElementLinkView.Where(itm => itm.ElementId ==
                                   CommonHardCodeFunctions.GetWelfareInstitutionAttachmentElementId(intBusinessProcessId)).ToList().Count > 0)
                        {
                            objucAttachment.EnabledControl = true;
                        }

                        // Only when the current step is of the inspection workflow type and the
                        // inspection element is linked does it switch to tab index 1 and enable
                        // inspection editing.
                        if (objdbmlCurrentWorkFlow != null && objdbmlCurrentWorkFlow.PropertyId == CommonHardCodeFunctions.GetInspectionWorkFlowTypeId()
                            && objdbmlBPWFElementLinkView.Where(itm => itm.ElementId ==
                                    CommonHardCodeFunctions.GetWelfareInstitutionInspectionElementId(intBusinessProcessId)).ToList().Count > 0)
                        {
                            TabControlMainIndex = 1;
                            IsEnabledBtnEditInspection = true;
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

                // This check runs after EnableDisableActions and overrides the attachment setting
                // made above. When IsBaseEdit is false, attachments are disabled even if the
                // element link enabled them.
                if (objucButtonControl.IsBaseEdit)
                {
                    objucAttachment.EnabledControl = true;

                    if (objdbmlCurrentWorkFlow != null && objdbmlCurrentWorkFlow.PropertyId == CommonHardCodeFunctions.GetInspectionWorkFlowTypeId())
                    {
                        IsEnabledBtnEditInspection = true;
                    }
                }
                else
                {
                    objucAttachment.EnabledControl = false;

                    if (objdbmlCurrentWorkFlow != null && objdbmlCurrentWorkFlow.PropertyId == CommonHardCodeFunctions.GetInspectionWorkFlowTypeId())
                    {
                        IsEnabledBtnEditInspection = false;
                    }
                }
            }
        }

        /// <summary>
        /// Clear all controls of view and controls of user control
        /// </summary>
        private void ClearAll()
        {
            // Replaces the bound row, the global row and the commodity list with new empty
            // objects, and resets the address, attachments and track. Any exception is reported
            // through ExceptionHandleClass with the assembly, class and method names.
            try
            {
                objGLobaldbmlWelfareInstitutionsRow = new dbmlWelfareInstitutions();

                objdbmlWelfareInstitutionsRow = new dbmlWelfareInstitutions();
                objdbmlWelfareInstitutionsCommodityList = new ObservableCollection<dbmlWelfareInstitutionsCommodity>();

                objucPresentAddress.objdbmlAddressRow = new dbmlAddress();
                objucAttachment.ClearDocuments();

                objucTrack.DSQueryTrack = null;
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
        ///  Check for validation on Forward
        /// </summary>
        /// <returns>true/false value</returns>    
        private bool CheckValidateSubmitDoc()
        {
            // Returns false when the inspection fields are incomplete. It finds the current step's
            // type from the first activity row; if no step matches, or PropertyId is null, the
            // lookup throws and the catch returns false with the message. Only forward and open
            // actions are checked, and every other action returns true.
            bool isvalid = true;
            string strMsg = string.Empty;

            try
            {       
                intWFTypeId = objdbmlWorkFlow.Where(itm => itm.WorkFlowId ==
                                                objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId).FirstOrDefault().PropertyId.Value;

                if (ActionId.HasValue && (ActionId == CommonHardCodeFunctions.GetForwardStatus() || ActionId == CommonHardCodeFunctions.GetOpenStatus()))
                {
                    if (intWFTypeId == CommonHardCodeFunctions.GetInspectionWorkFlowTypeId())
                    {
                        // For an inspection step, only the edit button stays enabled. Save, cancel
                        // and the inspection controls are turned off while validating.
                        IsEnabledBtnEditInspection = true;
                        IsEnabledBtnSaveInspection = false;
                        IsEnabledBtnCancelInspection = false;
                        EnableControlInspection = false;

                        // The inmates-verified flag must be true, so both null and false fail.
                        // Each failed check adds one line to strMsg. For example, a missing
                        // inspector and empty remarks produce two lines in a single message box,
                        // and the method returns false.
                        if (!objdbmlWelfareInstitutionsRow.NoOfInmatesVerified.HasValue || objdbmlWelfareInstitutionsRow.NoOfInmatesVerified == false)
                        {
                            strMsg = strMsg + "Inspection -> Please select No. Of Inmates Verified  \n";
                        }

                        if (!objdbmlWelfareInstitutionsRow.InspectByEmpId.HasValue || objdbmlWelfareInstitutionsRow.InspectByEmpId == 0)
                        {
                            strMsg = strMsg + "Inspection -> Please Select Inspecte by \n";
                        }

                        if (objdbmlWelfareInstitutionsRow.InspectionRemarks == null || objdbmlWelfareInstitutionsRow.InspectionRemarks == string.Empty)
                        {
                            strMsg = strMsg + "Inspection -> Please Enter Inspection Remark  \n";
                        }

                        // Every failed check for the inspection step goes into one message box,
                        // shown only when at least one check failed.
                        if (strMsg != null && strMsg != "")
                        {
                            isvalid = false;
                            commonStatic.MessageBoxInformation(strMsg);
                        }
                    }
                    else
                    {
                        IsEnabledBtnEditInspection = false;
                        IsEnabledBtnSaveInspection = false;
                        IsEnabledBtnCancelInspection = false;
                        EnableControlInspection = false;
                    }
                }
                
            }
            catch (Exception ex)
            {
                isvalid = false;
                commonStatic.MessageBoxInformation(ex.Message);
            }

            return isvalid;
        }
        /// <summary>
        /// Disable Buttons
        /// </summary>
        private void DisableInspection()
        {
            // Resets all four inspection flags together. Both document setup methods call this
            // before deciding whether to enable inspection editing again.
            IsEnabledBtnEditInspection = false;
            IsEnabledBtnSaveInspection = false;
            IsEnabledBtnCancelInspection = false;
            EnableControlInspection = false;

        }

        /// <summary>
        /// Refresh all data
        /// </summary>
        /// <param name="obj"></param>
        private void oncmdRefreshFPS(object obj)
        {
            try
            {
                 // Reloads through FPSGetAll; errors are shown through ExceptionHandleClass rather
                 // than rethrown.
                 this.FPSGetAll();
            }
            catch (Exception ex)
            {
                // show exception
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
                      MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                      MethodBase.GetCurrentMethod().Name,
                      ex.Message.ToString());
            }
        }

        #endregion Methods


        public ObservableCollection<dbmlMonthYear> objdbmlMonthYearList
        {
            get
            {
                return _objdbmlMonthYearList;
            }
            set
            {
                _objdbmlMonthYearList = value;
                // The change notice is raised on assignment, so binding picks up the list that
                // CreateCalander creates.
                RaisePropertyChanged("objdbmlMonthYearList");
            }
        }

        /// <summary>
        /// Builds consecutive month/year entries with Ids starting at 1. The start is taken from
        /// the server date and the end from the local clock. For example, with a start year of Y-1,
        /// a start month of 3, an end year of Y and a current local month of 2, the entries are
        /// months 3 to 12 of Y-1 (Ids 1 to 10), then months 1 and 2 of Y (Ids 11 and 12). If
        /// startYear is greater than endYear, the list stays empty.
        /// </summary>
        private void CreateCalander()
        {
            try
            {
                DateTime CurrentDate = Agent.GetServerDate();
                DateTimeFormatInfo format = new DateTimeFormatInfo();

                objdbmlMonthYearList = new ObservableCollection<dbmlMonthYear>();
                dbmlMonthYear objdbmlMonthYear = new dbmlMonthYear();

                int startYear = CurrentDate.AddYears(CommonHardCodeFunctions.GetStartYear()).Year;
                // The month offset changes only the month number. startYear comes from a separate
                // year offset, so a month offset that crosses a year boundary does not move the
                // starting year.
                int startMonth = CurrentDate.AddMonths(CommonHardCodeFunctions.GetStartMonth()).Month; 
                int endYear = DateTime.Now.Date.AddYears(CommonHardCodeFunctions.GetEndYear()).Year;
                int id = 0;
                // month is declared outside the inner loop. The first year therefore starts at
                // startMonth, and each later year starts at 1 after the reset below.
                int month = startMonth;

                for (int year = startYear; year <= endYear; year++)
                {
                    for (; month <= 12; month++)
                    {
                        objdbmlMonthYear = new dbmlMonthYear();
                        id = id + 1;
                        objdbmlMonthYear.Id = id;
                        objdbmlMonthYear.Month = month;
                        objdbmlMonthYear.Year = year;
                        // A new DateTimeFormatInfo is culture-independent, so month names do not
                        // follow the user's culture. Substring(0, 4) keeps the first four digits
                        // of the year.
                        objdbmlMonthYear.MonthYear = format.GetMonthName(month) + " / " + (year).ToString().Substring(0, 4);
                        objdbmlMonthYearList.Add(objdbmlMonthYear);

                        //restrict to current month
                        if (endYear == year && month == DateTime.Now.Month) { break; }
                    }
                    // The reset happens only when the inner loop ran past December. After the
                    // break in the end year, month keeps the current month, but the outer loop
                    // ends there anyway.
                    if (month == 13) { month = 1; } //reset month to jan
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



        public ICommand cmdRefreshMonth { get; private set; }

    }

}
