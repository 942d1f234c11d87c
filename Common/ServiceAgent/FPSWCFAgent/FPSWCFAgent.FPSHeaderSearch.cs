// The agent's saved-application search (cwFPSNewAllotmentSearchWindow).
using System.Data.Services.Client;
using System.Linq;
using Common.SmartePDSService;
using Common.WCFDataServiceRefrence;

namespace Common.ServiceAgent.FPSWCFAgent
{
    public partial class FPSWCFAgent
    {
        #region Saved application search

        /// <summary>The saved applications of one business process, through the data service.</summary>
        public DataServiceQuery<edmxFPSHeaderSearchView> DSFPSHeaderSearchViewGetByBPId(int intBPId)
        {
            return (DataServiceQuery<edmxFPSHeaderSearchView>)DSClient.FPSHeaderSearchView.Where(x => x.BPId == intBPId);
        }

        /// <summary>The saved applications of one business process with one acknowledgement no.</summary>
        public returndbmlFPSHeaderSearchView FPSHeaderSearchViewGetByBPIdAcknowledgementId(int intBPId, int intAcknowledgementId)
        {
            return new SmartePDSServiceClient().FPSHeaderSearchViewGetByBPIdAcknowledgementId(intBPId, intAcknowledgementId);
        }

        #endregion
    }
}
