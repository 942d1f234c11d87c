using System;
using System.Data.Services.Client;
using System.Linq;
using System.Reflection;
using System.Windows.Controls;
using Common.ServiceAgent.CommonWCFAgent;

namespace Common.CustomControls
{
    /// <summary>
    /// The workflow history of a document: every activity recorded on it, newest first, read
    /// through the data service.
    /// </summary>
    public partial class ucTrack : UserControl
    {
        #region Declarations
        private CommonWCFAgent Agent = new CommonWCFAgent();

        private DataServiceQuery _DSQueryTrack;
        /// <summary>The query behind the grid; null clears it.</summary>
        public DataServiceQuery DSQueryTrack
        {
            get { return _DSQueryTrack; }
            set
            {
                _DSQueryTrack = value;
                // The query runs here (not later, in the grid's layout), so that a failure reaches the caller.
                grdTrack.ItemsSource = value == null ? null : value.Cast<object>().ToList();
            }
        }
        #endregion

        public ucTrack()
        {
            InitializeComponent();
        }

        #region Public Functions
        public void LoadData(int intBPId, int intDocId)
        {
            try
            {
                DSQueryTrack = Agent.DSWorkFlowActivityTrackGetByBPIdDocId(intBPId, intDocId) as DataServiceQuery;
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        #endregion
    }
}
