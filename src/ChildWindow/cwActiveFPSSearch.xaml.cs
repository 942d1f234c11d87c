/*
 * Runs an in-window search panel for FPS records and fills grdActiveFPS with the results.
 * SetParent must be called before ShowHandlerDialog, because showing and hiding both enable or
 * disable _parent. ShowHandlerDialog sets the header and field visibility from BPId, disables the
 * parent and pumps the dispatcher until HideHandlerDialog sets _hideRequest. The full list and the
 * shop name and owner name searches bind a DataServiceQuery through wcfIFBDSFPS. The
 * acknowledgement and shop number searches bind a list returned by the agent directly, and
 * blnDataService records which kind of source is current.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using DevExpress.Xpf.Core.ServerMode;
using System.Data.Services.Client;
using Common.ServiceAgent.FPSWCFAgent;
using System.Threading;
using System.Reflection;
using Common;
using Common.SmartePDSService;

namespace FPSModule.ChildWindow
{
    /// <summary>
    /// Provides InDialog window to search active or suspended FPS.
    /// </summary>
    public partial class cwActiveFPSSearch : UserControl
    {         
        /// <summary>
        /// Element disabled while the panel is shown and re-enabled on hide; ShowHandlerDialog
        /// dereferences it, so it must be set first.
        /// </summary>
        UIElement _parent;

        /// <summary>
        /// Polled by the wait loop in ShowHandlerDialog; HideHandlerDialog sets it to true to end
        /// that loop.
        /// </summary>
        private bool _hideRequest = false;
        private bool _result = false;
        /// <summary>
        /// Compared against FPSBusinessProcess values and must be set before ShowHandlerDialog.
        /// Revoke gives the suspended header text, and Revoke or Cancellation hides the four field
        /// searches and makes ActiveFPSGetAll load the suspended list.
        /// </summary>
        public int BPId = 0;
        private FPSWCFAgent AgentFPS = new FPSWCFAgent();
        /// <summary>
        /// True while the grid shows wcfIFBDSFPS.Data from a query; false after an acknowledgement
        /// or shop number search bound a returned list.
        /// </summary>
        public bool blnDataService = false;
                      
        /// <summary>
        /// Created once in the constructor and handed to wcfIFBDSFPS before every query, so all
        /// data-service searches share one context.
        /// </summary>
        private DataServiceContext _DSClient;
        public DataServiceContext DSClient
        {
            get { return _DSClient; }
            set { _DSClient = value; }
        }

        /// <summary>
        /// Holds the latest query built by a list or name search; the as cast leaves it null if the
        /// agent returns a different type.
        /// </summary>
        private DataServiceQuery _DSQueryFPS;
        public DataServiceQuery DSQueryFPS
        {
            get { return _DSQueryFPS; }
            set { _DSQueryFPS = value; }
        }      
                   
        public cwActiveFPSSearch()
        {
            InitializeComponent();

            DSClient = AgentFPS.GetDataServiceClient();
        }

        public void SetParent( UIElement parent )
        {
            _parent = parent;
        }

        #region HideShowHandlerDialog
        /// <summary>
        /// Blocks the caller until the panel is hidden, yet keeps the UI responsive so the panel's
        /// own buttons still work, then returns _result.
        /// </summary>
        public bool ShowHandlerDialog()      
        {
            if (BPId == (int)FPSBusinessProcess.Revoke)
            {
                txtHeader.Text = "Suspended FPS";
            }
            else 
            {
                txtHeader.Text = "Active FPS";
            }

            // Revoke and Cancellation offer only the full list, so the labels, boxes and Go
            // buttons of all four field searches are hidden together.
            if (BPId == (int)FPSBusinessProcess.Revoke || BPId == (int)FPSBusinessProcess.Cancellation )
            {
                txtblkAckNo.Visibility = txtblkShop.Visibility = txtblkShopName.Visibility = txtblkShopowner.Visibility = Visibility.Hidden;
                txtAckNo.Visibility = txtShopNo.Visibility = txtShopName.Visibility = txtShopOwnerName.Visibility = Visibility.Hidden;
                btnGetDataByAckNo.Visibility = btnGetDataByShopNo.Visibility = btnGetDataByShopName.Visibility = btnGetDataByShopOwnerName.Visibility = Visibility.Hidden;
            }
            else 
            { 
                txtblkAckNo.Visibility = txtblkShop.Visibility = txtblkShopName.Visibility = txtblkShopowner.Visibility = Visibility.Visible;
                txtAckNo.Visibility = txtShopNo.Visibility = txtShopName.Visibility = txtShopOwnerName.Visibility = Visibility.Visible;
                btnGetDataByAckNo.Visibility = btnGetDataByShopNo.Visibility = btnGetDataByShopName.Visibility = btnGetDataByShopOwnerName.Visibility = Visibility.Visible;
            }

            this.Visibility = Visibility.Visible;
            _parent.IsEnabled = false;

            _hideRequest = false;
            // The loop also stops once the dispatcher starts shutting down, so closing the
            // application cannot leave the caller stuck here.
            while (!_hideRequest)
            {
                if (this.Dispatcher.HasShutdownStarted ||
                    this.Dispatcher.HasShutdownFinished)
                {
                    break;
                }
                // Invoke waits until the empty delegate runs at Background priority, after queued
                // input and rendering; each pass therefore processes pending clicks, and with the
                // 20 ms sleep this gives at most about 50 passes a second.
                this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background,
                                       new ThreadStart(delegate { }));
                Thread.Sleep(20);
            }

            // Unbinds the results on exit so the next time the panel is shown it starts with an
            // empty grid.
            grdActiveFPS.ItemsSource = null;
            return _result;
        }

        /// <summary>
        /// The wait loop sees the flag on its next pass, after at most about one 20 ms sleep plus
        /// pending dispatcher work, and only then returns to its caller.
        /// </summary>
        public void HideHandlerDialog()
        {
            _hideRequest = true;
            this.Visibility = Visibility.Hidden;
            _parent.IsEnabled = true;
        }
        #endregion

        /// <summary>
        /// Enter acts like Tab and is marked handled. Moving from a text box onto its Go button
        /// while Enter is held triggers that button's search through its GotFocus handler.
        /// </summary>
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
                    e.Handled = true;
                }

                if (e.Key == Key.System && e.SystemKey == Key.S)
                {
                }
            }
            catch (Exception ex)
            {
                // Errors are reported in a message box with assembly, class and method names
                // instead of being rethrown to the caller.
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
                                                              MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                                                              MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        
        private void BtnClose_Click( object sender, RoutedEventArgs e )
        {
            HideHandlerDialog();
        }

        private void BtnGetData_Click( object sender, RoutedEventArgs e )
        {
            try
            {
                ActiveFPSGetAll();
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name,
                                                              MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                                                              MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Handled at the preview stage so Enter moves focus before the grid or its cells process
        /// the key.
        /// </summary>
        private void Grid_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            UIElement element = (e.OriginalSource as UIElement);
            if (e.Key == Key.Return)
            {
                e.Handled = true;
                element.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
            }
        }

        /// <summary>
        /// Public and called by BtnGetData_Click. The BPId rule that chose the header in
        /// ShowHandlerDialog also chooses here between the suspended and active views.
        /// </summary>
        public void ActiveFPSGetAll()
        {
            if (BPId == (int)FPSBusinessProcess.Revoke || BPId == (int)FPSBusinessProcess.Cancellation)
            {
                DSQueryFPS = AgentFPS.DSSuspendedFPSHeaderSearchViewGetAll() as DataServiceQuery;
            }
            else 
            {
                DSQueryFPS = AgentFPS.DSActiveFPSHeaderSearchViewGetAll() as DataServiceQuery;
            }
            blnDataService = true;
            // The context is assigned before the query on each call, so wcfIFBDSFPS always pairs
            // the new query with this panel's shared client.
            wcfIFBDSFPS.DataServiceContext = DSClient;
            wcfIFBDSFPS.Query = this.DSQueryFPS;
            grdActiveFPS.ItemsSource = wcfIFBDSFPS.Data;
        }

        private void GetDataByAckNo()
        {
            // A value of "0" counts as empty like null and "", so it shows the prompt instead of
            // searching.
            if (txtAckNo.Text != null && txtAckNo.Text != "0" && txtAckNo.Text != "")
            {
                // Clears the other criteria so that only the field just searched still shows a
                // value.
                txtShopName.Text = txtShopNo.Text = txtShopOwnerName.Text = null;

                // The id is converted from EditValue, not Text; for example, an entry of 42 is
                // sent as the integer 42.
                returndbmlFPSActiveHeaderSearchView result = AgentFPS.FPSActiveHeaderSearchViewGetByAcknowledgementId(Convert.ToInt32(txtAckNo.EditValue));

                // Rows are bound only if the result is non-null, its status is OK and the list has
                // at least one entry. An OK result with zero rows clears the grid and reports that
                // nothing was found.
                if (result != null && result.objdbmlStatus.StatusId == (int)CommonEnumAndInts.StatusIds.OK)
                {
                    if (result.objdbmlFPSActiveHeaderSearchView.Count > 0)
                    {
                        blnDataService = false;
                        grdActiveFPS.ItemsSource = result.objdbmlFPSActiveHeaderSearchView;
                    }
                    else
                    {
                        grdActiveFPS.ItemsSource = null;
                        commonStatic.MessageBoxInformation("Records not found for this "+ txtAckNo.Text +" Acknowledgement No.");
                    }
                }
                else
                {
                    // Shows the server's status message, or a fixed text when no result object
                    // came back.
                    commonStatic.MessageBoxError(result != null ? result.objdbmlStatus.Status : "No result from the server.");
                }
            }
            else
            {
                commonStatic.MessageBoxInformation("Please enter Acknowledgement No.");
            }
        }

        private void GetDataByShopNo()
        {
            if (txtShopNo.Text != null && txtShopNo.Text != "0" && txtShopNo.Text != "")
            {
                txtAckNo.Text = txtShopName.Text = txtShopOwnerName.Text = null;

                // Unlike the acknowledgement search, the shop number is sent as the raw text with
                // no numeric conversion.
                returndbmlFPSActiveHeaderSearchView result = AgentFPS.FPSActiveHeaderSearchViewGetByShopNo(txtShopNo.Text);

                if (result != null && result.objdbmlStatus.StatusId == (int)CommonEnumAndInts.StatusIds.OK)
                {
                    if (result.objdbmlFPSActiveHeaderSearchView.Count > 0)
                    {
                        blnDataService = false;
                        grdActiveFPS.ItemsSource = result.objdbmlFPSActiveHeaderSearchView;
                    }
                    else
                    {
                        grdActiveFPS.ItemsSource = null;
                        commonStatic.MessageBoxInformation("Records not found for this " + txtShopNo.Text + " Shop No.");
                    }
                }
                else
                {
                    commonStatic.MessageBoxError(result != null ? result.objdbmlStatus.Status : "No result from the server.");
                }
            }
            else
            {
                commonStatic.MessageBoxInformation("Please enter Shop No.");
            }
        }

        private void GetDataByShopName()
        {
            // Only empty and null are rejected, so a name of spaces alone still runs a query.
            if (txtShopName.Text != string.Empty && txtShopName.Text != null)
            {
                txtAckNo.Text = txtShopNo.Text = txtShopOwnerName.Text = null;                

                // The name search goes through the data service like the full list, so the grid
                // reads wcfIFBDSFPS.Data instead of a returned list.
                DSQueryFPS = AgentFPS.DSActiveFPSHeaderSearchViewGetByShopName(txtShopName.Text) as DataServiceQuery;
                wcfIFBDSFPS.DataServiceContext = DSClient;
                wcfIFBDSFPS.Query = this.DSQueryFPS;
                grdActiveFPS.ItemsSource = wcfIFBDSFPS.Data;
                blnDataService = true;
            }
            else
            {
                commonStatic.MessageBoxInformation("Please enter ShopName. ");
            }
        }

        private void GetDataByShopOwnerName()
        {
            if (txtShopOwnerName.Text != string.Empty && txtShopOwnerName.Text != null)
            {
                txtAckNo.Text = txtShopNo.Text = txtShopName.Text = null;

                DSQueryFPS = AgentFPS.DSActiveFPSHeaderSearchViewGetByShopOwnerName(txtShopOwnerName.Text) as DataServiceQuery;
                wcfIFBDSFPS.DataServiceContext = DSClient;
                wcfIFBDSFPS.Query = this.DSQueryFPS;
                grdActiveFPS.ItemsSource = wcfIFBDSFPS.Data;
                blnDataService = true;
            }
            else
            {
                commonStatic.MessageBoxInformation("Please enter ShopOwnerName. ");
            }
        }

        /// <summary>
        /// Each click runs its search once; the GotFocus handlers below skip focus that arrives by
        /// mouse, so a click does not search twice.
        /// </summary>
        private void btnGetDataByAckNo_Click(object sender, RoutedEventArgs e)
        {
            GetDataByAckNo();
        }

        private void btnGetDataByShopNo_Click(object sender, RoutedEventArgs e)
        {
            GetDataByShopNo();
        }

        private void btnGetDataByShopName_Click(object sender, RoutedEventArgs e)
        {
            GetDataByShopName();
        }

        private void btnGetDataByShopOwnerName_Click(object sender, RoutedEventArgs e)
        {
            GetDataByShopOwnerName();
        }

        /// <summary>
        /// Enter in a text box moves focus to the next element, which is the adjacent Go button.
        /// Focusing the button by Enter therefore runs the search, so Enter in any field triggers
        /// its search the same way a click does. Focus taken by a click or by Tab runs nothing:
        /// the click runs the search once itself.
        /// </summary>
        private void btnGetDataByAckNo_GotFocus(object sender, RoutedEventArgs e)
        {
            // IsKeyDown reads the live keyboard state, so this is true only while Enter is still
            // held as focus arrives.
            if (Keyboard.IsKeyDown(Key.Return))
                GetDataByAckNo();
        }

        private void btnGetDataByShopNo_GotFocus(object sender, RoutedEventArgs e)
        {
            if (Keyboard.IsKeyDown(Key.Return))
                GetDataByShopNo();
        }

        private void btnGetDataByShopName_GotFocus(object sender, RoutedEventArgs e)
        {
            if (Keyboard.IsKeyDown(Key.Return))
                GetDataByShopName();
        }

        private void btnGetDataByShopOwnerName_GotFocus(object sender, RoutedEventArgs e)
        {
            if (Keyboard.IsKeyDown(Key.Return))
                GetDataByShopOwnerName();
        }
    }
}
