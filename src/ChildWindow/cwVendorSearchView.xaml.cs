/*
 * Shows the vendor list of one business process as an in-place modal dialog. The caller sets BPId,
 * and can give a parent through SetParent, then calls ShowHandlerDialog. That call loads the
 * vendor query into the grid, disables the parent and waits in DialogLoop.Run until _hideRequest
 * turns true. HideHandlerDialog, which the Close button also uses, sets that flag, hides the
 * control and re-enables the parent. After the wait the grid source is cleared, so each opening
 * reloads from the service.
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
    /// Provides InDialog window to search the saved vendor registrations or terminations of one
    /// business process.
    /// </summary>
    public partial class cwVendorSearchView : UserControl
    {
        /// <summary>
        /// Optional; when it is null, ShowHandlerDialog and HideHandlerDialog skip disabling and
        /// re-enabling it.
        /// </summary>
        UIElement _parent;

        /// <summary>
        /// This is read by the check given to DialogLoop.Run. It is reset to false before each wait
        /// so that an earlier hide does not end the new wait at once.
        /// </summary>
        private bool _hideRequest = false;
        private bool _result = false;
        /// <summary>
        /// Set this before ShowHandlerDialog or VisibilityTerminationDate; otherwise 0 is used.
        /// </summary>
        public int BPId = 0;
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

        public cwVendorSearchView()
        {
            InitializeComponent();
            DSClient = AgentFPS.GetDataServiceClient();
        }

        public void SetParent(UIElement parent)
        {
            _parent = parent;
        }

        #region HideShowHandlerDialog
        /// <summary>
        /// The termination date column is shown only for the termination business process.
        /// </summary>
        public void VisibilityTerminationDate()
        {
            colTerminationDate.Visibility = (BPId == CommonHardCodeFunctions.VendorTerminationBPId) ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>
        /// Lists the vendors of BPId and stays modal until HideHandlerDialog is called.
        /// </summary>
        public bool ShowHandlerDialog()
        {
            try
            {
                // A load failure is shown in a message box, and the dialog still opens without new
                // data.
                VendorRegistrationGetAll();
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

            _hideRequest = false;
            DialogLoop.Run(this.Dispatcher, () => _hideRequest);

            grdVendorSearch.ItemsSource = null;
            return _result;
        }

        /// <summary>
        /// Safe to call when the window is not open.
        /// </summary>
        public void HideHandlerDialog()
        {
            _hideRequest = true;
            this.Visibility = Visibility.Hidden;
            if (_parent != null)
                _parent.IsEnabled = true;
        }
        #endregion

        private void BtnClose_Click(object sender, RoutedEventArgs e)
        {
            HideHandlerDialog();
        }

        public void VendorRegistrationGetAll()
        {
            // The data control needs both the context and the query, and the grid binds to its
            // Data rather than to the query.
            DSQueryVendor = AgentFPS.DSVendorRegistrationViewGetByBPId(BPId) as DataServiceQuery;
            wcfIFBDSVendor.DataServiceContext = DSClient;
            wcfIFBDSVendor.Query = this.DSQueryVendor;
            grdVendorSearch.ItemsSource = wcfIFBDSVendor.Data;
        }
    }
}
