// Stand-in for the program's main service: each operation of Common.SmartePDSService.ISmartePDSService
// over the in-memory tables (Db). Operations added to the contract later get their implementation
// in a file of their own (this class is partial).
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.ServiceModel;
using Common;
using Common.SmartePDSService;

namespace Server
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple, IncludeExceptionDetailInFaults = true)]
    public partial class SmartePDSService : ISmartePDSService
    {
        #region Shops (FPS header documents)
        public returndbmlFPSDetail FPSHeaderGetByHeaderId(int intHeaderId)
        {
            return WithProposed(Db.GetDoc<returndbmlFPSDetail, dbmlFPSHeader>(intHeaderId));
        }

        /// <summary>A new shop gets its FPSUniqueId here when the screen sends none; a case linked to a shop (LinkId) takes the shop's.</summary>
        public returndbmlFPSDetail FPSHeaderInsert(returndbmlFPSDetail objreturndbmlFPSDetail)
        {
            lock (Db.Sync)
            {
                foreach (dbmlFPSHeader rowHeader in objreturndbmlFPSDetail.objdbmlHeader ?? new ObservableCollection<dbmlFPSHeader>())
                {
                    dbmlFPSHeader rowShop = Db.Table<dbmlFPSHeader>().Find(rowHeader.LinkId ?? 0);
                    if ((rowHeader.FPSUniqueId == null || rowHeader.FPSUniqueId == 0) && rowShop != null)
                    {
                        rowHeader.FPSUniqueId = rowShop.FPSUniqueId;
                    }
                    if (rowHeader.FPSUniqueId == null || rowHeader.FPSUniqueId == 0)
                    {
                        rowHeader.FPSUniqueId = Db.Table<dbmlFPSHeader>().Rows.Select(h => h.FPSUniqueId ?? 0).DefaultIfEmpty(1000).Max() + 1;
                    }
                    if (rowHeader.AcknowledgementId == 0)
                    {
                        rowHeader.AcknowledgementId = Db.Table<dbmlFPSHeader>().Rows.Select(h => h.AcknowledgementId).DefaultIfEmpty(5000).Max() + 1;
                    }
                }
            }
            return WithProposed(Db.SaveDoc<returndbmlFPSDetail, dbmlFPSHeader>(objreturndbmlFPSDetail, "objdbmlHeader"));
        }

        /// <summary>An edited shop (a correction) takes the tehsil of its shop address.</summary>
        public returndbmlFPSDetail FPSHeaderEdit(returndbmlFPSDetail objreturndbmlFPSDetail)
        {
            returndbmlFPSDetail objSaved = Db.SaveDoc<returndbmlFPSDetail, dbmlFPSHeader>(objreturndbmlFPSDetail, "objdbmlHeader");
            lock (Db.Sync) foreach (dbmlFPSHeader rowHeader in objSaved.objdbmlHeader) Views.TehsilOfShopAddress(rowHeader);
            return WithProposed(objSaved);
        }

        public returndbmlFPSDetail FPSHeaderDelete(int intHeaderId)
        {
            return Db.DeleteDoc<returndbmlFPSDetail, dbmlFPSHeader>(intHeaderId);
        }

        /// <summary>The proposed ration cards of the document's shop.</summary>
        private static returndbmlFPSDetail WithProposed(returndbmlFPSDetail objreturndbmlFPSDetail)
        {
            if (objreturndbmlFPSDetail.objdbmlHeader != null && objreturndbmlFPSDetail.objdbmlHeader.Count > 0)
            {
                objreturndbmlFPSDetail.objdbmlPraposedRationCardView = new ObservableCollection<dbmlPraposedRationCardView>(Views.Proposed(objreturndbmlFPSDetail.objdbmlHeader.First().FPSUniqueId));
            }
            return objreturndbmlFPSDetail;
        }

        public returndbmlFPSActiveHeaderSearchView FPSActiveHeaderSearchViewGetByAcknowledgementId(int intAcknowledgementId)
        {
            return Db.Answer<returndbmlFPSActiveHeaderSearchView, dbmlFPSActiveHeaderSearchView>(Views.ActiveShops().Where(h => h.AcknowledgementId == intAcknowledgementId).Select(h => Prop.Copy<dbmlFPSActiveHeaderSearchView>(h)));
        }

        public returndbmlFPSActiveHeaderSearchView FPSActiveHeaderSearchViewGetByShopNo(string strShopNo)
        {
            return Db.Answer<returndbmlFPSActiveHeaderSearchView, dbmlFPSActiveHeaderSearchView>(Views.ActiveShops().Where(h => Db.SameValue(h.ShopNo, strShopNo)).Select(h => Prop.Copy<dbmlFPSActiveHeaderSearchView>(h)));
        }

        public returndbmlActiveFPS ActiveFPSGetAll()
        {
            return Db.GetBy<returndbmlActiveFPS>();
        }
        #endregion

        #region Suspension, revoke, cancellation
        public returndbmlFPSSuspension FPSSuspensionGetByFPSHeaderId(int intBPId, int intOfficeId, int intFPSHeaderId)
        {
            return Db.GetDoc<returndbmlFPSSuspension, dbmlFPSHeader>(intFPSHeaderId);
        }

        public returndbmlFPSSuspension FPSSuspensionInsert(returndbmlFPSSuspension objreturndbmlFPSSuspension)
        {
            return Db.SaveToDoc<returndbmlFPSSuspension, dbmlFPSHeader>(objreturndbmlFPSSuspension, "objdbmlFPSSuspension", "FPSHeaderId");
        }

        public returndbmlFPSSuspension FPSSuspensionEdit(returndbmlFPSSuspension objreturndbmlFPSSuspension)
        {
            return Db.SaveToDoc<returndbmlFPSSuspension, dbmlFPSHeader>(objreturndbmlFPSSuspension, "objdbmlFPSSuspension", "FPSHeaderId");
        }

        /// <summary>The cards of a shop that can still be moved.</summary>
        public returndbmlRCTransfer ActiveRCViewForTransferGetByFPSId(int intFPSUniqueId, int intHeaderId)
        {
            return Db.Answer<returndbmlRCTransfer, dbmlActiveRCViewForTransfer>(Views.CardsOf<dbmlActiveRCViewForTransfer>(Views.CardsToTransfer(intFPSUniqueId)));
        }

        public returndbmlRCTransfer FPSRCTransferViewGetByBPIdDocId(int intBPId, int intDocId)
        {
            return Db.GetBy<returndbmlRCTransfer>("DocId", intDocId, "BPId", intBPId);
        }

        public dbmlStatus FPSRCTransferInsert(ObservableCollection<dbmlFPSRCTransfer> objdbmlFPSRCTransfer)
        {
            return Db.Run(() =>
            {
                foreach (dbmlFPSRCTransfer row in objdbmlFPSRCTransfer)
                {
                    Db.Table<dbmlFPSRCTransfer>().Delete("RCId", row.RCId, "BPId", row.BPId, "DocId", row.DocId);
                    Db.Table<dbmlFPSRCTransfer>().Insert(row);
                }
                return Db.Status<dbmlStatus>(true, "OK");
            });
        }

        public dbmlStatus FPSRCTransferDelete(ObservableCollection<dbmlFPSRCTransfer> objdbmlFPSRCTransfer)
        {
            return Db.Run(() =>
            {
                foreach (dbmlFPSRCTransfer row in objdbmlFPSRCTransfer) Db.Table<dbmlFPSRCTransfer>().Delete("RCId", row.RCId, "BPId", row.BPId, "DocId", row.DocId);
                return Db.Status<dbmlStatus>(true, "OK");
            });
        }
        #endregion

        #region Bulk ration-card transfer
        public returndbmlBulkTransferRationcard RCBulkTransferRationcardInsert(returndbmlBulkTransferRationcard objreturndbmlBulkTransferRationcard)
        {
            return Db.SaveDoc<returndbmlBulkTransferRationcard, dbmlBulkTransferRationcard>(objreturndbmlBulkTransferRationcard, "objdbmlBulkTransferRationcard");
        }

        /// <summary>The cards sent replace the document's chosen cards.</summary>
        public returndbmlBulkTransferRationcard BulkTransferRationcardEdit(returndbmlBulkTransferRationcard objreturndbmlBulkTransferRationcard)
        {
            return Db.SaveDoc<returndbmlBulkTransferRationcard, dbmlBulkTransferRationcard>(objreturndbmlBulkTransferRationcard, "objdbmlBulkTransferRationcard");
        }

        public returndbmlStatus BulkTransferRationcardDelete(int intBullkTransHeaderId)
        {
            return Db.DeleteDoc<returndbmlStatus, dbmlBulkTransferRationcard>(intBullkTransHeaderId);
        }

        public returndbmlBulkTransferRationcard BulkTransferRCHeaderGetByBullkTransHeaderId(int intBullkTransHeaderId)
        {
            return Db.GetDoc<returndbmlBulkTransferRationcard, dbmlBulkTransferRationcard>(intBullkTransHeaderId);
        }

        public returndbmlBulkTransferSearchView BulkTransferSearchViewGetByBPId(int intBPId)
        {
            return Db.Answer<returndbmlBulkTransferSearchView, dbmlBulkTransferSearchView>(Db.Table<dbmlBulkTransferRationcard>().Where("BPId", intBPId).Select(b => Prop.Copy<dbmlBulkTransferSearchView>(b)));
        }

        public returndbmlBulkTransferRationcard RCTransferViewGetbyFPSuniqueId(int intFPSUniqueId)
        {
            return Db.Answer<returndbmlBulkTransferRationcard, dbmlRCTransferView>(Views.CardsOf<dbmlRCTransferView>(Views.CardsToTransfer(intFPSUniqueId)));
        }

        public returndbmlBulkTransferRationcard bulkTransDetailViewGetbyDestFPSuniqueId(int intDestFPSUniqueId)
        {
            return Db.Answer<returndbmlBulkTransferRationcard, dbmlbulkTransDetailView>(Views.CardsOf<dbmlbulkTransDetailView>(Views.CardsTransferredTo(intDestFPSUniqueId)));
        }
        #endregion

        #region Vendor registration and termination
        public returndbmlVendor VendorRegistrationGetByVendorRegistrationId(int intBPId, int intOfficeId, int intVendorRegistrationId)
        {
            return Db.GetDoc<returndbmlVendor, dbmlVendorRegistration>(intVendorRegistrationId);
        }

        /// <summary>The registration as a termination starts from it: a copy that carries the server's date as its termination date.</summary>
        public returndbmlVendor VendorRegistrationGetByVendorRegistrationIdForAdd(int intBPId, int intOfficeId, int intVendorRegistrationId)
        {
            returndbmlVendor objreturndbmlVendor = Db.GetDoc<returndbmlVendor, dbmlVendorRegistration>(intVendorRegistrationId);
            objreturndbmlVendor.objdbmlVendorRegistration = new ObservableCollection<dbmlVendorRegistration>(objreturndbmlVendor.objdbmlVendorRegistration.Select(v => Prop.Copy<dbmlVendorRegistration>(v)));
            foreach (dbmlVendorRegistration row in objreturndbmlVendor.objdbmlVendorRegistration) row.TerminationDate = GetServerDate();
            return objreturndbmlVendor;
        }

        public returndbmlVendor VendorRegistrationInsert(returndbmlVendor objreturndbmlVendor)
        {
            return Db.SaveDoc<returndbmlVendor, dbmlVendorRegistration>(objreturndbmlVendor, "objdbmlVendorRegistration");
        }

        public returndbmlVendor VendorRegistrationEdit(returndbmlVendor objreturndbmlVendor)
        {
            return Db.SaveDoc<returndbmlVendor, dbmlVendorRegistration>(objreturndbmlVendor, "objdbmlVendorRegistration");
        }

        public returndbmlVendor VendorRegistrationDelete(int intBPId, int intOfficeId, int intVendorRegistrationId)
        {
            return Db.DeleteDoc<returndbmlVendor, dbmlVendorRegistration>(intVendorRegistrationId);
        }
        #endregion

        #region Welfare institution licence
        public returndbmlWelfareInstitutions WelfareInstitutionsGetByPkId(int intWelfareInstitutionsId)
        {
            return Db.GetDoc<returndbmlWelfareInstitutions, dbmlWelfareInstitutions>(intWelfareInstitutionsId);
        }

        public returndbmlWelfareInstitutions WelfareInstitutionsGetByWelfareInstitutionsId(int intBPId, int intOfficeId, int intWelfareInstitutionsId)
        {
            return Db.GetDoc<returndbmlWelfareInstitutions, dbmlWelfareInstitutions>(intWelfareInstitutionsId);
        }

        public returndbmlWelfareInstitutions WelfareInstitutionsInsert(returndbmlWelfareInstitutions objreturndbmlWelfareInstitutions)
        {
            return Db.SaveDoc<returndbmlWelfareInstitutions, dbmlWelfareInstitutions>(objreturndbmlWelfareInstitutions, "objdbmlWelfareInstitutions");
        }

        public returndbmlWelfareInstitutions WelfareInstitutionsEdit(returndbmlWelfareInstitutions objreturndbmlWelfareInstitutions)
        {
            return Db.SaveDoc<returndbmlWelfareInstitutions, dbmlWelfareInstitutions>(objreturndbmlWelfareInstitutions, "objdbmlWelfareInstitutions");
        }

        public returndbmlWelfareInstitutions WelfareInstitutionsEditForInspection(returndbmlWelfareInstitutions objreturndbmlWelfareInstitutions)
        {
            return Db.SaveDoc<returndbmlWelfareInstitutions, dbmlWelfareInstitutions>(objreturndbmlWelfareInstitutions, "objdbmlWelfareInstitutions");
        }

        public returndbmlWelfareInstitutions WelfareInstitutionsDelete(int intBPId, int intOfficeId, int intWelfareInstitutionsId)
        {
            return Db.DeleteDoc<returndbmlWelfareInstitutions, dbmlWelfareInstitutions>(intWelfareInstitutionsId);
        }
        #endregion

        #region Masters
        public returndbmlArea AreaGetByTehsilId(int intTehsilId) { return Db.GetBy<returndbmlArea>("TehsilId", intTehsilId); }

        public returndbmlBank BankGetAll() { return Db.GetBy<returndbmlBank>(); }

        public returndbmlCommodity CommodityGetAll() { return Db.GetBy<returndbmlCommodity>(); }

        public returndbmlRateCategory DistinctRateCategoryGetAll() { return Db.GetBy<returndbmlRateCategory>(); }

        public returndbmlUOM UOMGetAll() { return Db.GetBy<returndbmlUOM>(); }

        public returndbmlUser UserGetAll() { return Db.GetBy<returndbmlUser>(); }

        public returndbmlEmployee EmployeeGetByDesignationId(int intDesignationId) { return Db.GetBy<returndbmlEmployee>("DesignationId", intDesignationId); }

        public returndbmlEmployee EmployeeGetByEmployeeId(int intEmployeeId) { return Db.GetBy<returndbmlEmployee>("EmployeeId", intEmployeeId); }

        public returndbmlProperties PropertiesGetByPropertyTypeId(int intPropertyTypeId) { return Db.GetBy<returndbmlProperties>("PropertyTypeId", intPropertyTypeId); }

        public returndbmlMastersCollection MastersCollectionGetByBPIdForLookup(int intBPId) { return Db.GetBy<returndbmlMastersCollection>("BPId", intBPId); }

        public returndbmlDocTypeDocTypeLinkView DocumentTypeLinkGetByBusinessProcessId(int intBusinessProcessId) { return Db.GetBy<returndbmlDocTypeDocTypeLinkView>("BusinessProcessId", intBusinessProcessId); }

        public DateTime GetServerDate() { return DateTime.Now; }
        #endregion

        #region Business processes, workflows, rights, activities
        public returndbmlBusinessProcess BusinessProcessGetAll() { return Db.GetBy<returndbmlBusinessProcess>(); }

        public returndbmlWorkFlow WorkFlowGetByBPId(int intBPId) { return Db.GetBy<returndbmlWorkFlow>("BPId", intBPId); }

        public returndbmlBPWFElementLinkView ElementsRightsViewGetByBPIdWorkFlowIdOfficeIdUserId(int intBPId, int intWorkFlowId, int intOfficeId, int intUserId)
        {
            return Db.GetBy<returndbmlBPWFElementLinkView>("BPId", intBPId, "WorkFlowId", intWorkFlowId, "OfficeId", intOfficeId, "UserId", intUserId);
        }

        public returndbmlWorkFlowActivity WorkFlowActivityInsert(ObservableCollection<dbmlWorkFlowActivityView> objdbmlWorkFlowActivityView)
        {
            return Db.Run(() => Db.Answer<returndbmlWorkFlowActivity, dbmlWorkFlowActivityView>(Db.SaveActivities(objdbmlWorkFlowActivityView, null).Cast<dbmlWorkFlowActivityView>()));
        }

        public returndbmlWorkFlowActivity WorkFlowActivityEdit(ObservableCollection<dbmlWorkFlowActivityView> objdbmlWorkFlowActivityView)
        {
            return Db.Run(() => Db.Answer<returndbmlWorkFlowActivity, dbmlWorkFlowActivityView>(Db.SaveActivities(objdbmlWorkFlowActivityView, null).Cast<dbmlWorkFlowActivityView>()));
        }
        #endregion

        #region SMS and reports
        public returndbmlSMS SMSLogGetByBPIdDocIdSMSNo(int intBPId, int intDocId, int intSMSNo)
        {
            return Db.GetBy<returndbmlSMS>("SMSNo", intSMSNo, "BPId", intBPId, "DocId", intDocId);
        }

        public dbmlStatus SMSLogInsert(returndbmlSMS objreturndbmlSMS)
        {
            return Db.Run(() =>
            {
                foreach (dbmlSMSLog row in objreturndbmlSMS.objdbmlSMSLog ?? new ObservableCollection<dbmlSMSLog>()) Db.Table<dbmlSMSLog>().Insert(row);
                return Db.Status<dbmlStatus>(true, "OK");
            });
        }
        #endregion

        #region Ration cards
        public returndbmlActiveRationCardView ActiveRationCardViewGetBySmartCardNo(string strSmartCardNo)
        {
            return Db.Run(() =>
            {
                RationCard[] rowsCard = Db.Table<RationCard>().Rows.Where(r => Db.SameValue(r.SmartCardNo, strSmartCardNo) && Views.ActiveShops().Any(s => s.FPSUniqueId == r.FPSUniqueId)).ToArray();
                if (rowsCard.Length == 0) return Db.Fail<returndbmlActiveRationCardView>("No active ration card with smart card no. " + strSmartCardNo);
                return Db.Answer<returndbmlActiveRationCardView, dbmlActiveRationCardView>(Views.CardsOf<dbmlActiveRationCardView>(rowsCard));
            });
        }

        public dbmlStatus PraposedRationCardInsert(int intRCId, int intFPSUniqueId)
        {
            return Db.Run(() =>
            {
                if (Db.Table<PraposedRationCard>().Where("RCId", intRCId).Any()) return Db.Status<dbmlStatus>(false, "Ration card " + intRCId + " is already proposed for a shop.");
                Db.Table<PraposedRationCard>().Insert(new PraposedRationCard { RCId = intRCId, FPSUniqueId = intFPSUniqueId });
                return Db.Status<dbmlStatus>(true, "OK");
            });
        }

        public dbmlStatus PraposedRationCardDelete(int intRCId, int intFPSUniqueId)
        {
            return Db.Run(() =>
            {
                int intCount = Db.Table<PraposedRationCard>().Delete("RCId", intRCId, "FPSUniqueId", intFPSUniqueId);
                return Db.Status<dbmlStatus>(intCount > 0, intCount > 0 ? "OK" : "Ration card " + intRCId + " is not proposed for this shop.");
            });
        }
        #endregion
    }
}
