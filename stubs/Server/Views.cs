// Stand-in for the program's database views: rows computed from the tables on each read (shops in
// force, suspended shops, search rows, ration cards with their shop, transfers with shop names).
using System;
using System.Collections.Generic;
using System.Linq;
using Common;
using Common.SmartePDSService;
using Common.WCFDataServiceRefrence;

namespace Server
{
    public static class Views
    {
        #region Shops
        /// <summary>Allotted shops: new-allotment documents approved at the end of their workflow.</summary>
        public static IEnumerable<dbmlFPSHeader> AllottedShops()
        {
            return Db.Table<dbmlFPSHeader>().Rows.Where(h => h.BPId == 1035 && h.FPSUniqueId != null && h.StatusPropertyId == CommonHardCodeFunctions.ApproveStatus);
        }

        /// <summary>Approved documents of a business process (suspension, revoke, cancellation).</summary>
        private static IEnumerable<dbmlFPSHeader> Approved(int intBPId)
        {
            return Db.Table<dbmlFPSHeader>().Rows.Where(h => h.BPId == intBPId && h.FPSUniqueId != null && h.StatusPropertyId == CommonHardCodeFunctions.ApproveStatus);
        }

        /// <summary>Approved suspension documents of shops not revoked or cancelled since.</summary>
        public static IEnumerable<dbmlFPSHeader> SuspendedCases()
        {
            List<dbmlFPSHeader> lstEnded = Approved((int)CommonEnumAndInts.BPId.FPSRevoke).Concat(Approved((int)CommonEnumAndInts.BPId.FPSCancellation)).ToList();
            return Approved((int)CommonEnumAndInts.BPId.FPSSuspension).Where(s => !lstEnded.Any(e => e.FPSUniqueId == s.FPSUniqueId && e.HeaderId > s.HeaderId));
        }

        /// <summary>Shops in force: allotted, and neither suspended nor cancelled.</summary>
        public static IEnumerable<dbmlFPSHeader> ActiveShops()
        {
            List<int?> lstOut = SuspendedCases().Select(h => h.FPSUniqueId).Concat(Approved((int)CommonEnumAndInts.BPId.FPSCancellation).Select(h => h.FPSUniqueId)).ToList();
            return AllottedShops().Where(h => !lstOut.Contains(h.FPSUniqueId));
        }

        public static dbmlFPSHeader Shop(int? intFPSUniqueId)
        {
            return AllottedShops().FirstOrDefault(h => h.FPSUniqueId == intFPSUniqueId);
        }
        #endregion

        #region Ration cards
        /// <summary>A ration card as a row of a card view (TView), with its shop's name and number.</summary>
        public static TView Card<TView>(RationCard rowCard) where TView : new()
        {
            TView row = Prop.Copy<TView>(rowCard);
            dbmlFPSHeader rowShop = Shop(rowCard.FPSUniqueId);
            Prop.Set(row, "RationCardId", rowCard.RCId);
            Prop.Set(row, "ZZRCTypeEnglish", rowCard.Category);
            Prop.Set(row, "ZZShopName", rowShop == null ? null : rowShop.ShopName);
            Prop.Set(row, "ZZShopNo", rowShop == null ? null : rowShop.ShopNo);
            Prop.Set(row, "CurrentFPSName", rowShop == null ? null : rowShop.ShopName);
            Prop.Set(row, "CurrentFPSNo", rowShop == null ? null : rowShop.ShopNo);
            return row;
        }

        public static IEnumerable<TView> CardsOf<TView>(IEnumerable<RationCard> rows) where TView : new()
        {
            return rows.Select(r => Card<TView>(r)).ToList();
        }

        /// <summary>The cards of a shop, less those already chosen for a transfer away from it.</summary>
        public static IEnumerable<RationCard> CardsToTransfer(int intFPSUniqueId)
        {
            List<int> lstChosen = Db.Table<dbmlFPSRCTransfer>().Rows.Where(t => t.FromFPSUniqueId == intFPSUniqueId).Select(t => t.RCId)
                .Concat(Db.Table<dbmlBulkTransferRationcardDetail>().Rows.Select(d => d.RationcardId)).ToList();
            return Db.Table<RationCard>().Rows.Where(r => r.FPSUniqueId == intFPSUniqueId && !lstChosen.Contains(r.RCId));
        }

