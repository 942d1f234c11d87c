// Stand-in for the program's data service: the entity sets of Common.WCFDataServiceRefrence.DataServiceEntities,
// read-only, over the same in-memory tables as the main service. Sets added later get their
// property in a file of their own (EntitySets is partial).
using System.Data.Services;
using System.Data.Services.Common;
using System.Linq;
using Common.SmartePDSService;
using Common.WCFDataServiceRefrence;

namespace Server
{
    public class EntitiesService : DataService<EntitySets>
    {
        public static void InitializeService(DataServiceConfiguration config)
        {
            config.SetEntitySetAccessRule("*", EntitySetRights.AllRead);
            config.DataServiceBehavior.MaxProtocolVersion = DataServiceProtocolVersion.V2;
            config.UseVerboseErrors = true;
        }
    }

    /// <summary>A master-collection row as the data service gives it (the data contract's base class is no entity).</summary>
    [DataServiceKey("MasterCollectionId")]
    public class MasterCollectionRow
    {
        public int MasterCollectionId { get; set; }
        public int BusinessProcessId { get; set; }
        public string Name { get; set; }
    }

    /// <summary>The entity sets, named as the client's DataServiceEntities names them.</summary>
    public partial class EntitySets
    {
        public IQueryable<edmxFPSHeaderSearchView> FPSHeaderSearchView { get { return Db.Table<edmxFPSHeaderSearchView>().Rows.AsQueryable(); } }
        public IQueryable<edmxFPSActiveHeaderSearchView> FPSActiveHeaderSearchView { get { return Db.Table<edmxFPSActiveHeaderSearchView>().Rows.AsQueryable(); } }
        public IQueryable<edmxSuspendedFPSHeaderSearchView> SuspendedFPSHeaderSearchView { get { return Db.Table<edmxSuspendedFPSHeaderSearchView>().Rows.AsQueryable(); } }
        public IQueryable<edmxActiveFPSHeaderView> ActiveFPSHeaderView { get { return Db.Table<edmxActiveFPSHeaderView>().Rows.AsQueryable(); } }
        public IQueryable<edmxVendorRegistrationView> VendorRegistrationView { get { return Db.Table<edmxVendorRegistrationView>().Rows.AsQueryable(); } }
        public IQueryable<edmxWelfareInstitutionsView> WelfareInstitutionsView { get { return Db.Table<edmxWelfareInstitutionsView>().Rows.AsQueryable(); } }
        public IQueryable<edmxDistrict> District { get { return Db.Table<edmxDistrict>().Rows.AsQueryable(); } }
        public IQueryable<edmxTehsil> Tehsil { get { return Db.Table<edmxTehsil>().Rows.AsQueryable(); } }
        public IQueryable<edmxProperty> Property { get { return Db.Table<edmxProperty>().Rows.AsQueryable(); } }
        public IQueryable<edmxEmployee> Employee { get { return Db.Table<edmxEmployee>().Rows.AsQueryable(); } }
        public IQueryable<MasterCollectionRow> MasterCollection { get { return Db.Table<dbmlMasterCollection>().Rows.Select(r => Prop.Copy<MasterCollectionRow>(r)).ToList().AsQueryable(); } }
    }
}
