using System;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using CommonServiceLocator;
using Microsoft.Practices.Prism.Regions;
using Common;
using Common.SmartePDSService;

namespace Shell
{
    /// <summary>
    /// The main window: the menu of business processes and the region "MainRegion".
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Opens the chosen business process: navigates MainRegion to
        /// "&lt;ViewName&gt;?BusinessProcessId=&lt;id&gt;".
        /// </summary>
        private void lstBusinessProcess_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                dbmlBusinessProcess objdbmlBusinessProcess = lstBusinessProcess.SelectedItem as dbmlBusinessProcess;
                if (objdbmlBusinessProcess == null || string.IsNullOrEmpty(objdbmlBusinessProcess.ViewName))
                {
                    return;
                }
                IRegionManager objRegionManager = ServiceLocator.Current.GetInstance<IRegionManager>();
                objRegionManager.RequestNavigate("MainRegion", objdbmlBusinessProcess.ViewName + "?BusinessProcessId=" + objdbmlBusinessProcess.BusinessProcessId);
                // The choice is cleared so that the same process can be chosen again.
                lstBusinessProcess.SelectedItem = null;
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
    }
}
