// The data-service entity set that only the shared controls read: the workflow history of a document (ucTrack).
using System;
using System.Data.Services.Client;
using System.Data.Services.Common;

namespace Common.WCFDataServiceRefrence
{
    /// <summary>One recorded workflow activity of a document, with its step, activity, status and user named.</summary>
    [DataServiceKey("WorkFlowActivityId")]
    public partial class edmxWorkFlowActivityTrackView
    {
        public int WorkFlowActivityId { get; set; }
        public int BPId { get; set; }
        public int DocId { get; set; }
        public DateTime? ActivityDate { get; set; }
        public string Taskname { get; set; }
        public string ActivityName { get; set; }
        public string StatusName { get; set; }
        public string UserName { get; set; }
        public string Remark { get; set; }
    }

    public partial class DataServiceEntities
    {
        public DataServiceQuery<edmxWorkFlowActivityTrackView> WorkFlowActivityTrackView { get { return CreateQuery<edmxWorkFlowActivityTrackView>("WorkFlowActivityTrackView"); } }
    }
}
