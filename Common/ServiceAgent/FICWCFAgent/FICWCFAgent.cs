// The agent through which the view models call the ration-card operations of the main service.
using Common.SmartePDSService;

namespace Common.ServiceAgent.FICWCFAgent
{
    public partial class FICWCFAgent
    {
        #region Synchronous calls

        /// <summary>
        /// Like every call in this agent, this makes a new client and waits for the answer, so a
        /// failure is thrown to the caller.
        /// </summary>
        public returndbmlActiveRationCardView ActiveRationCardViewGetBySmartCardNo(string strSmartCardNo)
        {
            return new SmartePDSServiceClient().ActiveRationCardViewGetBySmartCardNo(strSmartCardNo);
        }

        /// <summary>
        /// Delete and insert take the same two keys, ration card then shop, and return a bare
        /// dbmlStatus whose StatusId the caller must check itself.
        /// </summary>
        public dbmlStatus PraposedRationCardDelete(int intRCId, int intFPSUniqueId)
        {
            return new SmartePDSServiceClient().PraposedRationCardDelete(intRCId, intFPSUniqueId);
        }

        public dbmlStatus PraposedRationCardInsert(int intRCId, int intFPSUniqueId)
        {
            return new SmartePDSServiceClient().PraposedRationCardInsert(intRCId, intFPSUniqueId);
        }

        #endregion
    }
}
