using System.Data.Services.Client;
using DevExpress.Xpf.Core.ServerMode;
using DevExpress.Xpf.Grid;

namespace FPSModule.ChildWindow
{
    /// <summary>
    /// Provides InDialog window to choose an issued welfare institution licence (1150) to renew (1151) or terminate (1159).
    /// </summary>
    public partial class cwWelInstiAddSearchView : WelfareLicenceSearchBase
    {
        public cwWelInstiAddSearchView()
        {
            InitializeComponent();
        }

        protected override GridControl LicenceGrid { get { return grdAddRenewalTermination; } }

        protected override WcfInstantFeedbackDataSource LicenceSource { get { return wcfIFBDSWelfareInstitutions; } }

        /// <summary>
        /// Lists the issued licences (business process 1150), from which a renewal or termination is made.
        /// </summary>
        protected override DataServiceQuery LicenceQuery()
        {
            return AgentFPS.DSIssuedWelfareInstitutionsViewGetAll() as DataServiceQuery;
        }
    }
}
