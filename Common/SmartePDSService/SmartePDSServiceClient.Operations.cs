// The client of the main service: a plain method for each operation, and XAsync with an XCompleted event
// for each operation that the module calls with a callback.
using System;
using System.Collections.ObjectModel;

namespace Common.SmartePDSService
{
    public partial class SmartePDSServiceClient
    {
        /// <summary>
        /// Each operation has a plain method like this one. It calls the service through
        /// ClientBase's Channel and blocks the calling thread until the answer arrives. A service
        /// fault or transport failure is thrown straight to the caller as an exception, so a call
        /// made on the UI thread freezes the view for the whole round trip.
        /// </summary>
        public returndbmlActiveFPS ActiveFPSGetAll() { return Channel.ActiveFPSGetAll(); }
        /// <summary>
        /// This event is raised once for each completed ActiveFPSGetAllAsync call, and every
        /// subscriber receives it. It is raised on the synchronization context that was current
        /// when the Async method was called, so a call made from the UI thread delivers its result
        /// back on the UI thread.
        /// </summary>
        public event EventHandler<ActiveFPSGetAllCompletedEventArgs> ActiveFPSGetAllCompleted;
        /// <summary>
        /// Returns at once without a value. InvokeAsync creates the AsyncOperation on this thread
        /// and then queues the service call on the thread pool. Nothing here can cancel a call once
        /// it has been queued.
        /// </summary>
        public void ActiveFPSGetAllAsync()
        {
            // On success the completion lambda gets a one-element array holding the result and a
            // null exception. On failure the result slot is null and the exception is passed along
            // instead of being thrown. The cancelled flag is always false, and the state is always
            // null because InvokeAsync is given no user state. The event is read only when the
            // call completes, so a handler attached after the call but before it finishes still
            // runs; with no handler attached, the result is dropped.
            InvokeAsync(() => Channel.ActiveFPSGetAll(), (objResults, exError, objState) => ActiveFPSGetAllCompleted?.Invoke(this, new ActiveFPSGetAllCompletedEventArgs(objResults, exError, false, objState)));
        }

        /// <summary>
        /// Has no Async pair, so any caller of this operation blocks until the service answers.
        /// </summary>
        public returndbmlRCTransfer ActiveRCViewForTransferGetByFPSId(int intFPSUniqueId, int intHeaderId) { return Channel.ActiveRCViewForTransferGetByFPSId(intFPSUniqueId, intHeaderId); }

        public returndbmlBulkTransferRationcard BulkTransferRCHeaderGetByBullkTransHeaderId(int intBullkTransHeaderId) { return Channel.BulkTransferRCHeaderGetByBullkTransHeaderId(intBullkTransHeaderId); }
        public event EventHandler<BulkTransferRCHeaderGetByBullkTransHeaderIdCompletedEventArgs> BulkTransferRCHeaderGetByBullkTransHeaderIdCompleted;
        public void BulkTransferRCHeaderGetByBullkTransHeaderIdAsync(int intBullkTransHeaderId)
        {
            // If two calls of this operation overlap, both raise the same event to every handler.
            // The state is null in both, so a handler cannot tell which request an answer belongs
            // to. Answers arrive in the order the service finishes, not the order the calls were
            // made.
            InvokeAsync(() => Channel.BulkTransferRCHeaderGetByBullkTransHeaderId(intBullkTransHeaderId), (objResults, exError, objState) => BulkTransferRCHeaderGetByBullkTransHeaderIdCompleted?.Invoke(this, new BulkTransferRCHeaderGetByBullkTransHeaderIdCompletedEventArgs(objResults, exError, false, objState)));
        }

        /// <summary>
        /// Synchronous only. A failure the service reports comes back inside the returned status,
        /// while a failed call itself is thrown as an exception.
        /// </summary>
        public returndbmlStatus BulkTransferRationcardDelete(int intBullkTransHeaderId) { return Channel.BulkTransferRationcardDelete(intBullkTransHeaderId); }

        /// <summary>
        /// The argument is serialized when the call is made. The edited record comes back as a
        /// separate deserialized object, and the argument passed in is not updated by the service.
        /// </summary>
        public returndbmlBulkTransferRationcard BulkTransferRationcardEdit(returndbmlBulkTransferRationcard objreturndbmlBulkTransferRationcard) { return Channel.BulkTransferRationcardEdit(objreturndbmlBulkTransferRationcard); }

