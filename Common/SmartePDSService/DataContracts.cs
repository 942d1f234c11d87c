// The data contracts of the main service, with the members that the module uses.
using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using System.Data.Services.Common;

namespace Common.SmartePDSService
{
    [DataContract]
    public partial class dbmlActiveHeaderView : DataContractBase
    {
        /// <summary>
        /// FPSUniqueId is a plain int here, so a row that carries no value reads 0. In
        /// dbmlFPSHeader the member of the same name is int?, where the unset case stays null.
        /// </summary>
        private int _FPSUniqueId;
        [DataMember] public int FPSUniqueId { get { return _FPSUniqueId; } set { SetProperty(ref _FPSUniqueId, value, "FPSUniqueId"); } }
        /// <summary>
        /// ShopNo is a string, not a number, so it keeps leading zeros or letters exactly as sent.
        /// SetProperty compares it ordinally and case-sensitively, so "a1" and "A1" count as a
        /// change.
        /// </summary>
        private string _ShopNo;
        [DataMember] public string ShopNo { get { return _ShopNo; } set { SetProperty(ref _ShopNo, value, "ShopNo"); } }
        /// <summary>
        /// This view has only the English ShopName. dbmlFPSHeader carries ShopName and
        /// ShopNameHindi side by side, so copying from this view fills only one of the two.
        /// </summary>
        private string _ShopName;
        [DataMember] public string ShopName { get { return _ShopName; } set { SetProperty(ref _ShopName, value, "ShopName"); } }
    }

    [DataContract]
    public partial class dbmlActiveRationCardView : DataContractBase
    {
        /// <summary>
        /// ApplicantName and ApplicantNameHindi are independent members. Nothing here keeps them in
        /// step, so setting one raises PropertyChanged for that name only.
        /// </summary>
        private string _ApplicantName;
        [DataMember] public string ApplicantName { get { return _ApplicantName; } set { SetProperty(ref _ApplicantName, value, "ApplicantName"); } }
        private string _ApplicantNameHindi;
        [DataMember] public string ApplicantNameHindi { get { return _ApplicantNameHindi; } set { SetProperty(ref _ApplicantNameHindi, value, "ApplicantNameHindi"); } }
        /// <summary>
        /// NoOfUnits is int?, so null (no count sent) and 0 (a count of zero) stay distinct.
        /// Arithmetic on it yields null whenever the value is null.
        /// </summary>
        private int? _NoOfUnits;
        [DataMember] public int? NoOfUnits { get { return _NoOfUnits; } set { SetProperty(ref _NoOfUnits, value, "NoOfUnits"); } }
        /// <summary>
        /// RCId is int? here but a plain int in dbmlFPSRCTransfer and dbmlPraposedRationCardView.
        /// Copying from this view into those types needs a rule for null, because reading .Value on
        /// a null int? throws InvalidOperationException.
        /// </summary>
        private int? _RCId;
        [DataMember] public int? RCId { get { return _RCId; } set { SetProperty(ref _RCId, value, "RCId"); } }
        /// <summary>
        /// SmartCardNo is a string, so any formatting it arrives with is kept. Equality checks in
        /// SetProperty are exact and case-sensitive.
        /// </summary>
        private string _SmartCardNo;
        [DataMember] public string SmartCardNo { get { return _SmartCardNo; } set { SetProperty(ref _SmartCardNo, value, "SmartCardNo"); } }
        /// <summary>
        /// ZZShopName and ZZShopNo are ordinary DataMembers. A DataMember without a Name uses the
        /// property name on the wire, so the ZZ prefix is part of the element name and must match
        /// the server's contract exactly.
        /// </summary>
        private string _ZZShopName;
        [DataMember] public string ZZShopName { get { return _ZZShopName; } set { SetProperty(ref _ZZShopName, value, "ZZShopName"); } }
        private string _ZZShopNo;
        [DataMember] public string ZZShopNo { get { return _ZZShopNo; } set { SetProperty(ref _ZZShopNo, value, "ZZShopNo"); } }
    }

    [DataContract]
    public partial class dbmlActiveRCViewForTransfer : DataContractBase
    {
        /// <summary>
        /// Shares ApplicantName, RCId, SmartCardNo, ZZShopName and ZZShopNo with
        /// dbmlActiveRationCardView, and adds MobileNo, ZZRCTypeEnglish and ZZSelect. The two are
        /// separate contracts, and neither converts into the other.
        /// </summary>
        private string _ApplicantName;
        [DataMember] public string ApplicantName { get { return _ApplicantName; } set { SetProperty(ref _ApplicantName, value, "ApplicantName"); } }
        /// <summary>
        /// MobileNo is a string here, while dbmlSMSLog holds a MobileNo as decimal?. Values moving
        /// between the two need a parse or a format step.
        /// </summary>
        private string _MobileNo;
        [DataMember] public string MobileNo { get { return _MobileNo; } set { SetProperty(ref _MobileNo, value, "MobileNo"); } }
        private int? _RCId;
        [DataMember] public int? RCId { get { return _RCId; } set { SetProperty(ref _RCId, value, "RCId"); } }
        private string _SmartCardNo;
        [DataMember] public string SmartCardNo { get { return _SmartCardNo; } set { SetProperty(ref _SmartCardNo, value, "SmartCardNo"); } }
        private string _ZZRCTypeEnglish;
        [DataMember] public string ZZRCTypeEnglish { get { return _ZZRCTypeEnglish; } set { SetProperty(ref _ZZRCTypeEnglish, value, "ZZRCTypeEnglish"); } }
        /// <summary>
        /// ZZSelect is a non-nullable bool, so every new or deserialized row starts false unless
        /// the message sets it. Because it is a DataMember, its state also travels when the row is
        /// sent back.
        /// </summary>
        private bool _ZZSelect;
        [DataMember] public bool ZZSelect { get { return _ZZSelect; } set { SetProperty(ref _ZZSelect, value, "ZZSelect"); } }
        private string _ZZShopName;
        [DataMember] public string ZZShopName { get { return _ZZShopName; } set { SetProperty(ref _ZZShopName, value, "ZZShopName"); } }
        private string _ZZShopNo;
        [DataMember] public string ZZShopNo { get { return _ZZShopNo; } set { SetProperty(ref _ZZShopNo, value, "ZZShopNo"); } }
    }

    [DataContract]
    public partial class dbmlAddress : DataContractBase
    {
        /// <summary>
        /// AddressId and AddressTypePropId are plain ints and default to 0, while every other id
        /// declared in this part is int?. The Controls.cs part adds HouseNo to this same class, and
        /// the serializer treats both parts as one contract.
        /// </summary>
        private int _AddressId;
        [DataMember] public int AddressId { get { return _AddressId; } set { SetProperty(ref _AddressId, value, "AddressId"); } }
        private int _AddressTypePropId;
        [DataMember] public int AddressTypePropId { get { return _AddressTypePropId; } set { SetProperty(ref _AddressTypePropId, value, "AddressTypePropId"); } }
        /// <summary>
        /// BPId and DocId are int? here, whereas dbmlDocument holds both as int and
        /// dbmlWorkFlowActivityView holds DocId as int. Copying into those types needs a rule for
        /// null.
        /// </summary>
        private int? _BPId;
        [DataMember] public int? BPId { get { return _BPId; } set { SetProperty(ref _BPId, value, "BPId"); } }
        /// <summary>
        /// DistrictId, TehsilId and VillageTownId are independent int? members. The contract does
        /// not check that they nest, so any combination, including all null, serializes without
        /// complaint.
        /// </summary>
        private int? _DistrictId;
        [DataMember] public int? DistrictId { get { return _DistrictId; } set { SetProperty(ref _DistrictId, value, "DistrictId"); } }
        private int? _DocId;
        [DataMember] public int? DocId { get { return _DocId; } set { SetProperty(ref _DocId, value, "DocId"); } }
        /// <summary>
        /// Locality and State each come as an English and Hindi pair of strings. Nothing derives
        /// them from TehsilId, StateId or the other ids, so names and numbers are set separately
        /// and can disagree.
        /// </summary>
        private string _Locality;
        [DataMember] public string Locality { get { return _Locality; } set { SetProperty(ref _Locality, value, "Locality"); } }
        private string _LocalityHindi;
        [DataMember] public string LocalityHindi { get { return _LocalityHindi; } set { SetProperty(ref _LocalityHindi, value, "LocalityHindi"); } }
        private string _State;
        [DataMember] public string State { get { return _State; } set { SetProperty(ref _State, value, "State"); } }
        private string _StateHindi;
        [DataMember] public string StateHindi { get { return _StateHindi; } set { SetProperty(ref _StateHindi, value, "StateHindi"); } }
        /// <summary>
        /// StateId is int? next to the State strings. A null id with a filled State name is a valid
        /// value for this contract.
        /// </summary>
        private int? _StateId;
        [DataMember] public int? StateId { get { return _StateId; } set { SetProperty(ref _StateId, value, "StateId"); } }
        private int? _TehsilId;
        [DataMember] public int? TehsilId { get { return _TehsilId; } set { SetProperty(ref _TehsilId, value, "TehsilId"); } }
        private int? _VillageTownId;
        [DataMember] public int? VillageTownId { get { return _VillageTownId; } set { SetProperty(ref _VillageTownId, value, "VillageTownId"); } }
    }

    [DataContract]
    public partial class dbmlArea : DataContractBase
    {
        /// <summary>
        /// An id and name pair with no other members. AreaId defaults to 0 on a row that leaves it
        /// unset.
        /// </summary>
        private int _AreaId;
        [DataMember] public int AreaId { get { return _AreaId; } set { SetProperty(ref _AreaId, value, "AreaId"); } }
        private string _AreaName;
        [DataMember] public string AreaName { get { return _AreaName; } set { SetProperty(ref _AreaName, value, "AreaName"); } }
    }

    [DataContract]
    public partial class dbmlBank : DataContractBase
    {
        /// <summary>
        /// BankId here is a plain int, while dbmlFPSLicenseDetail.BankId is int?. A licence row
        /// with no bank holds null, which matches no dbmlBank row, whose id is never null.
        /// </summary>
        private int _BankId;
        [DataMember] public int BankId { get { return _BankId; } set { SetProperty(ref _BankId, value, "BankId"); } }
        private string _BankName;
        [DataMember] public string BankName { get { return _BankName; } set { SetProperty(ref _BankName, value, "BankName"); } }
    }

    [DataContract]
    public partial class dbmlBPWFElementLinkView : DataContractBase
    {
        /// <summary>
        /// ElementId is the only member. returndbmlBPWFElementLinkView carries a collection of
        /// these together with a status.
        /// </summary>
        private int _ElementId;
        [DataMember] public int ElementId { get { return _ElementId; } set { SetProperty(ref _ElementId, value, "ElementId"); } }
    }

    [DataContract]
    public partial class dbmlbulkTransDetailView : DataContractBase
    {
        /// <summary>
        /// Has the same six members as dbmlRCTransferView, minus ZZSelect. The class name starts
        /// with a lower-case "bulk", and that spelling is also its data contract name, since no
        /// Name is set on the attribute.
        /// </summary>
        private string _ApplicantName;
        [DataMember] public string ApplicantName { get { return _ApplicantName; } set { SetProperty(ref _ApplicantName, value, "ApplicantName"); } }
        private string _Category;
        [DataMember] public string Category { get { return _Category; } set { SetProperty(ref _Category, value, "Category"); } }
        private string _MobileNo;
        [DataMember] public string MobileNo { get { return _MobileNo; } set { SetProperty(ref _MobileNo, value, "MobileNo"); } }
        /// <summary>
        /// The member RationCardId and the member RationcardNo differ in the case of "card". XML
        /// names are case-sensitive, so each maps only to its own spelling on the wire.
        /// </summary>
        private int _RationCardId;
        [DataMember] public int RationCardId { get { return _RationCardId; } set { SetProperty(ref _RationCardId, value, "RationCardId"); } }
        private string _RationcardNo;
        [DataMember] public string RationcardNo { get { return _RationcardNo; } set { SetProperty(ref _RationcardNo, value, "RationcardNo"); } }
        private string _SmartCardNo;
        [DataMember] public string SmartCardNo { get { return _SmartCardNo; } set { SetProperty(ref _SmartCardNo, value, "SmartCardNo"); } }
    }

