/*
 * Builds and logs an outgoing SMS or mail notice for the current FPS header, and handles the
 * completion callbacks of asynchronous service calls for document type links, workflows by
 * business process, and workflow activity insert and edit. SMSInsertModificaation reads the first
 * configured SMS entry together with intWFTypeId or ActionId. It fills one log row from either a
 * looked-up inspection employee or the applicant fields on rowFPSHeader, then sends that row
 * through SMSLogInsert. The callbacks store the returned lists in view model fields, then update
 * objucButtonControl and objucWorkFlow. The insert callback depends on strSubmitOperation being
 * set before the call, because that value picks which window closes and which message shows.
 */
using System;
using System.Collections.ObjectModel;
using System.ServiceModel;
using System.Windows;
using System.Reflection;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using System.Data.Services.Client;
using System.Linq;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Grid;
using Common;
using Common.SmartePDSService;
using Common.ServiceAgent.FPSWCFAgent;
using Common.ServiceAgent.MasterWCFAgent;
using Common.CustomControls;
using System.Runtime.Serialization.Json;

namespace FPSModule.ViewModels
{
    public partial class FPSReAllotmentViewModel : VMbase, IConfirmNavigationRequest
    {
        #region Functions
        /// <summary>
        /// Builds one outgoing notice row from the first configured SMS entry and the workflow type
        /// or action, then sends it through SMSLogInsert. If no branch below matches, nothing is
        /// inserted. If more than one branch matches, the later branch overwrites the fields that
        /// the earlier one set.
        /// </summary>
        private void SMSInsertModificaation()
        {
            // An exception inside the method goes to the catch below and no row is inserted.
            // Examples are FirstOrDefault returning null on an empty header or employee list, or a
            // non-numeric phone string reaching Convert.ToDecimal.
            try
            {

                // The method does nothing when the SMS list is empty or the workflow type id is
                // zero. Every branch below reads only the first SMS entry.
                if (objreturndbmlSMS.objdbmlSMS.Count > 0 && intWFTypeId != 0)
                {
                    // objdbmlSMSLog will carry just this one row to the insert call. objSMS stays
                    // empty and replaces the SMS list before the insert.
                    ObservableCollection<dbmlSMSLog> objdbmlSMSLog = new ObservableCollection<dbmlSMSLog>();
                    dbmlSMSLog rowdbmlSMSLog = new dbmlSMSLog();
                    ObservableCollection<dbmlSMS> objSMS = new ObservableCollection<dbmlSMS>();

                    // The visit-officer branch needs the mark workflow type and an InspectionEmpId
                    // that is neither null nor zero. The employee is fetched synchronously to get
                    // the name, mobile number and email.
                    if (objreturndbmlSMS.objdbmlSMS.FirstOrDefault().SMSNo == CommonHardCodeFunctions.GetSMSForVisitOfficer() && (rowFPSHeader.InspectionEmpId != null && rowFPSHeader.InspectionEmpId != 0) && intWFTypeId == CommonHardCodeFunctions.GetMarkWorkFlowTypeId())
                    {
                        returndbmlEmployee objreturndbmlEmployee = Agent.EmployeeGetByEmployeeId(Convert.ToInt32(rowFPSHeader.InspectionEmpId));
                        // When the lookup fails, an error message is shown and no row is
                        // inserted, so no earlier employee is addressed.
                        if (objreturndbmlEmployee != null && objreturndbmlEmployee.objdbmlStatus.StatusId == (int)CommonEnumAndInts.StatusIds.OK)
                        {
                            // The lookup result is kept in the returndbmlEmployee field, and the
                            // row fields below read from that field rather than the local
                            // variable.
                            returndbmlEmployee = objreturndbmlEmployee;
                        }
                        else
                        {
                            commonStatic.MessageBoxError(objreturndbmlEmployee != null ? objreturndbmlEmployee.objdbmlStatus.Status : "No result from the server.");
                            return;
                        }

                        rowdbmlSMSLog.SMSLogId = 0;
                        rowdbmlSMSLog.BPId = intBusinessProcessId;
                        // DocId comes from the first header of the loaded FPS detail, and
                        // DocDetailId from the current header. An empty header list throws here
                        // and is reported by the catch.
                        rowdbmlSMSLog.DocId = (objreturndbmlFPSDetail.objdbmlHeader).FirstOrDefault().HeaderId; 
                        rowdbmlSMSLog.DocDetailId = rowFPSHeader.HeaderId;
                        rowdbmlSMSLog.SMSNo = objreturndbmlSMS.objdbmlSMS.FirstOrDefault().SMSNo;
                        rowdbmlSMSLog.SMSNatureId = objreturndbmlSMS.objdbmlSMS.FirstOrDefault().SMSNatureId;
                        rowdbmlSMSLog.SMSPriorityId = objreturndbmlSMS.objdbmlSMS.FirstOrDefault().SMSPriorityId;
                        // Only the first employee row returned by the lookup is used, for the
                        // greeting, the mobile number and the email.
                        rowdbmlSMSLog.SMSMSG = "Hello, " + returndbmlEmployee.objdbmlEmployee.FirstOrDefault().EmployeeName + " you have a task for field verification. Login to Contoso System and check the details.";
                        // Convert.ToDecimal turns a null mobile number into 0. Text that is not a
                        // number throws and ends in the catch.
                        rowdbmlSMSLog.MobileNo = Convert.ToDecimal(returndbmlEmployee.objdbmlEmployee.FirstOrDefault().MobileNo);
                        rowdbmlSMSLog.Email = returndbmlEmployee.objdbmlEmployee.FirstOrDefault().Emailid;
                        rowdbmlSMSLog.OutSend = "Out";
                        rowdbmlSMSLog.Flag = "SMS";
                        rowdbmlSMSLog.OutDateTime = objServerDateTime;
                    }
                    // The mail branch uses the same employee conditions as the visit-officer
                    // branch but a different SMS number. It calls the employee lookup again
                    // instead of reusing the earlier result.
                    if (objreturndbmlSMS.objdbmlSMS.FirstOrDefault().SMSNo == CommonHardCodeFunctions.GetForMailType() && (rowFPSHeader.InspectionEmpId != null && rowFPSHeader.InspectionEmpId != 0) && intWFTypeId == CommonHardCodeFunctions.GetMarkWorkFlowTypeId())
                    {
                        returndbmlEmployee objreturndbmlEmployee = Agent.EmployeeGetByEmployeeId(Convert.ToInt32(rowFPSHeader.InspectionEmpId));
                        if (objreturndbmlEmployee != null && objreturndbmlEmployee.objdbmlStatus.StatusId == (int)CommonEnumAndInts.StatusIds.OK)
                        {
                            returndbmlEmployee = objreturndbmlEmployee;
                        }
                        else
                        {
                            commonStatic.MessageBoxError(objreturndbmlEmployee != null ? objreturndbmlEmployee.objdbmlStatus.Status : "No result from the server.");
                            return;
                        }

                        rowdbmlSMSLog.SMSLogId = 0;
                        rowdbmlSMSLog.BPId = intBusinessProcessId;
                        // Unlike the other branches, DocId here is the current header's id. The
                        // attachment file name is built from that id.
                        rowdbmlSMSLog.DocId = rowFPSHeader.HeaderId;
                        rowdbmlSMSLog.DocDetailId = rowFPSHeader.HeaderId;
                        rowdbmlSMSLog.SMSNo = objreturndbmlSMS.objdbmlSMS.FirstOrDefault().SMSNo;
                        rowdbmlSMSLog.SMSNatureId = objreturndbmlSMS.objdbmlSMS.FirstOrDefault().SMSNatureId;
                        rowdbmlSMSLog.SMSPriorityId = objreturndbmlSMS.objdbmlSMS.FirstOrDefault().SMSPriorityId;
                        rowdbmlSMSLog.MobileNo = Convert.ToDecimal(returndbmlEmployee.objdbmlEmployee.FirstOrDefault().MobileNo);
                        rowdbmlSMSLog.Email = returndbmlEmployee.objdbmlEmployee.FirstOrDefault().Emailid;
                        rowdbmlSMSLog.OutSend = "Out";
                        rowdbmlSMSLog.Flag = "Mail";
                        rowdbmlSMSLog.OutDateTime = objServerDateTime;
                        // For example, business process 12 and DocId 345 give
                        // "FPSCertificate_12_345.pdf", stored as
                        // "/MailAttachment/FPSCertificate_12_345.pdf". This branch sets no SMSMSG
                        // text.
                        string strFileName = "FPSCertificate_" + intBusinessProcessId+"_" + Convert.ToString(rowdbmlSMSLog.DocId) + ".pdf";
                        rowdbmlSMSLog.FilePath = "/MailAttachment/" + strFileName;
                        // IsMailSent becomes true before SMSLogInsert runs, so it stays true even
                        // if the insert then reports a failure.
                        IsMailSent = true;
                    }


                    // The applicant branches address the phone number and email stored on
                    // rowFPSHeader instead of an employee. The create workflow type sends an
                    // acknowledgement of receipt.
                    if (objreturndbmlSMS.objdbmlSMS.FirstOrDefault().SMSNo == CommonHardCodeFunctions.GetSMSForApplicantFPS() &&  intWFTypeId == CommonHardCodeFunctions.GetCreateWorkFlowTypeId())
                    {
                        rowdbmlSMSLog.SMSLogId = 0;
                        rowdbmlSMSLog.BPId = intBusinessProcessId;
                        rowdbmlSMSLog.DocId = (objreturndbmlFPSDetail.objdbmlHeader).FirstOrDefault().HeaderId; 
                        rowdbmlSMSLog.DocDetailId = rowFPSHeader.HeaderId;
                        rowdbmlSMSLog.SMSNo = objreturndbmlSMS.objdbmlSMS.FirstOrDefault().SMSNo;
                        rowdbmlSMSLog.SMSNatureId = objreturndbmlSMS.objdbmlSMS.FirstOrDefault().SMSNatureId;
                        rowdbmlSMSLog.SMSPriorityId = objreturndbmlSMS.objdbmlSMS.FirstOrDefault().SMSPriorityId;
                        // ApplicationDate and AcknowledgementId are turned into text by string
                        // concatenation, so their format follows the default conversion.
                        // ViewTitleSMS supplies the service name in the message.
                        rowdbmlSMSLog.SMSMSG = "Dear Customer, We have received your application on " + rowFPSHeader.ApplicationDate + " for " +
                            ViewTitleSMS + " . Your Acknodwledgement No.  is  " +
                            rowFPSHeader.AcknowledgementId;

                        rowdbmlSMSLog.MobileNo = Convert.ToDecimal(rowFPSHeader.PhoneNo);
                        rowdbmlSMSLog.Email = rowFPSHeader.EmailId;
                        rowdbmlSMSLog.OutSend = "Out";
                        rowdbmlSMSLog.Flag = "SMS";
                        rowdbmlSMSLog.OutDateTime = objServerDateTime;
                    }
                     // The approve workflow type sends the acceptance text quoting the shop
                     // number.
                     if (objreturndbmlSMS.objdbmlSMS.FirstOrDefault().SMSNo == CommonHardCodeFunctions.GetSMSForApplicantFPS() && intWFTypeId == CommonHardCodeFunctions.GetApproveWorkFlowTypeId())
                    {
                        rowdbmlSMSLog.SMSLogId = 0;
                        rowdbmlSMSLog.BPId = intBusinessProcessId;
                        rowdbmlSMSLog.DocId = (objreturndbmlFPSDetail.objdbmlHeader).FirstOrDefault().HeaderId; 
                        rowdbmlSMSLog.DocDetailId = rowFPSHeader.HeaderId;
                        rowdbmlSMSLog.SMSNo = objreturndbmlSMS.objdbmlSMS.FirstOrDefault().SMSNo;
                        rowdbmlSMSLog.SMSNatureId = objreturndbmlSMS.objdbmlSMS.FirstOrDefault().SMSNatureId;
                        rowdbmlSMSLog.SMSPriorityId = objreturndbmlSMS.objdbmlSMS.FirstOrDefault().SMSPriorityId;
                        rowdbmlSMSLog.SMSMSG = "Your request for change of Mobile  /  Email  /  Location  /  for FPS No. " + rowFPSHeader.ShopNo + " has been accepted. ";
                        rowdbmlSMSLog.MobileNo = Convert.ToDecimal(rowFPSHeader.PhoneNo);
                        rowdbmlSMSLog.Email = rowFPSHeader.EmailId;
                        rowdbmlSMSLog.OutSend = "Out";
                        rowdbmlSMSLog.Flag = "SMS";
                        rowdbmlSMSLog.OutDateTime = objServerDateTime;
                    }
                     // The reject branch tests ActionId rather than the workflow type, so it can
                     // match together with the create or approve branch. Because it runs last, its
                     // rejection text is the one that is kept.
                     if (objreturndbmlSMS.objdbmlSMS.FirstOrDefault().SMSNo == CommonHardCodeFunctions.GetSMSForApplicantFPS() && ActionId == CommonHardCodeFunctions.GetRejectStatus())
                    {
                        rowdbmlSMSLog.SMSLogId = 0;
                        rowdbmlSMSLog.BPId = intBusinessProcessId;
                        rowdbmlSMSLog.DocId = (objreturndbmlFPSDetail.objdbmlHeader).FirstOrDefault().HeaderId; 
                        rowdbmlSMSLog.DocDetailId = rowFPSHeader.HeaderId;
                        rowdbmlSMSLog.SMSNo = objreturndbmlSMS.objdbmlSMS.FirstOrDefault().SMSNo;
                        rowdbmlSMSLog.SMSNatureId = objreturndbmlSMS.objdbmlSMS.FirstOrDefault().SMSNatureId;
                        rowdbmlSMSLog.SMSPriorityId = objreturndbmlSMS.objdbmlSMS.FirstOrDefault().SMSPriorityId;
                        rowdbmlSMSLog.SMSMSG = "Your request for change of  Mobile  /  Email  /  Location  /  for FPS No. " + rowFPSHeader.ShopNo + " has been Rejected. ";
                        rowdbmlSMSLog.MobileNo = Convert.ToDecimal(rowFPSHeader.PhoneNo);
                        rowdbmlSMSLog.Email = rowFPSHeader.EmailId;
                        rowdbmlSMSLog.OutSend = "Out";
                        rowdbmlSMSLog.Flag = "SMS";
                        rowdbmlSMSLog.OutDateTime = objServerDateTime;
                    }

                    // No branch matched, so there is no notice to log and the SMS set is kept.
                    if (rowdbmlSMSLog.Flag == null)
                    {
                        return;
                    }
                    // Only one row is ever logged per call, whichever branch filled it last.
                    objdbmlSMSLog.Add(rowdbmlSMSLog);
                    objreturndbmlSMS.objdbmlSMSLog = objdbmlSMSLog;
                    // The SMS list is replaced by the empty objSMS before the insert. A later call
                    // therefore stops at the Count check and does nothing until the list is loaded
                    // again.
                    objreturndbmlSMS.objdbmlSMS = objSMS;
                    // The insert is synchronous. A null result or a non-OK status shows the status
                    // text or a fallback message, and the row is not retried.
                    dbmlStatus objdbmlStatus = Agent.SMSLogInsert(objreturndbmlSMS);
                    if (objdbmlStatus == null || objdbmlStatus.StatusId != (int)CommonEnumAndInts.StatusIds.OK)
                    {
                        commonStatic.MessageBoxError(objdbmlStatus != null ? objdbmlStatus.Status : "No result from the server.");
                    }

                }
            }
            catch (Exception e)
            {
                // The exception is reported with the assembly name, class name, method name and
                // exception message.
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
                              MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                              MethodBase.GetCurrentMethod().Name,
                              e.Message.ToString());
            }


        }
        #region DropDown RecordGetWithOperation
        #region Document Type Link
        /// <summary>
        /// Completion handler for the document type link lookup. On an OK status it stores the
        /// returned list. Any other status shows nothing. If the call itself failed, reading
        /// e.Result throws and the catch reports it; a null result also fails at the status read.
        /// </summary>
        private void DocumentTypeLinkGetByBusinessProcessIdCompleted(object sender, DocumentTypeLinkGetByBusinessProcessIdCompletedEventArgs e)
        {
            try
            {
                returndbmlDocTypeDocTypeLinkView objreturndbmlDocTypeDocTypeLinkView = e.Result;
                if (objreturndbmlDocTypeDocTypeLinkView.objdbmlStatus.StatusId == (int)CommonEnumAndInts.StatusIds.OK)
                {
                    objdbmlDocumentTypeLinkGetByBusinessProcessIdList = objreturndbmlDocTypeDocTypeLinkView.objdbmlDocTypeDocTypeLinkView;
                    
                }

            }
            catch (Exception exp)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
                               MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                               MethodBase.GetCurrentMethod().Name,
                               exp.Message.ToString());
            }
            finally { }
        }
        #endregion
        #region WorkFlowGetByBPId

        /// <summary>
        /// Completion handler for the workflow lookup. It stores the workflow list and locates the
        /// task named "submit". It then synchronously fetches that task's element rights and sets
        /// the page-load button state for it.
        /// </summary>
        private void WorkFlowGetByBPIdCompleted(object sender, WorkFlowGetByBPIdCompletedEventArgs e)
        {
            try
            {
                returndbmlWorkFlow objreturndbmlWorkFlow = e.Result;
                int intWorkFlowId;
                if (objreturndbmlWorkFlow != null
                     && objreturndbmlWorkFlow.objdbmlStatus.StatusId == (int)CommonEnumAndInts.StatusIds.OK)
                {
                    objdbmlWorkFlow = objreturndbmlWorkFlow.objdbmlWorkFlow;
                    
                    if (objreturndbmlWorkFlow.objdbmlWorkFlow != null && objreturndbmlWorkFlow.objdbmlWorkFlow.Count > 0)
                    {
                        // The comparison lowercases Taskname, so "Submit" matches. For example,
                        // tasks "Create" and "Submit" yield the Submit row's WorkFlowId. If no
                        // task matches, FirstOrDefault returns null and reading WorkFlowId throws
                        // into the catch.
                        intWorkFlowId = objreturndbmlWorkFlow.objdbmlWorkFlow.Where(P => P.Taskname.ToLower() == "submit").FirstOrDefault().WorkFlowId;
                        returndbmlBPWFElementLinkView objreturndbmlBPWFElementLinkView = Agent.ElementsRightsViewGetByBPIdWorkFlowIdOfficeIdUserId(intBusinessProcessId, intWorkFlowId);
                        
                        // The button state is set before the rights result is checked, so it is
                        // applied even when the rights call fails.
                        objucButtonControl.EnableDisableActionsPageLoad(intBusinessProcessId, intWorkFlowId);
                        if (objreturndbmlBPWFElementLinkView != null && objreturndbmlBPWFElementLinkView.objdbmlStatus.StatusId == (int)CommonEnumAndInts.StatusIds.OK)
                        {
                            // Both fields receive the same collection reference, so a change made
                            // through one is visible through the other.
                            objdbmlBPWFElementLinkView = objreturndbmlBPWFElementLinkView.objdbmlBPWFElementLinkView;
                            objdbmlBPWFElementLinkViewForAdd = objreturndbmlBPWFElementLinkView.objdbmlBPWFElementLinkView;
                        }
                        else
                        {
                            commonStatic.MessageBoxError(objreturndbmlBPWFElementLinkView != null ? objreturndbmlBPWFElementLinkView.objdbmlStatus.Status : "No result from the server.");
                        }
                    }
                }
                else
                {
                    commonStatic.MessageBoxError(e.Result != null ? e.Result.objdbmlStatus.Status : "No result from the server.");
                }
            }
            catch (Exception exp)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
                              MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                              MethodBase.GetCurrentMethod().Name.ToString(),
                              exp.Message.ToString());
            }
            finally { }
        }
        #endregion
        #region WorkFlow Operation
        /// <summary>
        /// Completion handler for a workflow activity insert. On success it stores the activity
        /// rows, refreshes element links and disables controls. It then branches on
        /// strSubmitOperation. A value other than the three cases does nothing further, and a null
        /// value throws in ToLower and goes to the catch.
        /// </summary>
        private void WorkFlowActivityInsertCompleted(object sender, WorkFlowActivityInsertCompletedEventArgs e)
        {
            try
            {
                returndbmlWorkFlowActivity objreturndbmlWorkFlowActivity = e.Result;
                if (objreturndbmlWorkFlowActivity != null && objreturndbmlWorkFlowActivity.objdbmlStatus.StatusId == (int)CommonEnumAndInts.StatusIds.OK)
                {
                    objdbmlWorkFlowActivityView = objreturndbmlWorkFlowActivity.objdbmlWorkFlowActivity;
                    RefreshWorkFlowElementLink();
                    DisableControls();

                    if (objdbmlWorkFlowActivityView != null)
                    {
                        // strSubmitOperation must be set by the caller before the insert. It is
                        // lowercased, so any letter case of "submit", "changestatus" or "release"
                        // matches.
                        switch (strSubmitOperation.ToLower())
                        {
                            case "submit":
                                // Submit closes its window, sets the buttons and points the
                                // workflow control at the first activity row's document, workflow,
                                // status and user. Rights are recomputed only after the message
                                // box has been closed.
                                ShowSubmitWindow(false);
                                objucButtonControl.EnableDisableActions("submit");
                                objucWorkFlow.SetWorkFlowByBPIdDocIdWorkFlowIdDocStatusIdUserId(intBusinessProcessId, objdbmlWorkFlowActivityView.FirstOrDefault().DocId, objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId, objdbmlWorkFlowActivityView.FirstOrDefault().StatusPropertyId, objdbmlWorkFlowActivityView.FirstOrDefault().UserId);
                                commonStatic.MessageBoxInformation("Application Submitted Successfully!");
                                SetRightsAfterChangeStatus();
                                break;

                            case "changestatus":
                                ShowChangeStatusWindow(false);
                                // A hold status selects the hold button set, and any other status
                                // selects the active set.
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

                            // Release closes no window but otherwise follows the submit steps:
                            // buttons, workflow control, message, then rights.
                            case "release":
                                objucButtonControl.EnableDisableActions("release");
                                objucWorkFlow.SetWorkFlowByBPIdDocIdWorkFlowIdDocStatusIdUserId(intBusinessProcessId, objdbmlWorkFlowActivityView.FirstOrDefault().DocId, objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId, objdbmlWorkFlowActivityView.FirstOrDefault().StatusPropertyId, objdbmlWorkFlowActivityView.FirstOrDefault().UserId);
                                commonStatic.MessageBoxInformation("Application Released Successfully!");
                                SetRightsAfterChangeStatus();
                                break;
                        }
                    }
                }
                else
                {
                    commonStatic.MessageBoxError(e.Result != null ? e.Result.objdbmlStatus.Status : "No result from the server.");
                }
            }
            catch (Exception exp)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
                              MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                              MethodBase.GetCurrentMethod().Name,
                              exp.Message.ToString());
            }
            finally { }
        }

        /// <summary>
        /// Completion handler for a workflow activity edit, treated as an acceptance. The "accept"
        /// button state is set before the null check. The success message shows even when the
        /// returned activity list is null, in which case the workflow control and rights are left
        /// unchanged.
        /// </summary>
        private void WorkFlowActivityEditCompleted(object sender, WorkFlowActivityEditCompletedEventArgs e)
        {
            try
            {
                returndbmlWorkFlowActivity objreturndbmlWorkFlowActivity = e.Result;
                if (objreturndbmlWorkFlowActivity != null && objreturndbmlWorkFlowActivity.objdbmlStatus.StatusId == (int)CommonEnumAndInts.StatusIds.OK)
                {
                    objdbmlWorkFlowActivityView = objreturndbmlWorkFlowActivity.objdbmlWorkFlowActivity;
                    objucButtonControl.EnableDisableActions("accept");
                    if (objdbmlWorkFlowActivityView != null)
                    {

                        RefreshWorkFlowElementLink();
                        // The workflow control is set from the first activity row returned by the
                        // edit. An empty list makes FirstOrDefault return null and throws into the
                        // catch.
                        objucWorkFlow.SetWorkFlowByBPIdDocIdWorkFlowIdDocStatusIdUserId(intBusinessProcessId, objdbmlWorkFlowActivityView.FirstOrDefault().DocId, objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId, objdbmlWorkFlowActivityView.FirstOrDefault().StatusPropertyId, objdbmlWorkFlowActivityView.FirstOrDefault().UserId);
                        SetRightsAfterChangeStatus();
                        
                    }
                    commonStatic.MessageBoxInformation("Application Accepted Successfully!");
                }
                else
                {
                    commonStatic.MessageBoxError(e.Result != null ? e.Result.objdbmlStatus.Status : "No result from the server.");
                }
            }
            catch (Exception exp)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
                              MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                              MethodBase.GetCurrentMethod().Name,
                              exp.Message.ToString());
            }
            finally { }
        }
        #endregion
        #endregion
        #endregion
    }
}
