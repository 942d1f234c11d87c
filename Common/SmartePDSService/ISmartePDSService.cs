// The contract of the main service: one operation a call that the module makes.
using System;
using System.Collections.ObjectModel;
using System.ServiceModel;

namespace Common.SmartePDSService
{
    [ServiceContract]
    public partial interface ISmartePDSService
    {
        /// <summary>
        /// Operations on FPS headers, ration card transfers, vendors and welfare institutions.
        /// Lookups take plain ids and return a returndbml wrapper, and most edits and inserts send
        /// a whole wrapper and get one back.
        /// </summary>
        [OperationContract] returndbmlActiveFPS ActiveFPSGetAll();
        /// <summary>
        /// Takes both the FPS unique id and a header id, and returns the same returndbmlRCTransfer
        /// wrapper type as FPSRCTransferViewGetByBPIdDocId.
        /// </summary>
        [OperationContract] returndbmlRCTransfer ActiveRCViewForTransferGetByFPSId(int intFPSUniqueId, int intHeaderId);
        /// <summary>
        /// Fetches a bulk transfer by its header id. The delete below takes the same id but returns
        /// only a status.
        /// </summary>
        [OperationContract] returndbmlBulkTransferRationcard BulkTransferRCHeaderGetByBullkTransHeaderId(int intBullkTransHeaderId);
        [OperationContract] returndbmlStatus BulkTransferRationcardDelete(int intBullkTransHeaderId);
        [OperationContract] returndbmlBulkTransferRationcard BulkTransferRationcardEdit(returndbmlBulkTransferRationcard objreturndbmlBulkTransferRationcard);
        [OperationContract] returndbmlBulkTransferSearchView BulkTransferSearchViewGetByBPId(int intBPId);
        /// <summary>
        /// These are two ways to reach the same active header view, by acknowledgement id or by
        /// shop number given as a string.
        /// </summary>
        [OperationContract] returndbmlFPSActiveHeaderSearchView FPSActiveHeaderSearchViewGetByAcknowledgementId(int intAcknowledgementId);
        [OperationContract] returndbmlFPSActiveHeaderSearchView FPSActiveHeaderSearchViewGetByShopNo(string strShopNo);
        /// <summary>
        /// Delete returns the returndbmlFPSDetail wrapper, just like edit, get and insert, rather
        /// than a bare status.
        /// </summary>
        [OperationContract] returndbmlFPSDetail FPSHeaderDelete(int intHeaderId);
        [OperationContract] returndbmlFPSDetail FPSHeaderEdit(returndbmlFPSDetail objreturndbmlFPSDetail);
        [OperationContract] returndbmlFPSDetail FPSHeaderGetByHeaderId(int intHeaderId);
        [OperationContract] returndbmlFPSDetail FPSHeaderInsert(returndbmlFPSDetail objreturndbmlFPSDetail);
        /// <summary>
        /// Delete and insert each take a whole collection of transfer rows in one call and return a
        /// bare dbmlStatus, with no wrapper.
        /// </summary>
        [OperationContract] dbmlStatus FPSRCTransferDelete(ObservableCollection<dbmlFPSRCTransfer> objdbmlFPSRCTransfer);
        [OperationContract] dbmlStatus FPSRCTransferInsert(ObservableCollection<dbmlFPSRCTransfer> objdbmlFPSRCTransfer);
        [OperationContract] returndbmlRCTransfer FPSRCTransferViewGetByBPIdDocId(int intBPId, int intDocId);
        [OperationContract] returndbmlFPSSuspension FPSSuspensionEdit(returndbmlFPSSuspension objreturndbmlFPSSuspension);
        /// <summary>
        /// Suspension lookup is scoped by BP id and office id as well as the FPS header id.
        /// </summary>
        [OperationContract] returndbmlFPSSuspension FPSSuspensionGetByFPSHeaderId(int intBPId, int intOfficeId, int intFPSHeaderId);
        [OperationContract] returndbmlFPSSuspension FPSSuspensionInsert(returndbmlFPSSuspension objreturndbmlFPSSuspension);
        [OperationContract] returndbmlBulkTransferRationcard RCBulkTransferRationcardInsert(returndbmlBulkTransferRationcard objreturndbmlBulkTransferRationcard);
        [OperationContract] returndbmlBulkTransferRationcard RCTransferViewGetbyFPSuniqueId(int intFPSUniqueId);
        /// <summary>
        /// Vendor delete and both lookups take BP id, office id and registration id in that order.
        /// The ForAdd lookup takes the same three ids as the plain one.
        /// </summary>
        [OperationContract] returndbmlVendor VendorRegistrationDelete(int intBPId, int intOfficeId, int intVendorRegistrationId);
        [OperationContract] returndbmlVendor VendorRegistrationEdit(returndbmlVendor objreturndbmlVendor);
        [OperationContract] returndbmlVendor VendorRegistrationGetByVendorRegistrationId(int intBPId, int intOfficeId, int intVendorRegistrationId);
        [OperationContract] returndbmlVendor VendorRegistrationGetByVendorRegistrationIdForAdd(int intBPId, int intOfficeId, int intVendorRegistrationId);
        [OperationContract] returndbmlVendor VendorRegistrationInsert(returndbmlVendor objreturndbmlVendor);
        [OperationContract] returndbmlWelfareInstitutions WelfareInstitutionsDelete(int intBPId, int intOfficeId, int intWelfareInstitutionsId);
        [OperationContract] returndbmlWelfareInstitutions WelfareInstitutionsEdit(returndbmlWelfareInstitutions objreturndbmlWelfareInstitutions);
        /// <summary>
        /// WelfareInstitutionsEdit and this ForInspection variant both send and return
        /// returndbmlWelfareInstitutions.
        /// </summary>
        [OperationContract] returndbmlWelfareInstitutions WelfareInstitutionsEditForInspection(returndbmlWelfareInstitutions objreturndbmlWelfareInstitutions);
        /// <summary>
        /// GetByPkId takes only the id, while GetByWelfareInstitutionsId also takes BP id and
        /// office id.
        /// </summary>
        [OperationContract] returndbmlWelfareInstitutions WelfareInstitutionsGetByPkId(int intWelfareInstitutionsId);
        [OperationContract] returndbmlWelfareInstitutions WelfareInstitutionsGetByWelfareInstitutionsId(int intBPId, int intOfficeId, int intWelfareInstitutionsId);
        [OperationContract] returndbmlWelfareInstitutions WelfareInstitutionsInsert(returndbmlWelfareInstitutions objreturndbmlWelfareInstitutions);
        /// <summary>
        /// The name starts in lower case, and clients call it by this exact name. It looks up by
        /// the destination FPS unique id and returns the same wrapper type as the bulk transfer
        /// operations.
        /// </summary>
        [OperationContract] returndbmlBulkTransferRationcard bulkTransDetailViewGetbyDestFPSuniqueId(int intDestFPSUniqueId);

