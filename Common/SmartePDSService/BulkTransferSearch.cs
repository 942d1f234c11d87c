// The bulk-transfer search popup's columns: the transfer header's date, shops and remark (the server
// copies them from the header).
using System;
using System.Runtime.Serialization;

namespace Common.SmartePDSService
{
    public partial class dbmlBulkTransferSearchView
    {
        /// <summary>
        /// Nullable, so a row whose header has no date holds null rather than DateTime.MinValue;
        /// each setter passes its property's name to SetProperty as a hand-written string, so a
        /// rename must change both.
        /// </summary>
        private DateTime? _DocumentDate;
        [DataMember] public DateTime? DocumentDate { get { return _DocumentDate; } set { SetProperty(ref _DocumentDate, value, "DocumentDate"); } }
        /// <summary>
        /// Plain ints, so a shop id that was never set reads 0.
        /// </summary>
        private int _SourceFPSUniqueId;
        [DataMember] public int SourceFPSUniqueId { get { return _SourceFPSUniqueId; } set { SetProperty(ref _SourceFPSUniqueId, value, "SourceFPSUniqueId"); } }
        private int _DestinationFPSUniqueId;
        [DataMember] public int DestinationFPSUniqueId { get { return _DestinationFPSUniqueId; } set { SetProperty(ref _DestinationFPSUniqueId, value, "DestinationFPSUniqueId"); } }
        /// <summary>
        /// Null until a value is set.
        /// </summary>
        private string _Remark;
        [DataMember] public string Remark { get { return _Remark; } set { SetProperty(ref _Remark, value, "Remark"); } }
    }
}