        public returndbmlBulkTransferSearchView BulkTransferSearchViewGetByBPId(int intBPId) { return Channel.BulkTransferSearchViewGetByBPId(intBPId); }
        public event EventHandler<BulkTransferSearchViewGetByBPIdCompletedEventArgs> BulkTransferSearchViewGetByBPIdCompleted;
        public void BulkTransferSearchViewGetByBPIdAsync(int intBPId)
        {
            // Same pattern as the other Async methods: the int is captured by the closure and sent
            // when the thread-pool worker runs the call.
            InvokeAsync(() => Channel.BulkTransferSearchViewGetByBPId(intBPId), (objResults, exError, objState) => BulkTransferSearchViewGetByBPIdCompleted?.Invoke(this, new BulkTransferSearchViewGetByBPIdCompletedEventArgs(objResults, exError, false, objState)));
        }

        /// <summary>
        /// This operation and the one below return the same view type: one searches by
        /// acknowledgement id, the other by shop number.
        /// </summary>
        public returndbmlFPSActiveHeaderSearchView FPSActiveHeaderSearchViewGetByAcknowledgementId(int intAcknowledgementId) { return Channel.FPSActiveHeaderSearchViewGetByAcknowledgementId(intAcknowledgementId); }

        /// <summary>
        /// The string is passed through as given. Trimming it or checking it for empty or null is
        /// left to the caller.
        /// </summary>
        public returndbmlFPSActiveHeaderSearchView FPSActiveHeaderSearchViewGetByShopNo(string strShopNo) { return Channel.FPSActiveHeaderSearchViewGetByShopNo(strShopNo); }

        /// <summary>
        /// Unlike the status-returning deletes, this returns a returndbmlFPSDetail.
        /// </summary>
        public returndbmlFPSDetail FPSHeaderDelete(int intHeaderId) { return Channel.FPSHeaderDelete(intHeaderId); }
        public event EventHandler<FPSHeaderDeleteCompletedEventArgs> FPSHeaderDeleteCompleted;
        public void FPSHeaderDeleteAsync(int intHeaderId)
        {
            // The event gets the deleted header's detail type, not a status object.
            InvokeAsync(() => Channel.FPSHeaderDelete(intHeaderId), (objResults, exError, objState) => FPSHeaderDeleteCompleted?.Invoke(this, new FPSHeaderDeleteCompletedEventArgs(objResults, exError, false, objState)));
        }

        /// <summary>
        /// FPSHeaderEdit and FPSHeaderInsert take and return the same returndbmlFPSDetail type, so
        /// one object can travel through either call.
        /// </summary>
        public returndbmlFPSDetail FPSHeaderEdit(returndbmlFPSDetail objreturndbmlFPSDetail) { return Channel.FPSHeaderEdit(objreturndbmlFPSDetail); }
        public event EventHandler<FPSHeaderEditCompletedEventArgs> FPSHeaderEditCompleted;
        public void FPSHeaderEditAsync(returndbmlFPSDetail objreturndbmlFPSDetail)
        {
            // The lambda captures a reference to the caller's object, and serialization happens
            // only when the worker thread runs the call. Changes made to the object after
            // FPSHeaderEditAsync returns but before the call starts can therefore be sent. Leave
            // the object unchanged until FPSHeaderEditCompleted is raised.
            InvokeAsync(() => Channel.FPSHeaderEdit(objreturndbmlFPSDetail), (objResults, exError, objState) => FPSHeaderEditCompleted?.Invoke(this, new FPSHeaderEditCompletedEventArgs(objResults, exError, false, objState)));
        }

        public returndbmlFPSDetail FPSHeaderGetByHeaderId(int intHeaderId) { return Channel.FPSHeaderGetByHeaderId(intHeaderId); }
        public event EventHandler<FPSHeaderGetByHeaderIdCompletedEventArgs> FPSHeaderGetByHeaderIdCompleted;
        public void FPSHeaderGetByHeaderIdAsync(int intHeaderId)
        {
            // The header id is an int value, so it is fixed at the moment of the call.
            InvokeAsync(() => Channel.FPSHeaderGetByHeaderId(intHeaderId), (objResults, exError, objState) => FPSHeaderGetByHeaderIdCompleted?.Invoke(this, new FPSHeaderGetByHeaderIdCompletedEventArgs(objResults, exError, false, objState)));
        }

