using System;
using System.Data.Services.Client;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using Common;
using Common.ServiceAgent.FPSWCFAgent;

namespace FPSModule.ChildWindow
{
    /// <summary>
    /// Provides InDialog window to choose an issued welfare institution licence (1150) to renew (1151) or terminate (1159).
    /// </summary>
    public partial class cwWelInstiAddSearchView : UserControl
    {
        UIElement _parent;

        private bool _hideRequest = false;
        private bool _result = false;
        public int BPId = 0;
        private FPSWCFAgent AgentFPS = new FPSWCFAgent();

        private DataServiceContext _DSClient;
        public DataServiceContext DSClient
        {
            get { return _DSClient; }
            set { _DSClient = value; }
        }

        private DataServiceQuery _DSQueryWelfareInstitutions;
        public DataServiceQuery DSQueryWelfareInstitutions
        {
            get { return _DSQueryWelfareInstitutions; }
            set { _DSQueryWelfareInstitutions = value; }
        }

        public cwWelInstiAddSearchView()
        {
            InitializeComponent();

            DSClient = AgentFPS.GetDataServiceClient();
        }

        public void SetParent(UIElement parent)
        {
            _parent = parent;
        }

        #region HideShowHandlerDialog
        public bool ShowHandlerDialog()
        {
            this.Visibility = Visibility.Visible;
            // The parent stays disabled until HideHandlerDialog, so the panel is modal.
            if (_parent != null)
            {
                _parent.IsEnabled = false;
            }

            WelfareInstitutionsGetByBPId();

            _hideRequest = false;
            DialogLoop.Run(this.Dispatcher, () => _hideRequest);

            // The next time the panel opens, the grid starts empty.
            grdAddRenewalTermination.ItemsSource = null;
            return _result;
        }

        public void HideHandlerDialog()
        {
            _hideRequest = true;
            this.Visibility = Visibility.Hidden;
            if (_parent != null)
            {
                _parent.IsEnabled = true;
            }
        }
        #endregion

        private void BtnClose_Click(object sender, RoutedEventArgs e)
        {
            HideHandlerDialog();
        }

        private void BtnGetData_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                WelfareInstitutionsGetByBPId();
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
                                                              MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                                                              MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Lists the issued licences (business process 1150), from which a renewal or termination is made.
        /// </summary>
        public void WelfareInstitutionsGetByBPId()
        {
            DSQueryWelfareInstitutions = AgentFPS.DSIssuedWelfareInstitutionsViewGetAll() as DataServiceQuery;
            wcfIFBDSWelfareInstitutions.DataServiceContext = DSClient;
            wcfIFBDSWelfareInstitutions.Query = this.DSQueryWelfareInstitutions;
            grdAddRenewalTermination.ItemsSource = wcfIFBDSWelfareInstitutions.Data;
        }
    }
}
