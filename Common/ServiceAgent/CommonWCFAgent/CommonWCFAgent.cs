// The agent through which the view models call the operations shared by every module of the main service.
using System;
using System.Collections.ObjectModel;
using Common.SmartePDSService;

namespace Common.ServiceAgent.CommonWCFAgent
{
    public partial class CommonWCFAgent
    {
        #region Asynchronous calls: the caller's handler runs when the answer comes

        /// <summary>
        /// The handler is attached, before the call starts, to a client made for this call alone,
        /// so it fires for this one answer only. The method returns at once, and the result or the
        /// error arrives later in the handler's event arguments.
        /// </summary>
        public void DocumentTypeLinkGetByBusinessProcessId(int intBusinessProcessId, EventHandler<DocumentTypeLinkGetByBusinessProcessIdCompletedEventArgs> callback)
        {
            SmartePDSServiceClient objClient = new SmartePDSServiceClient();
            objClient.DocumentTypeLinkGetByBusinessProcessIdCompleted += callback;
            objClient.DocumentTypeLinkGetByBusinessProcessIdAsync(intBusinessProcessId);
        }

        /// <summary>
        /// Edit and insert both send the whole collection of workflow activity rows in a single
        /// call; each reports back through its own completed event type.
        /// </summary>
        public void WorkFlowActivityEdit(ObservableCollection<dbmlWorkFlowActivityView> objdbmlWorkFlowActivityView, EventHandler<WorkFlowActivityEditCompletedEventArgs> callback)
        {
            SmartePDSServiceClient objClient = new SmartePDSServiceClient();
            objClient.WorkFlowActivityEditCompleted += callback;
            objClient.WorkFlowActivityEditAsync(objdbmlWorkFlowActivityView);
        }

        public void WorkFlowActivityInsert(ObservableCollection<dbmlWorkFlowActivityView> objdbmlWorkFlowActivityView, EventHandler<WorkFlowActivityInsertCompletedEventArgs> callback)
        {
            SmartePDSServiceClient objClient = new SmartePDSServiceClient();
            objClient.WorkFlowActivityInsertCompleted += callback;
            objClient.WorkFlowActivityInsertAsync(objdbmlWorkFlowActivityView);
        }

        #endregion

        #region Synchronous calls

        /// <summary>
        /// Unlike the calls above, this one blocks until the service answers and throws any failure
        /// straight to the caller.
        /// </summary>
        public returndbmlBusinessProcess BusinessProcessGetAll()
        {
            return new SmartePDSServiceClient().BusinessProcessGetAll();
        }

        #endregion
    }
}
