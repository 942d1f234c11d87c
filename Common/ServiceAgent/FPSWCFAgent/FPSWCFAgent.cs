// The agent through which the view models call the fair-price-shop operations of the main service.
using System;
using System.Collections.ObjectModel;
using Common.SmartePDSService;

namespace Common.ServiceAgent.FPSWCFAgent
{
    public partial class FPSWCFAgent
    {
        #region Asynchronous calls: the caller's handler runs when the answer comes

        /// <summary>
        /// Each asynchronous call here makes a fresh service client, attaches the caller's handler
        /// to that client's Completed event and then starts the call. The method returns at once;
        /// the handler receives the answer in e.Result, or the failure in e.Error. Because the
        /// client is new every time, a handler belongs to this one call, and two calls in flight
        /// never receive each other's answers.
        /// </summary>
        public void ActiveFPSGetAll(EventHandler<ActiveFPSGetAllCompletedEventArgs> callback)
        {
            SmartePDSServiceClient objClient = new SmartePDSServiceClient();
            // The handler is attached before the call starts, so it is already in place however
            // soon the answer is raised.
            objClient.ActiveFPSGetAllCompleted += callback;
            objClient.ActiveFPSGetAllAsync();
        }

        public void BulkTransferRCHeaderGetByBullkTransHeaderId(int intBullkTransHeaderId, EventHandler<BulkTransferRCHeaderGetByBullkTransHeaderIdCompletedEventArgs> callback)
        {
            SmartePDSServiceClient objClient = new SmartePDSServiceClient();
            objClient.BulkTransferRCHeaderGetByBullkTransHeaderIdCompleted += callback;
            objClient.BulkTransferRCHeaderGetByBullkTransHeaderIdAsync(intBullkTransHeaderId);
        }

        /// <summary>
        /// This list comes from a service operation, so it arrives in the handler's e.Result
        /// instead of as a query that the caller runs, as the data-service searches do.
        /// </summary>
        public void BulkTransferSearchViewGetByBPId(int intBPId, EventHandler<BulkTransferSearchViewGetByBPIdCompletedEventArgs> callback)
        {
            SmartePDSServiceClient objClient = new SmartePDSServiceClient();
            objClient.BulkTransferSearchViewGetByBPIdCompleted += callback;
            objClient.BulkTransferSearchViewGetByBPIdAsync(intBPId);
        }

        /// <summary>
        /// Only the header id is sent. A transport failure reaches the handler in e.Error and is
        /// not thrown here.
        /// </summary>
        public void FPSHeaderDelete(int intHeaderId, EventHandler<FPSHeaderDeleteCompletedEventArgs> callback)
        {
            SmartePDSServiceClient objClient = new SmartePDSServiceClient();
            objClient.FPSHeaderDeleteCompleted += callback;
            objClient.FPSHeaderDeleteAsync(intHeaderId);
        }

        /// <summary>
        /// Edit and insert send the whole returndbmlFPSDetail. The handler receives the service's
        /// own returned detail in e.Result, not the object that was passed in.
        /// </summary>
        public void FPSHeaderEdit(returndbmlFPSDetail objreturndbmlFPSDetail, EventHandler<FPSHeaderEditCompletedEventArgs> callback)
        {
            SmartePDSServiceClient objClient = new SmartePDSServiceClient();
            objClient.FPSHeaderEditCompleted += callback;
            objClient.FPSHeaderEditAsync(objreturndbmlFPSDetail);
        }

        /// <summary>
        /// This is the asynchronous form of the synchronous FPSHeaderGetByHeaderId in
        /// FPSWCFAgent.Controls.cs. The two overloads differ only by the callback, so a call
        /// without a handler blocks and returns the detail instead.
        /// </summary>
        public void FPSHeaderGetByHeaderId(int intHeaderId, EventHandler<FPSHeaderGetByHeaderIdCompletedEventArgs> callback)
        {
            SmartePDSServiceClient objClient = new SmartePDSServiceClient();
            objClient.FPSHeaderGetByHeaderIdCompleted += callback;
            objClient.FPSHeaderGetByHeaderIdAsync(intHeaderId);
        }

