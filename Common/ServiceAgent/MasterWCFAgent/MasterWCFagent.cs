// The agent through which the view models call the master-data operations of the main service.
using System;
using Common.SmartePDSService;

namespace Common.ServiceAgent.MasterWCFAgent
{
    public partial class MasterWCFagent
    {
        #region Asynchronous calls: the caller's handler runs when the answer comes

        /// <summary>
        /// Every asynchronous method here follows the same steps: a fresh client per call, the
        /// caller's handler attached to that client's completed event, then the call started; the
        /// method returns at once and the handler later reads the answer from the event's Result.
        /// </summary>
        public void AreaGetByTehsilId(int intTehsilId, EventHandler<AreaGetByTehsilIdCompletedEventArgs> callback)
        {
            // A new client each time means the handler is the only one on this client's event;
            // with a shared client, every call would add one more subscription and old handlers
            // would fire again.
            SmartePDSServiceClient objClient = new SmartePDSServiceClient();
            // Attached before the call starts so the completion is never raised with no handler on
            // it.
            objClient.AreaGetByTehsilIdCompleted += callback;
            objClient.AreaGetByTehsilIdAsync(intTehsilId);
        }

        public void BankGetAll(EventHandler<BankGetAllCompletedEventArgs> callback)
        {
            SmartePDSServiceClient objClient = new SmartePDSServiceClient();
            objClient.BankGetAllCompleted += callback;
            objClient.BankGetAllAsync();
        }

        public void CommodityGetAll(EventHandler<CommodityGetAllCompletedEventArgs> callback)
        {
            SmartePDSServiceClient objClient = new SmartePDSServiceClient();
            objClient.CommodityGetAllCompleted += callback;
            objClient.CommodityGetAllAsync();
        }

        public void DistinctRateCategoryGetAll(EventHandler<DistinctRateCategoryGetAllCompletedEventArgs> callback)
        {
            SmartePDSServiceClient objClient = new SmartePDSServiceClient();
            objClient.DistinctRateCategoryGetAllCompleted += callback;
            objClient.DistinctRateCategoryGetAllAsync();
        }

        public void EmployeeGetByDesignationId(int intDesignationId, EventHandler<EmployeeGetByDesignationIdCompletedEventArgs> callback)
        {
            SmartePDSServiceClient objClient = new SmartePDSServiceClient();
            objClient.EmployeeGetByDesignationIdCompleted += callback;
            objClient.EmployeeGetByDesignationIdAsync(intDesignationId);
        }

        public void GetServerDate(EventHandler<GetServerDateCompletedEventArgs> callback)
        {
            SmartePDSServiceClient objClient = new SmartePDSServiceClient();
            objClient.GetServerDateCompleted += callback;
            // Asynchronous form of the synchronous GetServerDate below; its Result is the same
            // DateTime.
            objClient.GetServerDateAsync();
        }

        public void MastersCollectionGetByBPIdForLookup(int intBPId, EventHandler<MastersCollectionGetByBPIdForLookupCompletedEventArgs> callback)
        {
            SmartePDSServiceClient objClient = new SmartePDSServiceClient();
            objClient.MastersCollectionGetByBPIdForLookupCompleted += callback;
            // intBPId goes straight through, and the lookup answer arrives as
            // MastersCollectionGetByBPIdForLookupCompletedEventArgs.Result.
            objClient.MastersCollectionGetByBPIdForLookupAsync(intBPId);
        }

        public void PropertiesGetByPropertyTypeId(int intPropertyTypeId, EventHandler<PropertiesGetByPropertyTypeIdCompletedEventArgs> callback)
        {
            SmartePDSServiceClient objClient = new SmartePDSServiceClient();
            objClient.PropertiesGetByPropertyTypeIdCompleted += callback;
            objClient.PropertiesGetByPropertyTypeIdAsync(intPropertyTypeId);
        }

        public void SMSLogGetByBPIdDocIdSMSNo(int intBPId, int intDocId, int intSMSNo, EventHandler<SMSLogGetByBPIdDocIdSMSNoCompletedEventArgs> callback)
        {
            SmartePDSServiceClient objClient = new SmartePDSServiceClient();
            objClient.SMSLogGetByBPIdDocIdSMSNoCompleted += callback;
            // The three values are passed on in the same order as the parameters.
            objClient.SMSLogGetByBPIdDocIdSMSNoAsync(intBPId, intDocId, intSMSNo);
        }

        public void UOMGetAll(EventHandler<UOMGetAllCompletedEventArgs> callback)
        {
            SmartePDSServiceClient objClient = new SmartePDSServiceClient();
            objClient.UOMGetAllCompleted += callback;
            objClient.UOMGetAllAsync();
        }

        public void UserGetAll(EventHandler<UserGetAllCompletedEventArgs> callback)
        {
            SmartePDSServiceClient objClient = new SmartePDSServiceClient();
            objClient.UserGetAllCompleted += callback;
            objClient.UserGetAllAsync();
        }

        public void WorkFlowGetByBPId(int intBPId, EventHandler<WorkFlowGetByBPIdCompletedEventArgs> callback)
        {
            SmartePDSServiceClient objClient = new SmartePDSServiceClient();
            objClient.WorkFlowGetByBPIdCompleted += callback;
            objClient.WorkFlowGetByBPIdAsync(intBPId);
        }

        #endregion

        #region Synchronous calls

        // The office and the user are those of the signed-in user.
        public returndbmlBPWFElementLinkView ElementsRightsViewGetByBPIdWorkFlowIdOfficeIdUserId(int intBPId, int intWorkFlowId)
        {
            // SecurityInfoClient is read when the method runs, so the office and user sent are
            // whatever it holds at that moment.
            return new SmartePDSServiceClient().ElementsRightsViewGetByBPIdWorkFlowIdOfficeIdUserId(intBPId, intWorkFlowId, SecurityInfoClient.OfficeId, SecurityInfoClient.UserId);
        }

        public returndbmlEmployee EmployeeGetByEmployeeId(int intEmployeeId)
        {
            // The synchronous calls block until the service answers, and a failure comes back as
            // an exception from the call itself rather than through event arguments.
            return new SmartePDSServiceClient().EmployeeGetByEmployeeId(intEmployeeId);
        }

        public DateTime GetServerDate()
        {
            // Returns the DateTime directly, without the handler round trip of the overload that
            // takes a callback.
            return new SmartePDSServiceClient().GetServerDate();
        }

        public dbmlStatus SMSLogInsert(returndbmlSMS objreturndbmlSMS)
        {
            // The object is sent as given and the service's status is returned unchanged; the
            // agent does not check it.
            return new SmartePDSServiceClient().SMSLogInsert(objreturndbmlSMS);
        }

        #endregion
    }
}
