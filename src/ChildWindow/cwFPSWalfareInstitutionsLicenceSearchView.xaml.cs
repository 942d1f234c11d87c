using System.Data.Services.Client;
using DevExpress.Xpf.Core.ServerMode;
using DevExpress.Xpf.Grid;

namespace FPSModule.ChildWindow
{
    /// <summary>
    /// Provides InDialog window to search the saved welfare institution licences of the screen's business process.
    /// </summary>
    public partial class cwFPSWalfareInstitutionsLicenceSearchView : WelfareLicenceSearchBase
    {
        public cwFPSWalfareInstitutionsLicenceSearchView()
        {
            InitializeComponent();
        }

        protected override GridControl LicenceGrid { get { return grdWelfareInstitutions; } }

        protected override WcfInstantFeedbackDataSource LicenceSource { get { return wcfIFBDSWelfareInstitutions; } }

        /// <summary>
        /// Lists the licences saved under the screen's business process (BPId).
        /// </summary>
        protected override DataServiceQuery LicenceQuery()
        {
            return AgentFPS.DSWelfareInstitutionsViewGetByBPId(BPId) as DataServiceQuery;
        }
    }
}