    [DataContract]
    public partial class dbmlBulkTransferRationcard : DataContractBase
    {
        /// <summary>
        /// AcknowledmentId is a string here. dbmlFPSHeader and dbmlWelfareInstitutions hold their
        /// acknowledgement ids as numbers under differently spelt names, so values cannot move
        /// between them without conversion.
        /// </summary>
        private string _AcknowledmentId;
        [DataMember] public string AcknowledmentId { get { return _AcknowledmentId; } set { SetProperty(ref _AcknowledmentId, value, "AcknowledmentId"); } }
        private int _BPId;
        [DataMember] public int BPId { get { return _BPId; } set { SetProperty(ref _BPId, value, "BPId"); } }
        /// <summary>
        /// BullkTransHeaderId appears with the same name and int type on
        /// dbmlBulkTransferRationcardDetail and dbmlBulkTransferSearchView. Rows of those types can
        /// be matched to this one on equal values.
        /// </summary>
        private int _BullkTransHeaderId;
        [DataMember] public int BullkTransHeaderId { get { return _BullkTransHeaderId; } set { SetProperty(ref _BullkTransHeaderId, value, "BullkTransHeaderId"); } }
        /// <summary>
        /// CreateDate and UpdateDate are non-nullable DateTime here, so an unset value is
        /// DateTime.MinValue rather than null. DocumentDate is the only nullable date in this type.
        /// </summary>
        private DateTime _CreateDate;
        [DataMember] public DateTime CreateDate { get { return _CreateDate; } set { SetProperty(ref _CreateDate, value, "CreateDate"); } }
        private int _CreateId;
        [DataMember] public int CreateId { get { return _CreateId; } set { SetProperty(ref _CreateId, value, "CreateId"); } }
        /// <summary>
        /// DestinationFPSUniqueId and SourceFPSUniqueId are plain ints, so 0 stands where no shop
        /// was set. Nothing in the contract stops the two from being equal.
        /// </summary>
        private int _DestinationFPSUniqueId;
        [DataMember] public int DestinationFPSUniqueId { get { return _DestinationFPSUniqueId; } set { SetProperty(ref _DestinationFPSUniqueId, value, "DestinationFPSUniqueId"); } }
        private DateTime? _DocumentDate;
        [DataMember] public DateTime? DocumentDate { get { return _DocumentDate; } set { SetProperty(ref _DocumentDate, value, "DocumentDate"); } }
        /// <summary>
        /// EmployeeId and ReasonId are int?, so they may be left null. CreateId, UpdateId, OfficeId
        /// and BPId are plain ints that read 0 when unset.
        /// </summary>
        private int? _EmployeeId;
        [DataMember] public int? EmployeeId { get { return _EmployeeId; } set { SetProperty(ref _EmployeeId, value, "EmployeeId"); } }
        private int _OfficeId;
        [DataMember] public int OfficeId { get { return _OfficeId; } set { SetProperty(ref _OfficeId, value, "OfficeId"); } }
        private int? _ReasonId;
        [DataMember] public int? ReasonId { get { return _ReasonId; } set { SetProperty(ref _ReasonId, value, "ReasonId"); } }
        /// <summary>
        /// Remark is free text. Null and an empty string are different values to SetProperty, so
        /// changing one into the other raises PropertyChanged.
        /// </summary>
        private string _Remark;
        [DataMember] public string Remark { get { return _Remark; } set { SetProperty(ref _Remark, value, "Remark"); } }
        private int _SourceFPSUniqueId;
        [DataMember] public int SourceFPSUniqueId { get { return _SourceFPSUniqueId; } set { SetProperty(ref _SourceFPSUniqueId, value, "SourceFPSUniqueId"); } }
        private DateTime _UpdateDate;
        [DataMember] public DateTime UpdateDate { get { return _UpdateDate; } set { SetProperty(ref _UpdateDate, value, "UpdateDate"); } }
        private int _UpdateId;
        [DataMember] public int UpdateId { get { return _UpdateId; } set { SetProperty(ref _UpdateId, value, "UpdateId"); } }
    }

    [DataContract]
    public partial class dbmlBulkTransferRationcardDetail : DataContractBase
    {
        /// <summary>
        /// Each detail row holds its header id, a card id and a card number as independent members.
        /// Nothing here keeps RationcardId and RationcardNo consistent with each other.
        /// </summary>
        private int _BullkTransDetailId;
        [DataMember] public int BullkTransDetailId { get { return _BullkTransDetailId; } set { SetProperty(ref _BullkTransDetailId, value, "BullkTransDetailId"); } }
        private int _BullkTransHeaderId;
        [DataMember] public int BullkTransHeaderId { get { return _BullkTransHeaderId; } set { SetProperty(ref _BullkTransHeaderId, value, "BullkTransHeaderId"); } }
        private int _RationcardId;
        [DataMember] public int RationcardId { get { return _RationcardId; } set { SetProperty(ref _RationcardId, value, "RationcardId"); } }
        private string _RationcardNo;
        [DataMember] public string RationcardNo { get { return _RationcardNo; } set { SetProperty(ref _RationcardNo, value, "RationcardNo"); } }
        private int _UpdateId;
        [DataMember] public int UpdateId { get { return _UpdateId; } set { SetProperty(ref _UpdateId, value, "UpdateId"); } }
        /// <summary>
        /// The member is spelt Updatedate, with a lower-case d, unlike UpdateDate elsewhere in this
        /// file. Matching on the wire is case-sensitive, so the spelling must stay as it is. It is
        /// a non-nullable DateTime, so an unset value is DateTime.MinValue.
        /// </summary>
        private DateTime _Updatedate;
        [DataMember] public DateTime Updatedate { get { return _Updatedate; } set { SetProperty(ref _Updatedate, value, "Updatedate"); } }
    }

    [DataContract]
    public partial class dbmlBulkTransferSearchView : DataContractBase
    {
        /// <summary>
        /// The search row carries only BullkTransHeaderId. Any other field about the transfer has
        /// to come from a separate call that returns returndbmlBulkTransferRationcard.
        /// </summary>
        private int _BullkTransHeaderId;
        [DataMember] public int BullkTransHeaderId { get { return _BullkTransHeaderId; } set { SetProperty(ref _BullkTransHeaderId, value, "BullkTransHeaderId"); } }
    }

    [DataContract]
    public partial class dbmlCommodity : DataContractBase
    {
        /// <summary>
        /// CommodityId is also a plain int member of dbmlVendorLinkCommodity and
        /// dbmlWelfareInstitutionsCommodity. Commodity rows can be matched against those on equal
        /// ids.
        /// </summary>
        private int _CommodityId;
        [DataMember] public int CommodityId { get { return _CommodityId; } set { SetProperty(ref _CommodityId, value, "CommodityId"); } }
        private string _CommodityName;
        [DataMember] public string CommodityName { get { return _CommodityName; } set { SetProperty(ref _CommodityName, value, "CommodityName"); } }
    }

    [DataContract]
    public partial class dbmlDocTypeDocTypeLinkView : DataContractBase
    {
        /// <summary>
        /// DocumentTypeId and DocumentTypeName have the same names and types as the members the
        /// Controls.cs part adds to dbmlDocument. A chosen type can be copied into a document field
        /// for field.
        /// </summary>
        private int _DocumentTypeId;
        [DataMember] public int DocumentTypeId { get { return _DocumentTypeId; } set { SetProperty(ref _DocumentTypeId, value, "DocumentTypeId"); } }
        private string _DocumentTypeName;
        [DataMember] public string DocumentTypeName { get { return _DocumentTypeName; } set { SetProperty(ref _DocumentTypeName, value, "DocumentTypeName"); } }
    }

    [DataContract]
    public partial class dbmlDocument : DataContractBase
    {
        /// <summary>
        /// This part declares DocumentId and DocumentName. Controls.cs adds BPId, DocId,
        /// DocumentTypeId, DocumentTypeName and FileData, so all seven members serialize as one
        /// contract.
        /// </summary>
        private int _DocumentId;
        [DataMember] public int DocumentId { get { return _DocumentId; } set { SetProperty(ref _DocumentId, value, "DocumentId"); } }
        /// <summary>
        /// SetProperty compares with object.Equals, so assigning a different byte[] with identical
        /// bytes to the FileData member from Controls.cs still raises PropertyChanged, while
        /// refilling the same array in place raises nothing.
        /// </summary>
        private string _DocumentName;
        [DataMember] public string DocumentName { get { return _DocumentName; } set { SetProperty(ref _DocumentName, value, "DocumentName"); } }
    }

    [DataContract]
    public partial class dbmlEmployee : DataContractBase
    {
        /// <summary>
        /// Spelt Emailid here but EmailId on dbmlFPSHeader. The two differ in case, so each binds
        /// only to its own element in the message.
        /// </summary>
        private string _Emailid;
        [DataMember] public string Emailid { get { return _Emailid; } set { SetProperty(ref _Emailid, value, "Emailid"); } }
        private string _EmployeeName;
        [DataMember] public string EmployeeName { get { return _EmployeeName; } set { SetProperty(ref _EmployeeName, value, "EmployeeName"); } }
        private string _MobileNo;
        [DataMember] public string MobileNo { get { return _MobileNo; } set { SetProperty(ref _MobileNo, value, "MobileNo"); } }
        /// <summary>
        /// EmployeeId is declared last, but since no DataMember sets Order, the serializer writes
        /// members in alphabetical order. Moving a declaration therefore does not change the
        /// message.
        /// </summary>
        private int _EmployeeId;
        [DataMember] public int EmployeeId { get { return _EmployeeId; } set { SetProperty(ref _EmployeeId, value, "EmployeeId"); } }
    }

    [DataContract]
    public partial class dbmlFPSActiveHeaderSearchView : DataContractBase
    {
        /// <summary>
        /// HeaderId and AcknowledgementId are both plain ints, so a search row that lacks either
        /// one shows 0 rather than null.
        /// </summary>
        private int _HeaderId;
        [DataMember] public int HeaderId { get { return _HeaderId; } set { SetProperty(ref _HeaderId, value, "HeaderId"); } }
        private int _AcknowledgementId;
        [DataMember] public int AcknowledgementId { get { return _AcknowledgementId; } set { SetProperty(ref _AcknowledgementId, value, "AcknowledgementId"); } }
        private string _ShopNo;
        [DataMember] public string ShopNo { get { return _ShopNo; } set { SetProperty(ref _ShopNo, value, "ShopNo"); } }
        private string _ShopName;
        [DataMember] public string ShopName { get { return _ShopName; } set { SetProperty(ref _ShopName, value, "ShopName"); } }
        /// <summary>
        /// ShopOwnerName has no Hindi partner in this view, unlike dbmlFPSHeader, which also
        /// carries ShopOwnerNameHindi.
        /// </summary>
        private string _ShopOwnerName;
        [DataMember] public string ShopOwnerName { get { return _ShopOwnerName; } set { SetProperty(ref _ShopOwnerName, value, "ShopOwnerName"); } }
    }

    [DataContract]
    public partial class dbmlFPSHeader : DataContractBase
    {
        /// <summary>
        /// Six ints in the header are non-nullable: AcknowledgementId, AuditId, BPId, HeaderId,
        /// OfficeId and StatusPropertyId. The other seven ids (CreateId, DocumentNo, FPSUniqueId,
        /// InspectionEmpId, LinkId, TehsilId, UpdateId) are int?, so only those seven can tell
        /// "unset" from 0.
        /// </summary>
        private int _AcknowledgementId;
        [DataMember] public int AcknowledgementId { get { return _AcknowledgementId; } set { SetProperty(ref _AcknowledgementId, value, "AcknowledgementId"); } }
        /// <summary>
        /// ApplicationDate, CreateDate and UpdateDate are all DateTime?. Unlike the bulk-transfer
        /// header, an unset date here is null rather than DateTime.MinValue.
        /// </summary>
        private DateTime? _ApplicationDate;
        [DataMember] public DateTime? ApplicationDate { get { return _ApplicationDate; } set { SetProperty(ref _ApplicationDate, value, "ApplicationDate"); } }
        private int _AuditId;
        [DataMember] public int AuditId { get { return _AuditId; } set { SetProperty(ref _AuditId, value, "AuditId"); } }
        private int _BPId;
        [DataMember] public int BPId { get { return _BPId; } set { SetProperty(ref _BPId, value, "BPId"); } }
        private DateTime? _CreateDate;
        [DataMember] public DateTime? CreateDate { get { return _CreateDate; } set { SetProperty(ref _CreateDate, value, "CreateDate"); } }
        private int? _CreateId;
        [DataMember] public int? CreateId { get { return _CreateId; } set { SetProperty(ref _CreateId, value, "CreateId"); } }
        /// <summary>
        /// DocumentNo is an int?, not a string, so it keeps no leading zeros or prefix. A header
        /// without one holds null.
        /// </summary>
        private int? _DocumentNo;
        [DataMember] public int? DocumentNo { get { return _DocumentNo; } set { SetProperty(ref _DocumentNo, value, "DocumentNo"); } }
        /// <summary>
        /// EmailId and PhoneNo are plain strings. Nothing in the contract checks their format.
        /// </summary>
        private string _EmailId;
        [DataMember] public string EmailId { get { return _EmailId; } set { SetProperty(ref _EmailId, value, "EmailId"); } }
        private int? _FPSUniqueId;
        [DataMember] public int? FPSUniqueId { get { return _FPSUniqueId; } set { SetProperty(ref _FPSUniqueId, value, "FPSUniqueId"); } }
        /// <summary>
        /// dbmlFPSInspection (in its Controls.cs part), dbmlFPSLicenseDetail and dbmlFPSSuspension
        /// each have an int FPSHeaderId of the same type as this HeaderId, so their rows can be
        /// matched to a header on equal values.
        /// </summary>
        private int _HeaderId;
        [DataMember] public int HeaderId { get { return _HeaderId; } set { SetProperty(ref _HeaderId, value, "HeaderId"); } }
        /// <summary>
        /// InspectionEmpId is int? and has the same type as dbmlEmployee.EmployeeId only after a
        /// null check, since that member is a plain int.
        /// </summary>
        private int? _InspectionEmpId;
        [DataMember] public int? InspectionEmpId { get { return _InspectionEmpId; } set { SetProperty(ref _InspectionEmpId, value, "InspectionEmpId"); } }
        private int? _LinkId;
        [DataMember] public int? LinkId { get { return _LinkId; } set { SetProperty(ref _LinkId, value, "LinkId"); } }
        private int _OfficeId;
        [DataMember] public int OfficeId { get { return _OfficeId; } set { SetProperty(ref _OfficeId, value, "OfficeId"); } }
        private string _PhoneNo;
        [DataMember] public string PhoneNo { get { return _PhoneNo; } set { SetProperty(ref _PhoneNo, value, "PhoneNo"); } }
        /// <summary>
        /// Shop and owner names each come as an English and Hindi pair of strings. Setting one
        /// member raises PropertyChanged only for that name, and nothing fills the partner.
        /// </summary>
        private string _ShopName;
        [DataMember] public string ShopName { get { return _ShopName; } set { SetProperty(ref _ShopName, value, "ShopName"); } }
        private string _ShopNameHindi;
        [DataMember] public string ShopNameHindi { get { return _ShopNameHindi; } set { SetProperty(ref _ShopNameHindi, value, "ShopNameHindi"); } }
        private string _ShopNo;
        [DataMember] public string ShopNo { get { return _ShopNo; } set { SetProperty(ref _ShopNo, value, "ShopNo"); } }
        private string _ShopOwnerName;
        [DataMember] public string ShopOwnerName { get { return _ShopOwnerName; } set { SetProperty(ref _ShopOwnerName, value, "ShopOwnerName"); } }
        private string _ShopOwnerNameHindi;
        [DataMember] public string ShopOwnerNameHindi { get { return _ShopOwnerNameHindi; } set { SetProperty(ref _ShopOwnerNameHindi, value, "ShopOwnerNameHindi"); } }
        /// <summary>
        /// StatusPropertyId is a plain int, so a header sent without it carries 0.
        /// dbmlWelfareInstitutions declares the same name as int?.
        /// </summary>
        private int _StatusPropertyId;
        [DataMember] public int StatusPropertyId { get { return _StatusPropertyId; } set { SetProperty(ref _StatusPropertyId, value, "StatusPropertyId"); } }
        private int? _TehsilId;
        [DataMember] public int? TehsilId { get { return _TehsilId; } set { SetProperty(ref _TehsilId, value, "TehsilId"); } }
        private DateTime? _UpdateDate;
        [DataMember] public DateTime? UpdateDate { get { return _UpdateDate; } set { SetProperty(ref _UpdateDate, value, "UpdateDate"); } }
        private int? _UpdateId;
        [DataMember] public int? UpdateId { get { return _UpdateId; } set { SetProperty(ref _UpdateId, value, "UpdateId"); } }
        /// <summary>
        /// VisitDate and VisitTime are both DateTime?, so the time travels as a full DateTime, and
        /// its date part is serialized too. SetProperty compares the whole value, so a change in
        /// either part raises PropertyChanged.
        /// </summary>
        private DateTime? _VisitDate;
        [DataMember] public DateTime? VisitDate { get { return _VisitDate; } set { SetProperty(ref _VisitDate, value, "VisitDate"); } }
        private DateTime? _VisitTime;
        [DataMember] public DateTime? VisitTime { get { return _VisitTime; } set { SetProperty(ref _VisitTime, value, "VisitTime"); } }
    }

