/*
 * Lists a business process's workflow steps by Sequence. When a document is given, it also selects
 * the document's current step and writes a line with that step, the document's status and who
 * holds it. The public setters store their arguments in fields and start an asynchronous fetch.
 * WorkFlowGetByBPIdCompleted reads those fields when the reply comes, so if a second call is made
 * before the first reply, both replies use the latest values. Status ids are turned into names by
 * comparing them with the shared status functions.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Controls;
using Common.ServiceAgent.MasterWCFAgent;
using Common.SmartePDSService;

namespace Common.CustomControls
{
    /// <summary>
    /// Shows the steps of a business process's workflow in order and, for an open document, marks
    /// the step it stands at with its status and holder.
    /// </summary>
    public partial class ucWorkFlow : UserControl
    {
        #region Declarations
        private MasterWCFagent Agent = new MasterWCFagent();
        private int intBPId = 0;
        private int intDocId = 0;
        private int intWorkFlowId = 0;
        private int intDocStatusId = 0;
        /// <summary>
        /// 0 means no user has taken the document; otherwise it is compared with the signed-in
        /// user's id to build the status line.
        /// </summary>
        private int intUserId = 0;
        #endregion

        public ucWorkFlow()
        {
            InitializeComponent();
        }

        #region Public Functions
        /// <summary>Shows the process's steps, no document.</summary>
        public void SetWorkFlowByBPId(int intBusinessProcessId)
        {
            // Passes zeros for document, step, status and user. The list is shown with nothing
            // selected unless some step has WorkFlowId 0, and the status line is emptied.
            SetWorkFlowByBPIdDocIdWorkFlowIdDocStatusIdUserId(intBusinessProcessId, 0, 0, 0, 0);
        }

        /// <summary>Shows the process's steps and marks the document's step, status and holder.</summary>
        public void SetWorkFlowByBPIdDocIdWorkFlowIdDocStatusIdUserId(int intBusinessProcessId, int intDocumentId, int intWorkFlow, int intStatusId, int intUser)
        {
            try
            {
                intBPId = intBusinessProcessId;
                intDocId = intDocumentId;
                intWorkFlowId = intWorkFlow;
                intDocStatusId = intStatusId;
                intUserId = intUser;
                Agent.WorkFlowGetByBPId(intBusinessProcessId, WorkFlowGetByBPIdCompleted);
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        #endregion

        #region Private Functions
        private void WorkFlowGetByBPIdCompleted(object sender, WorkFlowGetByBPIdCompletedEventArgs e)
        {
            try
            {
                returndbmlWorkFlow objreturndbmlWorkFlow = e.Result;
                if (objreturndbmlWorkFlow != null && objreturndbmlWorkFlow.objdbmlStatus.StatusId == (int)CommonEnumAndInts.StatusIds.OK && objreturndbmlWorkFlow.objdbmlWorkFlow != null)
                {
                    // The reply is filtered to the stored business process before it is ordered by
                    // Sequence.
                    lstWorkFlow.ItemsSource = objreturndbmlWorkFlow.objdbmlWorkFlow.Where(itm => itm.BPId == intBPId).OrderBy(itm => itm.Sequence).ToList();
                    // The current step is looked up in the unfiltered reply. If none matches,
                    // SelectedItem becomes null and the status line is cleared.
                    dbmlWorkFlow objdbmlWorkFlow = objreturndbmlWorkFlow.objdbmlWorkFlow.Where(itm => itm.WorkFlowId == intWorkFlowId).FirstOrDefault();
                    lstWorkFlow.SelectedItem = objdbmlWorkFlow;
                    if (intDocId != 0 && objdbmlWorkFlow != null)
                    {
                        // For document 15 at a step named Verify, with pending status and user 0,
                        // this reads "Document 15 at Verify (Pending), not accepted yet". A user
                        // id equal to the signed-in user's reads "with you".
                        txtCurrentStep.Text = "Document " + intDocId + " at " + objdbmlWorkFlow.Taskname + " (" + GetStatusName(intDocStatusId) + "), "
                            + (intUserId == 0 ? "not accepted yet" : intUserId == SecurityInfoClient.UserId ? "with you" : "with user " + intUserId);
                    }
                    else
                    {
                        txtCurrentStep.Text = string.Empty;
                    }
                }
                else if (objreturndbmlWorkFlow != null)
                {
                    commonStatic.MessageBoxError(objreturndbmlWorkFlow.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        private string GetStatusName(int intStatusId)
        {
            // The checks run in this order and the first match wins. An id that none of them
            // returns appears as "Status " plus the number, for example "Status 7".
            if (intStatusId == CommonHardCodeFunctions.GetOpenStatus()) return "Open";
            if (intStatusId == CommonHardCodeFunctions.GetPendingStatus()) return "Pending";
            if (intStatusId == CommonHardCodeFunctions.GetRevertPendingStatus()) return "Reverted, pending";
            if (intStatusId == CommonHardCodeFunctions.GetHoldStatus()) return "Hold";
            if (intStatusId == CommonHardCodeFunctions.GetForwardStatus()) return "Forwarded";
            if (intStatusId == CommonHardCodeFunctions.GetApproveStatus()) return "Approved";
            if (intStatusId == CommonHardCodeFunctions.GetRejectStatus()) return "Rejected";
            if (intStatusId == CommonHardCodeFunctions.GetRevertStatus()) return "Reverted";
            if (intStatusId == CommonHardCodeFunctions.GetReleaseStatus()) return "Released";
            return "Status " + intStatusId;
        }
        #endregion
    }
}
