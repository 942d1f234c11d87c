/*
 * Starts the program in a fixed order. It reads the signed-in user and settings from App.config
 * into SecurityInfoClient and loads the business processes into commonStatic. It then builds a
 * Unity container holding the region manager, event aggregator and data service, points
 * ServiceLocator.Current at that container, initializes the FPS module and finally shows the main
 * window. MainWindow resolves IRegionManager through ServiceLocator.Current, so the locator must
 * be set before the window is used. An exception at any step is reported and the application shuts
 * down.
 */
using System;
using System.Configuration;
using System.Reflection;
using System.Windows;
using CommonServiceLocator;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using MenuModule.Services;
using Unity;
using Common;
using Common.ServiceAgent.CommonWCFAgent;
using Common.SmartePDSService;

namespace Shell
{
    /// <summary>
    /// The start: the signed-in user, the business processes, the container, the module and the
    /// main window.
    /// </summary>
    public partial class App : Application
    {
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            try
            {
                // Runs first. Convert.ToInt32 turns a missing key into 0, but a non-numeric value
                // throws, and the catch below then ends startup.
                LoadSecurityInfo();
                // A failed load only shows an error and does not throw, so startup continues with
                // the list still at its initial empty collection.
                LoadBusinessProcess();

                IUnityContainer container = new UnityContainer();
                // The container registers itself so that types it builds can take IUnityContainer
                // as a dependency.
                container.RegisterInstance<IUnityContainer>(container);
                container.RegisterInstance<IRegionManager>(new RegionManager());
                container.RegisterInstance<IEventAggregator>(new EventAggregator());
                container.RegisterInstance<IDataService>(new DataService());
                // ServiceLocator.Current calls this provider on each access, so each call gets a
                // new adapter over the same container.
                ServiceLocator.SetLocatorProvider(() => new UnityServiceLocatorAdapter(container));

                // The module is initialized after every registration above exists and before the
                // main window is created.
                new FPSModule.FPSModuleModule(container).Initialize();

                MainWindow objMainWindow = new MainWindow();
                this.MainWindow = objMainWindow;
                objMainWindow.Show();
            }
            catch (Exception ex)
            {
                // Reports the assembly, class and method name together with the message, then
                // Shutdown ends the application whichever step failed.
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
                Shutdown();
            }
        }

        #region Functions
        /// <summary>
        /// Reads the signed-in user from the appSettings of App.config (stand-in for sign-in).
        /// </summary>
        private void LoadSecurityInfo()
        {
            SecurityInfoClient.UserId = Convert.ToInt32(ConfigurationManager.AppSettings["UserId"]);
            SecurityInfoClient.UserName = ConfigurationManager.AppSettings["UserName"];
            SecurityInfoClient.OfficeId = Convert.ToInt32(ConfigurationManager.AppSettings["OfficeId"]);
            SecurityInfoClient.StateId = Convert.ToInt32(ConfigurationManager.AppSettings["StateId"]);
            SecurityInfoClient.StateEnglish = ConfigurationManager.AppSettings["StateEnglish"];
            SecurityInfoClient.StateHindi = ConfigurationManager.AppSettings["StateHindi"];
            // The value is assigned only when the key has a value; otherwise SecurityInfoClient
            // keeps whatever DateFormat it already holds.
            if (!string.IsNullOrEmpty(ConfigurationManager.AppSettings["DateFormat"]))
            {
                SecurityInfoClient.DateFormat = ConfigurationManager.AppSettings["DateFormat"];
            }
            SecurityInfoClient.StrFTPServer = ConfigurationManager.AppSettings["FTPServer"];
            SecurityInfoClient.StrFTPUserName = ConfigurationManager.AppSettings["FTPUserName"];
            SecurityInfoClient.StrFTPUserPassword = ConfigurationManager.AppSettings["FTPUserPassword"];
        }

        /// <summary>
        /// Loads every business process from the server into commonStatic.dbmlBusinessProcessList.
        /// </summary>
        private void LoadBusinessProcess()
        {
            returndbmlBusinessProcess objreturndbmlBusinessProcess = new CommonWCFAgent().BusinessProcessGetAll();
            // The list is taken only when the reply and its status are present and StatusId is OK.
            // A null reply or null status goes to the error message instead of throwing.
            if (objreturndbmlBusinessProcess != null && objreturndbmlBusinessProcess.objdbmlStatus != null
                && objreturndbmlBusinessProcess.objdbmlStatus.StatusId == (int)CommonEnumAndInts.StatusIds.OK)
            {
                // The setter replaces a null list with a new empty collection, so
                // commonStatic.dbmlBusinessProcessList is never null afterwards.
                commonStatic.dbmlBusinessProcessList = objreturndbmlBusinessProcess.objdbmlBusinessProcess;
            }
            else
            {
                commonStatic.MessageBoxError("Business processes could not be loaded.");
            }
        }
        #endregion
    }
}