    [DataContract]
    public partial class dbmlFPSHeaderSearchView : DataContractBase
    {
        /// <summary>
        /// The header search row carries only HeaderId. A non-nullable int, it reads 0 on a row
        /// that leaves it out.
        /// </summary>
        private int _HeaderId;
        [DataMember] public int HeaderId { get { return _HeaderId; } set { SetProperty(ref _HeaderId, value, "HeaderId"); } }
    }

    [DataContract]
    public partial class dbmlFPSInspection : DataContractBase
    {
        /// <summary>
        /// AllotmentRecommendedPropId is the only numeric member in this part. As a plain int, it
        /// sends 0 when nothing is chosen. The Controls.cs part adds FPSInspectionId and
        /// FPSHeaderId to this same class.
        /// </summary>
        private int _AllotmentRecommendedPropId;
        [DataMember] public int AllotmentRecommendedPropId { get { return _AllotmentRecommendedPropId; } set { SetProperty(ref _AllotmentRecommendedPropId, value, "AllotmentRecommendedPropId"); } }
        /// <summary>
        /// CapicityOfGodown and DistanceOfGodownFromFPS are strings, so any unit or wording travels
        /// as typed. Nothing here checks that they hold numbers.
        /// </summary>
        private string _CapicityOfGodown;
        [DataMember] public string CapicityOfGodown { get { return _CapicityOfGodown; } set { SetProperty(ref _CapicityOfGodown, value, "CapicityOfGodown"); } }
        private string _DistanceOfGodownFromFPS;
        [DataMember] public string DistanceOfGodownFromFPS { get { return _DistanceOfGodownFromFPS; } set { SetProperty(ref _DistanceOfGodownFromFPS, value, "DistanceOfGodownFromFPS"); } }
        /// <summary>
        /// The remaining findings are free strings. Null and empty are different values to
        /// SetProperty, so clearing a field from null to "" raises PropertyChanged.
        /// </summary>
        private string _HygienicCondition;
        [DataMember] public string HygienicCondition { get { return _HygienicCondition; } set { SetProperty(ref _HygienicCondition, value, "HygienicCondition"); } }
        private string _Remarks;
        [DataMember] public string Remarks { get { return _Remarks; } set { SetProperty(ref _Remarks, value, "Remarks"); } }
        private string _ShopVerificationInspection;
        [DataMember] public string ShopVerificationInspection { get { return _ShopVerificationInspection; } set { SetProperty(ref _ShopVerificationInspection, value, "ShopVerificationInspection"); } }
        private string _StackingPDSItems;
        [DataMember] public string StackingPDSItems { get { return _StackingPDSItems; } set { SetProperty(ref _StackingPDSItems, value, "StackingPDSItems"); } }
        private string _TypeOfBuilding;
        [DataMember] public string TypeOfBuilding { get { return _TypeOfBuilding; } set { SetProperty(ref _TypeOfBuilding, value, "TypeOfBuilding"); } }
        private string _VerificationRecord;
        [DataMember] public string VerificationRecord { get { return _VerificationRecord; } set { SetProperty(ref _VerificationRecord, value, "VerificationRecord"); } }
    }

    [DataContract]
    public partial class dbmlFPSLicenseDetail : DataContractBase
    {
        /// <summary>
        /// Amount is decimal?, so null stays distinct from 0. decimal.Equals compares by value, so
        /// assigning 10.00 over 10.0 counts as no change and raises nothing.
        /// </summary>
        private decimal? _Amount;
        [DataMember] public decimal? Amount { get { return _Amount; } set { SetProperty(ref _Amount, value, "Amount"); } }
        /// <summary>
        /// BankId is int?, so a licence without a bank is null. dbmlBank.BankId is a plain int, so
        /// a lookup has to handle null first.
        /// </summary>
        private int? _BankId;
        [DataMember] public int? BankId { get { return _BankId; } set { SetProperty(ref _BankId, value, "BankId"); } }
        /// <summary>
        /// ChallanDate is DateTime? and ChallanNo a string. The two are independent, so either can
        /// be set without the other.
        /// </summary>
        private DateTime? _ChallanDate;
        [DataMember] public DateTime? ChallanDate { get { return _ChallanDate; } set { SetProperty(ref _ChallanDate, value, "ChallanDate"); } }
        private string _ChallanNo;
        [DataMember] public string ChallanNo { get { return _ChallanNo; } set { SetProperty(ref _ChallanNo, value, "ChallanNo"); } }
        private DateTime? _CreateDate;
        [DataMember] public DateTime? CreateDate { get { return _CreateDate; } set { SetProperty(ref _CreateDate, value, "CreateDate"); } }
        /// <summary>
        /// CreateId and UpdateId are plain ints while CreateDate and UpdateDate are nullable. A row
        /// can therefore carry a null date beside an id of 0.
        /// </summary>
        private int _CreateId;
        [DataMember] public int CreateId { get { return _CreateId; } set { SetProperty(ref _CreateId, value, "CreateId"); } }
        /// <summary>
        /// FPSHeaderId is a plain int, so a new licence row not yet tied to a header sends 0.
        /// </summary>
        private int _FPSHeaderId;
        [DataMember] public int FPSHeaderId { get { return _FPSHeaderId; } set { SetProperty(ref _FPSHeaderId, value, "FPSHeaderId"); } }
        /// <summary>
        /// IssueDate, RenewalDate and ValidityDate are independent DateTime? members. Nothing in
        /// the contract orders them, so a validity date before the issue date is not rejected here.
        /// </summary>
        private DateTime? _IssueDate;
        [DataMember] public DateTime? IssueDate { get { return _IssueDate; } set { SetProperty(ref _IssueDate, value, "IssueDate"); } }
        /// <summary>
        /// LicenseDetailId is a plain int, so a row built on the client before the server assigns
        /// one carries 0.
        /// </summary>
        private int _LicenseDetailId;
        [DataMember] public int LicenseDetailId { get { return _LicenseDetailId; } set { SetProperty(ref _LicenseDetailId, value, "LicenseDetailId"); } }
        private string _LicenseNo;
        [DataMember] public string LicenseNo { get { return _LicenseNo; } set { SetProperty(ref _LicenseNo, value, "LicenseNo"); } }
        private DateTime? _RenewalDate;
        [DataMember] public DateTime? RenewalDate { get { return _RenewalDate; } set { SetProperty(ref _RenewalDate, value, "RenewalDate"); } }
        private DateTime? _UpdateDate;
        [DataMember] public DateTime? UpdateDate { get { return _UpdateDate; } set { SetProperty(ref _UpdateDate, value, "UpdateDate"); } }
        private int _UpdateId;
        [DataMember] public int UpdateId { get { return _UpdateId; } set { SetProperty(ref _UpdateId, value, "UpdateId"); } }
        private DateTime? _ValidityDate;
        [DataMember] public DateTime? ValidityDate { get { return _ValidityDate; } set { SetProperty(ref _ValidityDate, value, "ValidityDate"); } }
    }

    [DataContract]
    public partial class dbmlFPSRCTransfer : DataContractBase
    {
        /// <summary>
        /// The transfer is five plain ints, so an unset one is 0 rather than null. The contract
        /// does not require FromFPSUniqueId and ToFPSUniqueId to differ.
        /// </summary>
        private int _BPId;
        [DataMember] public int BPId { get { return _BPId; } set { SetProperty(ref _BPId, value, "BPId"); } }
        private int _DocId;
        [DataMember] public int DocId { get { return _DocId; } set { SetProperty(ref _DocId, value, "DocId"); } }
        private int _FromFPSUniqueId;
        [DataMember] public int FromFPSUniqueId { get { return _FromFPSUniqueId; } set { SetProperty(ref _FromFPSUniqueId, value, "FromFPSUniqueId"); } }
        private int _RCId;
        [DataMember] public int RCId { get { return _RCId; } set { SetProperty(ref _RCId, value, "RCId"); } }
        private int _ToFPSUniqueId;
        [DataMember] public int ToFPSUniqueId { get { return _ToFPSUniqueId; } set { SetProperty(ref _ToFPSUniqueId, value, "ToFPSUniqueId"); } }
    }

    [DataContract]
    public partial class dbmlFPSRCTransferView : DataContractBase
    {
        /// <summary>
        /// Repeats the five int members of dbmlFPSRCTransfer (BPId, DocId, FromFPSUniqueId, RCId,
        /// ToFPSUniqueId) with the same names and types, so a transfer row can be built from a view
        /// row by copying those five.
        /// </summary>
        private string _ApplicantName;
        [DataMember] public string ApplicantName { get { return _ApplicantName; } set { SetProperty(ref _ApplicantName, value, "ApplicantName"); } }
        private int _BPId;
        [DataMember] public int BPId { get { return _BPId; } set { SetProperty(ref _BPId, value, "BPId"); } }
        private int _DocId;
        [DataMember] public int DocId { get { return _DocId; } set { SetProperty(ref _DocId, value, "DocId"); } }
        private int _FromFPSUniqueId;
        [DataMember] public int FromFPSUniqueId { get { return _FromFPSUniqueId; } set { SetProperty(ref _FromFPSUniqueId, value, "FromFPSUniqueId"); } }
        /// <summary>
        /// The shop names and numbers sit next to the ints but are not looked up from them by this
        /// class. Names and ids can disagree if only one side is changed.
        /// </summary>
        private string _FromShopName;
        [DataMember] public string FromShopName { get { return _FromShopName; } set { SetProperty(ref _FromShopName, value, "FromShopName"); } }
        private string _FromShopNo;
        [DataMember] public string FromShopNo { get { return _FromShopNo; } set { SetProperty(ref _FromShopNo, value, "FromShopNo"); } }
        /// <summary>
        /// MobileNo and SmartCardNo are strings, kept exactly as they arrive.
        /// </summary>
        private string _MobileNo;
        [DataMember] public string MobileNo { get { return _MobileNo; } set { SetProperty(ref _MobileNo, value, "MobileNo"); } }
        private int _RCId;
        [DataMember] public int RCId { get { return _RCId; } set { SetProperty(ref _RCId, value, "RCId"); } }
        private string _SmartCardNo;
        [DataMember] public string SmartCardNo { get { return _SmartCardNo; } set { SetProperty(ref _SmartCardNo, value, "SmartCardNo"); } }
        private int _ToFPSUniqueId;
        [DataMember] public int ToFPSUniqueId { get { return _ToFPSUniqueId; } set { SetProperty(ref _ToFPSUniqueId, value, "ToFPSUniqueId"); } }
        private string _ToShopName;
        [DataMember] public string ToShopName { get { return _ToShopName; } set { SetProperty(ref _ToShopName, value, "ToShopName"); } }
        private string _ToShopNo;
        [DataMember] public string ToShopNo { get { return _ToShopNo; } set { SetProperty(ref _ToShopNo, value, "ToShopNo"); } }
        private string _ZZRCTypeEnglish;
        [DataMember] public string ZZRCTypeEnglish { get { return _ZZRCTypeEnglish; } set { SetProperty(ref _ZZRCTypeEnglish, value, "ZZRCTypeEnglish"); } }
        /// <summary>
        /// ZZSelect is a plain bool, so each row starts false. Being a DataMember, it is also
        /// written out when the row is sent back.
        /// </summary>
        private bool _ZZSelect;
        [DataMember] public bool ZZSelect { get { return _ZZSelect; } set { SetProperty(ref _ZZSelect, value, "ZZSelect"); } }
    }

    [DataContract]
    public partial class dbmlFPSSuspension : DataContractBase
    {
        /// <summary>
        /// AuditId, CreateId, FPSHeaderId, SuspensionId and UpdateId are plain ints. CreateDate is
        /// a non-nullable DateTime, so it reads DateTime.MinValue when unset, while InspectionDate
        /// and UpdateDate are nullable.
        /// </summary>
        private int _AuditId;
        [DataMember] public int AuditId { get { return _AuditId; } set { SetProperty(ref _AuditId, value, "AuditId"); } }
        private DateTime _CreateDate;
        [DataMember] public DateTime CreateDate { get { return _CreateDate; } set { SetProperty(ref _CreateDate, value, "CreateDate"); } }
        private int _CreateId;
        [DataMember] public int CreateId { get { return _CreateId; } set { SetProperty(ref _CreateId, value, "CreateId"); } }
        private int _FPSHeaderId;
        [DataMember] public int FPSHeaderId { get { return _FPSHeaderId; } set { SetProperty(ref _FPSHeaderId, value, "FPSHeaderId"); } }
        /// <summary>
        /// InspectionDate is DateTime?, but InspectionTime is a string, unlike
        /// dbmlFPSHeader.VisitTime. The time is not parsed or checked here, so any text, including
        /// an empty string, serializes as given.
        /// </summary>
        private DateTime? _InspectionDate;
        [DataMember] public DateTime? InspectionDate { get { return _InspectionDate; } set { SetProperty(ref _InspectionDate, value, "InspectionDate"); } }
        private string _InspectionTime;
        [DataMember] public string InspectionTime { get { return _InspectionTime; } set { SetProperty(ref _InspectionTime, value, "InspectionTime"); } }
        /// <summary>
        /// RevokeBy and RevokeRemark are strings. RevokeBy holds text, not an employee id, so it
        /// cannot be matched to dbmlEmployee.EmployeeId by type.
        /// </summary>
        private string _RevokeBy;
        [DataMember] public string RevokeBy { get { return _RevokeBy; } set { SetProperty(ref _RevokeBy, value, "RevokeBy"); } }
        private string _RevokeRemark;
        [DataMember] public string RevokeRemark { get { return _RevokeRemark; } set { SetProperty(ref _RevokeRemark, value, "RevokeRemark"); } }
        private int _SuspensionId;
        [DataMember] public int SuspensionId { get { return _SuspensionId; } set { SetProperty(ref _SuspensionId, value, "SuspensionId"); } }
        private DateTime? _UpdateDate;
        [DataMember] public DateTime? UpdateDate { get { return _UpdateDate; } set { SetProperty(ref _UpdateDate, value, "UpdateDate"); } }
        private int _UpdateId;
        [DataMember] public int UpdateId { get { return _UpdateId; } set { SetProperty(ref _UpdateId, value, "UpdateId"); } }
    }

