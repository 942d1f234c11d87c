// The agent's calls that only the shared controls (the inspection and licence panels) make.
using Common.SmartePDSService;

namespace Common.ServiceAgent.FPSWCFAgent
{
    public partial class FPSWCFAgent
    {
        #region Synchronous calls of the controls

        public returndbmlFPSDetail FPSHeaderGetByHeaderId(int intHeaderId)
        {
            return new SmartePDSServiceClient().FPSHeaderGetByHeaderId(intHeaderId);
        }

        public returndbmlFPSDetail FPSHeaderEditForInspection(returndbmlFPSDetail objreturndbmlFPSDetail)
        {
            return new SmartePDSServiceClient().FPSHeaderEditForInspection(objreturndbmlFPSDetail);
        }

        #endregion
    }
}