        /// <summary>
        /// Nothing here guards against repeats: calling the insert twice, for example from a double
        /// click, sends two inserts.
        /// </summary>
        public returndbmlFPSDetail FPSHeaderInsert(returndbmlFPSDetail objreturndbmlFPSDetail) { return Channel.FPSHeaderInsert(objreturndbmlFPSDetail); }
        public event EventHandler<FPSHeaderInsertCompletedEventArgs> FPSHeaderInsertCompleted;
        public void FPSHeaderInsertAsync(returndbmlFPSDetail objreturndbmlFPSDetail)
        {
            // As with the edit, the object is read on the worker thread, so it must not change
            // until FPSHeaderInsertCompleted is raised.
            InvokeAsync(() => Channel.FPSHeaderInsert(objreturndbmlFPSDetail), (objResults, exError, objState) => FPSHeaderInsertCompleted?.Invoke(this, new FPSHeaderInsertCompletedEventArgs(objResults, exError, false, objState)));
        }

        /// <summary>
        /// The insert below and this delete take the same collection type. The whole collection is
        /// serialized on the calling thread before the call returns.
        /// </summary>
        public dbmlStatus FPSRCTransferDelete(ObservableCollection<dbmlFPSRCTransfer> objdbmlFPSRCTransfer) { return Channel.FPSRCTransferDelete(objdbmlFPSRCTransfer); }

        public dbmlStatus FPSRCTransferInsert(ObservableCollection<dbmlFPSRCTransfer> objdbmlFPSRCTransfer) { return Channel.FPSRCTransferInsert(objdbmlFPSRCTransfer); }

        public returndbmlRCTransfer FPSRCTransferViewGetByBPIdDocId(int intBPId, int intDocId) { return Channel.FPSRCTransferViewGetByBPIdDocId(intBPId, intDocId); }

        public returndbmlFPSSuspension FPSSuspensionEdit(returndbmlFPSSuspension objreturndbmlFPSSuspension) { return Channel.FPSSuspensionEdit(objreturndbmlFPSSuspension); }

        /// <summary>
        /// All three arguments are ints in the order BP, office, header. Passing them in the wrong
        /// order still compiles and silently queries different ids.
        /// </summary>
        public returndbmlFPSSuspension FPSSuspensionGetByFPSHeaderId(int intBPId, int intOfficeId, int intFPSHeaderId) { return Channel.FPSSuspensionGetByFPSHeaderId(intBPId, intOfficeId, intFPSHeaderId); }
        public event EventHandler<FPSSuspensionGetByFPSHeaderIdCompletedEventArgs> FPSSuspensionGetByFPSHeaderIdCompleted;
        public void FPSSuspensionGetByFPSHeaderIdAsync(int intBPId, int intOfficeId, int intFPSHeaderId)
        {
            // The three ints are captured by value when FPSSuspensionGetByFPSHeaderIdAsync is
            // called.
            InvokeAsync(() => Channel.FPSSuspensionGetByFPSHeaderId(intBPId, intOfficeId, intFPSHeaderId), (objResults, exError, objState) => FPSSuspensionGetByFPSHeaderIdCompleted?.Invoke(this, new FPSSuspensionGetByFPSHeaderIdCompletedEventArgs(objResults, exError, false, objState)));
        }

        /// <summary>
        /// Suspension insert and edit are synchronous only; only the lookup above has an Async
        /// pair.
        /// </summary>
        public returndbmlFPSSuspension FPSSuspensionInsert(returndbmlFPSSuspension objreturndbmlFPSSuspension) { return Channel.FPSSuspensionInsert(objreturndbmlFPSSuspension); }

        public returndbmlBulkTransferRationcard RCBulkTransferRationcardInsert(returndbmlBulkTransferRationcard objreturndbmlBulkTransferRationcard) { return Channel.RCBulkTransferRationcardInsert(objreturndbmlBulkTransferRationcard); }

        public returndbmlBulkTransferRationcard RCTransferViewGetbyFPSuniqueId(int intFPSUniqueId) { return Channel.RCTransferViewGetbyFPSuniqueId(intFPSUniqueId); }

        /// <summary>
        /// The vendor delete, edit, get and insert operations all take BP and office ids first, in
        /// the same order, followed by the vendor registration id or object.
        /// </summary>
        public returndbmlVendor VendorRegistrationDelete(int intBPId, int intOfficeId, int intVendorRegistrationId) { return Channel.VendorRegistrationDelete(intBPId, intOfficeId, intVendorRegistrationId); }
        public event EventHandler<VendorRegistrationDeleteCompletedEventArgs> VendorRegistrationDeleteCompleted;
        public void VendorRegistrationDeleteAsync(int intBPId, int intOfficeId, int intVendorRegistrationId)
        {
            // The result is a returndbmlVendor, so a handler reads the outcome from that object
            // rather than from a status type.
            InvokeAsync(() => Channel.VendorRegistrationDelete(intBPId, intOfficeId, intVendorRegistrationId), (objResults, exError, objState) => VendorRegistrationDeleteCompleted?.Invoke(this, new VendorRegistrationDeleteCompletedEventArgs(objResults, exError, false, objState)));
        }

