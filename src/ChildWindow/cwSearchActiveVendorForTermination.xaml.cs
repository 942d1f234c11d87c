/*
 * A modal panel that lists active registered vendors from the data service.
 * ShowVendorHandlerDialog first binds the grid through ActiveVendorGetAll and reports any load
 * error without stopping. It then shows the panel, disables the parent given by SetParent and
 * blocks in DialogLoop.Run until HideVendorHandlerDialog, which Close calls, sets the hide flag.
 * Once the wait ends, the grid's source is cleared.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Data.Services.Client;
using System.Reflection;
using Common;
using Common.ServiceAgent.FPSWCFAgent;

namespace FPSModule.ChildWindow
{
    /// <summary>
    /// Provides InDialog window to pick an active registered vendor for termination.
    /// </summary>
    public partial class cwSearchActiveVendorForTermination : UserControl
    {
        UIElement _parent;

        private bool _hideRequest = false;
        private bool _result = false;
        private FPSWCFAgent AgentFPS = new FPSWCFAgent();

        private DataServiceContext _DSClient;
        public DataServiceContext DSClient
        {
            get { return _DSClient; }
            set { _DSClient = value; }
        }

        private DataServiceQuery _DSQueryVendor;
        public DataServiceQuery DSQueryVendor
        {
            get { return _DSQueryVendor; }
            set { _DSQueryVendor = value; }
        }

        public cwSearchActiveVendorForTermination()
        {
            InitializeComponent();
            // One context is created per panel and reused by every load.
            DSClient = AgentFPS.GetDataServiceClient();
        }

        public void SetParent(UIElement parent)
        {
            _parent = parent;
        }

        #region HideShowHandlerDialog
        /// <summary>
        /// Lists the active vendors and stays modal until HideVendorHandlerDialog is called, so the
        /// caller continues only after the pick.
        /// </summary>
        public bool ShowVendorHandlerDialog()
        {
            try
            {
                // Unlike the welfare licence panels, loading comes before the panel is shown, and
                // a failure is only reported, so the panel still opens.
                ActiveVendorGetAll();
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
                                                              MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                                                              MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }

            this.Visibility = Visibility.Visible;
            if (_parent != null)
                _parent.IsEnabled = false;

            // Reset before waiting, because a previous close left the flag true and the loop would
            // otherwise end immediately.
            _hideRequest = false;
            DialogLoop.Run(this.Dispatcher, () => _hideRequest);

            // Cleared after the wait, so the next open starts with an empty grid until
            // ActiveVendorGetAll rebinds it.
            grdFPS.ItemsSource = null;
            return _result;
        }

        /// <summary>
        /// Safe to call when the window is not open.
        /// </summary>
        public void HideVendorHandlerDialog()
        {
            // The wait in ShowVendorHandlerDialog ends at the loop's next check, within about 20
            // ms.
            _hideRequest = true;
            this.Visibility = Visibility.Hidden;
            if (_parent != null)
                _parent.IsEnabled = true;
        }
        #endregion

        private void BtnClose_Click(object sender, RoutedEventArgs e)
        {
            HideVendorHandlerDialog();
        }

        public void ActiveVendorGetAll()
        {
            // Each call takes a new query from the agent and hands it, with the panel's context,
            // to the instant-feedback source whose Data the grid binds to.
            DSQueryVendor = AgentFPS.DSActiveVendorRegistrationViewGetAll() as DataServiceQuery;
            wcfIFBDSActiveVendor.DataServiceContext = DSClient;
            wcfIFBDSActiveVendor.Query = this.DSQueryVendor;
            grdFPS.ItemsSource = wcfIFBDSActiveVendor.Data;
        }
    }
}
