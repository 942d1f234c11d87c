// Stand-in for the program's data service, the part that only the shared controls read: the workflow
// history of documents (entity set WorkFlowActivityTrackView, shown by Common.CustomControls.ucTrack).
using System;
using System.Collections.Generic;
using System.Linq;
using Common;
using Common.SmartePDSService;
using Common.WCFDataServiceRefrence;

namespace Server
{
    public partial class SmartePDSService
    {
        #region Controls: the workflow history of documents
        private static readonly Dictionary<int, string> dicNames = new Dictionary<int, string>()
        {
            { CommonHardCodeFunctions.OpenStatus, "Open" }, { CommonHardCodeFunctions.PendingStatus, "Pending" },
            { CommonHardCodeFunctions.RevertPendingStatus, "Revert pending" }, { CommonHardCodeFunctions.ReleaseStatus, "Released" },
            { CommonHardCodeFunctions.HoldStatus, "Hold" }, { CommonHardCodeFunctions.ForwardStatus, "Forwarded" },
            { CommonHardCodeFunctions.ApproveStatus, "Approved" }, { CommonHardCodeFunctions.RevertStatus, "Reverted" },
            { CommonHardCodeFunctions.RejectStatus, "Rejected" }, { CommonHardCodeFunctions.AcceptActivityId, "Accept" },
            { CommonHardCodeFunctions.ReleaseActivityId, "Release" }, { CommonHardCodeFunctions.PendingActivityId, "Pending" },
            { CommonHardCodeFunctions.SubmitActivityId, "Submit" }, { CommonHardCodeFunctions.ChangeStatusActivityId, "Change status" },
            { CommonHardCodeFunctions.EditActivityId, "Edit" }
        };

        private static string NameOf(int? intId)
        {
            string strName;
            return intId == null ? null : dicNames.TryGetValue(intId.Value, out strName) ? strName : intId.ToString();
        }

        /// <summary>Every recorded workflow activity, with its step, activity, status and user named.</summary>
        public static IEnumerable<edmxWorkFlowActivityTrackView> Track()
        {
            Table<dbmlWorkFlowActivityView> objActivity = Db.Table<dbmlWorkFlowActivityView>();
            List<dbmlWorkFlow> lstWorkFlow = Db.Table<dbmlWorkFlow>().Rows.ToList();
            List<dbmlUser> lstUser = Db.Table<dbmlUser>().Rows.ToList();
            return objActivity.Rows.Select(r => new edmxWorkFlowActivityTrackView()
            {
                WorkFlowActivityId = r.WorkFlowActivityId,
                BPId = Db.ToInt(objActivity.Lookup(r, "BPId")) ?? 0,
                DocId = r.DocId,
                ActivityDate = r.ActivityDate,
                Taskname = lstWorkFlow.Where(w => w.WorkFlowId == r.WorkFlowId).Select(w => w.Taskname).FirstOrDefault(),
                ActivityName = NameOf(r.ActivityPropId),
                StatusName = NameOf(r.StatusPropertyId),
                UserName = r.UserId == 0 ? "" : lstUser.Where(u => u.UserId == r.UserId).Select(u => u.UserName).FirstOrDefault() ?? r.UserId.ToString(),
                Remark = r.Remark
            }).ToList();
        }
        #endregion
    }

    public partial class EntitySets
    {
        public IQueryable<edmxWorkFlowActivityTrackView> WorkFlowActivityTrackView { get { lock (Db.Sync) { return SmartePDSService.Track().AsQueryable(); } } }
    }
}