        public returndbmlVendor VendorRegistrationEdit(returndbmlVendor objreturndbmlVendor) { return Channel.VendorRegistrationEdit(objreturndbmlVendor); }
        public event EventHandler<VendorRegistrationEditCompletedEventArgs> VendorRegistrationEditCompleted;
        public void VendorRegistrationEditAsync(returndbmlVendor objreturndbmlVendor)
        {
            InvokeAsync(() => Channel.VendorRegistrationEdit(objreturndbmlVendor), (objResults, exError, objState) => VendorRegistrationEditCompleted?.Invoke(this, new VendorRegistrationEditCompletedEventArgs(objResults, exError, false, objState)));
        }

        public returndbmlVendor VendorRegistrationGetByVendorRegistrationId(int intBPId, int intOfficeId, int intVendorRegistrationId) { return Channel.VendorRegistrationGetByVendorRegistrationId(intBPId, intOfficeId, intVendorRegistrationId); }
        public event EventHandler<VendorRegistrationGetByVendorRegistrationIdCompletedEventArgs> VendorRegistrationGetByVendorRegistrationIdCompleted;
        public void VendorRegistrationGetByVendorRegistrationIdAsync(int intBPId, int intOfficeId, int intVendorRegistrationId)
        {
            InvokeAsync(() => Channel.VendorRegistrationGetByVendorRegistrationId(intBPId, intOfficeId, intVendorRegistrationId), (objResults, exError, objState) => VendorRegistrationGetByVendorRegistrationIdCompleted?.Invoke(this, new VendorRegistrationGetByVendorRegistrationIdCompletedEventArgs(objResults, exError, false, objState)));
        }

        /// <summary>
        /// This is a separate service operation from the lookup above, with its own Completed
        /// event. A handler subscribed to one of them never sees the other's answers.
        /// </summary>
        public returndbmlVendor VendorRegistrationGetByVendorRegistrationIdForAdd(int intBPId, int intOfficeId, int intVendorRegistrationId) { return Channel.VendorRegistrationGetByVendorRegistrationIdForAdd(intBPId, intOfficeId, intVendorRegistrationId); }
        public event EventHandler<VendorRegistrationGetByVendorRegistrationIdForAddCompletedEventArgs> VendorRegistrationGetByVendorRegistrationIdForAddCompleted;
        public void VendorRegistrationGetByVendorRegistrationIdForAddAsync(int intBPId, int intOfficeId, int intVendorRegistrationId)
        {
            // Delivered through VendorRegistrationGetByVendorRegistrationIdForAddCompleted only.
            InvokeAsync(() => Channel.VendorRegistrationGetByVendorRegistrationIdForAdd(intBPId, intOfficeId, intVendorRegistrationId), (objResults, exError, objState) => VendorRegistrationGetByVendorRegistrationIdForAddCompleted?.Invoke(this, new VendorRegistrationGetByVendorRegistrationIdForAddCompletedEventArgs(objResults, exError, false, objState)));
        }

        public returndbmlVendor VendorRegistrationInsert(returndbmlVendor objreturndbmlVendor) { return Channel.VendorRegistrationInsert(objreturndbmlVendor); }
        public event EventHandler<VendorRegistrationInsertCompletedEventArgs> VendorRegistrationInsertCompleted;
        public void VendorRegistrationInsertAsync(returndbmlVendor objreturndbmlVendor)
        {
            // The vendor object is captured by reference and serialized on the worker thread, so
            // it must stay unchanged until VendorRegistrationInsertCompleted is raised.
            InvokeAsync(() => Channel.VendorRegistrationInsert(objreturndbmlVendor), (objResults, exError, objState) => VendorRegistrationInsertCompleted?.Invoke(this, new VendorRegistrationInsertCompletedEventArgs(objResults, exError, false, objState)));
        }

        public returndbmlWelfareInstitutions WelfareInstitutionsDelete(int intBPId, int intOfficeId, int intWelfareInstitutionsId) { return Channel.WelfareInstitutionsDelete(intBPId, intOfficeId, intWelfareInstitutionsId); }
        public event EventHandler<WelfareInstitutionsDeleteCompletedEventArgs> WelfareInstitutionsDeleteCompleted;
        public void WelfareInstitutionsDeleteAsync(int intBPId, int intOfficeId, int intWelfareInstitutionsId)
        {
            // The welfare-institution operations repeat the vendor pattern: BP, office and id for
            // the delete and the lookup, and the whole object for the edit and the insert.
            InvokeAsync(() => Channel.WelfareInstitutionsDelete(intBPId, intOfficeId, intWelfareInstitutionsId), (objResults, exError, objState) => WelfareInstitutionsDeleteCompleted?.Invoke(this, new WelfareInstitutionsDeleteCompletedEventArgs(objResults, exError, false, objState)));
        }