    [DataServiceKey("MasterCollectionId")]
    [DataContract]
    public partial class dbmlMasterCollection : DataContractBase
    {
        /// <summary>
        /// MasterCollectionId is the key named by the DataServiceKey attribute on this class. The
        /// WCF Data Services client uses that key to identify each entity it tracks, so it must be
        /// unique within a set.
        /// </summary>
        private int _MasterCollectionId;
        [DataMember] public int MasterCollectionId { get { return _MasterCollectionId; } set { SetProperty(ref _MasterCollectionId, value, "MasterCollectionId"); } }
        /// <summary>
        /// BusinessProcessId is a plain int and has no counterpart in dbmlMastersCollection.
        /// </summary>
        private int _BusinessProcessId;
        [DataMember] public int BusinessProcessId { get { return _BusinessProcessId; } set { SetProperty(ref _BusinessProcessId, value, "BusinessProcessId"); } }
        private string _Name;
        [DataMember] public string Name { get { return _Name; } set { SetProperty(ref _Name, value, "Name"); } }
    }

    [DataContract]
    public partial class dbmlMastersCollection : DataContractBase
    {
        /// <summary>
        /// Has the same MasterCollectionId and Name as dbmlMasterCollection but no DataServiceKey
        /// and no BusinessProcessId. It is a separate contract, and returndbmlMastersCollection
        /// carries this type.
        /// </summary>
        private int _MasterCollectionId;
        [DataMember] public int MasterCollectionId { get { return _MasterCollectionId; } set { SetProperty(ref _MasterCollectionId, value, "MasterCollectionId"); } }
        private string _Name;
        [DataMember] public string Name { get { return _Name; } set { SetProperty(ref _Name, value, "Name"); } }
    }

    [DataContract]
    public partial class dbmlMonthYear : DataContractBase
    {
        /// <summary>
        /// Id, Month and Year are ints, and MonthYear is a string. Nothing here derives MonthYear
        /// from Month and Year, or checks that Month lies between 1 and 12, so the three stay
        /// consistent only if whoever fills them keeps them so.
        /// </summary>
        private int _Id;
        [DataMember] public int Id { get { return _Id; } set { SetProperty(ref _Id, value, "Id"); } }
        private int _Month;
        [DataMember] public int Month { get { return _Month; } set { SetProperty(ref _Month, value, "Month"); } }
        private string _MonthYear;
        [DataMember] public string MonthYear { get { return _MonthYear; } set { SetProperty(ref _MonthYear, value, "MonthYear"); } }
        private int _Year;
        [DataMember] public int Year { get { return _Year; } set { SetProperty(ref _Year, value, "Year"); } }
    }

    [DataContract]
    public partial class dbmlPKTable : DataContractBase
    {
        /// <summary>
        /// PKTableId is the only member. The wrappers returndbmlBulkTransferRationcard,
        /// returndbmlFPSDetail and returndbmlFPSSuspension each carry one instance of this type.
        /// </summary>
        private int _PKTableId;
        [DataMember] public int PKTableId { get { return _PKTableId; } set { SetProperty(ref _PKTableId, value, "PKTableId"); } }
    }

    [DataContract]
    public partial class dbmlPraposedRationCardView : DataContractBase
    {
        /// <summary>
        /// ApplicantName and ApplicantNameHindi are independent strings. The class keeps no link
        /// between them.
        /// </summary>
        private string _ApplicantName;
        [DataMember] public string ApplicantName { get { return _ApplicantName; } set { SetProperty(ref _ApplicantName, value, "ApplicantName"); } }
        private string _ApplicantNameHindi;
        [DataMember] public string ApplicantNameHindi { get { return _ApplicantNameHindi; } set { SetProperty(ref _ApplicantNameHindi, value, "ApplicantNameHindi"); } }
        /// <summary>
        /// CurrentFPSName and CurrentFPSNo sit beside the int FPSUniqueId. This class does not look
        /// the names up from the id.
        /// </summary>
        private string _CurrentFPSName;
        [DataMember] public string CurrentFPSName { get { return _CurrentFPSName; } set { SetProperty(ref _CurrentFPSName, value, "CurrentFPSName"); } }
        private string _CurrentFPSNo;
        [DataMember] public string CurrentFPSNo { get { return _CurrentFPSNo; } set { SetProperty(ref _CurrentFPSNo, value, "CurrentFPSNo"); } }
        private int _FPSUniqueId;
        [DataMember] public int FPSUniqueId { get { return _FPSUniqueId; } set { SetProperty(ref _FPSUniqueId, value, "FPSUniqueId"); } }
        /// <summary>
        /// NoOfUnits is int? here, as in dbmlActiveRationCardView, so an unknown count stays null
        /// rather than 0.
        /// </summary>
        private int? _NoOfUnits;
        [DataMember] public int? NoOfUnits { get { return _NoOfUnits; } set { SetProperty(ref _NoOfUnits, value, "NoOfUnits"); } }
        /// <summary>
        /// RCId and FPSUniqueId are plain ints here, whereas dbmlActiveRationCardView holds RCId as
        /// int?. Copying from that view needs a rule for null.
        /// </summary>
        private int _RCId;
        [DataMember] public int RCId { get { return _RCId; } set { SetProperty(ref _RCId, value, "RCId"); } }
        private string _SmartCardNo;
        [DataMember] public string SmartCardNo { get { return _SmartCardNo; } set { SetProperty(ref _SmartCardNo, value, "SmartCardNo"); } }
    }

    [DataContract]
    public partial class dbmlProperties : DataContractBase
    {
        /// <summary>
        /// PropertyId and PropertyName form a plain pair. Several contracts hold int members ending
        /// in PropId or PropertyId, such as AddressTypePropId, StatusPropertyId and ActivityPropId,
        /// which share the int type with PropertyId.
        /// </summary>
        private int _PropertyId;
        [DataMember] public int PropertyId { get { return _PropertyId; } set { SetProperty(ref _PropertyId, value, "PropertyId"); } }
        private string _PropertyName;
        [DataMember] public string PropertyName { get { return _PropertyName; } set { SetProperty(ref _PropertyName, value, "PropertyName"); } }
    }

    [DataContract]
    public partial class dbmlRateCategory : DataContractBase
    {
        /// <summary>
        /// RateCategoryId is a plain int. dbmlWelfareInstitutionsCommodity holds an int
        /// SchemeRateCategoryId under a different name.
        /// </summary>
        private int _RateCategoryId;
        [DataMember] public int RateCategoryId { get { return _RateCategoryId; } set { SetProperty(ref _RateCategoryId, value, "RateCategoryId"); } }
        private string _RateCategoryName;
        [DataMember] public string RateCategoryName { get { return _RateCategoryName; } set { SetProperty(ref _RateCategoryName, value, "RateCategoryName"); } }
    }

    [DataContract]
    public partial class dbmlRCTransferView : DataContractBase
    {
        /// <summary>
        /// The same six members as dbmlbulkTransDetailView, plus ZZSelect. Because ZZSelect is a
        /// DataMember, any selection made on a row is also serialized with it.
        /// </summary>
        private string _ApplicantName;
        [DataMember] public string ApplicantName { get { return _ApplicantName; } set { SetProperty(ref _ApplicantName, value, "ApplicantName"); } }
        private string _Category;
        [DataMember] public string Category { get { return _Category; } set { SetProperty(ref _Category, value, "Category"); } }
        private string _MobileNo;
        [DataMember] public string MobileNo { get { return _MobileNo; } set { SetProperty(ref _MobileNo, value, "MobileNo"); } }
        private int _RationCardId;
        [DataMember] public int RationCardId { get { return _RationCardId; } set { SetProperty(ref _RationCardId, value, "RationCardId"); } }
        private string _RationcardNo;
        [DataMember] public string RationcardNo { get { return _RationcardNo; } set { SetProperty(ref _RationcardNo, value, "RationcardNo"); } }
        private string _SmartCardNo;
        [DataMember] public string SmartCardNo { get { return _SmartCardNo; } set { SetProperty(ref _SmartCardNo, value, "SmartCardNo"); } }
        /// <summary>
        /// A plain bool that starts false. Assigning the value it already holds raises no
        /// PropertyChanged.
        /// </summary>
        private bool _ZZSelect;
        [DataMember] public bool ZZSelect { get { return _ZZSelect; } set { SetProperty(ref _ZZSelect, value, "ZZSelect"); } }
    }

    [DataContract]
    public partial class dbmlSMS : DataContractBase
    {
        /// <summary>
        /// SMSNo is a plain int, and SMSNatureId and SMSPriorityId are int?. dbmlSMSLog repeats all
        /// three with the same types, so values copy across without conversion.
        /// </summary>
        private int? _SMSNatureId;
        [DataMember] public int? SMSNatureId { get { return _SMSNatureId; } set { SetProperty(ref _SMSNatureId, value, "SMSNatureId"); } }
        private int _SMSNo;
        [DataMember] public int SMSNo { get { return _SMSNo; } set { SetProperty(ref _SMSNo, value, "SMSNo"); } }
        private int? _SMSPriorityId;
        [DataMember] public int? SMSPriorityId { get { return _SMSPriorityId; } set { SetProperty(ref _SMSPriorityId, value, "SMSPriorityId"); } }
    }

    [DataContract]
    public partial class dbmlSMSLog : DataContractBase
    {
        /// <summary>
        /// BPId, DocId and DocDetailId are plain ints, so an unset one holds 0.
        /// </summary>
        private int _BPId;
        [DataMember] public int BPId { get { return _BPId; } set { SetProperty(ref _BPId, value, "BPId"); } }
        private int _DocDetailId;
        [DataMember] public int DocDetailId { get { return _DocDetailId; } set { SetProperty(ref _DocDetailId, value, "DocDetailId"); } }
        private int _DocId;
        [DataMember] public int DocId { get { return _DocId; } set { SetProperty(ref _DocId, value, "DocId"); } }
        /// <summary>
        /// Email and FilePath are strings that travel as given. The contract does not check either
        /// format.
        /// </summary>
        private string _Email;
        [DataMember] public string Email { get { return _Email; } set { SetProperty(ref _Email, value, "Email"); } }
        private string _FilePath;
        [DataMember] public string FilePath { get { return _FilePath; } set { SetProperty(ref _FilePath, value, "FilePath"); } }
        /// <summary>
        /// Flag and OutSend are strings, not bools, so comparisons against them are exact,
        /// case-sensitive string matches.
        /// </summary>
        private string _Flag;
        [DataMember] public string Flag { get { return _Flag; } set { SetProperty(ref _Flag, value, "Flag"); } }
        /// <summary>
        /// MobileNo is decimal? here, unlike the string MobileNo of the other contracts. A value
        /// cannot keep leading zeros or separators, and a missing one is null.
        /// </summary>
        private decimal? _MobileNo;
        [DataMember] public decimal? MobileNo { get { return _MobileNo; } set { SetProperty(ref _MobileNo, value, "MobileNo"); } }
        /// <summary>
        /// OutDateTime is DateTime?, so a log row with no time set is null.
        /// </summary>
        private DateTime? _OutDateTime;
        [DataMember] public DateTime? OutDateTime { get { return _OutDateTime; } set { SetProperty(ref _OutDateTime, value, "OutDateTime"); } }
        private string _OutSend;
        [DataMember] public string OutSend { get { return _OutSend; } set { SetProperty(ref _OutSend, value, "OutSend"); } }
        private int _SMSLogId;
        [DataMember] public int SMSLogId { get { return _SMSLogId; } set { SetProperty(ref _SMSLogId, value, "SMSLogId"); } }
        /// <summary>
        /// SMSMSG carries the message text as a single string, and SetProperty compares it
        /// ordinally.
        /// </summary>
        private string _SMSMSG;
        [DataMember] public string SMSMSG { get { return _SMSMSG; } set { SetProperty(ref _SMSMSG, value, "SMSMSG"); } }
        private int? _SMSNatureId;
        [DataMember] public int? SMSNatureId { get { return _SMSNatureId; } set { SetProperty(ref _SMSNatureId, value, "SMSNatureId"); } }
        private int _SMSNo;
        [DataMember] public int SMSNo { get { return _SMSNo; } set { SetProperty(ref _SMSNo, value, "SMSNo"); } }
        private int? _SMSPriorityId;
        [DataMember] public int? SMSPriorityId { get { return _SMSPriorityId; } set { SetProperty(ref _SMSPriorityId, value, "SMSPriorityId"); } }
    }

    [DataContract]
    public partial class dbmlStatus : DataContractBase
    {
        /// <summary>
        /// Every returndbml type declared in this file has an objdbmlStatus member of this type,
        /// and returndbmlStatus carries nothing else. Status is a string and StatusId a plain int,
        /// which reads 0 when unset.
        /// </summary>
        private string _Status;
        [DataMember] public string Status { get { return _Status; } set { SetProperty(ref _Status, value, "Status"); } }
        private int _StatusId;
        [DataMember] public int StatusId { get { return _StatusId; } set { SetProperty(ref _StatusId, value, "StatusId"); } }
    }