        public void FPSHeaderInsert(returndbmlFPSDetail objreturndbmlFPSDetail, EventHandler<FPSHeaderInsertCompletedEventArgs> callback)
        {
            SmartePDSServiceClient objClient = new SmartePDSServiceClient();
            objClient.FPSHeaderInsertCompleted += callback;
            objClient.FPSHeaderInsertAsync(objreturndbmlFPSDetail);
        }

        /// <summary>
        /// The three int keys go to the service in this order: business process, office, shop
        /// header. Swapping two of them would still compile but would ask for the wrong record; the
        /// vendor and welfare calls below share this shape.
        /// </summary>
        public void FPSSuspensionGetByFPSHeaderId(int intBPId, int intOfficeId, int intFPSHeaderId, EventHandler<FPSSuspensionGetByFPSHeaderIdCompletedEventArgs> callback)
        {
            SmartePDSServiceClient objClient = new SmartePDSServiceClient();
            objClient.FPSSuspensionGetByFPSHeaderIdCompleted += callback;
            objClient.FPSSuspensionGetByFPSHeaderIdAsync(intBPId, intOfficeId, intFPSHeaderId);
        }

        /// <summary>
        /// The vendor registration id comes last, after the business process and the office.
        /// </summary>
        public void VendorRegistrationDelete(int intBPId, int intOfficeId, int intVendorRegistrationId, EventHandler<VendorRegistrationDeleteCompletedEventArgs> callback)
        {
            SmartePDSServiceClient objClient = new SmartePDSServiceClient();
            objClient.VendorRegistrationDeleteCompleted += callback;
            objClient.VendorRegistrationDeleteAsync(intBPId, intOfficeId, intVendorRegistrationId);
        }

        public void VendorRegistrationEdit(returndbmlVendor objreturndbmlVendor, EventHandler<VendorRegistrationEditCompletedEventArgs> callback)
        {
            SmartePDSServiceClient objClient = new SmartePDSServiceClient();
            objClient.VendorRegistrationEditCompleted += callback;
            objClient.VendorRegistrationEditAsync(objreturndbmlVendor);
        }

        public void VendorRegistrationGetByVendorRegistrationId(int intBPId, int intOfficeId, int intVendorRegistrationId, EventHandler<VendorRegistrationGetByVendorRegistrationIdCompletedEventArgs> callback)
        {
            SmartePDSServiceClient objClient = new SmartePDSServiceClient();
            objClient.VendorRegistrationGetByVendorRegistrationIdCompleted += callback;
            objClient.VendorRegistrationGetByVendorRegistrationIdAsync(intBPId, intOfficeId, intVendorRegistrationId);
        }

        /// <summary>
        /// This differs from the plain lookup above only in the service operation it calls. Reading
        /// e.Result of a failed call throws in a generated proxy, so on error the rebuilt arguments
        /// carry a null result while Error, Cancelled and UserState are passed on unchanged.
        /// </summary>
        public void VendorRegistrationGetByVendorRegistrationIdForAdd(int intBPId, int intOfficeId, int intVendorRegistrationId, EventHandler<VendorRegistrationGetByVendorRegistrationIdCompletedEventArgs> callback)
        {
            SmartePDSServiceClient objClient = new SmartePDSServiceClient();
            // The callers pass a handler of the plain lookup's arguments, so the answer is handed on in that type.
            objClient.VendorRegistrationGetByVendorRegistrationIdForAddCompleted += (sender, e) => callback(sender, new VendorRegistrationGetByVendorRegistrationIdCompletedEventArgs(new object[] { e.Error == null ? e.Result : null }, e.Error, e.Cancelled, e.UserState));
            // Only the wrapping lambda is attached to ForAddCompleted; the caller's handler is
            // reached through it.
            objClient.VendorRegistrationGetByVendorRegistrationIdForAddAsync(intBPId, intOfficeId, intVendorRegistrationId);
        }

        public void VendorRegistrationInsert(returndbmlVendor objreturndbmlVendor, EventHandler<VendorRegistrationInsertCompletedEventArgs> callback)
        {
            SmartePDSServiceClient objClient = new SmartePDSServiceClient();
            objClient.VendorRegistrationInsertCompleted += callback;
            objClient.VendorRegistrationInsertAsync(objreturndbmlVendor);
        }

