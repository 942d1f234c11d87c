/*
 * Shared modal-panel behavior for the two welfare institution licence popups. ShowHandlerDialog
 * shows the panel, disables the parent set through SetParent and fills the grid through
 * WelfareInstitutionsGetByBPId. It then blocks in DialogLoop.Run until HideHandlerDialog, which
 * Close calls, sets the hide flag. Each subclass supplies the grid, the instant-feedback data
 * source and the query through the abstract members, and the base binds them together against the
 * data-service context created in the constructor.
 */
using System;
using System.Data.Services.Client;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using Common;
using Common.ServiceAgent.FPSWCFAgent;
using DevExpress.Xpf.Core.ServerMode;
using DevExpress.Xpf.Grid;

namespace FPSModule.ChildWindow
{
    /// <summary>
    /// The InDialog window the two welfare institution licence popups share: a modal panel whose
    /// grid lists licences from the data service; each popup names its grid, its data source and
    /// the query it lists.
    /// </summary>
    public abstract class WelfareLicenceSearchBase : UserControl
    {
        UIElement _parent;

        /// <summary>
        /// DialogLoop polls this flag to decide when the wait ends; it is reset before each wait.
        /// </summary>
        private bool _hideRequest = false;
        private bool _result = false;
        /// <summary>
        /// Public so the host can set it before showing the panel; the saved-licence subclass
        /// filters its query by it.
        /// </summary>
        public int BPId = 0;
        protected FPSWCFAgent AgentFPS = new FPSWCFAgent();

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

        protected WelfareLicenceSearchBase()
        {
            // One context is created per panel and reused by every query the panel runs.
            DSClient = AgentFPS.GetDataServiceClient();
        }

        protected abstract GridControl LicenceGrid { get; }

        protected abstract WcfInstantFeedbackDataSource LicenceSource { get; }

        /// <summary>The licences the popup lists.</summary>
        protected abstract DataServiceQuery LicenceQuery();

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

            // The grid is bound before the wait loop starts, so it is already listing when the
            // caller begins to wait.
            WelfareInstitutionsGetByBPId();

            // Must be reset before waiting: a previous close left the flag true, and the loop
            // would otherwise end at once.
            _hideRequest = false;
            // The call blocks here, pumping the dispatcher, until HideHandlerDialog sets
            // _hideRequest or the dispatcher starts shutting down.
            DialogLoop.Run(this.Dispatcher, () => _hideRequest);

            // The next time the panel opens, the grid starts empty.
            LicenceGrid.ItemsSource = null;
            return _result;
        }

        public void HideHandlerDialog()
        {
            // Setting the flag ends the wait only at the loop's next check, which comes within
            // about 20 ms.
            _hideRequest = true;
            this.Visibility = Visibility.Hidden;
            if (_parent != null)
            {
                _parent.IsEnabled = true;
            }
        }
        #endregion

        protected void BtnClose_Click(object sender, RoutedEventArgs e)
        {
            HideHandlerDialog();
        }

        protected void BtnGetData_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Reloads with a new query, so the current BPId is used. Errors are reported here
                // instead of reaching the caller.
                WelfareInstitutionsGetByBPId();
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
                                                              this.GetType().Name,
                                                              MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        public void WelfareInstitutionsGetByBPId()
        {
            // A new query is taken on each call, so a BPId changed since the last load takes
            // effect.
            DSQueryWelfareInstitutions = LicenceQuery();
            LicenceSource.DataServiceContext = DSClient;
            LicenceSource.Query = this.DSQueryWelfareInstitutions;
            // The grid binds to the source's Data, and this assignment replaces any earlier list.
            LicenceGrid.ItemsSource = LicenceSource.Data;
        }
    }
}
