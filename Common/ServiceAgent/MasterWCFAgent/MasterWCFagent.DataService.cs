// The agent's data-service queries: the lookups of the screens.
using System.Data.Services.Client;
using System.Linq;
using Common.SmartePDSService;
using Common.WCFDataServiceRefrence;

namespace Common.ServiceAgent.MasterWCFAgent
{
    public partial class MasterWCFagent
    {
        #region Data service

        /// <summary>
        /// Context shared by every query this agent instance builds; it stays null until DSClient
        /// is first read.
        /// </summary>
        private DataServiceEntities objDataServiceEntities;

        private DataServiceEntities DSClient
        {
            get
            {
                // Created once on first use and reused afterwards, so all the queries below go
                // through the same context and its settings.
                if (objDataServiceEntities == null)
                {
                    objDataServiceEntities = new DataServiceEntities();
                }
                return objDataServiceEntities;
            }
        }

        public DataServiceQuery<edmxActiveFPSHeaderView> DSActiveFPSHeaderViewGetByTehsilId(int intTehsilId)
        {
            // The cast back works because Where on a DataServiceQuery yields another
            // DataServiceQuery; the filter becomes part of the request, and nothing is sent until
            // the caller runs the query.
            return (DataServiceQuery<edmxActiveFPSHeaderView>)DSClient.ActiveFPSHeaderView.Where(x => x.TehsilId == intTehsilId);
        }

        public DataServiceQuery<edmxDistrict> DSDistrictGetAll()
        {
            // The whole set, unfiltered; as with the other queries, the request goes out only when
            // the query is executed.
            return DSClient.District;
        }

        public DataServiceQuery<edmxTehsil> DSTehsilGetByDistrictId(int intDistrictId)
        {
            return (DataServiceQuery<edmxTehsil>)DSClient.Tehsil.Where(x => x.DistrictId == intDistrictId);
        }

        public DataServiceQuery<edmxEmployee> DSEmployeeGetByDesignationIdOfficeId(int intDesignationId, int intOfficeId)
        {
            // Both ids must match, so an employee with this designation but in another office is
            // left out.
            return (DataServiceQuery<edmxEmployee>)DSClient.Employee.Where(x => x.DesignationId == intDesignationId && x.OfficeId == intOfficeId);
        }

        public DataServiceQuery<dbmlMasterCollection> DSMasterCollectionGetByBusinessProcessId(int intBusinessProcessId)
        {
            return (DataServiceQuery<dbmlMasterCollection>)DSClient.MasterCollection.Where(x => x.BusinessProcessId == intBusinessProcessId);
        }

        public DataServiceQuery<edmxProperty> DSPropertyGetByPropertyTypeId(int intPropertyTypeId)
        {
            return (DataServiceQuery<edmxProperty>)DSClient.Property.Where(x => x.PropertyTypeId == intPropertyTypeId);
        }

        #endregion
    }
}
