/*
 * Logs at most one outgoing SMS or mail notice per call for the FPS allotment workflow, uploads a
 * certificate PDF for mailing, and links proposed ration cards to the shop. SMSInsert reads the
 * first row of the loaded SMS set, the workflow type, ActionId and rowFPSHeader, fills a single
 * dbmlSMSLog and sends it through SMSLogInsert; its mail branches set IsMailSent. When a WM report
 * view arrives, its handler calls MailAttachmentLicense. That method uploads the local PDF over
 * FTP, requests the SMS logs for the mail type (and the mail-sent type when IsMailSent is set),
 * clears the flag and deletes the local file. The ration card command looks a card up by smart
 * card number, inserts the link on the server and only then adds the row to
 * objdbmlPraposedRationCardViewList. Errors are shown in message boxes rather than thrown.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Prism.Commands;
using Common;
using Common.ServiceAgent;
using Common.ServiceAgent.MasterWCFAgent;
using Common.ServiceAgent.FICWCFAgent;
using Common.SmartePDSService;
using DevExpress.Xpf.Grid;
namespace FPSModule.ViewModels
{
    public partial class NewFPSAllotmentViewModel : VMbase, IConfirmNavigationRequest, INavigationAware
    {
        #region CommandButton
        /// <summary>
        /// Exposes the ration card command; the setter is private, so only this class can assign
        /// it.
        /// </summary>
        public ICommand cmdbtnRationCardNo
        {
            get
            {
                return _cmdbtnRationCardNo;
            }
            private set { _cmdbtnRationCardNo = value; }
        }
        #endregion
        #region Property

        /// <summary>
        /// Private wrapper over _Propgrd, a grid control reference, reachable only from within this
        /// class.
        /// </summary>
        private GridControl propGrd
        {
            get { return _Propgrd; }
            set { _Propgrd = value; }
        }
        #endregion

        #region Function

        /// <summary>
        /// Does nothing unless the SMS set has at least one row and intWFTypeId is non-zero. Only
        /// the first SMS row is read, and its SMSNo, together with the workflow type or ActionId,
        /// picks which block fills objLog. The blocks are separate ifs rather than an else chain,
        /// so when more than one matches, the later block overwrites the fields it sets.
        /// </summary>
        private void SMSInsert()
        {
            try
            {

                // Count > 0 ensures that every FirstOrDefault() on the SMS set below returns a
                // row.
                if (objreturndbmlSMS.objdbmlSMS.Count > 0 && intWFTypeId != 0)
                {

                    ObservableCollection<dbmlSMSLog> objSMSLog = new ObservableCollection<dbmlSMSLog>();
                    // If no block matches, this log row stays blank and nothing is sent to
                    // SMSLogInsert.
                    dbmlSMSLog objLog = new dbmlSMSLog();
                    ObservableCollection<dbmlSMS> objSMS = new ObservableCollection<dbmlSMS>();
                    // Every log row is stamped with the server's date and time.
                    objServerDateTime = Agent.GetServerDate();
                    // Inspector SMS on the Mark step. InspectionEmpId must be non-null and
                    // non-zero before Convert.ToInt32 turns it into the id for the synchronous
                    // employee lookup.
                    if (objreturndbmlSMS.objdbmlSMS.FirstOrDefault().SMSNo == CommonHardCodeFunctions.GetSMSForVisitOfficer() && rowFPSHeader.InspectionEmpId != null && rowFPSHeader.InspectionEmpId != 0 && intWFTypeId == CommonHardCodeFunctions.GetMarkWorkFlowTypeId())
                    {
                        returndbmlEmployee objEmployee = Agent.EmployeeGetByEmployeeId(Convert.ToInt32(rowFPSHeader.InspectionEmpId));
                        // On a failed lookup the error is shown and nothing is logged, so no
                        // message is built from an earlier employee.
                        if (objEmployee != null && objEmployee.objdbmlStatus.StatusId == (int)CommonEnumAndInts.StatusIds.OK)
                        {
                            // The fetched employee is kept in objreturndbmlEmployee, which the
                            // lines below read for the name, mobile number and email.
                            objreturndbmlEmployee = objEmployee;
                        }
                        else
                        {
                            commonStatic.MessageBoxError(objEmployee != null ? objEmployee.objdbmlStatus.Status : "No result from the server.");
                            return;
                        }
                        objLog.SMSLogId = 0;
                        objLog.BPId = intBusinessProcessId;
                        // SMS rows take DocId from the first detail header, while DocDetailId is
                        // the row's own HeaderId.
                        objLog.DocId = objreturndbmlFPSDetail.objdbmlHeader.FirstOrDefault().HeaderId;
                        objLog.DocDetailId = rowFPSHeader.HeaderId;
                        objLog.SMSNo = objreturndbmlSMS.objdbmlSMS.FirstOrDefault().SMSNo;
                        objLog.SMSNatureId = objreturndbmlSMS.objdbmlSMS.FirstOrDefault().SMSNatureId;
                        objLog.SMSPriorityId = objreturndbmlSMS.objdbmlSMS.FirstOrDefault().SMSPriorityId;
                        objLog.SMSMSG = "Hello, " + objreturndbmlEmployee.objdbmlEmployee.FirstOrDefault().EmployeeName + " you have a task for field verification. Login to MELSAVIO System and check the details.";
                        // MobileNo is stored as a decimal. A non-numeric value makes
                        // Convert.ToDecimal throw, and the catch at the end reports it with
                        // nothing logged.
                        objLog.MobileNo = Convert.ToDecimal(objreturndbmlEmployee.objdbmlEmployee.FirstOrDefault().MobileNo);
                        objLog.Email = objreturndbmlEmployee.objdbmlEmployee.FirstOrDefault().Emailid;
                        objLog.OutSend = "Out";
                        objLog.Flag = "SMS";
                        objLog.OutDateTime = objServerDateTime;
                    }
                    // Inspector mail on the Mark step. The for-mail block further down skips this
                    // case, so the inspector's contact and FPSCertificate file path stand.
                    if (objreturndbmlSMS.objdbmlSMS.FirstOrDefault().SMSNo == CommonHardCodeFunctions.GetForMailType() && rowFPSHeader.InspectionEmpId != null && rowFPSHeader.InspectionEmpId != 0 && intWFTypeId == CommonHardCodeFunctions.GetMarkWorkFlowTypeId())
                    {
                        returndbmlEmployee objEmployee = Agent.EmployeeGetByEmployeeId(Convert.ToInt32(rowFPSHeader.InspectionEmpId));
                        if (objEmployee != null && objEmployee.objdbmlStatus.StatusId == (int)CommonEnumAndInts.StatusIds.OK)
                        {
                            objreturndbmlEmployee = objEmployee;
                        }
                        else
                        {
                            commonStatic.MessageBoxError(objEmployee != null ? objEmployee.objdbmlStatus.Status : "No result from the server.");
                            return;
                        }
                        objLog.SMSLogId = 0;
                        objLog.BPId = intBusinessProcessId;
                        // Mail rows use the row's HeaderId as DocId, and that same DocId names the
                        // attachment below.
                        objLog.DocId = rowFPSHeader.HeaderId;
                        objLog.DocDetailId = rowFPSHeader.HeaderId;
                        objLog.SMSNo = objreturndbmlSMS.objdbmlSMS.FirstOrDefault().SMSNo;
                        objLog.SMSNatureId = objreturndbmlSMS.objdbmlSMS.FirstOrDefault().SMSNatureId;
                        objLog.SMSPriorityId = objreturndbmlSMS.objdbmlSMS.FirstOrDefault().SMSPriorityId;
                        objLog.MobileNo = Convert.ToDecimal(objreturndbmlEmployee.objdbmlEmployee.FirstOrDefault().MobileNo);
                        objLog.Email = objreturndbmlEmployee.objdbmlEmployee.FirstOrDefault().Emailid;
                        objLog.OutSend = "Out";
                        objLog.Flag = "Mail";
                        objLog.OutDateTime = objServerDateTime;
                        // With intBusinessProcessId 12 and HeaderId 345, the path becomes
                        // /MailAttachment/FPSCertificate_12_345.pdf.
                        string filename = "FPSCertificate_" + intBusinessProcessId + "_" + Convert.ToString(objLog.DocId) + ".pdf";
                        objLog.FilePath = ("/MailAttachment/") + filename;
                        // IsMailSent tells MailAttachmentLicense to also fetch the mail-sent log.
                        // It stays true until that method clears it.
                        this.IsMailSent = true;
                    }
                    // Applicant acknowledgement SMS on the Create step. ViewTitleSMS and
                    // AcknowledgementId are joined into the text as they stand.
                    if ((objreturndbmlSMS.objdbmlSMS.FirstOrDefault().SMSNo == CommonHardCodeFunctions.GetSMSForApplicantFPS() && intWFTypeId == CommonHardCodeFunctions.GetCreateWorkFlowTypeId()))
                    {
                        objLog.SMSLogId = 0;
                        objLog.BPId = intBusinessProcessId;
                        objLog.DocId = objreturndbmlFPSDetail.objdbmlHeader.FirstOrDefault().HeaderId;
                        objLog.DocDetailId = rowFPSHeader.HeaderId;
                        objLog.SMSNo = objreturndbmlSMS.objdbmlSMS.FirstOrDefault().SMSNo;
                        objLog.SMSNatureId = objreturndbmlSMS.objdbmlSMS.FirstOrDefault().SMSNatureId;
                        objLog.SMSPriorityId = objreturndbmlSMS.objdbmlSMS.FirstOrDefault().SMSPriorityId;
                        objLog.SMSMSG = " Dear Customer your request for " + ViewTitleSMS + " has been accepted. Your Acknodwledgement No.  is  " + rowFPSHeader.AcknowledgementId;
                        // The applicant's phone and email come from rowFPSHeader, not from an
                        // employee lookup.
                        objLog.MobileNo = Convert.ToDecimal(rowFPSHeader.PhoneNo);
                        objLog.Email = rowFPSHeader.EmailId;
                        objLog.OutSend = "Out";
                        objLog.Flag = "SMS";
                        objLog.OutDateTime = objServerDateTime;
                    }
                    // Approval SMS on the Approve step, built the same way as the Create block
                    // with a different text.
                    if ((objreturndbmlSMS.objdbmlSMS.FirstOrDefault().SMSNo == CommonHardCodeFunctions.GetSMSForApplicantFPS() && intWFTypeId == CommonHardCodeFunctions.GetApproveWorkFlowTypeId()))
                    {
                        objLog.SMSLogId = 0;
                        objLog.BPId = intBusinessProcessId;
                        objLog.DocId = objreturndbmlFPSDetail.objdbmlHeader.FirstOrDefault().HeaderId;
                        objLog.DocDetailId = rowFPSHeader.HeaderId;
                        objLog.SMSNo = objreturndbmlSMS.objdbmlSMS.FirstOrDefault().SMSNo;
                        objLog.SMSNatureId = objreturndbmlSMS.objdbmlSMS.FirstOrDefault().SMSNatureId;
                        objLog.SMSPriorityId = objreturndbmlSMS.objdbmlSMS.FirstOrDefault().SMSPriorityId;
                        objLog.SMSMSG = "Your Application " + rowFPSHeader.AcknowledgementId + " has been approved. Request to collect Challan from this office.";
                        objLog.MobileNo = Convert.ToDecimal(rowFPSHeader.PhoneNo);
                        objLog.Email = rowFPSHeader.EmailId;
                        objLog.OutSend = "Out";
                        objLog.Flag = "SMS";
                        objLog.OutDateTime = objServerDateTime;
                    }
                    // Rejection is chosen by ActionId, not by workflow type. It can therefore
                    // match together with the Create or Approve block above and, coming later, its
                    // text is the one that stays.
                    if (objreturndbmlSMS.objdbmlSMS.FirstOrDefault().SMSNo == CommonHardCodeFunctions.GetSMSForApplicantFPS() && ActionId == CommonHardCodeFunctions.GetRejectStatus())
                    {
                        objLog.SMSLogId = 0;
                        objLog.BPId = intBusinessProcessId;
                        objLog.DocId = objreturndbmlFPSDetail.objdbmlHeader.FirstOrDefault().HeaderId;
                        objLog.DocDetailId = rowFPSHeader.HeaderId;
                        objLog.SMSNo = objreturndbmlSMS.objdbmlSMS.FirstOrDefault().SMSNo;
                        objLog.SMSNatureId = objreturndbmlSMS.objdbmlSMS.FirstOrDefault().SMSNatureId;
                        objLog.SMSPriorityId = objreturndbmlSMS.objdbmlSMS.FirstOrDefault().SMSPriorityId;
                        objLog.SMSMSG = "Your Application for Allotment of New FPS is Rejected. Contact office for further details.";
                        objLog.MobileNo = Convert.ToDecimal(rowFPSHeader.PhoneNo);
                        objLog.Email = rowFPSHeader.EmailId;
                        objLog.OutSend = "Out";
                        objLog.Flag = "SMS";
                        objLog.OutDateTime = objServerDateTime;
                    }
                    // Any other mail-type row lands here, whatever the workflow step is. The
                    // attachment name follows the same pattern as above, with the FPSBankDetail
                    // prefix.
                    if (objreturndbmlSMS.objdbmlSMS.FirstOrDefault().SMSNo == CommonHardCodeFunctions.GetForMailType() && !(rowFPSHeader.InspectionEmpId != null && rowFPSHeader.InspectionEmpId != 0 && intWFTypeId == CommonHardCodeFunctions.GetMarkWorkFlowTypeId()))
                    {
                        objLog.SMSLogId = 0;
                        objLog.BPId = intBusinessProcessId;
                        objLog.DocId = rowFPSHeader.HeaderId;
                        objLog.DocDetailId = rowFPSHeader.HeaderId;
                        objLog.SMSNo = objreturndbmlSMS.objdbmlSMS.FirstOrDefault().SMSNo;
                        objLog.SMSNatureId = objreturndbmlSMS.objdbmlSMS.FirstOrDefault().SMSNatureId;
                        objLog.SMSPriorityId = objreturndbmlSMS.objdbmlSMS.FirstOrDefault().SMSPriorityId;
                        objLog.MobileNo = Convert.ToDecimal(rowFPSHeader.PhoneNo);
                        objLog.Email = rowFPSHeader.EmailId;
                        objLog.OutSend = "Out";
                        objLog.Flag = "Mail";
                        objLog.OutDateTime = objServerDateTime;
                        string filename = "FPSBankDetail_" + intBusinessProcessId + "_" + Convert.ToString(objLog.DocId) + ".pdf";
                        objLog.FilePath = ("/MailAttachment/") + filename;
                        this.IsMailSent = true;
                    }
                    // Licence SMS. The licence control's rowFPSLicense must already be loaded,
                    // because its number and dates are concatenated as they stand.
                    if (objreturndbmlSMS.objdbmlSMS.FirstOrDefault().SMSNo == CommonHardCodeFunctions.GetSMSForMailSentType())
                    {
                        // Same fields as the applicant SMS blocks, except that DocId is the row's
                        // own HeaderId.
                        if (objreturndbmlSMS.objdbmlSMS.FirstOrDefault().SMSNo == CommonHardCodeFunctions.GetSMSForMailSentType())
                        {
                            objLog.SMSLogId = 0;
                            objLog.BPId = intBusinessProcessId;
                            objLog.DocId = rowFPSHeader.HeaderId;
                            objLog.DocDetailId = rowFPSHeader.HeaderId;
                            objLog.SMSNo = objreturndbmlSMS.objdbmlSMS.FirstOrDefault().SMSNo;
                            objLog.SMSNatureId = objreturndbmlSMS.objdbmlSMS.FirstOrDefault().SMSNatureId;
                            objLog.SMSPriorityId = objreturndbmlSMS.objdbmlSMS.FirstOrDefault().SMSPriorityId;
                            // IssueDate and ValidityDate are converted to text by plain string
                            // concatenation, so they appear in their default string form.
                            objLog.SMSMSG = "Your digitally signed Licence No. " + objucFPSLicense.rowFPSLicense.LicenseNo + " dated " + objucFPSLicense.rowFPSLicense.IssueDate + " has been sent to your registered email. License valid till " + objucFPSLicense.rowFPSLicense.ValidityDate;
                            objLog.MobileNo = Convert.ToDecimal(rowFPSHeader.PhoneNo);
                            objLog.Email = rowFPSHeader.EmailId;
                            objLog.OutSend = "Out";
                            objLog.Flag = "SMS";
                            objLog.OutDateTime = objServerDateTime;
                        }
                    }

                    // No block matched, so there is no notice to log and the SMS set is kept.
                    if (objLog.Flag == null)
                    {
                        return;
                    }
                    // Exactly one log row goes to the server per call.
                    objSMSLog.Add(objLog);
                    objreturndbmlSMS.objdbmlSMSLog = objSMSLog;
                    // The SMS set is replaced with an empty collection before the insert, whatever
                    // the insert's outcome. A second call then finds Count zero and does nothing
                    // until the set is loaded again.
                    objreturndbmlSMS.objdbmlSMS = objSMS;
                    // SMSLogInsert is a synchronous call, and only its returned status is checked.
                    dbmlStatus objStatus = Agent.SMSLogInsert(objreturndbmlSMS);
                    // Success needs no further step; a null or non-OK status is reported to the
                    // user.
                    if (objStatus != null && objStatus.StatusId == (int)CommonEnumAndInts.StatusIds.OK)
                    {
                    }
                    else
                    {
                        commonStatic.MessageBoxError(objStatus != null ? objStatus.Status : "No result from the server.");
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, such as a failed Convert, is reported with the assembly, class
                // and method names and is not rethrown.
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                            System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        /// <summary>
        /// Reads the whole local file into memory and uploads it over FTP with the server and login
        /// settings held in SecurityInfoClient. The remote name is strFilePath + strFileName with
        /// no separator added, so strFilePath must end in a slash, as /MailAttachment/ does.
        /// Returns the agent's result, or false when reading or uploading throws, after the error
        /// is shown.
        /// </summary>
        private bool UploadFile(string strLocalFilePath, string strFilePath, string strFileName)
        {
            bool Ret = false;
            try
            {
                FTPAgent objFTPAgent = new FTPAgent();
                byte[] UploadData = commonStatic.ReadBytes(strLocalFilePath);
                Ret = objFTPAgent.UploadFileToFTPFromWEBCLIENT(SecurityInfoClient.StrFTPServer, SecurityInfoClient.StrFTPUserName, SecurityInfoClient.StrFTPUserPassword, UploadData, strFilePath + strFileName);
            }
            catch (Exception exception)
            {

                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, exception.Message.ToString());
            }
            return Ret;
        }
        /// <summary>
        /// Deletes the file only when it exists, so a missing path does nothing. Any other failure
        /// is shown in a message box and not rethrown.
        /// </summary>
        public void DeleteFileFromLocation(string FilePath)
        {
            try
            {
                if (System.IO.File.Exists(FilePath))
                {
                    System.IO.File.Delete(FilePath);
                }
            }
            catch (Exception Exec)
            {
                System.Windows.MessageBox.Show("GetLogInInfo " + Exec.ToString(), "Error");
            }
        }
        /// <summary>
        /// Acts only when rowFPSHeader is loaded and intBusinessProcessId equals 1035. Otherwise
        /// the call does nothing.
        /// </summary>
        private void MailAttachmentLicense()
        {
            if (rowFPSHeader != null)
            {
                try
                {
                    if (intBusinessProcessId == 1035)
                    {
                        // The name comes from the first report row's BPId and WMHeaderId. For BPId
                        // 1035 and WMHeaderId 77 it is WMCertificate_1035_77.pdf, read from the
                        // root of drive C and uploaded under the same name.
                        string filename = "WMCertificate_" + objreturndbmlWMHeaderViewForReport.objdbmlWMHeaderViewForReport.FirstOrDefault().BPId + "_" + Convert.ToString(objreturndbmlWMHeaderViewForReport.objdbmlWMHeaderViewForReport.FirstOrDefault().WMHeaderId) + ".pdf";
                        string SourceFilePath = @"c:\" + filename;
                        string ServerFilePath = ("/MailAttachment/");
                        // If the upload fails, nothing else happens: the log requests are skipped,
                        // IsMailSent keeps its value and the local file stays.
                        if (UploadFile(SourceFilePath, ServerFilePath, filename))
                        {
                            // Both requests use intPKFPSHeaderId as the document id and pass
                            // SMSLogGetByBPIdDocIdSMSNoCompleted to receive their results.
                            Agent.SMSLogGetByBPIdDocIdSMSNo(intBusinessProcessId, intPKFPSHeaderId, CommonHardCodeFunctions.GetForMailType(), SMSLogGetByBPIdDocIdSMSNoCompleted);
                            if (this.IsMailSent == true)
                            {
                                Agent.SMSLogGetByBPIdDocIdSMSNo(intBusinessProcessId, intPKFPSHeaderId, CommonHardCodeFunctions.GetSMSForMailSentType(), SMSLogGetByBPIdDocIdSMSNoCompleted);
                            }
                            // Clearing the flag means a later upload asks only for the mail-type
                            // log until SMSInsert sets the flag again.
                            this.IsMailSent = false;
                            // The local PDF is removed only after a successful upload.
                            DeleteFileFromLocation(SourceFilePath);
                        }
                    }
                }
                catch (Exception ex)
                {
                    ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                            System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
                }
            }
        }
        #endregion

        #region EventHandler

        /// <summary>
        /// Stores the report view and starts the upload only when it has at least one header row
        /// and one inspection row. MailAttachmentLicense reads the first header row, so this check
        /// keeps it from meeting an empty list.
        /// </summary>
        private void WMHeaderViewForReportGetByWMHeaderIdCompleted(object sender, WMHeaderViewForReportGetByWMHeaderIdCompletedEventArgs e)
        {
            try
            {
                returndbmlWMHeaderViewForReport result = e.Result;
                if (result != null && result.objdbmlStatus.StatusId == (int)CommonEnumAndInts.StatusIds.OK)
                {
                    objreturndbmlWMHeaderViewForReport = result;
                    if (objreturndbmlWMHeaderViewForReport != null && objreturndbmlWMHeaderViewForReport.objdbmlWMHeaderViewForReport.Count > 0 && objreturndbmlWMHeaderViewForReport.objdbmlWMInspectionView.Count > 0)
                    {
                        MailAttachmentLicense();
                    }
                }
                else
                {
                    commonStatic.MessageBoxError(result.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                            System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        #endregion

        #region Method

        /// <summary>
        /// Links the typed ration card to the shop in rowFPSHeader. Nothing happens while the
        /// proposed ration card control is disabled or the card number is null or empty.
        /// </summary>
        private void oncmdbtnRationCardNo(object obj)
        {
            try
            {
                if (this.EnableControlProposedRationCard == true)
                {
                    if (strRationCardNo != null && strRationCardNo != string.Empty)
                    {
                        // Synchronous lookup by smart card number. An OK status with zero rows
                        // means the card was not found.
                        returndbmlActiveRationCardView objreturndbmlActiveRationCardView = this.AgentFIC.ActiveRationCardViewGetBySmartCardNo(strRationCardNo);
                        if (objreturndbmlActiveRationCardView != null && objreturndbmlActiveRationCardView.objdbmlStatus.StatusId == (int)CommonEnumAndInts.StatusIds.OK)
                        {
                            if (objreturndbmlActiveRationCardView != null && objreturndbmlActiveRationCardView.objdbmlActiveRationCardView.Count > 0)
                            {
                                if (objdbmlPraposedRationCardViewList == null)
                                {
                                    // Created on demand, so the Add below never meets a null list.
                                    objdbmlPraposedRationCardViewList = new ObservableCollection<dbmlPraposedRationCardView>();
                                }
                                // When IsRationCard returns true, the user is told the card is
                                // already linked and no server call is made.
                                if (this.IsRationCard() == true)
                                {
                                    commonStatic.MessageBoxInformation("Ration Card No. " + strRationCardNo + " already linked.");
                                    return;
                                }
                                int intRCId = Convert.ToInt32(objreturndbmlActiveRationCardView.objdbmlActiveRationCardView.FirstOrDefault().RCId);
                                int intFPSUniqueId = Convert.ToInt32(rowFPSHeader.FPSUniqueId);
                                // The link is written on the server first. The local row is added
                                // only when the insert returns OK, so the list never shows a link
                                // the server refused.
                                dbmlStatus objStatus = this.AgentFIC.PraposedRationCardInsert(intRCId, intFPSUniqueId);
                                if (objStatus != null && objStatus.StatusId == (int)CommonEnumAndInts.StatusIds.OK)
                                {
                                    // The grid row is built from the lookup result instead of
                                    // being reloaded from the server. ZZShopName and ZZShopNo fill
                                    // the current FPS name and number.
                                    dbmlPraposedRationCardView rowdbmlPraposedRationCardView = new dbmlPraposedRationCardView();
                                    rowdbmlPraposedRationCardView.RCId = intRCId;
                                    rowdbmlPraposedRationCardView.FPSUniqueId = intFPSUniqueId;
                                    rowdbmlPraposedRationCardView.ApplicantNameHindi = objreturndbmlActiveRationCardView.objdbmlActiveRationCardView.FirstOrDefault().ApplicantNameHindi;
                                    rowdbmlPraposedRationCardView.ApplicantName = objreturndbmlActiveRationCardView.objdbmlActiveRationCardView.FirstOrDefault().ApplicantName;
                                    rowdbmlPraposedRationCardView.SmartCardNo = objreturndbmlActiveRationCardView.objdbmlActiveRationCardView.FirstOrDefault().SmartCardNo;
                                    rowdbmlPraposedRationCardView.NoOfUnits = objreturndbmlActiveRationCardView.objdbmlActiveRationCardView.FirstOrDefault().NoOfUnits;
                                    rowdbmlPraposedRationCardView.CurrentFPSName = objreturndbmlActiveRationCardView.objdbmlActiveRationCardView.FirstOrDefault().ZZShopName;
                                    rowdbmlPraposedRationCardView.CurrentFPSNo = objreturndbmlActiveRationCardView.objdbmlActiveRationCardView.FirstOrDefault().ZZShopNo;
                                    objdbmlPraposedRationCardViewList.Add(rowdbmlPraposedRationCardView);
                                }
                                else
                                {
                                    commonStatic.MessageBoxError(objStatus.Status);
                                }
                            }
                            else
                            {
                                commonStatic.MessageBoxInformation("Ration Card No. " + strRationCardNo + " not exist.");
                            }
                        }
                        else
                        {
                            commonStatic.MessageBoxError(objreturndbmlActiveRationCardView.objdbmlStatus.Status);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                            System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        #endregion
    }
}
