// The client of the data service: one query per entity set that the module reads.
using System;
using System.Configuration;
using System.Data.Services.Client;
using Common.SmartePDSService;

namespace Common.WCFDataServiceRefrence
{
    public partial class DataServiceEntities : DataServiceContext
    {
        /// <summary>
        /// Both constructors pass through here, so the two settings below apply to every query made
        /// with this context.
        /// </summary>
        public DataServiceEntities(Uri serviceRoot) : base(serviceRoot)
        {
            // Properties that the service returns but the entity classes do not declare are
            // skipped instead of failing materialization, which lets each entity type declare only
            // the columns it reads.
            this.IgnoreMissingProperties = true;
            // When a query is run again, entities this context already tracks are overwritten with
            // the server's values, so a reopened search shows current data instead of cached rows.
            this.MergeOption = MergeOption.OverwriteChanges;
        }

        /// <summary>The address is the appSettings key "DataServiceUri" of the program's App.config.</summary>
        public DataServiceEntities() : this(new Uri(ConfigurationManager.AppSettings["DataServiceUri"])) { }

        #region Entity sets

        /// <summary>
        /// Each get builds a new query. Nothing is sent until the query is enumerated or handed to
        /// a data source. The string must match the entity set name the service exposes.
        /// </summary>
        public DataServiceQuery<edmxFPSHeaderSearchView> FPSHeaderSearchView { get { return CreateQuery<edmxFPSHeaderSearchView>("FPSHeaderSearchView"); } }
        public DataServiceQuery<edmxFPSActiveHeaderSearchView> FPSActiveHeaderSearchView { get { return CreateQuery<edmxFPSActiveHeaderSearchView>("FPSActiveHeaderSearchView"); } }
        public DataServiceQuery<edmxSuspendedFPSHeaderSearchView> SuspendedFPSHeaderSearchView { get { return CreateQuery<edmxSuspendedFPSHeaderSearchView>("SuspendedFPSHeaderSearchView"); } }
        public DataServiceQuery<edmxActiveFPSHeaderView> ActiveFPSHeaderView { get { return CreateQuery<edmxActiveFPSHeaderView>("ActiveFPSHeaderView"); } }
        public DataServiceQuery<edmxVendorRegistrationView> VendorRegistrationView { get { return CreateQuery<edmxVendorRegistrationView>("VendorRegistrationView"); } }
        public DataServiceQuery<edmxWelfareInstitutionsView> WelfareInstitutionsView { get { return CreateQuery<edmxWelfareInstitutionsView>("WelfareInstitutionsView"); } }
        public DataServiceQuery<edmxDistrict> District { get { return CreateQuery<edmxDistrict>("District"); } }
        public DataServiceQuery<edmxTehsil> Tehsil { get { return CreateQuery<edmxTehsil>("Tehsil"); } }
        public DataServiceQuery<edmxProperty> Property { get { return CreateQuery<edmxProperty>("Property"); } }
        public DataServiceQuery<edmxEmployee> Employee { get { return CreateQuery<edmxEmployee>("Employee"); } }
        public DataServiceQuery<dbmlMasterCollection> MasterCollection { get { return CreateQuery<dbmlMasterCollection>("MasterCollection"); } }

        #endregion
    }
}
