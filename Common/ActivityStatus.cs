namespace Common
{
    /// <summary>
    /// One action offered by the submit and change-status windows: the status it gives the
    /// document and its text.
    /// </summary>
    public class ActivityStatus
    {
        public int StatusId { get; set; }
        public string Status { get; set; }

        public ActivityStatus()
        {
        }

        public ActivityStatus(int intStatusId, string strStatus)
        {
            StatusId = intStatusId;
            Status = strStatus;
        }

        public override string ToString()
        {
            return Status;
        }
    }
}