    [DataContract]
    public partial class dbmlUOM : DataContractBase
    {
        /// <summary>
        /// UOMId is a plain int here, but dbmlWelfareInstitutionsCommodity.UOMId is int?, so
        /// matching the two needs a null check first.
        /// </summary>
        private int _UOMId;
        [DataMember] public int UOMId { get { return _UOMId; } set { SetProperty(ref _UOMId, value, "UOMId"); } }
        private string _UOMName;
        [DataMember] public string UOMName { get { return _UOMName; } set { SetProperty(ref _UOMName, value, "UOMName"); } }
    }

    [DataContract]
    public partial class dbmlUser : DataContractBase
    {
        /// <summary>
        /// UserId is a plain int, as is dbmlWorkFlowActivityView.UserId. PriorUserId there is int?.
        /// </summary>
        private int _UserId;
        [DataMember] public int UserId { get { return _UserId; } set { SetProperty(ref _UserId, value, "UserId"); } }
        private string _UserName;
        [DataMember] public string UserName { get { return _UserName; } set { SetProperty(ref _UserName, value, "UserName"); } }
    }

    [DataContract]
    public partial class dbmlVendorLinkCommodity : DataContractBase
    {
        /// <summary>
        /// RecordMode is a plain int here and in dbmlVendorRegistration, but byte? in
        /// dbmlWelfareInstitutions. A value above 255 fits here but not there, and an unset one is
        /// 0 here versus null there.
        /// </summary>
        private int _CommodityId;
        [DataMember] public int CommodityId { get { return _CommodityId; } set { SetProperty(ref _CommodityId, value, "CommodityId"); } }
        /// <summary>
        /// CreateDate, CreateId, UpdateDate and UpdateId are all nullable here, unlike the plain
        /// int CommodityId and VendorLinkCommodityId.
        /// </summary>
        private DateTime? _CreateDate;
        [DataMember] public DateTime? CreateDate { get { return _CreateDate; } set { SetProperty(ref _CreateDate, value, "CreateDate"); } }
        private int? _CreateId;
        [DataMember] public int? CreateId { get { return _CreateId; } set { SetProperty(ref _CreateId, value, "CreateId"); } }
        private int _RecordMode;
        [DataMember] public int RecordMode { get { return _RecordMode; } set { SetProperty(ref _RecordMode, value, "RecordMode"); } }
        private DateTime? _UpdateDate;
        [DataMember] public DateTime? UpdateDate { get { return _UpdateDate; } set { SetProperty(ref _UpdateDate, value, "UpdateDate"); } }
        private int? _UpdateId;
        [DataMember] public int? UpdateId { get { return _UpdateId; } set { SetProperty(ref _UpdateId, value, "UpdateId"); } }
        /// <summary>
        /// VendorLinkCommodityId is a plain int, so a link row built on the client before the
        /// server assigns an id carries 0.
        /// </summary>
        private int _VendorLinkCommodityId;
        [DataMember] public int VendorLinkCommodityId { get { return _VendorLinkCommodityId; } set { SetProperty(ref _VendorLinkCommodityId, value, "VendorLinkCommodityId"); } }
    }

    [DataContract]
    public partial class dbmlVendorRegistration : DataContractBase
    {
        /// <summary>
        /// Spelt AcknowldgementId, and declared int?. The name differs from AcknowledgementId
        /// elsewhere, and matching on the wire is exact, so the spelling must stay as it is.
        /// </summary>
        private int? _AcknowldgementId;
        [DataMember] public int? AcknowldgementId { get { return _AcknowldgementId; } set { SetProperty(ref _AcknowldgementId, value, "AcknowldgementId"); } }
        /// <summary>
        /// BusinessProcessId and RecordMode are the only plain ints besides VendorRegistrationId.
        /// Every other id in the registration is nullable.
        /// </summary>
        private int _BusinessProcessId;
        [DataMember] public int BusinessProcessId { get { return _BusinessProcessId; } set { SetProperty(ref _BusinessProcessId, value, "BusinessProcessId"); } }
        /// <summary>
        /// ContactNo is a string, so its formatting is kept as typed.
        /// </summary>
        private string _ContactNo;
        [DataMember] public string ContactNo { get { return _ContactNo; } set { SetProperty(ref _ContactNo, value, "ContactNo"); } }
        private string _ContactPerson;
        [DataMember] public string ContactPerson { get { return _ContactPerson; } set { SetProperty(ref _ContactPerson, value, "ContactPerson"); } }
        /// <summary>
        /// ContactPerson and ContactPersonLL are separate strings. Nothing here fills one from the
        /// other, so either can be empty while the other is set.
        /// </summary>
        private string _ContactPersonLL;
        [DataMember] public string ContactPersonLL { get { return _ContactPersonLL; } set { SetProperty(ref _ContactPersonLL, value, "ContactPersonLL"); } }
        private DateTime? _CreateDate;
        [DataMember] public DateTime? CreateDate { get { return _CreateDate; } set { SetProperty(ref _CreateDate, value, "CreateDate"); } }
        private int? _CreateId;
        [DataMember] public int? CreateId { get { return _CreateId; } set { SetProperty(ref _CreateId, value, "CreateId"); } }
        private int? _LinkId;
        [DataMember] public int? LinkId { get { return _LinkId; } set { SetProperty(ref _LinkId, value, "LinkId"); } }
        private int? _OfficeId;
        [DataMember] public int? OfficeId { get { return _OfficeId; } set { SetProperty(ref _OfficeId, value, "OfficeId"); } }
        private int _RecordMode;
        [DataMember] public int RecordMode { get { return _RecordMode; } set { SetProperty(ref _RecordMode, value, "RecordMode"); } }
        /// <summary>
        /// RegistrationDate and TerminationDate are independent DateTime? members. The contract has
        /// no rule that one follows the other.
        /// </summary>
        private DateTime? _RegistrationDate;
        [DataMember] public DateTime? RegistrationDate { get { return _RegistrationDate; } set { SetProperty(ref _RegistrationDate, value, "RegistrationDate"); } }
        private DateTime? _TerminationDate;
        [DataMember] public DateTime? TerminationDate { get { return _TerminationDate; } set { SetProperty(ref _TerminationDate, value, "TerminationDate"); } }
        private DateTime? _UpdateDate;
        [DataMember] public DateTime? UpdateDate { get { return _UpdateDate; } set { SetProperty(ref _UpdateDate, value, "UpdateDate"); } }
        private int? _UpdateId;
        [DataMember] public int? UpdateId { get { return _UpdateId; } set { SetProperty(ref _UpdateId, value, "UpdateId"); } }
        /// <summary>
        /// VendorCode is a string, and the contract does not check it against VendorRegistrationId
        /// or any other member.
        /// </summary>
        private string _VendorCode;
        [DataMember] public string VendorCode { get { return _VendorCode; } set { SetProperty(ref _VendorCode, value, "VendorCode"); } }
        private string _VendorName;
        [DataMember] public string VendorName { get { return _VendorName; } set { SetProperty(ref _VendorName, value, "VendorName"); } }
        /// <summary>
        /// VendorName and VendorNameLL are independent strings, each raising PropertyChanged only
        /// under its own name.
        /// </summary>
        private string _VendorNameLL;
        [DataMember] public string VendorNameLL { get { return _VendorNameLL; } set { SetProperty(ref _VendorNameLL, value, "VendorNameLL"); } }
        private int _VendorRegistrationId;
        [DataMember] public int VendorRegistrationId { get { return _VendorRegistrationId; } set { SetProperty(ref _VendorRegistrationId, value, "VendorRegistrationId"); } }
    }

    [DataContract]
    public partial class dbmlWelfareInstitutions : DataContractBase
    {
        /// <summary>
        /// Most ids here are int?. FPSId, NoOfInmates and WelfareInstitutionsId are the plain ints,
        /// so they read 0 when unset, while the nullable ones read null.
        /// </summary>
        private int? _AcknowledgementId;
        [DataMember] public int? AcknowledgementId { get { return _AcknowledgementId; } set { SetProperty(ref _AcknowledgementId, value, "AcknowledgementId"); } }
        private int? _AuditId;
        [DataMember] public int? AuditId { get { return _AuditId; } set { SetProperty(ref _AuditId, value, "AuditId"); } }
        private int? _BPId;
        [DataMember] public int? BPId { get { return _BPId; } set { SetProperty(ref _BPId, value, "BPId"); } }
        private DateTime? _CreateDate;
        [DataMember] public DateTime? CreateDate { get { return _CreateDate; } set { SetProperty(ref _CreateDate, value, "CreateDate"); } }
        private int? _CreateId;
        [DataMember] public int? CreateId { get { return _CreateId; } set { SetProperty(ref _CreateId, value, "CreateId"); } }
        private DateTime? _DocumentDate;
        [DataMember] public DateTime? DocumentDate { get { return _DocumentDate; } set { SetProperty(ref _DocumentDate, value, "DocumentDate"); } }
        /// <summary>
        /// FPSId is a plain int, whereas dbmlFPSHeader.FPSUniqueId is int?. Matching the two needs
        /// a null check on the header side.
        /// </summary>
        private int _FPSId;
        [DataMember] public int FPSId { get { return _FPSId; } set { SetProperty(ref _FPSId, value, "FPSId"); } }
        /// <summary>
        /// FamilySize is a plain decimal, so it holds fractions and reads 0m when unset.
        /// decimal.Equals treats 2.0 and 2.00 as equal, so that assignment raises nothing.
        /// </summary>
        private decimal _FamilySize;
        [DataMember] public decimal FamilySize { get { return _FamilySize; } set { SetProperty(ref _FamilySize, value, "FamilySize"); } }
        private int? _InspectByEmpId;
        [DataMember] public int? InspectByEmpId { get { return _InspectByEmpId; } set { SetProperty(ref _InspectByEmpId, value, "InspectByEmpId"); } }
        private string _InspectionRemarks;
        [DataMember] public string InspectionRemarks { get { return _InspectionRemarks; } set { SetProperty(ref _InspectionRemarks, value, "InspectionRemarks"); } }
        private DateTime? _LastRenewalDate;
        [DataMember] public DateTime? LastRenewalDate { get { return _LastRenewalDate; } set { SetProperty(ref _LastRenewalDate, value, "LastRenewalDate"); } }
        private int? _LinkId;
        [DataMember] public int? LinkId { get { return _LinkId; } set { SetProperty(ref _LinkId, value, "LinkId"); } }
        /// <summary>
        /// NoOfInmates is a plain int, while NoOfInmatesVerified next to it is bool?. The count is
        /// therefore always present, but the verification flag can be true, false or null.
        /// </summary>
        private int _NoOfInmates;
        [DataMember] public int NoOfInmates { get { return _NoOfInmates; } set { SetProperty(ref _NoOfInmates, value, "NoOfInmates"); } }
        /// <summary>
        /// The three states of bool? let null mean "not set", apart from false. Code that tests it
        /// with == true treats null and false alike.
        /// </summary>
        private bool? _NoOfInmatesVerified;
        [DataMember] public bool? NoOfInmatesVerified { get { return _NoOfInmatesVerified; } set { SetProperty(ref _NoOfInmatesVerified, value, "NoOfInmatesVerified"); } }
        private int? _OfficeId;
        [DataMember] public int? OfficeId { get { return _OfficeId; } set { SetProperty(ref _OfficeId, value, "OfficeId"); } }
        /// <summary>
        /// RecordMode is byte? here, so it holds only 0 to 255 or null. Assigning an int from
        /// dbmlVendorRegistration.RecordMode needs an explicit cast, and out-of-range values wrap
        /// in an unchecked context.
        /// </summary>
        private byte? _RecordMode;
        [DataMember] public byte? RecordMode { get { return _RecordMode; } set { SetProperty(ref _RecordMode, value, "RecordMode"); } }
        private int? _StatusPropertyId;
        [DataMember] public int? StatusPropertyId { get { return _StatusPropertyId; } set { SetProperty(ref _StatusPropertyId, value, "StatusPropertyId"); } }
        private DateTime? _TerminationDate;
        [DataMember] public DateTime? TerminationDate { get { return _TerminationDate; } set { SetProperty(ref _TerminationDate, value, "TerminationDate"); } }
        private DateTime? _UpdateDate;
        [DataMember] public DateTime? UpdateDate { get { return _UpdateDate; } set { SetProperty(ref _UpdateDate, value, "UpdateDate"); } }
        private int? _UpdateId;
        [DataMember] public int? UpdateId { get { return _UpdateId; } set { SetProperty(ref _UpdateId, value, "UpdateId"); } }
        /// <summary>
        /// ValidUpTo, LastRenewalDate and TerminationDate are independent DateTime? members. No
        /// ordering between them is enforced here.
        /// </summary>
        private DateTime? _ValidUpTo;
        [DataMember] public DateTime? ValidUpTo { get { return _ValidUpTo; } set { SetProperty(ref _ValidUpTo, value, "ValidUpTo"); } }
        /// <summary>
        /// VirtualCard is a plain decimal, not an id, so it reads 0m when unset and compares by
        /// value in SetProperty.
        /// </summary>
        private decimal _VirtualCard;
        [DataMember] public decimal VirtualCard { get { return _VirtualCard; } set { SetProperty(ref _VirtualCard, value, "VirtualCard"); } }
        private int _WelfareInstitutionsId;
        [DataMember] public int WelfareInstitutionsId { get { return _WelfareInstitutionsId; } set { SetProperty(ref _WelfareInstitutionsId, value, "WelfareInstitutionsId"); } }
        private string _WelfareInstitutionsName;
        [DataMember] public string WelfareInstitutionsName { get { return _WelfareInstitutionsName; } set { SetProperty(ref _WelfareInstitutionsName, value, "WelfareInstitutionsName"); } }
        /// <summary>
        /// WelfareInstitutionsName and WelfareInstitutionsNameLL are independent strings, and
        /// nothing here copies one into the other.
        /// </summary>
        private string _WelfareInstitutionsNameLL;
        [DataMember] public string WelfareInstitutionsNameLL { get { return _WelfareInstitutionsNameLL; } set { SetProperty(ref _WelfareInstitutionsNameLL, value, "WelfareInstitutionsNameLL"); } }
    }

