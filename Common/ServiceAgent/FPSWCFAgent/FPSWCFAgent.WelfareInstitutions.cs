// The agent's data-service query of the welfare institution licence search windows.
using System.Data.Services.Client;
using System.Linq;
using Common.WCFDataServiceRefrence;

namespace Common.ServiceAgent.FPSWCFAgent
{
    public partial class FPSWCFAgent
    {
        #region Welfare institution search

        /// <summary>The saved welfare institution licences of one business process.</summary>
        public DataServiceQuery<edmxWelfareInstitutionsView> DSWelfareInstitutionsViewGetByBPId(int intBPId)
        {
            return (DataServiceQuery<edmxWelfareInstitutionsView>)DSClient.WelfareInstitutionsView.Where(x => x.BPId == intBPId);
        }

        #endregion
    }
}
