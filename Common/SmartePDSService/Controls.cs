// The operations and data members that only the shared controls (Common.CustomControls) use: the
// attached files of a document, the inspection and licence panels' own save, and the rendered reports.
using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace Common.SmartePDSService
{
    public partial interface ISmartePDSService
    {
        /// <summary>The files attached to a document (BPId 0: the files of a shop, such as its owner's photo).</summary>
        [OperationContract] returndbmlDocument DocumentGetByBPIdDocId(int intBPId, int intDocId);
        [OperationContract] returndbmlDocument DocumentInsert(dbmlDocument objdbmlDocument);
        /// <summary>Stores the visit date and time of the header and the inspection and licence rows sent.</summary>
        [OperationContract] returndbmlFPSDetail FPSHeaderEditForInspection(returndbmlFPSDetail objreturndbmlFPSDetail);
        [OperationContract] returndbmlReport ReportGetByReportNameBPIdDocId(string strReportName, int intBPId, int intDocId);
    }

    public partial class SmartePDSServiceClient
    {
        public returndbmlDocument DocumentGetByBPIdDocId(int intBPId, int intDocId) { return Channel.DocumentGetByBPIdDocId(intBPId, intDocId); }
        public returndbmlDocument DocumentInsert(dbmlDocument objdbmlDocument) { return Channel.DocumentInsert(objdbmlDocument); }
        public returndbmlFPSDetail FPSHeaderEditForInspection(returndbmlFPSDetail objreturndbmlFPSDetail) { return Channel.FPSHeaderEditForInspection(objreturndbmlFPSDetail); }
        public returndbmlReport ReportGetByReportNameBPIdDocId(string strReportName, int intBPId, int intDocId) { return Channel.ReportGetByReportNameBPIdDocId(strReportName, intBPId, intDocId); }
    }

    public partial class dbmlDocument
    {
        private int _BPId;
        [DataMember] public int BPId { get { return _BPId; } set { SetProperty(ref _BPId, value, "BPId"); } }
        private int _DocId;
        [DataMember] public int DocId { get { return _DocId; } set { SetProperty(ref _DocId, value, "DocId"); } }
        private int _DocumentTypeId;
        [DataMember] public int DocumentTypeId { get { return _DocumentTypeId; } set { SetProperty(ref _DocumentTypeId, value, "DocumentTypeId"); } }
        private string _DocumentTypeName;
        [DataMember] public string DocumentTypeName { get { return _DocumentTypeName; } set { SetProperty(ref _DocumentTypeName, value, "DocumentTypeName"); } }
        private byte[] _FileData;
        [DataMember] public byte[] FileData { get { return _FileData; } set { SetProperty(ref _FileData, value, "FileData"); } }
    }

    [DataContract]
    public partial class returndbmlDocument : DataContractBase
    {
        private ObservableCollection<dbmlDocument> _objdbmlDocument;
        [DataMember] public ObservableCollection<dbmlDocument> objdbmlDocument { get { return _objdbmlDocument; } set { SetProperty(ref _objdbmlDocument, value, "objdbmlDocument"); } }
        private dbmlStatus _objdbmlStatus;
        [DataMember] public dbmlStatus objdbmlStatus { get { return _objdbmlStatus; } set { SetProperty(ref _objdbmlStatus, value, "objdbmlStatus"); } }
    }

    /// <summary>A report as the server renders it: its title and its text.</summary>
    [DataContract]
    public partial class returndbmlReport : DataContractBase
    {
        private string _ReportTitle;
        [DataMember] public string ReportTitle { get { return _ReportTitle; } set { SetProperty(ref _ReportTitle, value, "ReportTitle"); } }
        private string _ReportText;
        [DataMember] public string ReportText { get { return _ReportText; } set { SetProperty(ref _ReportText, value, "ReportText"); } }
        private dbmlStatus _objdbmlStatus;
        [DataMember] public dbmlStatus objdbmlStatus { get { return _objdbmlStatus; } set { SetProperty(ref _objdbmlStatus, value, "objdbmlStatus"); } }
    }

    public partial class dbmlAddress
    {
        private string _HouseNo;
        [DataMember] public string HouseNo { get { return _HouseNo; } set { SetProperty(ref _HouseNo, value, "HouseNo"); } }
    }

    public partial class dbmlFPSInspection
    {
        private int _FPSInspectionId;
        [DataMember] public int FPSInspectionId { get { return _FPSInspectionId; } set { SetProperty(ref _FPSInspectionId, value, "FPSInspectionId"); } }
        private int _FPSHeaderId;
        [DataMember] public int FPSHeaderId { get { return _FPSHeaderId; } set { SetProperty(ref _FPSHeaderId, value, "FPSHeaderId"); } }
    }

    public partial class dbmlWorkFlowActivityView
    {
        /// <summary>When the server recorded the activity (kept by the server for the track; not sent).</summary>
        public DateTime? ActivityDate { get; set; }
    }
}