    [DataContract]
    public partial class dbmlWelfareInstitutionsCommodity : DataContractBase
    {
        /// <summary>
        /// CommodityId is a plain int. Rows match dbmlCommodity on that id.
        /// </summary>
        private int _CommodityId;
        [DataMember] public int CommodityId { get { return _CommodityId; } set { SetProperty(ref _CommodityId, value, "CommodityId"); } }
        private DateTime? _CreateDate;
        [DataMember] public DateTime? CreateDate { get { return _CreateDate; } set { SetProperty(ref _CreateDate, value, "CreateDate"); } }
        private int? _CreateId;
        [DataMember] public int? CreateId { get { return _CreateId; } set { SetProperty(ref _CreateId, value, "CreateId"); } }
        /// <summary>
        /// Eligibility and Quota are plain decimals, so an unset one reads 0m, which cannot be told
        /// apart from a real zero.
        /// </summary>
        private decimal _Eligibility;
        [DataMember] public decimal Eligibility { get { return _Eligibility; } set { SetProperty(ref _Eligibility, value, "Eligibility"); } }
        /// <summary>
        /// PerCardMemberPropertiesId and SchemeRateCategoryId are plain ints, so 0 stands for
        /// unset. UOMId below is int? and may be null.
        /// </summary>
        private int _PerCardMemberPropertiesId;
        [DataMember] public int PerCardMemberPropertiesId { get { return _PerCardMemberPropertiesId; } set { SetProperty(ref _PerCardMemberPropertiesId, value, "PerCardMemberPropertiesId"); } }
        private decimal _Quota;
        [DataMember] public decimal Quota { get { return _Quota; } set { SetProperty(ref _Quota, value, "Quota"); } }
        private int _SchemeRateCategoryId;
        [DataMember] public int SchemeRateCategoryId { get { return _SchemeRateCategoryId; } set { SetProperty(ref _SchemeRateCategoryId, value, "SchemeRateCategoryId"); } }
        /// <summary>
        /// UOMId is int?, unlike dbmlUOM.UOMId, so a commodity row with no unit holds null.
        /// </summary>
        private int? _UOMId;
        [DataMember] public int? UOMId { get { return _UOMId; } set { SetProperty(ref _UOMId, value, "UOMId"); } }
        private DateTime? _UpdateDate;
        [DataMember] public DateTime? UpdateDate { get { return _UpdateDate; } set { SetProperty(ref _UpdateDate, value, "UpdateDate"); } }
        private int? _UpdateId;
        [DataMember] public int? UpdateId { get { return _UpdateId; } set { SetProperty(ref _UpdateId, value, "UpdateId"); } }
        private int _WelfareInstitutionsCommodityId;
        [DataMember] public int WelfareInstitutionsCommodityId { get { return _WelfareInstitutionsCommodityId; } set { SetProperty(ref _WelfareInstitutionsCommodityId, value, "WelfareInstitutionsCommodityId"); } }
        /// <summary>
        /// WelfareInstitutionsId is the plain int shared by name and type with
        /// dbmlWelfareInstitutions, so commodity rows can be matched to their institution on equal
        /// values.
        /// </summary>
        private int _WelfareInstitutionsId;
        [DataMember] public int WelfareInstitutionsId { get { return _WelfareInstitutionsId; } set { SetProperty(ref _WelfareInstitutionsId, value, "WelfareInstitutionsId"); } }
    }

    [DataContract]
    public partial class dbmlWMHeaderViewForReport : DataContractBase
    {
        /// <summary>
        /// BPId and WMHeaderId are the only members, both plain ints that read 0 when unset.
        /// </summary>
        private int _BPId;
        [DataMember] public int BPId { get { return _BPId; } set { SetProperty(ref _BPId, value, "BPId"); } }
        private int _WMHeaderId;
        [DataMember] public int WMHeaderId { get { return _WMHeaderId; } set { SetProperty(ref _WMHeaderId, value, "WMHeaderId"); } }
    }

    [DataContract]
    public partial class dbmlWMInspectionView : DataContractBase
    {
    }

    [DataContract]
    public partial class dbmlWorkFlow : DataContractBase
    {
        /// <summary>
        /// Active, IsForwarded, IsPrimary and IsSubmit are bool?, while IsInitial is a plain bool.
        /// A row with no value reads null for the first four and false for IsInitial.
        /// </summary>
        private bool? _Active;
        [DataMember] public bool? Active { get { return _Active; } set { SetProperty(ref _Active, value, "Active"); } }
        private int _BPId;
        [DataMember] public int BPId { get { return _BPId; } set { SetProperty(ref _BPId, value, "BPId"); } }
        private bool? _IsForwarded;
        [DataMember] public bool? IsForwarded { get { return _IsForwarded; } set { SetProperty(ref _IsForwarded, value, "IsForwarded"); } }
        private bool _IsInitial;
        [DataMember] public bool IsInitial { get { return _IsInitial; } set { SetProperty(ref _IsInitial, value, "IsInitial"); } }
        private bool? _IsPrimary;
        [DataMember] public bool? IsPrimary { get { return _IsPrimary; } set { SetProperty(ref _IsPrimary, value, "IsPrimary"); } }
        private bool? _IsSubmit;
        [DataMember] public bool? IsSubmit { get { return _IsSubmit; } set { SetProperty(ref _IsSubmit, value, "IsSubmit"); } }
        /// <summary>
        /// Sequence is int?. Ordering rows by it with LINQ's default comparer puts nulls before
        /// every number.
        /// </summary>
        private int? _PropertyId;
        [DataMember] public int? PropertyId { get { return _PropertyId; } set { SetProperty(ref _PropertyId, value, "PropertyId"); } }
        private int? _Sequence;
        [DataMember] public int? Sequence { get { return _Sequence; } set { SetProperty(ref _Sequence, value, "Sequence"); } }
        /// <summary>
        /// Taskname is a plain string. Equality in SetProperty is ordinal and case-sensitive.
        /// </summary>
        private string _Taskname;
        [DataMember] public string Taskname { get { return _Taskname; } set { SetProperty(ref _Taskname, value, "Taskname"); } }
        /// <summary>
        /// WorkFlowId and BPId are plain ints. dbmlWorkFlowActivityView carries WorkFlowId as an
        /// int as well, so activity rows can be matched to a step on equal values.
        /// </summary>
        private int _WorkFlowId;
        [DataMember] public int WorkFlowId { get { return _WorkFlowId; } set { SetProperty(ref _WorkFlowId, value, "WorkFlowId"); } }
    }

    [DataContract]
    public partial class dbmlWorkFlowActivityView : DataContractBase
    {
        /// <summary>
        /// DocId, StatusPropertyId, UserId, WorkFlowActivityId and WorkFlowId are plain ints, and
        /// the rest are nullable. ActivityDate, from Controls.cs, has no DataMember, so the
        /// serializer ignores it in both directions.
        /// </summary>
        private bool? _Active;
        [DataMember] public bool? Active { get { return _Active; } set { SetProperty(ref _Active, value, "Active"); } }
        private int? _ActivityPropId;
        [DataMember] public int? ActivityPropId { get { return _ActivityPropId; } set { SetProperty(ref _ActivityPropId, value, "ActivityPropId"); } }
        private int? _AuditId;
        [DataMember] public int? AuditId { get { return _AuditId; } set { SetProperty(ref _AuditId, value, "AuditId"); } }
        private int _DocId;
        [DataMember] public int DocId { get { return _DocId; } set { SetProperty(ref _DocId, value, "DocId"); } }
        private int? _OfficeId;
        [DataMember] public int? OfficeId { get { return _OfficeId; } set { SetProperty(ref _OfficeId, value, "OfficeId"); } }
        /// <summary>
        /// PriorUserId is int?, so a first activity with no earlier user holds null. UserId stays a
        /// plain int.
        /// </summary>
        private int? _PriorUserId;
        [DataMember] public int? PriorUserId { get { return _PriorUserId; } set { SetProperty(ref _PriorUserId, value, "PriorUserId"); } }
        /// <summary>
        /// Remark is free text. SetProperty treats null and "" as different values.
        /// </summary>
        private string _Remark;
        [DataMember] public string Remark { get { return _Remark; } set { SetProperty(ref _Remark, value, "Remark"); } }
        private int _StatusPropertyId;
        [DataMember] public int StatusPropertyId { get { return _StatusPropertyId; } set { SetProperty(ref _StatusPropertyId, value, "StatusPropertyId"); } }
        /// <summary>
        /// StatusWorkflowId is int?, while WorkFlowId is a plain int. The two are separate members,
        /// and nothing here keeps them equal.
        /// </summary>
        private int? _StatusWorkflowId;
        [DataMember] public int? StatusWorkflowId { get { return _StatusWorkflowId; } set { SetProperty(ref _StatusWorkflowId, value, "StatusWorkflowId"); } }
        private int _UserId;
        [DataMember] public int UserId { get { return _UserId; } set { SetProperty(ref _UserId, value, "UserId"); } }
        private int _WorkFlowActivityId;
        /// <summary>
        /// WorkFlowActivityId is a plain int, so rows created on the client before the server
        /// assigns one carry 0.
        /// </summary>
        [DataMember] public int WorkFlowActivityId { get { return _WorkFlowActivityId; } set { SetProperty(ref _WorkFlowActivityId, value, "WorkFlowActivityId"); } }
        private int _WorkFlowId;
        [DataMember] public int WorkFlowId { get { return _WorkFlowId; } set { SetProperty(ref _WorkFlowId, value, "WorkFlowId"); } }
    }

    [DataContract]
    public partial class SecurityInfo : DataContractBase
    {
    }

    [DataContract]
    public partial class returndbmlActiveFPS : DataContractBase
    {
        /// <summary>
        /// The wrapper's name (ActiveFPS) differs from its element type, but the collection
        /// property keeps the element's name, objdbmlActiveHeaderView. Both members read null until
        /// they are set or deserialized.
        /// </summary>
        private ObservableCollection<dbmlActiveHeaderView> _objdbmlActiveHeaderView;
        [DataMember] public ObservableCollection<dbmlActiveHeaderView> objdbmlActiveHeaderView { get { return _objdbmlActiveHeaderView; } set { SetProperty(ref _objdbmlActiveHeaderView, value, "objdbmlActiveHeaderView"); } }
        private dbmlStatus _objdbmlStatus;
        [DataMember] public dbmlStatus objdbmlStatus { get { return _objdbmlStatus; } set { SetProperty(ref _objdbmlStatus, value, "objdbmlStatus"); } }
    }

    [DataContract]
    public partial class returndbmlActiveRationCardView : DataContractBase
    {
        /// <summary>
        /// Carries dbmlActiveRationCardView rows and a status. A reader has to check both for null,
        /// since nothing here creates them.
        /// </summary>
        private ObservableCollection<dbmlActiveRationCardView> _objdbmlActiveRationCardView;
        [DataMember] public ObservableCollection<dbmlActiveRationCardView> objdbmlActiveRationCardView { get { return _objdbmlActiveRationCardView; } set { SetProperty(ref _objdbmlActiveRationCardView, value, "objdbmlActiveRationCardView"); } }
        private dbmlStatus _objdbmlStatus;
        [DataMember] public dbmlStatus objdbmlStatus { get { return _objdbmlStatus; } set { SetProperty(ref _objdbmlStatus, value, "objdbmlStatus"); } }
    }

    [DataContract]
    public partial class returndbmlArea : DataContractBase
    {
        /// <summary>
        /// Replacing the whole collection raises PropertyChanged for objdbmlArea. Adding or
        /// removing rows inside it does not, because SetProperty sees only the reference, and only
        /// the collection's own CollectionChanged reports those edits.
        /// </summary>
        private ObservableCollection<dbmlArea> _objdbmlArea;
        [DataMember] public ObservableCollection<dbmlArea> objdbmlArea { get { return _objdbmlArea; } set { SetProperty(ref _objdbmlArea, value, "objdbmlArea"); } }
        private dbmlStatus _objdbmlStatus;
        [DataMember] public dbmlStatus objdbmlStatus { get { return _objdbmlStatus; } set { SetProperty(ref _objdbmlStatus, value, "objdbmlStatus"); } }
    }

    [DataContract]
    public partial class returndbmlBank : DataContractBase
    {
        /// <summary>
        /// Carries dbmlBank rows and a status, both null until set.
        /// </summary>
        private ObservableCollection<dbmlBank> _objdbmlBank;
        [DataMember] public ObservableCollection<dbmlBank> objdbmlBank { get { return _objdbmlBank; } set { SetProperty(ref _objdbmlBank, value, "objdbmlBank"); } }
        private dbmlStatus _objdbmlStatus;
        [DataMember] public dbmlStatus objdbmlStatus { get { return _objdbmlStatus; } set { SetProperty(ref _objdbmlStatus, value, "objdbmlStatus"); } }
    }

    [DataContract]
    public partial class returndbmlBPWFElementLinkView : DataContractBase
    {
        /// <summary>
        /// Carries the element-link rows and a status. An empty collection and a null one are
        /// different values.
        /// </summary>
        private ObservableCollection<dbmlBPWFElementLinkView> _objdbmlBPWFElementLinkView;
        [DataMember] public ObservableCollection<dbmlBPWFElementLinkView> objdbmlBPWFElementLinkView { get { return _objdbmlBPWFElementLinkView; } set { SetProperty(ref _objdbmlBPWFElementLinkView, value, "objdbmlBPWFElementLinkView"); } }
        private dbmlStatus _objdbmlStatus;
        [DataMember] public dbmlStatus objdbmlStatus { get { return _objdbmlStatus; } set { SetProperty(ref _objdbmlStatus, value, "objdbmlStatus"); } }
    }

