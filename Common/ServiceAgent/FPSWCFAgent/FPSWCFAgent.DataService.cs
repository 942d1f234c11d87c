// The agent's data-service queries: the rows of the shop search windows.
using System.Data.Services.Client;
using System.Linq;
using Common.WCFDataServiceRefrence;

namespace Common.ServiceAgent.FPSWCFAgent
{
    public partial class FPSWCFAgent
    {
        #region Data service

        /// <summary>
        /// Created on first use and kept for the agent's lifetime, so every query of one
        /// FPSWCFAgent instance shares one context; CommonWCFAgent holds its own separate one.
        /// </summary>
        private DataServiceEntities objDataServiceEntities;

        /// <summary>The data-service context of the agent; its queries below come from it.</summary>
        public DataServiceContext GetDataServiceClient()
        {
            if (objDataServiceEntities == null)
            {
                objDataServiceEntities = new DataServiceEntities();
            }
            return objDataServiceEntities;
        }

        /// <summary>
        /// Every query below reaches the context through this property, so none of them creates a
        /// context of its own.
        /// </summary>
        private DataServiceEntities DSClient
        {
            get { return (DataServiceEntities)GetDataServiceClient(); }
        }

        /// <summary>
        /// The query is returned unrun: nothing is fetched until the caller enumerates it, and then
        /// the whole view comes back unfiltered.
        /// </summary>
        public DataServiceQuery<edmxFPSActiveHeaderSearchView> DSActiveFPSHeaderSearchViewGetAll()
        {
            return DSClient.FPSActiveHeaderSearchView;
        }

        /// <summary>
        /// The Contains filter travels with the query, so the matching is done by the service; the
        /// Where result is still a DataServiceQuery, which the cast relies on.
        /// </summary>
        public DataServiceQuery<edmxFPSActiveHeaderSearchView> DSActiveFPSHeaderSearchViewGetByShopName(string strShopName)
        {
            return (DataServiceQuery<edmxFPSActiveHeaderSearchView>)DSClient.FPSActiveHeaderSearchView.Where(x => x.ShopName.Contains(strShopName));
        }

        public DataServiceQuery<edmxFPSActiveHeaderSearchView> DSActiveFPSHeaderSearchViewGetByShopOwnerName(string strShopOwnerName)
        {
            return (DataServiceQuery<edmxFPSActiveHeaderSearchView>)DSClient.FPSActiveHeaderSearchView.Where(x => x.ShopOwnerName.Contains(strShopOwnerName));
        }

        public DataServiceQuery<edmxSuspendedFPSHeaderSearchView> DSSuspendedFPSHeaderSearchViewGetAll()
        {
            return DSClient.SuspendedFPSHeaderSearchView;
        }

        #endregion
    }
}