        public returndbmlWelfareInstitutions WelfareInstitutionsEdit(returndbmlWelfareInstitutions objreturndbmlWelfareInstitutions) { return Channel.WelfareInstitutionsEdit(objreturndbmlWelfareInstitutions); }
        public event EventHandler<WelfareInstitutionsEditCompletedEventArgs> WelfareInstitutionsEditCompleted;
        public void WelfareInstitutionsEditAsync(returndbmlWelfareInstitutions objreturndbmlWelfareInstitutions)
        {
            InvokeAsync(() => Channel.WelfareInstitutionsEdit(objreturndbmlWelfareInstitutions), (objResults, exError, objState) => WelfareInstitutionsEditCompleted?.Invoke(this, new WelfareInstitutionsEditCompletedEventArgs(objResults, exError, false, objState)));
        }

        /// <summary>
        /// Takes and returns the same type as WelfareInstitutionsEdit but calls a different
        /// operation, and it has no Async pair.
        /// </summary>
        public returndbmlWelfareInstitutions WelfareInstitutionsEditForInspection(returndbmlWelfareInstitutions objreturndbmlWelfareInstitutions) { return Channel.WelfareInstitutionsEditForInspection(objreturndbmlWelfareInstitutions); }

        /// <summary>
        /// Looks up by a single id, whereas WelfareInstitutionsGetByWelfareInstitutionsId below
        /// also takes BP and office ids.
        /// </summary>
        public returndbmlWelfareInstitutions WelfareInstitutionsGetByPkId(int intWelfareInstitutionsId) { return Channel.WelfareInstitutionsGetByPkId(intWelfareInstitutionsId); }
        public event EventHandler<WelfareInstitutionsGetByPkIdCompletedEventArgs> WelfareInstitutionsGetByPkIdCompleted;
        public void WelfareInstitutionsGetByPkIdAsync(int intWelfareInstitutionsId)
        {
            InvokeAsync(() => Channel.WelfareInstitutionsGetByPkId(intWelfareInstitutionsId), (objResults, exError, objState) => WelfareInstitutionsGetByPkIdCompleted?.Invoke(this, new WelfareInstitutionsGetByPkIdCompletedEventArgs(objResults, exError, false, objState)));
        }

        public returndbmlWelfareInstitutions WelfareInstitutionsGetByWelfareInstitutionsId(int intBPId, int intOfficeId, int intWelfareInstitutionsId) { return Channel.WelfareInstitutionsGetByWelfareInstitutionsId(intBPId, intOfficeId, intWelfareInstitutionsId); }
        public event EventHandler<WelfareInstitutionsGetByWelfareInstitutionsIdCompletedEventArgs> WelfareInstitutionsGetByWelfareInstitutionsIdCompleted;
        public void WelfareInstitutionsGetByWelfareInstitutionsIdAsync(int intBPId, int intOfficeId, int intWelfareInstitutionsId)
        {
            InvokeAsync(() => Channel.WelfareInstitutionsGetByWelfareInstitutionsId(intBPId, intOfficeId, intWelfareInstitutionsId), (objResults, exError, objState) => WelfareInstitutionsGetByWelfareInstitutionsIdCompleted?.Invoke(this, new WelfareInstitutionsGetByWelfareInstitutionsIdCompletedEventArgs(objResults, exError, false, objState)));
        }

        public returndbmlWelfareInstitutions WelfareInstitutionsInsert(returndbmlWelfareInstitutions objreturndbmlWelfareInstitutions) { return Channel.WelfareInstitutionsInsert(objreturndbmlWelfareInstitutions); }
        public event EventHandler<WelfareInstitutionsInsertCompletedEventArgs> WelfareInstitutionsInsertCompleted;
        public void WelfareInstitutionsInsertAsync(returndbmlWelfareInstitutions objreturndbmlWelfareInstitutions)
        {
            InvokeAsync(() => Channel.WelfareInstitutionsInsert(objreturndbmlWelfareInstitutions), (objResults, exError, objState) => WelfareInstitutionsInsertCompleted?.Invoke(this, new WelfareInstitutionsInsertCompletedEventArgs(objResults, exError, false, objState)));
        }

