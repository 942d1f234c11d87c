// The agent's calls that only the shared controls (Common.CustomControls) make.
using System.Data.Services.Client;
using System.Linq;
using Common.SmartePDSService;
using Common.WCFDataServiceRefrence;

namespace Common.ServiceAgent.CommonWCFAgent
{
    public partial class CommonWCFAgent
    {
        #region Synchronous calls of the controls

        /// <summary>
        /// Each call here makes a new service client and waits for the answer before returning, so
        /// a service or transport failure is thrown to the caller rather than reported later.
        /// </summary>
        public returndbmlDocument DocumentGetByBPIdDocId(int intBPId, int intDocId)
        {
            return new SmartePDSServiceClient().DocumentGetByBPIdDocId(intBPId, intDocId);
        }

        public returndbmlDocument DocumentInsert(dbmlDocument objdbmlDocument)
        {
            return new SmartePDSServiceClient().DocumentInsert(objdbmlDocument);
        }

        public returndbmlReport ReportGetByReportNameBPIdDocId(string strReportName, int intBPId, int intDocId)
        {
            return new SmartePDSServiceClient().ReportGetByReportNameBPIdDocId(strReportName, intBPId, intDocId);
        }

        #endregion

        #region Data service

        /// <summary>
        /// The agent's own data-service context. It is created on the first history query and
        /// reused for later ones on the same agent instance.
        /// </summary>
        private DataServiceEntities objDataServiceEntities;

        /// <summary>The workflow history of a document, newest first.</summary>
        public DataServiceQuery<edmxWorkFlowActivityTrackView> DSWorkFlowActivityTrackGetByBPIdDocId(int intBPId, int intDocId)
        {
            if (objDataServiceEntities == null)
            {
                objDataServiceEntities = new DataServiceEntities();
            }
            // The filter and the ordering become part of the query sent to the service. Nothing is
            // fetched until the caller enumerates the query, which ucTrack does at once in its
            // DSQueryTrack setter.
            return (DataServiceQuery<edmxWorkFlowActivityTrackView>)objDataServiceEntities.WorkFlowActivityTrackView
                .Where(x => x.BPId == intBPId && x.DocId == intDocId).OrderByDescending(x => x.WorkFlowActivityId);
        }

        #endregion
    }
}
