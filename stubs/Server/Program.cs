// Stand-in for the program's server: hosts the main service (SOAP, BasicHttpBinding) and the
// data service over the same in-memory tables, at the addresses of App.config.
using System;
using System.Configuration;
using System.Data.Services;
using System.ServiceModel;
using System.ServiceModel.Description;
using Common.SmartePDSService;

namespace Server
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            Seed.Fill();
            Uri uriService = new Uri(ConfigurationManager.AppSettings["ServiceUri"] ?? "http://127.0.0.1:8731/SmartePDSService");
            Uri uriDataService = new Uri(ConfigurationManager.AppSettings["DataServiceUri"] ?? "http://127.0.0.1:8732/DataService.svc");

            ServiceHost objServiceHost = new ServiceHost(typeof(SmartePDSService), uriService);
            BasicHttpBinding objBinding = new BasicHttpBinding();
            objBinding.MaxReceivedMessageSize = int.MaxValue;
            objBinding.MaxBufferSize = int.MaxValue;
            objBinding.ReaderQuotas.MaxArrayLength = int.MaxValue;
            objBinding.ReaderQuotas.MaxStringContentLength = int.MaxValue;
            objServiceHost.AddServiceEndpoint(typeof(ISmartePDSService), objBinding, "");
            ServiceDebugBehavior objDebug = objServiceHost.Description.Behaviors.Find<ServiceDebugBehavior>();
            if (objDebug != null) objDebug.IncludeExceptionDetailInFaults = true;
            objServiceHost.Open();
            Console.WriteLine("Main service: " + uriService);

            DataServiceHost objDataServiceHost = null;
            try
            {
                objDataServiceHost = new DataServiceHost(typeof(EntitiesService), new[] { uriDataService });
                objDataServiceHost.Open();
                Console.WriteLine("Data service: " + uriDataService);
            }
            catch (Exception ex)
            {
                // Mono's data-service host does not serve queries; the SOAP service still runs.
                Console.WriteLine("Data service not started: " + ex.Message);
            }

            Console.WriteLine("Press Enter to stop.");
            if (Console.In.ReadLine() == null)
            {
                // No console input (started in the background): run until the process is ended.
                System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
            }
            objServiceHost.Close();
            if (objDataServiceHost != null && objDataServiceHost.State == CommunicationState.Opened) objDataServiceHost.Close();
        }
    }
}
