// The agent's vendor searches (cwVendorSearchView, cwSearchActiveVendorForTermination).
using System.Data.Services.Client;
using System.Linq;
using Common.WCFDataServiceRefrence;

namespace Common.ServiceAgent.FPSWCFAgent
{
    public partial class FPSWCFAgent
    {
        #region Vendor search

        /// <summary>The saved vendor registrations or terminations of one business process, through the data service.</summary>
        public DataServiceQuery<edmxVendorRegistrationView> DSVendorRegistrationViewGetByBPId(int intBPId)
        {
            return (DataServiceQuery<edmxVendorRegistrationView>)DSClient.VendorRegistrationView.Where(x => x.BusinessProcessId == intBPId);
        }

        /// <summary>The approved vendor registrations that are not terminated, through the data service.</summary>
        public DataServiceQuery<edmxVendorRegistrationView> DSActiveVendorRegistrationViewGetAll()
        {
            return (DataServiceQuery<edmxVendorRegistrationView>)DSClient.VendorRegistrationView.Where(x => x.BusinessProcessId == CommonHardCodeFunctions.VendorRegistrationBPId && x.StatusPropertyId == CommonHardCodeFunctions.ApproveStatus && x.TerminationDate == null);
        }

        #endregion
    }
}