        /// <summary>
        /// The lowercase name matches the operation as it is called on Channel, so renaming it
        /// there would break the call against the contract.
        /// </summary>
        public returndbmlBulkTransferRationcard bulkTransDetailViewGetbyDestFPSuniqueId(int intDestFPSUniqueId) { return Channel.bulkTransDetailViewGetbyDestFPSuniqueId(intDestFPSUniqueId); }

        public returndbmlArea AreaGetByTehsilId(int intTehsilId) { return Channel.AreaGetByTehsilId(intTehsilId); }
        public event EventHandler<AreaGetByTehsilIdCompletedEventArgs> AreaGetByTehsilIdCompleted;
        public void AreaGetByTehsilIdAsync(int intTehsilId)
        {
            // The tehsil id is passed through unchecked; what a zero or unknown id returns is up
            // to the service.
            InvokeAsync(() => Channel.AreaGetByTehsilId(intTehsilId), (objResults, exError, objState) => AreaGetByTehsilIdCompleted?.Invoke(this, new AreaGetByTehsilIdCompletedEventArgs(objResults, exError, false, objState)));
        }

        public returndbmlBank BankGetAll() { return Channel.BankGetAll(); }
        public event EventHandler<BankGetAllCompletedEventArgs> BankGetAllCompleted;
        public void BankGetAllAsync()
        {
            // Takes no arguments: every call fetches the whole list again, since nothing here
            // caches the result.
            InvokeAsync(() => Channel.BankGetAll(), (objResults, exError, objState) => BankGetAllCompleted?.Invoke(this, new BankGetAllCompletedEventArgs(objResults, exError, false, objState)));
        }

        public returndbmlCommodity CommodityGetAll() { return Channel.CommodityGetAll(); }
        public event EventHandler<CommodityGetAllCompletedEventArgs> CommodityGetAllCompleted;
        public void CommodityGetAllAsync()
        {
            InvokeAsync(() => Channel.CommodityGetAll(), (objResults, exError, objState) => CommodityGetAllCompleted?.Invoke(this, new CommodityGetAllCompletedEventArgs(objResults, exError, false, objState)));
        }

        public returndbmlRateCategory DistinctRateCategoryGetAll() { return Channel.DistinctRateCategoryGetAll(); }
        public event EventHandler<DistinctRateCategoryGetAllCompletedEventArgs> DistinctRateCategoryGetAllCompleted;
        public void DistinctRateCategoryGetAllAsync()
        {
            // Same no-argument pattern as BankGetAllAsync and CommodityGetAllAsync.
            InvokeAsync(() => Channel.DistinctRateCategoryGetAll(), (objResults, exError, objState) => DistinctRateCategoryGetAllCompleted?.Invoke(this, new DistinctRateCategoryGetAllCompletedEventArgs(objResults, exError, false, objState)));
        }

        /// <summary>
        /// Four int arguments in the order BP, workflow, office, user. They are easy to swap,
        /// because the compiler cannot tell them apart.
        /// </summary>
        public returndbmlBPWFElementLinkView ElementsRightsViewGetByBPIdWorkFlowIdOfficeIdUserId(int intBPId, int intWorkFlowId, int intOfficeId, int intUserId) { return Channel.ElementsRightsViewGetByBPIdWorkFlowIdOfficeIdUserId(intBPId, intWorkFlowId, intOfficeId, intUserId); }

        public returndbmlEmployee EmployeeGetByDesignationId(int intDesignationId) { return Channel.EmployeeGetByDesignationId(intDesignationId); }
        public event EventHandler<EmployeeGetByDesignationIdCompletedEventArgs> EmployeeGetByDesignationIdCompleted;
        public void EmployeeGetByDesignationIdAsync(int intDesignationId)
        {
            InvokeAsync(() => Channel.EmployeeGetByDesignationId(intDesignationId), (objResults, exError, objState) => EmployeeGetByDesignationIdCompleted?.Invoke(this, new EmployeeGetByDesignationIdCompletedEventArgs(objResults, exError, false, objState)));
        }

        public returndbmlEmployee EmployeeGetByEmployeeId(int intEmployeeId) { return Channel.EmployeeGetByEmployeeId(intEmployeeId); }

