namespace Common
{
    /// <summary>
    /// Service status codes as enums.
    /// </summary>
    public static class CommonEnumAndInts
    {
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
    /// The re-allotment screen's processes that decide how the address panels are enabled: the
    /// owner photograph (1036) takes the new owner's details afresh, as a new shop does; the transfer
    /// (1043) keeps the applicant and moves the shop address.
    /// </summary>
    public enum EnumFPS
    {
        FPSNew = 1036,
        FPSReAllotment = 1043,
        FPSClosure = 1040
    }

    /// <summary>
    /// Whether a detail row sent to the server is new or changed.
    /// </summary>
    public enum RecordMode
    {
        Insert = 1,
        Update = 2
    }
}
