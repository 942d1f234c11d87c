namespace Common
{
    /// <summary>
    /// Business-process ids and service status codes as enums.
    /// </summary>
    public static class CommonEnumAndInts
    {
        public enum BPId
        {
            FPSSuspension = 1041,
            FPSRevoke = 1042,
            FPSCancellation = 1044
        }

        public enum StatusIds
        {
            OK = 1
        }
    }

    /// <summary>
    /// Business processes of the suspension screen.
    /// </summary>
    public enum FPSBusinessProcess
    {
        Suspension = 1041,
        Revoke = 1042,
        Cancellation = 1044
    }

    /// <summary>
    /// Business processes of the re-allotment screen.
    /// </summary>
    public enum BusinessProcessEnum
    {
        FPSOwnerPhotograph = 1036,
        FPSOwnerNameChange = 1037,
        FPSTransfer = 1043
    }

    /// <summary>
    /// Shop business processes that decide how the address panels are enabled.
    /// </summary>
    public enum EnumFPS
    {
        FPSNew = 1035,
        FPSReAllotment = 1039,
        FPSClosure = 1040
    }

    /// <summary>
    /// Whether a detail row sent to the server is new or changed.
    /// </summary>
    public enum RecordMode
    {
        Insert = 1,
        Update = 2,
        InsertMode = 1,
        UpdateMode = 2
    }

    /// <summary>
    /// Status code of a service answer (objdbmlStatus.StatusId).
    /// </summary>
    public enum WorkFlowStatusCodes
    {
        Success = 1
    }
}
