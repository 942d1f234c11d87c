// Members of the FPS header that the new FPS allotment view binds: the premises type, the FPS type
// and the shop's area, chosen in the view's lookups.
using System.Runtime.Serialization;

namespace Common.SmartePDSService
{
    public partial class dbmlFPSHeader
    {
        private int? _PremisesTypeId;
        [DataMember] public int? PremisesTypeId { get { return _PremisesTypeId; } set { SetProperty(ref _PremisesTypeId, value, "PremisesTypeId"); } }
        private int? _FPSTypePropId;
        [DataMember] public int? FPSTypePropId { get { return _FPSTypePropId; } set { SetProperty(ref _FPSTypePropId, value, "FPSTypePropId"); } }
        private int? _AreaId;
        [DataMember] public int? AreaId { get { return _AreaId; } set { SetProperty(ref _AreaId, value, "AreaId"); } }
    }
}
