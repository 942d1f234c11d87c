/*
 * Searches the saved applications of the business process in BPId and shows them in grdFPS. It can
 * fetch all of them through a live data-service source, or only those with one acknowledgement
 * number through a direct call. blnDataService tells readers of the grid which kind of row it
 * holds, and each search that fills the grid sets it first. The control runs as a modal panel:
 * ShowHandlerDialog disables the parent given to SetParent and passes DialogLoop.Run a check of
 * the hide flag, which HideHandlerDialog raises. Enter moves focus to the next element instead of
 * reaching the focused control.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Data.Services.Client;
using Common.ServiceAgent.FPSWCFAgent;
using System.Reflection;
using Common;
using Common.SmartePDSService;

namespace FPSModule.ChildWindow
{
    /// <summary>
    /// Provides InDialog window to search the saved applications of one business process.
    /// Used by the new allotment, re-allotment and suspension screens. The host view calls
    /// SetParent before the first show and sends grdFPS's MouseDoubleClick to its view model's
    /// cmdMouseDoubleClickSearch with the grid as parameter.
    /// </summary>
    public partial class cwFPSNewAllotmentSearchWindow : UserControl
    {
        /// <summary>
        /// This stays null until SetParent is called; while it is null, showing and hiding skip the
        /// enable and disable step.
        /// </summary>
        UIElement _parent;

        private bool _hideRequest = false;
        private bool _result = false;
        public int BPId = 0;
        private FPSWCFAgent AgentFPS = new FPSWCFAgent();
        /// <summary>
        /// True while grdFPS is fed by the WcfInstantFeedbackDataSource (rows are proxies over
        /// edmxFPSHeaderSearchView), false while it shows a list of dbmlFPSHeaderSearchView.
        /// </summary>
        public bool blnDataService = false;

        private DataServiceContext _DSClient;
        public DataServiceContext DSClient
        {
            get { return _DSClient; }
            set { _DSClient = value; }
        }

        private DataServiceQuery _DSQueryFPS;
        public DataServiceQuery DSQueryFPS
        {
            get { return _DSQueryFPS; }
            set { _DSQueryFPS = value; }
        }

        public cwFPSNewAllotmentSearchWindow()
        {
            InitializeComponent();
            // One data-service client serves every search for the life of the control.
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

            // The flag is reset before Run, so a hide left over from the previous showing does not
            // count for this one. _result is returned once Run returns.
            _hideRequest = false;
            DialogLoop.Run(this.Dispatcher, () => _hideRequest);

            return _result;
        }

        public void HideHandlerDialog()
        {
            // Raising the flag is what the check passed to DialogLoop.Run reads.
            _hideRequest = true;
            this.Visibility = Visibility.Hidden;
            if (_parent != null)
            {
                _parent.IsEnabled = true;
            }
        }
        #endregion

        private void UserControl_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.Key == Key.Return)
                {
                    TraversalRequest request = new TraversalRequest(FocusNavigationDirection.Next);
                    UIElement elementWithFocus = Keyboard.FocusedElement as UIElement;

                    if (elementWithFocus != null)
                    {
                        elementWithFocus.MoveFocus(request);
                    }
                    // The key is marked handled, so Return is not also processed by the focused
                    // control.
                    e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
                                                              MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                                                              MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        private void BtnClose_Click(object sender, RoutedEventArgs e)
        {
            HideHandlerDialog();
        }

        private void BtnGetData_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                FPSHeaderSearchGetAll();
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
                                                              MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                                                              MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        private void btnGetDataByAckNo_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                GetDataByAckNo();
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
                                                              MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                                                              MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        private void Grid_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            UIElement element = (e.OriginalSource as UIElement);
            // This runs in the preview phase, so Enter moves focus before grdFPS or the focused
            // cell receives the key.
            if (e.Key == Key.Return && element != null)
            {
                e.Handled = true;
                element.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
            }
        }

        /// <summary>
        /// All saved applications of the business process, through the data service.
        /// </summary>
        public void FPSHeaderSearchGetAll()
        {
            // The acknowledgement box is cleared, since this search returns every application of
            // the process.
            txtAckNo.Text = null;
            DSQueryFPS = AgentFPS.DSFPSHeaderSearchViewGetByBPId(BPId) as DataServiceQuery;
            blnDataService = true;
            // The context is set before the query, and ItemsSource takes Data only after both are
            // set.
            wcfIFBDSFPS.DataServiceContext = DSClient;
            wcfIFBDSFPS.Query = this.DSQueryFPS;
            grdFPS.ItemsSource = wcfIFBDSFPS.Data;
        }

        /// <summary>
        /// The saved applications of the business process with one acknowledgement no.
        /// </summary>
        private void GetDataByAckNo()
        {
            // Blank, null or "0" counts as no number. The number sent is read from EditValue; if
            // Convert.ToInt32 cannot read it, it throws and the click handler reports the error.
            if (txtAckNo.Text != null && txtAckNo.Text != "0" && txtAckNo.Text != "")
            {
                returndbmlFPSHeaderSearchView result = AgentFPS.FPSHeaderSearchViewGetByBPIdAcknowledgementId(BPId, Convert.ToInt32(txtAckNo.EditValue));

                if (result != null && result.objdbmlStatus != null && result.objdbmlStatus.StatusId == (int)CommonEnumAndInts.StatusIds.OK)
                {
                    if (result.objdbmlFPSHeaderSearchView != null && result.objdbmlFPSHeaderSearchView.Count > 0)
                    {
                        blnDataService = false;
                        grdFPS.ItemsSource = result.objdbmlFPSHeaderSearchView;
                    }
                    else
                    {
                        // An OK reply with no rows empties the grid and names the number that was
                        // searched.
                        grdFPS.ItemsSource = null;
                        commonStatic.MessageBoxInformation("Records not found for this " + txtAckNo.Text + " Acknowledgement No.");
                    }
                }
                else if (result != null && result.objdbmlStatus != null)
                {
                    // Only a reply that carries a status shows its message. A null reply, or one
                    // without a status, leaves the grid as it was.
                    commonStatic.MessageBoxError(result.objdbmlStatus.Status);
                }
            }
            else
            {
                commonStatic.MessageBoxInformation("Please enter Acknowledgement No.");
            }
        }
    }
}