    [DataContract]
    public partial class returndbmlBulkTransferRationcard : DataContractBase
    {
        /// <summary>
        /// Carries five collections at once (transfer records, detail rows, two row views and
        /// workflow activity), plus a single dbmlPKTable and the status. Any of them can be null
        /// when the message leaves it out.
        /// </summary>
        private ObservableCollection<dbmlBulkTransferRationcard> _objdbmlBulkTransferRationcard;
        [DataMember] public ObservableCollection<dbmlBulkTransferRationcard> objdbmlBulkTransferRationcard { get { return _objdbmlBulkTransferRationcard; } set { SetProperty(ref _objdbmlBulkTransferRationcard, value, "objdbmlBulkTransferRationcard"); } }
        private ObservableCollection<dbmlBulkTransferRationcardDetail> _objdbmlBulkTransferRationcardDetail;
        [DataMember] public ObservableCollection<dbmlBulkTransferRationcardDetail> objdbmlBulkTransferRationcardDetail { get { return _objdbmlBulkTransferRationcardDetail; } set { SetProperty(ref _objdbmlBulkTransferRationcardDetail, value, "objdbmlBulkTransferRationcardDetail"); } }
        /// <summary>
        /// objdbmlPKTable is a single object, not a collection. returndbmlFPSDetail and
        /// returndbmlFPSSuspension carry the same type under the shorter name objPKTable, so
        /// reading code must use the name of the wrapper at hand.
        /// </summary>
        private dbmlPKTable _objdbmlPKTable;
        [DataMember] public dbmlPKTable objdbmlPKTable { get { return _objdbmlPKTable; } set { SetProperty(ref _objdbmlPKTable, value, "objdbmlPKTable"); } }
        private ObservableCollection<dbmlRCTransferView> _objdbmlRCTransferView;
        [DataMember] public ObservableCollection<dbmlRCTransferView> objdbmlRCTransferView { get { return _objdbmlRCTransferView; } set { SetProperty(ref _objdbmlRCTransferView, value, "objdbmlRCTransferView"); } }
        private dbmlStatus _objdbmlStatus;
        [DataMember] public dbmlStatus objdbmlStatus { get { return _objdbmlStatus; } set { SetProperty(ref _objdbmlStatus, value, "objdbmlStatus"); } }
        private ObservableCollection<dbmlWorkFlowActivityView> _objdbmlWorkFlowActivityView;
        [DataMember] public ObservableCollection<dbmlWorkFlowActivityView> objdbmlWorkFlowActivityView { get { return _objdbmlWorkFlowActivityView; } set { SetProperty(ref _objdbmlWorkFlowActivityView, value, "objdbmlWorkFlowActivityView"); } }
        /// <summary>
        /// The property name keeps the lower-case "bulk" of its element type
        /// dbmlbulkTransDetailView, and the wire name follows it exactly.
        /// </summary>
        private ObservableCollection<dbmlbulkTransDetailView> _objdbmlbulkTransDetailView;
        [DataMember] public ObservableCollection<dbmlbulkTransDetailView> objdbmlbulkTransDetailView { get { return _objdbmlbulkTransDetailView; } set { SetProperty(ref _objdbmlbulkTransDetailView, value, "objdbmlbulkTransDetailView"); } }
    }

    [DataContract]
    public partial class returndbmlBulkTransferSearchView : DataContractBase
    {
        /// <summary>
        /// Carries search rows that hold only BullkTransHeaderId, plus a status.
        /// </summary>
        private ObservableCollection<dbmlBulkTransferSearchView> _objdbmlBulkTransferSearchView;
        [DataMember] public ObservableCollection<dbmlBulkTransferSearchView> objdbmlBulkTransferSearchView { get { return _objdbmlBulkTransferSearchView; } set { SetProperty(ref _objdbmlBulkTransferSearchView, value, "objdbmlBulkTransferSearchView"); } }
        private dbmlStatus _objdbmlStatus;
        [DataMember] public dbmlStatus objdbmlStatus { get { return _objdbmlStatus; } set { SetProperty(ref _objdbmlStatus, value, "objdbmlStatus"); } }
    }

    [DataContract]
    public partial class returndbmlBusinessProcess : DataContractBase
    {
        /// <summary>
        /// Carries a collection of dbmlBusinessProcess rows and a status, following the same
        /// two-member pattern as the lookup wrappers.
        /// </summary>
        private ObservableCollection<dbmlBusinessProcess> _objdbmlBusinessProcess;
        [DataMember] public ObservableCollection<dbmlBusinessProcess> objdbmlBusinessProcess { get { return _objdbmlBusinessProcess; } set { SetProperty(ref _objdbmlBusinessProcess, value, "objdbmlBusinessProcess"); } }
        private dbmlStatus _objdbmlStatus;
        [DataMember] public dbmlStatus objdbmlStatus { get { return _objdbmlStatus; } set { SetProperty(ref _objdbmlStatus, value, "objdbmlStatus"); } }
    }

    [DataContract]
    public partial class returndbmlCommodity : DataContractBase
    {
        /// <summary>
        /// Carries dbmlCommodity rows and a status, both null until assigned.
        /// </summary>
        private ObservableCollection<dbmlCommodity> _objdbmlCommodity;
        [DataMember] public ObservableCollection<dbmlCommodity> objdbmlCommodity { get { return _objdbmlCommodity; } set { SetProperty(ref _objdbmlCommodity, value, "objdbmlCommodity"); } }
        private dbmlStatus _objdbmlStatus;
        [DataMember] public dbmlStatus objdbmlStatus { get { return _objdbmlStatus; } set { SetProperty(ref _objdbmlStatus, value, "objdbmlStatus"); } }
    }

    [DataContract]
    public partial class returndbmlDocTypeDocTypeLinkView : DataContractBase
    {
        /// <summary>
        /// Carries document-type rows and a status. The property name repeats
        /// DocTypeDocTypeLinkView exactly as the element type does.
        /// </summary>
        private ObservableCollection<dbmlDocTypeDocTypeLinkView> _objdbmlDocTypeDocTypeLinkView;
        [DataMember] public ObservableCollection<dbmlDocTypeDocTypeLinkView> objdbmlDocTypeDocTypeLinkView { get { return _objdbmlDocTypeDocTypeLinkView; } set { SetProperty(ref _objdbmlDocTypeDocTypeLinkView, value, "objdbmlDocTypeDocTypeLinkView"); } }
        private dbmlStatus _objdbmlStatus;
        [DataMember] public dbmlStatus objdbmlStatus { get { return _objdbmlStatus; } set { SetProperty(ref _objdbmlStatus, value, "objdbmlStatus"); } }
    }

    [DataContract]
    public partial class returndbmlEmployee : DataContractBase
    {
        /// <summary>
        /// Carries dbmlEmployee rows and a status, both null until assigned.
        /// </summary>
        private ObservableCollection<dbmlEmployee> _objdbmlEmployee;
        [DataMember] public ObservableCollection<dbmlEmployee> objdbmlEmployee { get { return _objdbmlEmployee; } set { SetProperty(ref _objdbmlEmployee, value, "objdbmlEmployee"); } }
        private dbmlStatus _objdbmlStatus;
        [DataMember] public dbmlStatus objdbmlStatus { get { return _objdbmlStatus; } set { SetProperty(ref _objdbmlStatus, value, "objdbmlStatus"); } }
    }

    [DataContract]
    public partial class returndbmlFPSActiveHeaderSearchView : DataContractBase
    {
        /// <summary>
        /// Carries FPS search rows and a status. Replacing the collection raises PropertyChanged
        /// once, under objdbmlFPSActiveHeaderSearchView.
        /// </summary>
        private ObservableCollection<dbmlFPSActiveHeaderSearchView> _objdbmlFPSActiveHeaderSearchView;
        [DataMember] public ObservableCollection<dbmlFPSActiveHeaderSearchView> objdbmlFPSActiveHeaderSearchView { get { return _objdbmlFPSActiveHeaderSearchView; } set { SetProperty(ref _objdbmlFPSActiveHeaderSearchView, value, "objdbmlFPSActiveHeaderSearchView"); } }
        private dbmlStatus _objdbmlStatus;
        [DataMember] public dbmlStatus objdbmlStatus { get { return _objdbmlStatus; } set { SetProperty(ref _objdbmlStatus, value, "objdbmlStatus"); } }
    }

    [DataContract]
    public partial class returndbmlFPSDetail : DataContractBase
    {
        /// <summary>
        /// In Controls.cs, FPSHeaderEditForInspection takes this type and returns it, so one type
        /// carries data in both directions. A member left null on the way out is sent as null,
        /// since no DataMember turns off EmitDefaultValue.
        /// </summary>
        private dbmlPKTable _objPKTable;
        [DataMember] public dbmlPKTable objPKTable { get { return _objPKTable; } set { SetProperty(ref _objPKTable, value, "objPKTable"); } }
        /// <summary>
        /// Addresses travel as a collection, so a shop can carry several, and nothing here limits
        /// the count or picks one.
        /// </summary>
        private ObservableCollection<dbmlAddress> _objdbmlAddress;
        [DataMember] public ObservableCollection<dbmlAddress> objdbmlAddress { get { return _objdbmlAddress; } set { SetProperty(ref _objdbmlAddress, value, "objdbmlAddress"); } }
        /// <summary>
        /// Inspection rows travel as a collection, even though each row already names its header
        /// through FPSHeaderId in its Controls.cs part.
        /// </summary>
        private ObservableCollection<dbmlFPSInspection> _objdbmlFPSInspection;
        [DataMember] public ObservableCollection<dbmlFPSInspection> objdbmlFPSInspection { get { return _objdbmlFPSInspection; } set { SetProperty(ref _objdbmlFPSInspection, value, "objdbmlFPSInspection"); } }
        /// <summary>
        /// Transfer views for the shop. This is the same element type that returndbmlRCTransfer
        /// carries under the same property name.
        /// </summary>
        private ObservableCollection<dbmlFPSRCTransferView> _objdbmlFPSRCTransferView;
        [DataMember] public ObservableCollection<dbmlFPSRCTransferView> objdbmlFPSRCTransferView { get { return _objdbmlFPSRCTransferView; } set { SetProperty(ref _objdbmlFPSRCTransferView, value, "objdbmlFPSRCTransferView"); } }
        /// <summary>
        /// Suspension rows use the same property name and type as in returndbmlFPSSuspension, so
        /// code reading them can work on either wrapper's collection.
        /// </summary>
        private ObservableCollection<dbmlFPSSuspension> _objdbmlFPSSuspension;
        [DataMember] public ObservableCollection<dbmlFPSSuspension> objdbmlFPSSuspension { get { return _objdbmlFPSSuspension; } set { SetProperty(ref _objdbmlFPSSuspension, value, "objdbmlFPSSuspension"); } }
        /// <summary>
        /// Named objdbmlHeader, not objdbmlFPSHeader, though it holds dbmlFPSHeader rows. The wire
        /// name follows the property name.
        /// </summary>
        private ObservableCollection<dbmlFPSHeader> _objdbmlHeader;
        [DataMember] public ObservableCollection<dbmlFPSHeader> objdbmlHeader { get { return _objdbmlHeader; } set { SetProperty(ref _objdbmlHeader, value, "objdbmlHeader"); } }
        /// <summary>
        /// Named objdbmlLicenseDetail, as in returndbmlFPSLicenseDetail, and holds
        /// dbmlFPSLicenseDetail rows.
        /// </summary>
        private ObservableCollection<dbmlFPSLicenseDetail> _objdbmlLicenseDetail;
        [DataMember] public ObservableCollection<dbmlFPSLicenseDetail> objdbmlLicenseDetail { get { return _objdbmlLicenseDetail; } set { SetProperty(ref _objdbmlLicenseDetail, value, "objdbmlLicenseDetail"); } }
        /// <summary>
        /// Holds dbmlPraposedRationCardView rows under the same spelling as the element type.
        /// </summary>
        private ObservableCollection<dbmlPraposedRationCardView> _objdbmlPraposedRationCardView;
        [DataMember] public ObservableCollection<dbmlPraposedRationCardView> objdbmlPraposedRationCardView { get { return _objdbmlPraposedRationCardView; } set { SetProperty(ref _objdbmlPraposedRationCardView, value, "objdbmlPraposedRationCardView"); } }
        private dbmlStatus _objdbmlStatus;
        [DataMember] public dbmlStatus objdbmlStatus { get { return _objdbmlStatus; } set { SetProperty(ref _objdbmlStatus, value, "objdbmlStatus"); } }
        /// <summary>
        /// Workflow activity rows for the detail. ActivityDate on them is not serialized, so it is
        /// empty on rows received here unless set afterwards.
        /// </summary>
        private ObservableCollection<dbmlWorkFlowActivityView> _objdbmlWorkFlowActivityView;
        [DataMember] public ObservableCollection<dbmlWorkFlowActivityView> objdbmlWorkFlowActivityView { get { return _objdbmlWorkFlowActivityView; } set { SetProperty(ref _objdbmlWorkFlowActivityView, value, "objdbmlWorkFlowActivityView"); } }
    }

    [DataContract]
    public partial class returndbmlFPSLicenseDetail : DataContractBase
    {
        /// <summary>
        /// Uses the same property name, objdbmlLicenseDetail, as returndbmlFPSDetail, so licence
        /// rows can move between the two wrappers by reference.
        /// </summary>
        private ObservableCollection<dbmlFPSLicenseDetail> _objdbmlLicenseDetail;
        [DataMember] public ObservableCollection<dbmlFPSLicenseDetail> objdbmlLicenseDetail { get { return _objdbmlLicenseDetail; } set { SetProperty(ref _objdbmlLicenseDetail, value, "objdbmlLicenseDetail"); } }
        private dbmlStatus _objdbmlStatus;
        [DataMember] public dbmlStatus objdbmlStatus { get { return _objdbmlStatus; } set { SetProperty(ref _objdbmlStatus, value, "objdbmlStatus"); } }
    }