        /// <summary>
        /// Returns the server's clock at the moment the service handles the call, so the value is
        /// already as old as the return trip when it arrives.
        /// </summary>
        public DateTime GetServerDate() { return Channel.GetServerDate(); }
        public event EventHandler<GetServerDateCompletedEventArgs> GetServerDateCompleted;
        public void GetServerDateAsync()
        {
            // The DateTime result is boxed into the one-element object array like every other
            // result.
            InvokeAsync(() => Channel.GetServerDate(), (objResults, exError, objState) => GetServerDateCompleted?.Invoke(this, new GetServerDateCompletedEventArgs(objResults, exError, false, objState)));
        }

        public returndbmlMastersCollection MastersCollectionGetByBPIdForLookup(int intBPId) { return Channel.MastersCollectionGetByBPIdForLookup(intBPId); }
        public event EventHandler<MastersCollectionGetByBPIdForLookupCompletedEventArgs> MastersCollectionGetByBPIdForLookupCompleted;
        public void MastersCollectionGetByBPIdForLookupAsync(int intBPId)
        {
            // The BP id is captured by value, and the answer arrives through
            // MastersCollectionGetByBPIdForLookupCompleted.
            InvokeAsync(() => Channel.MastersCollectionGetByBPIdForLookup(intBPId), (objResults, exError, objState) => MastersCollectionGetByBPIdForLookupCompleted?.Invoke(this, new MastersCollectionGetByBPIdForLookupCompletedEventArgs(objResults, exError, false, objState)));
        }

        public returndbmlProperties PropertiesGetByPropertyTypeId(int intPropertyTypeId) { return Channel.PropertiesGetByPropertyTypeId(intPropertyTypeId); }
        public event EventHandler<PropertiesGetByPropertyTypeIdCompletedEventArgs> PropertiesGetByPropertyTypeIdCompleted;
        public void PropertiesGetByPropertyTypeIdAsync(int intPropertyTypeId)
        {
            // The property type id picks which set of properties comes back, so every caller
            // filtering by a different type shares the one Completed event.
            InvokeAsync(() => Channel.PropertiesGetByPropertyTypeId(intPropertyTypeId), (objResults, exError, objState) => PropertiesGetByPropertyTypeIdCompleted?.Invoke(this, new PropertiesGetByPropertyTypeIdCompletedEventArgs(objResults, exError, false, objState)));
        }

        public returndbmlSMS SMSLogGetByBPIdDocIdSMSNo(int intBPId, int intDocId, int intSMSNo) { return Channel.SMSLogGetByBPIdDocIdSMSNo(intBPId, intDocId, intSMSNo); }
        public event EventHandler<SMSLogGetByBPIdDocIdSMSNoCompletedEventArgs> SMSLogGetByBPIdDocIdSMSNoCompleted;
        public void SMSLogGetByBPIdDocIdSMSNoAsync(int intBPId, int intDocId, int intSMSNo)
        {
            // BP, doc and SMS number are all ints passed in that order.
            InvokeAsync(() => Channel.SMSLogGetByBPIdDocIdSMSNo(intBPId, intDocId, intSMSNo), (objResults, exError, objState) => SMSLogGetByBPIdDocIdSMSNoCompleted?.Invoke(this, new SMSLogGetByBPIdDocIdSMSNoCompletedEventArgs(objResults, exError, false, objState)));
        }

        /// <summary>
        /// Returns a plain dbmlStatus rather than a returndbml type, and has no Async pair.
        /// </summary>
        public dbmlStatus SMSLogInsert(returndbmlSMS objreturndbmlSMS) { return Channel.SMSLogInsert(objreturndbmlSMS); }

        public returndbmlUOM UOMGetAll() { return Channel.UOMGetAll(); }
        public event EventHandler<UOMGetAllCompletedEventArgs> UOMGetAllCompleted;
        public void UOMGetAllAsync()
        {
            InvokeAsync(() => Channel.UOMGetAll(), (objResults, exError, objState) => UOMGetAllCompleted?.Invoke(this, new UOMGetAllCompletedEventArgs(objResults, exError, false, objState)));
        }

        public returndbmlUser UserGetAll() { return Channel.UserGetAll(); }
        public event EventHandler<UserGetAllCompletedEventArgs> UserGetAllCompleted;
        public void UserGetAllAsync()
        {
            // Fetches every user on each call; nothing here filters or caches the list.
            InvokeAsync(() => Channel.UserGetAll(), (objResults, exError, objState) => UserGetAllCompleted?.Invoke(this, new UserGetAllCompletedEventArgs(objResults, exError, false, objState)));
        }

