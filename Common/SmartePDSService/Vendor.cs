// The vendor screens' bank (the vendor registration view's bank lookup keeps its id here).
using System.Runtime.Serialization;

namespace Common.SmartePDSService
{
    public partial class dbmlVendorRegistration
    {
        private int? _BankId;
        [DataMember] public int? BankId { get { return _BankId; } set { SetProperty(ref _BankId, value, "BankId"); } }
    }
}
