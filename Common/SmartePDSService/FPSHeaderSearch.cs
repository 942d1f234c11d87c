// The saved-application search of the FPS screens (cwFPSNewAllotmentSearchWindow): its operation,
// its client method and its rows.
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace Common.SmartePDSService
{
    public partial interface ISmartePDSService
    {
        /// <summary>
        /// Declared in a separate part of the partial ISmartePDSService, so it is an operation of
        /// the same service contract. It takes both the BP id and the acknowledgement id and
        /// answers with a wrapper of rows plus a status.
        /// </summary>
        [OperationContract] returndbmlFPSHeaderSearchView FPSHeaderSearchViewGetByBPIdAcknowledgementId(int intBPId, int intAcknowledgementId);
    }

    public partial class SmartePDSServiceClient
    {
        /// <summary>
        /// Passes both ids unchanged to the channel and returns whatever wrapper comes back, with
        /// no checks or conversion on the client side.
        /// </summary>
        public returndbmlFPSHeaderSearchView FPSHeaderSearchViewGetByBPIdAcknowledgementId(int intBPId, int intAcknowledgementId) { return Channel.FPSHeaderSearchViewGetByBPIdAcknowledgementId(intBPId, intAcknowledgementId); }
    }

    public partial class dbmlFPSHeaderSearchView
    {
        private int? _AcknowledgementId;
        /// <summary>
        /// Nullable, so a row can come back without an acknowledgement id. Each setter passes
        /// SetProperty its own property name as a string, so keep that string in step if a property
        /// is renamed.
        /// </summary>
        [DataMember] public int? AcknowledgementId { get { return _AcknowledgementId; } set { SetProperty(ref _AcknowledgementId, value, "AcknowledgementId"); } }
        private string _ShopNo;
        [DataMember] public string ShopNo { get { return _ShopNo; } set { SetProperty(ref _ShopNo, value, "ShopNo"); } }
        private string _ShopName;
        [DataMember] public string ShopName { get { return _ShopName; } set { SetProperty(ref _ShopName, value, "ShopName"); } }
    }

    [DataContract]
    public partial class returndbmlFPSHeaderSearchView : DataContractBase
    {
        /// <summary>
        /// Rows and status travel together in one reply; the collection holds the matching search
        /// rows and the dbmlStatus below sits beside it.
        /// </summary>
        private ObservableCollection<dbmlFPSHeaderSearchView> _objdbmlFPSHeaderSearchView;
        [DataMember] public ObservableCollection<dbmlFPSHeaderSearchView> objdbmlFPSHeaderSearchView { get { return _objdbmlFPSHeaderSearchView; } set { SetProperty(ref _objdbmlFPSHeaderSearchView, value, "objdbmlFPSHeaderSearchView"); } }
        private dbmlStatus _objdbmlStatus;
        [DataMember] public dbmlStatus objdbmlStatus { get { return _objdbmlStatus; } set { SetProperty(ref _objdbmlStatus, value, "objdbmlStatus"); } }
    }
}
