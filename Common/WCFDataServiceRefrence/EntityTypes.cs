// The entity types of the data service: the rows of the search windows and of the lookups.
using System;
using System.Data.Services.Common;

namespace Common.WCFDataServiceRefrence
{
    [DataServiceKey("HeaderId")]
    public partial class edmxFPSHeaderSearchView
    {
        /// <summary>
        /// HeaderId is the DataServiceKey. The context identifies tracked rows by this key, so rows
        /// that share a HeaderId materialize as one object.
        /// </summary>
        public int HeaderId { get; set; }
        public int BPId { get; set; }
        /// <summary>
        /// Nullable, so a row with an empty value in this column materializes with null instead of
        /// failing.
        /// </summary>
        public int? AcknowledgementId { get; set; }
        public string ShopName { get; set; }
        public string ShopOwnerName { get; set; }
    }

    [DataServiceKey("HeaderId")]
    public partial class edmxFPSActiveHeaderSearchView
    {
        public int HeaderId { get; set; }
        /// <summary>
        /// In the search views FPSUniqueId is nullable because it is not the key; HeaderId is.
        /// </summary>
        public int? FPSUniqueId { get; set; }
        public string ShopNo { get; set; }
        public string ShopName { get; set; }
        public string ShopOwnerName { get; set; }
    }

    [DataServiceKey("HeaderId")]
    public partial class edmxSuspendedFPSHeaderSearchView
    {
        public int HeaderId { get; set; }
        public int? FPSUniqueId { get; set; }
        public string ShopNo { get; set; }
        public string ShopName { get; set; }
        public string ShopOwnerName { get; set; }
    }

    /// <summary>An active shop of a tehsil (the destination shops of a transfer).</summary>
    [DataServiceKey("FPSUniqueId")]
    public partial class edmxActiveFPSHeaderView
    {
        /// <summary>
        /// In this view FPSUniqueId is the key, so it is non-nullable, unlike in the two search
        /// views above.
        /// </summary>
        public int FPSUniqueId { get; set; }
        public int? TehsilId { get; set; }
        public string ShopNo { get; set; }
        public string ShopName { get; set; }
    }

    [DataServiceKey("VendorRegistrationId")]
    public partial class edmxVendorRegistrationView
    {
        public int VendorRegistrationId { get; set; }
        /// <summary>
        /// This view names the business process column BusinessProcessId rather than BPId, and
        /// queries and filters must use the name as declared.
        /// </summary>
        public int BusinessProcessId { get; set; }
        public int? OfficeId { get; set; }
        public int? StatusPropertyId { get; set; }
        /// <summary>
        /// Nullable; commonStatic.IsDateNull treats null and any date on or before 01/01/1900 alike
        /// as no date.
        /// </summary>
        public DateTime? TerminationDate { get; set; }
        public string VendorCode { get; set; }
        public string VendorName { get; set; }
    }

    [DataServiceKey("WelfareInstitutionsId")]
    public partial class edmxWelfareInstitutionsView
    {
        public int WelfareInstitutionsId { get; set; }
        public int? BPId { get; set; }
        public int? StatusPropertyId { get; set; }
        public DateTime? TerminationDate { get; set; }
        public string WelfareInstitutionsName { get; set; }
    }

    [DataServiceKey("DistrictId")]
    public partial class edmxDistrict
    {
        public int DistrictId { get; set; }
        public string DistrictName { get; set; }
    }

    [DataServiceKey("TehsilId")]
    public partial class edmxTehsil
    {
        public int TehsilId { get; set; }
        /// <summary>
        /// This value links a tehsil to its edmxDistrict row. No navigation property is declared,
        /// so the link is by value only.
        /// </summary>
        public int DistrictId { get; set; }
        public string TehsilName { get; set; }
    }

    [DataServiceKey("PropertyId")]
    public partial class edmxProperty
    {
        public int PropertyId { get; set; }
        public int PropertyTypeId { get; set; }
        public string PropertyName { get; set; }
    }

    [DataServiceKey("EmployeeId")]
    public partial class edmxEmployee
    {
        /// <summary>
        /// EmployeeId is the key; DesignationId and OfficeId are plain values with no related
        /// entity declared here.
        /// </summary>
        public int EmployeeId { get; set; }
        public int DesignationId { get; set; }
        public int OfficeId { get; set; }
        public string EmployeeName { get; set; }
    }
}