        /// <summary>The cards chosen in bulk transfers to a shop.</summary>
        public static IEnumerable<RationCard> CardsTransferredTo(int intFPSUniqueId)
        {
            List<int> lstHeaders = Db.Table<dbmlBulkTransferRationcard>().Rows.Where(h => h.DestinationFPSUniqueId == intFPSUniqueId).Select(h => h.BullkTransHeaderId).ToList();
            List<int> lstCards = Db.Table<dbmlBulkTransferRationcardDetail>().Rows.Where(d => lstHeaders.Contains(d.BullkTransHeaderId)).Select(d => d.RationcardId).ToList();
            return Db.Table<RationCard>().Rows.Where(r => lstCards.Contains(r.RCId));
        }

        /// <summary>The cards proposed for a new shop.</summary>
        public static IEnumerable<dbmlPraposedRationCardView> Proposed(int? intFPSUniqueId)
        {
            List<int> lstCards = Db.Table<PraposedRationCard>().Rows.Where(p => p.FPSUniqueId == intFPSUniqueId).Select(p => p.RCId).ToList();
            return Db.Table<RationCard>().Rows.Where(r => lstCards.Contains(r.RCId)).Select(r =>
            {
                dbmlPraposedRationCardView row = Card<dbmlPraposedRationCardView>(r);
                row.FPSUniqueId = intFPSUniqueId ?? 0;
                return row;
            }).ToList();
        }
        #endregion

        /// <summary>A vendor; a registration takes the termination date of its approved termination (1158), so it leaves the active vendors.</summary>
        private static edmxVendorRegistrationView Vendor(dbmlVendorRegistration v)
        {
            edmxVendorRegistrationView row = Prop.Copy<edmxVendorRegistrationView>(v);
            dbmlVendorRegistration rowTermination = Db.Table<dbmlVendorRegistration>().Rows.FirstOrDefault(t => t.BusinessProcessId == CommonHardCodeFunctions.VendorTerminationBPId && t.LinkId == v.VendorRegistrationId
                && Db.Table<dbmlWorkFlowActivityView>().Where("DocId", t.VendorRegistrationId, "BPId", t.BusinessProcessId).Any(a => a.Active == true && a.StatusPropertyId == CommonHardCodeFunctions.ApproveStatus));
            if (row.TerminationDate == null && rowTermination != null) row.TerminationDate = rowTermination.TerminationDate ?? DateTime.Today;
            return row;
        }

        /// <summary>Makes the tables of the view types computed views.</summary>
        public static void Define()
        {
            Db.View(() => Db.Table<dbmlFPSHeader>().Rows.Select(h => Prop.Copy<dbmlFPSHeaderSearchView>(h)));
            Db.View(() => Db.Table<dbmlFPSHeader>().Rows.Select(h => Prop.Copy<edmxFPSHeaderSearchView>(h)));
            Db.View(() => ActiveShops().Select(h => Prop.Copy<dbmlFPSActiveHeaderSearchView>(h)));
            Db.View(() => ActiveShops().Select(h => Prop.Copy<edmxFPSActiveHeaderSearchView>(h)));
            Db.View(() => SuspendedCases().Select(h => Prop.Copy<edmxSuspendedFPSHeaderSearchView>(h)));
            Db.View(() => ActiveShops().Select(h => Prop.Copy<dbmlActiveHeaderView>(h)));
            Db.View(() => ActiveShops().Select(h => Prop.Copy<edmxActiveFPSHeaderView>(h)));
            Db.View(() => Db.Table<dbmlVendorRegistration>().Rows.Select(v => Vendor(v)));
            Db.View(() => Db.Table<dbmlWelfareInstitutions>().Rows.Select(w => Prop.Copy<edmxWelfareInstitutionsView>(w)));
            Db.View(() => Db.Table<dbmlFPSRCTransfer>().Rows.Select(t =>
            {
                dbmlFPSRCTransferView row = Prop.Copy<dbmlFPSRCTransferView>(t);
                RationCard rowCard = Db.Table<RationCard>().Find(t.RCId);
                Prop.CopyInto(rowCard, row);
                row.ZZRCTypeEnglish = rowCard == null ? null : rowCard.Category;
                dbmlFPSHeader rowFrom = Shop(t.FromFPSUniqueId), rowTo = Shop(t.ToFPSUniqueId);
                row.FromShopName = rowFrom == null ? null : rowFrom.ShopName;
                row.FromShopNo = rowFrom == null ? null : rowFrom.ShopNo;
                row.ToShopName = rowTo == null ? null : rowTo.ShopName;
                row.ToShopNo = rowTo == null ? null : rowTo.ShopNo;
                return row;
            }));
        }
    }
}