        public returndbmlWorkFlow WorkFlowGetByBPId(int intBPId) { return Channel.WorkFlowGetByBPId(intBPId); }
        public event EventHandler<WorkFlowGetByBPIdCompletedEventArgs> WorkFlowGetByBPIdCompleted;
        public void WorkFlowGetByBPIdAsync(int intBPId)
        {
            // Same captured-by-value BP id as the other Async lookups.
            InvokeAsync(() => Channel.WorkFlowGetByBPId(intBPId), (objResults, exError, objState) => WorkFlowGetByBPIdCompleted?.Invoke(this, new WorkFlowGetByBPIdCompletedEventArgs(objResults, exError, false, objState)));
        }

        public returndbmlBusinessProcess BusinessProcessGetAll() { return Channel.BusinessProcessGetAll(); }

        public returndbmlDocTypeDocTypeLinkView DocumentTypeLinkGetByBusinessProcessId(int intBusinessProcessId) { return Channel.DocumentTypeLinkGetByBusinessProcessId(intBusinessProcessId); }
        public event EventHandler<DocumentTypeLinkGetByBusinessProcessIdCompletedEventArgs> DocumentTypeLinkGetByBusinessProcessIdCompleted;
        public void DocumentTypeLinkGetByBusinessProcessIdAsync(int intBusinessProcessId)
        {
            // The business process id is captured by value, and the answer comes through
            // DocumentTypeLinkGetByBusinessProcessIdCompleted.
            InvokeAsync(() => Channel.DocumentTypeLinkGetByBusinessProcessId(intBusinessProcessId), (objResults, exError, objState) => DocumentTypeLinkGetByBusinessProcessIdCompleted?.Invoke(this, new DocumentTypeLinkGetByBusinessProcessIdCompletedEventArgs(objResults, exError, false, objState)));
        }

        public returndbmlWorkFlowActivity WorkFlowActivityEdit(ObservableCollection<dbmlWorkFlowActivityView> objdbmlWorkFlowActivityView) { return Channel.WorkFlowActivityEdit(objdbmlWorkFlowActivityView); }
        public event EventHandler<WorkFlowActivityEditCompletedEventArgs> WorkFlowActivityEditCompleted;
        public void WorkFlowActivityEditAsync(ObservableCollection<dbmlWorkFlowActivityView> objdbmlWorkFlowActivityView)
        {
            // The collection is captured by reference and enumerated during serialization on the
            // worker thread. If items are added or removed on the UI thread at the same time, the
            // enumeration can throw; that exception is caught in InvokeAsync and delivered to
            // WorkFlowActivityEditCompleted as the error.
            InvokeAsync(() => Channel.WorkFlowActivityEdit(objdbmlWorkFlowActivityView), (objResults, exError, objState) => WorkFlowActivityEditCompleted?.Invoke(this, new WorkFlowActivityEditCompletedEventArgs(objResults, exError, false, objState)));
        }

        public returndbmlWorkFlowActivity WorkFlowActivityInsert(ObservableCollection<dbmlWorkFlowActivityView> objdbmlWorkFlowActivityView) { return Channel.WorkFlowActivityInsert(objdbmlWorkFlowActivityView); }
        public event EventHandler<WorkFlowActivityInsertCompletedEventArgs> WorkFlowActivityInsertCompleted;
        public void WorkFlowActivityInsertAsync(ObservableCollection<dbmlWorkFlowActivityView> objdbmlWorkFlowActivityView)
        {
            // The same rule holds for the insert: keep the collection unchanged until
            // WorkFlowActivityInsertCompleted is raised.
            InvokeAsync(() => Channel.WorkFlowActivityInsert(objdbmlWorkFlowActivityView), (objResults, exError, objState) => WorkFlowActivityInsertCompleted?.Invoke(this, new WorkFlowActivityInsertCompletedEventArgs(objResults, exError, false, objState)));
        }

        /// <summary>
        /// Synchronous only; the smart-card number string is sent as given.
        /// </summary>
        public returndbmlActiveRationCardView ActiveRationCardViewGetBySmartCardNo(string strSmartCardNo) { return Channel.ActiveRationCardViewGetBySmartCardNo(strSmartCardNo); }

        /// <summary>
        /// The delete and the insert below take the same ration-card id and FPS unique id pair, in
        /// the same order.
        /// </summary>
        public dbmlStatus PraposedRationCardDelete(int intRCId, int intFPSUniqueId) { return Channel.PraposedRationCardDelete(intRCId, intFPSUniqueId); }

        /// <summary>
        /// Returns a status object, so the caller learns from it whether the insert took effect.
        /// </summary>
        public dbmlStatus PraposedRationCardInsert(int intRCId, int intFPSUniqueId) { return Channel.PraposedRationCardInsert(intRCId, intFPSUniqueId); }
    }
}