    [DataContract]
    public partial class returndbmlFPSSuspension : DataContractBase
    {
        /// <summary>
        /// The single objPKTable sits beside the suspension rows and the workflow activity rows.
        /// Each of the four members can be null independently.
        /// </summary>
        private dbmlPKTable _objPKTable;
        [DataMember] public dbmlPKTable objPKTable { get { return _objPKTable; } set { SetProperty(ref _objPKTable, value, "objPKTable"); } }
        private ObservableCollection<dbmlFPSSuspension> _objdbmlFPSSuspension;
        [DataMember] public ObservableCollection<dbmlFPSSuspension> objdbmlFPSSuspension { get { return _objdbmlFPSSuspension; } set { SetProperty(ref _objdbmlFPSSuspension, value, "objdbmlFPSSuspension"); } }
        private dbmlStatus _objdbmlStatus;
        [DataMember] public dbmlStatus objdbmlStatus { get { return _objdbmlStatus; } set { SetProperty(ref _objdbmlStatus, value, "objdbmlStatus"); } }
        private ObservableCollection<dbmlWorkFlowActivityView> _objdbmlWorkFlowActivityView;
        [DataMember] public ObservableCollection<dbmlWorkFlowActivityView> objdbmlWorkFlowActivityView { get { return _objdbmlWorkFlowActivityView; } set { SetProperty(ref _objdbmlWorkFlowActivityView, value, "objdbmlWorkFlowActivityView"); } }
    }

    [DataContract]
    public partial class returndbmlMastersCollection : DataContractBase
    {
        /// <summary>
        /// Carries dbmlMastersCollection rows, not dbmlMasterCollection rows, so the DataServiceKey
        /// on the latter plays no part here.
        /// </summary>
        private ObservableCollection<dbmlMastersCollection> _objdbmlMastersCollection;
        [DataMember] public ObservableCollection<dbmlMastersCollection> objdbmlMastersCollection { get { return _objdbmlMastersCollection; } set { SetProperty(ref _objdbmlMastersCollection, value, "objdbmlMastersCollection"); } }
        private dbmlStatus _objdbmlStatus;
        [DataMember] public dbmlStatus objdbmlStatus { get { return _objdbmlStatus; } set { SetProperty(ref _objdbmlStatus, value, "objdbmlStatus"); } }
    }

    [DataContract]
    public partial class returndbmlProperties : DataContractBase
    {
        /// <summary>
        /// Carries dbmlProperties rows and a status, both null until assigned.
        /// </summary>
        private ObservableCollection<dbmlProperties> _objdbmlProperties;
        [DataMember] public ObservableCollection<dbmlProperties> objdbmlProperties { get { return _objdbmlProperties; } set { SetProperty(ref _objdbmlProperties, value, "objdbmlProperties"); } }
        private dbmlStatus _objdbmlStatus;
        [DataMember] public dbmlStatus objdbmlStatus { get { return _objdbmlStatus; } set { SetProperty(ref _objdbmlStatus, value, "objdbmlStatus"); } }
    }

    [DataContract]
    public partial class returndbmlRateCategory : DataContractBase
    {
        /// <summary>
        /// Carries dbmlRateCategory rows and a status, both null until assigned.
        /// </summary>
        private ObservableCollection<dbmlRateCategory> _objdbmlRateCategory;
        [DataMember] public ObservableCollection<dbmlRateCategory> objdbmlRateCategory { get { return _objdbmlRateCategory; } set { SetProperty(ref _objdbmlRateCategory, value, "objdbmlRateCategory"); } }
        private dbmlStatus _objdbmlStatus;
        [DataMember] public dbmlStatus objdbmlStatus { get { return _objdbmlStatus; } set { SetProperty(ref _objdbmlStatus, value, "objdbmlStatus"); } }
    }

    [DataContract]
    public partial class returndbmlRCTransfer : DataContractBase
    {
        /// <summary>
        /// Carries two row types, dbmlActiveRCViewForTransfer and dbmlFPSRCTransferView, plus a
        /// status. Both row types have a ZZSelect member that is serialized with them.
        /// </summary>
        private ObservableCollection<dbmlActiveRCViewForTransfer> _objdbmlActiveRCViewForTransfer;
        [DataMember] public ObservableCollection<dbmlActiveRCViewForTransfer> objdbmlActiveRCViewForTransfer { get { return _objdbmlActiveRCViewForTransfer; } set { SetProperty(ref _objdbmlActiveRCViewForTransfer, value, "objdbmlActiveRCViewForTransfer"); } }
        private ObservableCollection<dbmlFPSRCTransferView> _objdbmlFPSRCTransferView;
        [DataMember] public ObservableCollection<dbmlFPSRCTransferView> objdbmlFPSRCTransferView { get { return _objdbmlFPSRCTransferView; } set { SetProperty(ref _objdbmlFPSRCTransferView, value, "objdbmlFPSRCTransferView"); } }
        private dbmlStatus _objdbmlStatus;
        [DataMember] public dbmlStatus objdbmlStatus { get { return _objdbmlStatus; } set { SetProperty(ref _objdbmlStatus, value, "objdbmlStatus"); } }
    }

    [DataContract]
    public partial class returndbmlSMS : DataContractBase
    {
        /// <summary>
        /// Carries both dbmlSMS and dbmlSMSLog rows. Their shared members (SMSNo, SMSNatureId,
        /// SMSPriorityId) have matching types.
        /// </summary>
        private ObservableCollection<dbmlSMS> _objdbmlSMS;
        [DataMember] public ObservableCollection<dbmlSMS> objdbmlSMS { get { return _objdbmlSMS; } set { SetProperty(ref _objdbmlSMS, value, "objdbmlSMS"); } }
        private ObservableCollection<dbmlSMSLog> _objdbmlSMSLog;
        [DataMember] public ObservableCollection<dbmlSMSLog> objdbmlSMSLog { get { return _objdbmlSMSLog; } set { SetProperty(ref _objdbmlSMSLog, value, "objdbmlSMSLog"); } }
        private dbmlStatus _objdbmlStatus;
        [DataMember] public dbmlStatus objdbmlStatus { get { return _objdbmlStatus; } set { SetProperty(ref _objdbmlStatus, value, "objdbmlStatus"); } }
    }

    [DataContract]
    public partial class returndbmlStatus : DataContractBase
    {
        /// <summary>
        /// Holds nothing but the status, for results that return no rows.
        /// </summary>
        private dbmlStatus _objdbmlStatus;
        [DataMember] public dbmlStatus objdbmlStatus { get { return _objdbmlStatus; } set { SetProperty(ref _objdbmlStatus, value, "objdbmlStatus"); } }
    }

    [DataContract]
    public partial class returndbmlUOM : DataContractBase
    {
        /// <summary>
        /// Carries dbmlUOM rows and a status, both null until assigned.
        /// </summary>
        private ObservableCollection<dbmlUOM> _objdbmlUOM;
        [DataMember] public ObservableCollection<dbmlUOM> objdbmlUOM { get { return _objdbmlUOM; } set { SetProperty(ref _objdbmlUOM, value, "objdbmlUOM"); } }
        private dbmlStatus _objdbmlStatus;
        [DataMember] public dbmlStatus objdbmlStatus { get { return _objdbmlStatus; } set { SetProperty(ref _objdbmlStatus, value, "objdbmlStatus"); } }
    }

    [DataContract]
    public partial class returndbmlUser : DataContractBase
    {
        /// <summary>
        /// Carries dbmlUser rows and a status, both null until assigned.
        /// </summary>
        private ObservableCollection<dbmlUser> _objdbmlUser;
        [DataMember] public ObservableCollection<dbmlUser> objdbmlUser { get { return _objdbmlUser; } set { SetProperty(ref _objdbmlUser, value, "objdbmlUser"); } }
        private dbmlStatus _objdbmlStatus;
        [DataMember] public dbmlStatus objdbmlStatus { get { return _objdbmlStatus; } set { SetProperty(ref _objdbmlStatus, value, "objdbmlStatus"); } }
    }

    [DataContract]
    public partial class returndbmlVendor : DataContractBase
    {
        /// <summary>
        /// Carries addresses, commodity links, registrations and workflow activity, each as its own
        /// collection with the status. A reader has to null-check each one separately.
        /// </summary>
        private ObservableCollection<dbmlAddress> _objdbmlAddress;
        [DataMember] public ObservableCollection<dbmlAddress> objdbmlAddress { get { return _objdbmlAddress; } set { SetProperty(ref _objdbmlAddress, value, "objdbmlAddress"); } }
        private dbmlStatus _objdbmlStatus;
        [DataMember] public dbmlStatus objdbmlStatus { get { return _objdbmlStatus; } set { SetProperty(ref _objdbmlStatus, value, "objdbmlStatus"); } }
        private ObservableCollection<dbmlVendorLinkCommodity> _objdbmlVendorLinkCommodity;
        [DataMember] public ObservableCollection<dbmlVendorLinkCommodity> objdbmlVendorLinkCommodity { get { return _objdbmlVendorLinkCommodity; } set { SetProperty(ref _objdbmlVendorLinkCommodity, value, "objdbmlVendorLinkCommodity"); } }
        private ObservableCollection<dbmlVendorRegistration> _objdbmlVendorRegistration;
        [DataMember] public ObservableCollection<dbmlVendorRegistration> objdbmlVendorRegistration { get { return _objdbmlVendorRegistration; } set { SetProperty(ref _objdbmlVendorRegistration, value, "objdbmlVendorRegistration"); } }
        private ObservableCollection<dbmlWorkFlowActivityView> _objdbmlWorkFlowActivityView;
        [DataMember] public ObservableCollection<dbmlWorkFlowActivityView> objdbmlWorkFlowActivityView { get { return _objdbmlWorkFlowActivityView; } set { SetProperty(ref _objdbmlWorkFlowActivityView, value, "objdbmlWorkFlowActivityView"); } }
    }

    [DataContract]
    public partial class returndbmlWelfareInstitutions : DataContractBase
    {
        /// <summary>
        /// Carries addresses, institutions, their commodity rows and workflow activity, plus the
        /// status. Any of these can be null when the message leaves it out.
        /// </summary>
        private ObservableCollection<dbmlAddress> _objdbmlAddress;
        [DataMember] public ObservableCollection<dbmlAddress> objdbmlAddress { get { return _objdbmlAddress; } set { SetProperty(ref _objdbmlAddress, value, "objdbmlAddress"); } }
        private dbmlStatus _objdbmlStatus;
        [DataMember] public dbmlStatus objdbmlStatus { get { return _objdbmlStatus; } set { SetProperty(ref _objdbmlStatus, value, "objdbmlStatus"); } }
        private ObservableCollection<dbmlWelfareInstitutions> _objdbmlWelfareInstitutions;
        [DataMember] public ObservableCollection<dbmlWelfareInstitutions> objdbmlWelfareInstitutions { get { return _objdbmlWelfareInstitutions; } set { SetProperty(ref _objdbmlWelfareInstitutions, value, "objdbmlWelfareInstitutions"); } }
        private ObservableCollection<dbmlWelfareInstitutionsCommodity> _objdbmlWelfareInstitutionsCommodity;
        [DataMember] public ObservableCollection<dbmlWelfareInstitutionsCommodity> objdbmlWelfareInstitutionsCommodity { get { return _objdbmlWelfareInstitutionsCommodity; } set { SetProperty(ref _objdbmlWelfareInstitutionsCommodity, value, "objdbmlWelfareInstitutionsCommodity"); } }
        private ObservableCollection<dbmlWorkFlowActivityView> _objdbmlWorkFlowActivityView;
        [DataMember] public ObservableCollection<dbmlWorkFlowActivityView> objdbmlWorkFlowActivityView { get { return _objdbmlWorkFlowActivityView; } set { SetProperty(ref _objdbmlWorkFlowActivityView, value, "objdbmlWorkFlowActivityView"); } }
    }

    [DataContract]
    public partial class returndbmlWMHeaderViewForReport : DataContractBase
    {
        /// <summary>
        /// The dbmlWMInspectionView element type has no members, so its rows serialize as empty
        /// elements and carry no data beyond their count.
        /// </summary>
        private dbmlStatus _objdbmlStatus;
        [DataMember] public dbmlStatus objdbmlStatus { get { return _objdbmlStatus; } set { SetProperty(ref _objdbmlStatus, value, "objdbmlStatus"); } }
        private ObservableCollection<dbmlWMHeaderViewForReport> _objdbmlWMHeaderViewForReport;
        [DataMember] public ObservableCollection<dbmlWMHeaderViewForReport> objdbmlWMHeaderViewForReport { get { return _objdbmlWMHeaderViewForReport; } set { SetProperty(ref _objdbmlWMHeaderViewForReport, value, "objdbmlWMHeaderViewForReport"); } }
        private ObservableCollection<dbmlWMInspectionView> _objdbmlWMInspectionView;
        [DataMember] public ObservableCollection<dbmlWMInspectionView> objdbmlWMInspectionView { get { return _objdbmlWMInspectionView; } set { SetProperty(ref _objdbmlWMInspectionView, value, "objdbmlWMInspectionView"); } }
    }

    [DataContract]
    public partial class returndbmlWorkFlow : DataContractBase
    {
        /// <summary>
        /// Carries dbmlWorkFlow rows and a status, both null until assigned.
        /// </summary>
        private dbmlStatus _objdbmlStatus;
        [DataMember] public dbmlStatus objdbmlStatus { get { return _objdbmlStatus; } set { SetProperty(ref _objdbmlStatus, value, "objdbmlStatus"); } }
        private ObservableCollection<dbmlWorkFlow> _objdbmlWorkFlow;
        [DataMember] public ObservableCollection<dbmlWorkFlow> objdbmlWorkFlow { get { return _objdbmlWorkFlow; } set { SetProperty(ref _objdbmlWorkFlow, value, "objdbmlWorkFlow"); } }
    }

    [DataContract]
    public partial class returndbmlWorkFlowActivity : DataContractBase
    {
        /// <summary>
        /// The property is named objdbmlWorkFlowActivity, while the other wrappers use
        /// objdbmlWorkFlowActivityView for the same element type. Matching on the wire is by name,
        /// so the two are not interchangeable.
        /// </summary>
        private dbmlStatus _objdbmlStatus;
        [DataMember] public dbmlStatus objdbmlStatus { get { return _objdbmlStatus; } set { SetProperty(ref _objdbmlStatus, value, "objdbmlStatus"); } }
        private ObservableCollection<dbmlWorkFlowActivityView> _objdbmlWorkFlowActivity;
        [DataMember] public ObservableCollection<dbmlWorkFlowActivityView> objdbmlWorkFlowActivity { get { return _objdbmlWorkFlowActivity; } set { SetProperty(ref _objdbmlWorkFlowActivity, value, "objdbmlWorkFlowActivity"); } }
    }
}
