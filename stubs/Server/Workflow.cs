// Stand-in for the program's workflow procedures: the activity rows that the screens send move a
// document along its workflow; all of a document's rows stay stored, so they make its track.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Server
{
    public static partial class Db
    {
        /// <summary>Whether rows of this type are workflow activities (current step and track of a document).</summary>
        public static bool IsActivity(Type t)
        {
            return t.Name == "dbmlWorkFlowActivityView" || t.Name == "dbmlWorkFlowActivity";
        }

        /// <summary>The business process of a workflow step (its BPId tag given by the seed).</summary>
        public static int? BPIdOfWorkFlow(object intWorkFlowId)
        {
            if (intWorkFlowId == null) return null;
            Table objWorkFlow = Tables.FirstOrDefault(t => t.RowType.Name == "dbmlWorkFlow");
            if (objWorkFlow == null) return null;
            object row = objWorkFlow.Where("WorkFlowId", intWorkFlowId).FirstOrDefault();
            return row == null ? null : ToInt(objWorkFlow.Lookup(row, "BPId"));
        }

        /// <summary>
        /// Records the activity rows a screen sends. A row with key 0 is a new step: the document's
        /// active rows become inactive and the row is stored (so the newest rows are the current
        /// step and the older ones its history). A row with a key replaces the stored one (accept,
        /// release, change of status). The document then takes the status of its active row.
        /// </summary>
        public static List<object> SaveActivities(IEnumerable<object> rows, int? intBPId)
        {
            List<object> lstSaved = new List<object>();
            List<object> lstRows = rows.ToList();
            if (lstRows.Count == 0) return lstSaved;
            Table objActivity = Table(lstRows[0].GetType());
            bool blnDeactivated = false;
            foreach (object row in lstRows)
            {
                int? intRowBPId = intBPId ?? BPIdOfWorkFlow(Prop.Get(row, "WorkFlowId")) ?? BPIdOfWorkFlow(Prop.Get(row, "StatusWorkflowId"));
                object objDocId = Prop.Get(row, "DocId");
                bool blnNew = objActivity.KeyOf(row) == 0;
                if (blnNew)
                {
                    if (!blnDeactivated)
                    {
                        foreach (object old in objActivity.Where("DocId", objDocId, "BPId", intRowBPId)) Prop.Set(old, "Active", false);
                        blnDeactivated = true;
                    }
                    if (Prop.Get(row, "ActivityDate") == null) Prop.Set(row, "ActivityDate", DateTime.Now);
                    objActivity.Insert(row, "BPId", intRowBPId);
                }
                else
                {
                    Prop.Set(row, "ActivityDate", Prop.Get(objActivity.Where(objActivity.KeyName, objActivity.KeyOf(row)).FirstOrDefault(), "ActivityDate") ?? Prop.Get(row, "ActivityDate"));
                    objActivity.Edit(row, "BPId", intRowBPId);
                }
                lstSaved.Add(row);
                object rowActive = objActivity.Where("DocId", objDocId, "BPId", intRowBPId).LastOrDefault(r => Convert.ToBoolean(Prop.Get(r, "Active")));
                MoveDocument(objDocId, intRowBPId, rowActive);
                // A new step that approves the case carries out what the case decides.
                if (blnNew && rowActive == row && ToInt(Prop.Get(row, "StatusPropertyId")) == Common.CommonHardCodeFunctions.ApproveStatus) Views.Approve(Convert.ToInt32(objDocId), intRowBPId);
            }
            // The active row (the document's current step) comes first: the screens take the first row of the answer as the current step.
            return lstSaved.OrderByDescending(r => Convert.ToBoolean(Prop.Get(r, "Active"))).ToList();
        }

        /// <summary>
        /// Puts a new document at the first step of its business process's workflow: an active,
        /// open activity held by the user who created it.
        /// </summary>
        public static void StartWorkFlow(object rowDoc, int intDocId, int? intBPId)
        {
            if (intBPId == null) return;
            Table objWorkFlow = Tables.FirstOrDefault(t => t.RowType.Name == "dbmlWorkFlow");
            Table objActivity = Tables.FirstOrDefault(t => IsActivity(t.RowType) && t.ViewRows == null);
            if (objWorkFlow == null || objActivity == null || objActivity.Where("DocId", intDocId, "BPId", intBPId).Any()) return;
            object rowFirst = objWorkFlow.Where("BPId", intBPId).OrderBy(r => Convert.ToInt32(Prop.Get(r, "Sequence") ?? 0)).FirstOrDefault();
            if (rowFirst == null) return;
            int intUserId = ToInt(Prop.Get(rowDoc, "CreateId")) ?? Seed.UserId;
            object rowActivity = Activator.CreateInstance(objActivity.RowType);
            Prop.Set(rowActivity, "DocId", intDocId);
            Prop.Set(rowActivity, "WorkFlowId", Prop.Get(rowFirst, "WorkFlowId"));
            Prop.Set(rowActivity, "StatusWorkflowId", Prop.Get(rowFirst, "WorkFlowId"));
            Prop.Set(rowActivity, "StatusPropertyId", Common.CommonHardCodeFunctions.OpenStatus);
            Prop.Set(rowActivity, "ActivityPropId", Common.CommonHardCodeFunctions.AcceptActivityId);
            Prop.Set(rowActivity, "Active", true);
            Prop.Set(rowActivity, "OfficeId", ToInt(Prop.Get(rowDoc, "OfficeId")) ?? Seed.OfficeId);
            Prop.Set(rowActivity, "UserId", intUserId == 0 ? Seed.UserId : intUserId);
            Prop.Set(rowActivity, "PriorUserId", intUserId == 0 ? Seed.UserId : intUserId);
            Prop.Set(rowActivity, "Remark", "Created");
            SaveActivities(new[] { rowActivity }, intBPId);
        }

        /// <summary>Gives the document (the row keyed DocId of its business process, in any stored table) the status of its active step.</summary>
        private static void MoveDocument(object objDocId, int? intBPId, object rowActive)
        {
            if (objDocId == null || rowActive == null || intBPId == null) return;
            object objStatus = Prop.Get(rowActive, "StatusPropertyId");
            foreach (Table objTable in Tables.Where(t => t.ViewRows == null && t.KeyName != null && !IsActivity(t.RowType) && !Prop.Has(t.RowType, "DocId") && Prop.Has(t.RowType, "StatusPropertyId")))
            {
                foreach (object row in objTable.Where(objTable.KeyName, objDocId, "BPId", intBPId))
                {
                    if (objTable.Lookup(row, "BPId") != null) Prop.Set(row, "StatusPropertyId", objStatus);
                }
            }
        }
    }
}
