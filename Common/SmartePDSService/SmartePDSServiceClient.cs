// The client of the main service. Its address is the endpoint "BasicHttpBinding_ISmartePDSService" of the
// program's App.config.
using System;
using System.ComponentModel;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Threading;

namespace Common.SmartePDSService
{
    public partial class SmartePDSServiceClient : ClientBase<ISmartePDSService>, ISmartePDSService
    {
        public const string EndpointConfigurationName = "BasicHttpBinding_ISmartePDSService";

        public SmartePDSServiceClient() : base(EndpointConfigurationName) { }

        public SmartePDSServiceClient(string endpointConfigurationName) : base(endpointConfigurationName) { }

        public SmartePDSServiceClient(Binding binding, EndpointAddress remoteAddress) : base(binding, remoteAddress) { }

        /// <summary>
        /// Runs a call off the caller's thread and hands its answer (or its fault) back on the caller's
        /// synchronization context, where the XCompleted event is raised.
        /// </summary>
        private void InvokeAsync(Func<object> call, Action<object[], Exception, object> completed, object userState = null)
        {
            AsyncOperation objOperation = AsyncOperationManager.CreateOperation(userState);
            ThreadPool.QueueUserWorkItem(delegate
            {
                object objResult = null;
                Exception exError = null;
                try
                {
                    objResult = call();
                }
                catch (Exception ex)
                {
                    exError = ex;
                }
                objOperation.PostOperationCompleted(delegate { completed(new object[] { objResult }, exError, userState); }, null);
            });
        }
    }
}
