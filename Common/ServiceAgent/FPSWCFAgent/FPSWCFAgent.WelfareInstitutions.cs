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

        /// <summary>The issued licences: approved licence cases (1150) that no approved termination has ended.</summary>
        public DataServiceQuery<edmxWelfareInstitutionsView> DSIssuedWelfareInstitutionsViewGetAll()
        {
            return (DataServiceQuery<edmxWelfareInstitutionsView>)DSClient.WelfareInstitutionsView.Where(x => x.BPId == 1150 && x.StatusPropertyId == CommonHardCodeFunctions.ApproveStatus && x.TerminationDate == null);
        }

        #endregion
    }
}
