// Stand-in for the program's main service: the operations of the shared controls (attached files,
// the inspection and licence panels' save, rendered reports) and of the saved-case search.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using Common.SmartePDSService;

namespace Server
{
    public partial class SmartePDSService
    {
        #region Attached files
        public returndbmlDocument DocumentGetByBPIdDocId(int intBPId, int intDocId)
        {
            return Db.GetBy<returndbmlDocument>("DocId", intDocId, "BPId", intBPId);
        }

        public returndbmlDocument DocumentInsert(dbmlDocument objdbmlDocument)
        {
            return Db.Run(() =>
            {
                Db.Table<dbmlDocument>().Edit(objdbmlDocument);
                return Db.GetBy<returndbmlDocument>("DocId", objdbmlDocument.DocId, "BPId", objdbmlDocument.BPId);
            });
        }
        #endregion

        #region Inspection and licence panels
        /// <summary>Stores the header's visit date and time and the inspection and licence rows sent.</summary>
        public returndbmlFPSDetail FPSHeaderEditForInspection(returndbmlFPSDetail objreturndbmlFPSDetail)
        {
            return Db.Run(() =>
            {
                dbmlFPSHeader rowSent = (objreturndbmlFPSDetail.objdbmlHeader ?? new System.Collections.ObjectModel.ObservableCollection<dbmlFPSHeader>()).FirstOrDefault();
                dbmlFPSHeader rowHeader = rowSent == null ? null : Db.Table<dbmlFPSHeader>().Find(rowSent.HeaderId);
                if (rowHeader == null) return Db.Fail<returndbmlFPSDetail>("No shop document to save the inspection to");
                rowHeader.VisitDate = rowSent.VisitDate;
                rowHeader.VisitTime = rowSent.VisitTime;
                returndbmlFPSDetail objPanels = new returndbmlFPSDetail();
                objPanels.objdbmlFPSInspection = objreturndbmlFPSDetail.objdbmlFPSInspection;
                objPanels.objdbmlLicenseDetail = objreturndbmlFPSDetail.objdbmlLicenseDetail;
                Db.SaveDetails(objPanels, null, "HeaderId", rowHeader.HeaderId, rowHeader.BPId);
                return FPSHeaderGetByHeaderId(rowHeader.HeaderId);
            });
        }
        #endregion

        #region Saved-case search
        public returndbmlFPSHeaderSearchView FPSHeaderSearchViewGetByBPIdAcknowledgementId(int intBPId, int intAcknowledgementId)
        {
            return Db.Answer<returndbmlFPSHeaderSearchView, dbmlFPSHeaderSearchView>(Db.Table<dbmlFPSHeader>().Where("BPId", intBPId, "AcknowledgementId", intAcknowledgementId).Select(h => Prop.Copy<dbmlFPSHeaderSearchView>(h)));
        }
        #endregion

        #region Reports
        /// <summary>
        /// A report rendered as text: the fields of the document (the row keyed intDocId of the
        /// business process in a stored table of documents: rows with a business process and no
        /// DocId), the rows linked to it in the other stored tables (as GetDoc finds them) and the
        /// steps of its workflow.
        /// </summary>
        public returndbmlReport ReportGetByReportNameBPIdDocId(string strReportName, int intBPId, int intDocId)
        {
            return Db.Run(() =>
            {
                StringBuilder sbText = new StringBuilder();
                dbmlBusinessProcess rowProcess = Db.Table<dbmlBusinessProcess>().Find(intBPId);
                foreach (Table objTable in Db.Tables.Where(t => t.ViewRows == null && t.KeyName != null && !Db.IsActivity(t.RowType) && !Prop.Has(t.RowType, "DocId") && t.RowType != typeof(dbmlBusinessProcess) && Db.Aliases("BPId").Any(a => Prop.Has(t.RowType, a))))
                {
                    foreach (object row in objTable.Where(objTable.KeyName, intDocId, "BPId", intBPId).SelectMany(r => new[] { r }.Concat(Db.Tables.Where(t => t != objTable && t.ViewRows == null && !Db.IsActivity(t.RowType)).SelectMany(t => t.Where(Db.DocKeys(objTable, r, intDocId))))))
                    {
                        foreach (PropertyInfo p in Prop.All(row.GetType()).Where(p => Db.RowTypeOf(p) == null && p.PropertyType != typeof(byte[])).OrderBy(p => p.Name))
                        {
                            object value = p.GetValue(row, null);
                            if (value != null) sbText.AppendLine(p.Name + ": " + value);
                        }
                    }
                }
                if (sbText.Length == 0) return Db.Fail<returndbmlReport>("No document " + intDocId + " of business process " + intBPId);
                sbText.AppendLine();
                sbText.AppendLine("Workflow:");
                foreach (dbmlWorkFlowActivityView row in Db.Table<dbmlWorkFlowActivityView>().Where("DocId", intDocId, "BPId", intBPId))
                {
                    sbText.AppendLine("  step " + row.WorkFlowId + ", status " + row.StatusPropertyId + ", user " + row.UserId + (row.Active == true ? " (current)" : "") + (string.IsNullOrEmpty(row.Remark) ? "" : ": " + row.Remark));
                }
                returndbmlReport objreturndbmlReport = Db.Packet<returndbmlReport>(t => null);
                objreturndbmlReport.ReportTitle = strReportName + (rowProcess == null ? "" : " - " + rowProcess.ViewTitle);
                objreturndbmlReport.ReportText = sbText.ToString();
                return objreturndbmlReport;
            });
        }
        #endregion
    }
}