        /// <summary>
        /// Shared lookups of masters, employees, users, workflows and SMS logs, mostly returned in
        /// returndbml wrappers.
        /// </summary>
        [OperationContract] returndbmlArea AreaGetByTehsilId(int intTehsilId);
        [OperationContract] returndbmlBank BankGetAll();
        [OperationContract] returndbmlCommodity CommodityGetAll();
        [OperationContract] returndbmlRateCategory DistinctRateCategoryGetAll();
        [OperationContract] returndbmlBPWFElementLinkView ElementsRightsViewGetByBPIdWorkFlowIdOfficeIdUserId(int intBPId, int intWorkFlowId, int intOfficeId, int intUserId);
        [OperationContract] returndbmlEmployee EmployeeGetByDesignationId(int intDesignationId);
        [OperationContract] returndbmlEmployee EmployeeGetByEmployeeId(int intEmployeeId);
        /// <summary>
        /// The only operation here that returns a bare DateTime, with no wrapper or status.
        /// </summary>
        [OperationContract] DateTime GetServerDate();
        [OperationContract] returndbmlMastersCollection MastersCollectionGetByBPIdForLookup(int intBPId);
        [OperationContract] returndbmlProperties PropertiesGetByPropertyTypeId(int intPropertyTypeId);
        [OperationContract] returndbmlSMS SMSLogGetByBPIdDocIdSMSNo(int intBPId, int intDocId, int intSMSNo);
        /// <summary>
        /// The SMS log insert sends a whole wrapper but gets back only a dbmlStatus.
        /// </summary>
        [OperationContract] dbmlStatus SMSLogInsert(returndbmlSMS objreturndbmlSMS);
        [OperationContract] returndbmlUOM UOMGetAll();
        [OperationContract] returndbmlUser UserGetAll();
        [OperationContract] returndbmlWorkFlow WorkFlowGetByBPId(int intBPId);

        /// <summary>
        /// Workflow setup. The activity edit and insert below each take a collection of view rows
        /// and return one wrapper.
        /// </summary>
        [OperationContract] returndbmlBusinessProcess BusinessProcessGetAll();
        [OperationContract] returndbmlDocTypeDocTypeLinkView DocumentTypeLinkGetByBusinessProcessId(int intBusinessProcessId);
        [OperationContract] returndbmlWorkFlowActivity WorkFlowActivityEdit(ObservableCollection<dbmlWorkFlowActivityView> objdbmlWorkFlowActivityView);
        [OperationContract] returndbmlWorkFlowActivity WorkFlowActivityInsert(ObservableCollection<dbmlWorkFlowActivityView> objdbmlWorkFlowActivityView);

        /// <summary>
        /// Ration card calls look up by smart card number as a string. The PraposedRationCard
        /// delete and insert take the card id and the FPS unique id and return a bare dbmlStatus.
        /// </summary>
        [OperationContract] returndbmlActiveRationCardView ActiveRationCardViewGetBySmartCardNo(string strSmartCardNo);
        [OperationContract] dbmlStatus PraposedRationCardDelete(int intRCId, int intFPSUniqueId);
        [OperationContract] dbmlStatus PraposedRationCardInsert(int intRCId, int intFPSUniqueId);
    }
}