        /// <summary>
        /// Same key order as the vendor delete: business process, office, then the welfare
        /// institution id.
        /// </summary>
        public void WelfareInstitutionsDelete(int intBPId, int intOfficeId, int intWelfareInstitutionsId, EventHandler<WelfareInstitutionsDeleteCompletedEventArgs> callback)
        {
            SmartePDSServiceClient objClient = new SmartePDSServiceClient();
            objClient.WelfareInstitutionsDeleteCompleted += callback;
            objClient.WelfareInstitutionsDeleteAsync(intBPId, intOfficeId, intWelfareInstitutionsId);
        }

        public void WelfareInstitutionsEdit(returndbmlWelfareInstitutions objreturndbmlWelfareInstitutions, EventHandler<WelfareInstitutionsEditCompletedEventArgs> callback)
        {
            SmartePDSServiceClient objClient = new SmartePDSServiceClient();
            objClient.WelfareInstitutionsEditCompleted += callback;
            objClient.WelfareInstitutionsEditAsync(objreturndbmlWelfareInstitutions);
        }

        /// <summary>
        /// This looks a record up by its single key alone, whereas
        /// WelfareInstitutionsGetByWelfareInstitutionsId below also sends the business process and
        /// the office.
        /// </summary>
        public void WelfareInstitutionsGetByPkId(int intWelfareInstitutionsId, EventHandler<WelfareInstitutionsGetByPkIdCompletedEventArgs> callback)
        {
            SmartePDSServiceClient objClient = new SmartePDSServiceClient();
            objClient.WelfareInstitutionsGetByPkIdCompleted += callback;
            objClient.WelfareInstitutionsGetByPkIdAsync(intWelfareInstitutionsId);
        }

        public void WelfareInstitutionsGetByWelfareInstitutionsId(int intBPId, int intOfficeId, int intWelfareInstitutionsId, EventHandler<WelfareInstitutionsGetByWelfareInstitutionsIdCompletedEventArgs> callback)
        {
            SmartePDSServiceClient objClient = new SmartePDSServiceClient();
            objClient.WelfareInstitutionsGetByWelfareInstitutionsIdCompleted += callback;
            objClient.WelfareInstitutionsGetByWelfareInstitutionsIdAsync(intBPId, intOfficeId, intWelfareInstitutionsId);
        }

        /// <summary>
        /// The whole returndbmlWelfareInstitutions is sent; the saved result comes back in the
        /// handler's e.Result.
        /// </summary>
        public void WelfareInstitutionsInsert(returndbmlWelfareInstitutions objreturndbmlWelfareInstitutions, EventHandler<WelfareInstitutionsInsertCompletedEventArgs> callback)
        {
            SmartePDSServiceClient objClient = new SmartePDSServiceClient();
            objClient.WelfareInstitutionsInsertCompleted += callback;
            objClient.WelfareInstitutionsInsertAsync(objreturndbmlWelfareInstitutions);
        }

        #endregion

        #region Synchronous calls

        /// <summary>
        /// From here on, each call blocks the calling thread until the service answers, and any
        /// failure is thrown to the caller instead of arriving in an event. The shop unique id
        /// comes first here, then the header id.
        /// </summary>
        public returndbmlRCTransfer ActiveRCViewForTransferGetByFPSId(int intFPSUniqueId, int intHeaderId)
        {
            return new SmartePDSServiceClient().ActiveRCViewForTransferGetByFPSId(intFPSUniqueId, intHeaderId);
        }

        /// <summary>
        /// This delete returns the returndbmlStatus wrapper, while FPSRCTransferDelete and
        /// FPSRCTransferInsert below return a bare dbmlStatus, so the callers read the outcome
        /// differently.
        /// </summary>
        public returndbmlStatus BulkTransferRationcardDelete(int intBullkTransHeaderId)
        {
            return new SmartePDSServiceClient().BulkTransferRationcardDelete(intBullkTransHeaderId);
        }

        /// <summary>
        /// Edit and RCBulkTransferRationcardInsert both send and return the whole
        /// returndbmlBulkTransferRationcard.
        /// </summary>
        public returndbmlBulkTransferRationcard BulkTransferRationcardEdit(returndbmlBulkTransferRationcard objreturndbmlBulkTransferRationcard)
        {
            return new SmartePDSServiceClient().BulkTransferRationcardEdit(objreturndbmlBulkTransferRationcard);
        }

        /// <summary>
        /// These are synchronous lookups of single keys, acknowledgement id or shop no, beside the
        /// data-service queries on the same active-shop view.
        /// </summary>
        public returndbmlFPSActiveHeaderSearchView FPSActiveHeaderSearchViewGetByAcknowledgementId(int intAcknowledgementId)
        {
            return new SmartePDSServiceClient().FPSActiveHeaderSearchViewGetByAcknowledgementId(intAcknowledgementId);
        }

        /// <summary>
        /// The shop no is a string and is passed unchanged, with no trimming or case change here.
        /// </summary>
        public returndbmlFPSActiveHeaderSearchView FPSActiveHeaderSearchViewGetByShopNo(string strShopNo)
        {
            return new SmartePDSServiceClient().FPSActiveHeaderSearchViewGetByShopNo(strShopNo);
        }

        /// <summary>
        /// Delete and insert each send a whole collection of transfer rows in one call and return
        /// one status for all of them.
        /// </summary>
        public dbmlStatus FPSRCTransferDelete(ObservableCollection<dbmlFPSRCTransfer> objdbmlFPSRCTransfer)
        {
            return new SmartePDSServiceClient().FPSRCTransferDelete(objdbmlFPSRCTransfer);
        }

        public dbmlStatus FPSRCTransferInsert(ObservableCollection<dbmlFPSRCTransfer> objdbmlFPSRCTransfer)
        {
            return new SmartePDSServiceClient().FPSRCTransferInsert(objdbmlFPSRCTransfer);
        }

        public returndbmlRCTransfer FPSRCTransferViewGetByBPIdDocId(int intBPId, int intDocId)
        {
            return new SmartePDSServiceClient().FPSRCTransferViewGetByBPIdDocId(intBPId, intDocId);
        }

        /// <summary>
        /// Suspension edit and insert are synchronous, while FPSSuspensionGetByFPSHeaderId above is
        /// asynchronous.
        /// </summary>
        public returndbmlFPSSuspension FPSSuspensionEdit(returndbmlFPSSuspension objreturndbmlFPSSuspension)
        {
            return new SmartePDSServiceClient().FPSSuspensionEdit(objreturndbmlFPSSuspension);
        }

        public returndbmlFPSSuspension FPSSuspensionInsert(returndbmlFPSSuspension objreturndbmlFPSSuspension)
        {
            return new SmartePDSServiceClient().FPSSuspensionInsert(objreturndbmlFPSSuspension);
        }

        public returndbmlBulkTransferRationcard RCBulkTransferRationcardInsert(returndbmlBulkTransferRationcard objreturndbmlBulkTransferRationcard)
        {
            return new SmartePDSServiceClient().RCBulkTransferRationcardInsert(objreturndbmlBulkTransferRationcard);
        }

        /// <summary>
        /// This and bulkTransDetailViewGetbyDestFPSuniqueId both return
        /// returndbmlBulkTransferRationcard; they differ only in the service operation called.
        /// </summary>
        public returndbmlBulkTransferRationcard RCTransferViewGetbyFPSuniqueId(int intFPSUniqueId)
        {
            return new SmartePDSServiceClient().RCTransferViewGetbyFPSuniqueId(intFPSUniqueId);
        }

        /// <summary>
        /// This is the synchronous inspection edit, beside the asynchronous
        /// WelfareInstitutionsEdit, and parallel to FPSHeaderEditForInspection in
        /// FPSWCFAgent.Controls.cs.
        /// </summary>
        public returndbmlWelfareInstitutions WelfareInstitutionsEditForInspection(returndbmlWelfareInstitutions objreturndbmlWelfareInstitutions)
        {
            return new SmartePDSServiceClient().WelfareInstitutionsEditForInspection(objreturndbmlWelfareInstitutions);
        }

        public returndbmlBulkTransferRationcard bulkTransDetailViewGetbyDestFPSuniqueId(int intDestFPSUniqueId)
        {
            return new SmartePDSServiceClient().bulkTransDetailViewGetbyDestFPSuniqueId(intDestFPSUniqueId);
        }

        #endregion
    }
}
