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
            List<dbmlFPSHeader> lstEnded = Approved((int)FPSBusinessProcess.Revoke).Concat(Approved((int)FPSBusinessProcess.Cancellation)).ToList();
            return Approved((int)FPSBusinessProcess.Suspension).Where(s => !lstEnded.Any(e => e.FPSUniqueId == s.FPSUniqueId && e.HeaderId > s.HeaderId));
        }

        /// <summary>Shops in force: allotted, and neither suspended, cancelled nor closed.</summary>
        public static IEnumerable<dbmlFPSHeader> ActiveShops()
        {
            List<int?> lstOut = SuspendedCases().Select(h => h.FPSUniqueId).Concat(Approved((int)FPSBusinessProcess.Cancellation).Concat(Approved((int)EnumFPS.FPSClosure)).Select(h => h.FPSUniqueId)).ToList();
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

        /// <summary>The cards of a shop, less those chosen for a transfer away from it that is not decided yet.</summary>
        public static IEnumerable<RationCard> CardsToTransfer(int intFPSUniqueId)
        {
            List<int> lstChosen = Db.Table<dbmlFPSRCTransfer>().Rows.Where(t => t.FromFPSUniqueId == intFPSUniqueId && !Decided(t.DocId, t.BPId)).Select(t => t.RCId)
                .Concat(CardsOfPendingTransfers(h => true)).ToList();
            return Db.Table<RationCard>().Rows.Where(r => r.FPSUniqueId == intFPSUniqueId && !lstChosen.Contains(r.RCId));
        }

        /// <summary>The cards chosen in bulk transfers to a shop that are not decided yet.</summary>
        public static IEnumerable<RationCard> CardsTransferredTo(int intFPSUniqueId)
        {
            List<int> lstCards = CardsOfPendingTransfers(h => h.DestinationFPSUniqueId == intFPSUniqueId).ToList();
            return Db.Table<RationCard>().Rows.Where(r => lstCards.Contains(r.RCId));
        }

        /// <summary>The cards in the details of the bulk transfers (of those chosen) that are neither approved nor rejected.</summary>
        private static IEnumerable<int> CardsOfPendingTransfers(Func<dbmlBulkTransferRationcard, bool> fnChosen)
        {
            List<int> lstHeaders = Db.Table<dbmlBulkTransferRationcard>().Rows.Where(h => fnChosen(h) && !Decided(h.BullkTransHeaderId, h.BPId)).Select(h => h.BullkTransHeaderId).ToList();
            return Db.Table<dbmlBulkTransferRationcardDetail>().Rows.Where(d => lstHeaders.Contains(d.BullkTransHeaderId)).Select(d => d.RationcardId);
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

        /// <summary>
        /// A vendor with the status of its current step; a registration takes the termination date
        /// of its approved termination (1158), so it leaves the active vendors.
        /// </summary>
        private static edmxVendorRegistrationView Vendor(dbmlVendorRegistration v)
        {
            edmxVendorRegistrationView row = Prop.Copy<edmxVendorRegistrationView>(v);
            row.StatusPropertyId = StatusOf(v.VendorRegistrationId, v.BusinessProcessId);
            dbmlVendorRegistration rowTermination = Db.Table<dbmlVendorRegistration>().Rows.FirstOrDefault(t => t.BusinessProcessId == CommonHardCodeFunctions.VendorTerminationBPId && t.LinkId == v.VendorRegistrationId
                && StatusOf(t.VendorRegistrationId, t.BusinessProcessId) == CommonHardCodeFunctions.ApproveStatus);
            if (row.TerminationDate == null && rowTermination != null) row.TerminationDate = rowTermination.TerminationDate;
            return row;
        }

        /// <summary>
        /// A welfare institution with its status; a licence (1150) takes the termination date of its
        /// approved termination (1159), so it is no longer offered for renewal or termination.
        /// </summary>
        private static edmxWelfareInstitutionsView WelfareInstitution(dbmlWelfareInstitutions w)
        {
            edmxWelfareInstitutionsView row = Prop.Copy<edmxWelfareInstitutionsView>(w);
            dbmlWelfareInstitutions rowTermination = Db.Table<dbmlWelfareInstitutions>().Rows.FirstOrDefault(t => t.BPId == 1159 && t.LinkId == w.WelfareInstitutionsId && t.StatusPropertyId == CommonHardCodeFunctions.ApproveStatus);
            if (row.TerminationDate == null && rowTermination != null) row.TerminationDate = rowTermination.TerminationDate;
            return row;
        }

        #region Decisions
        /// <summary>The status of a document: that of its active workflow activity (its current step); null before it has one.</summary>
        public static int? StatusOf(int intDocId, int? intBPId)
        {
            dbmlWorkFlowActivityView rowActive = Db.Table<dbmlWorkFlowActivityView>().Where("DocId", intDocId, "BPId", intBPId).LastOrDefault(a => a.Active == true);
            return rowActive == null ? null : (int?)rowActive.StatusPropertyId;
        }

        private static bool Decided(int intDocId, int? intBPId)
        {
            int? intStatus = StatusOf(intDocId, intBPId);
            return intStatus == CommonHardCodeFunctions.ApproveStatus || intStatus == CommonHardCodeFunctions.RejectStatus;
        }

        /// <summary>
        /// What an approved case changes beyond its own status: a bulk transfer moves its cards to
        /// the target shop, and a suspension, revoke or cancellation each card of its transfer rows to
        /// the row's shop; a new shop gets its shop number and tehsil; an owner photograph, owner-name
        /// change or transfer gives its shop (LinkId) what the screen let the user change.
        /// </summary>
        public static void Approve(int intDocId, int? intBPId)
        {
            if (intBPId == Seed.BulkTransferBPId)
            {
                dbmlBulkTransferRationcard rowTransfer = Db.Table<dbmlBulkTransferRationcard>().Find(intDocId);
                foreach (dbmlBulkTransferRationcardDetail rowDetail in Db.Table<dbmlBulkTransferRationcardDetail>().Where("BullkTransHeaderId", intDocId))
                {
                    MoveCard(rowDetail.RationcardId, rowTransfer.DestinationFPSUniqueId);
                }
                return;
            }
            foreach (dbmlFPSRCTransfer rowMove in Db.Table<dbmlFPSRCTransfer>().Where("DocId", intDocId, "BPId", intBPId)) MoveCard(rowMove.RCId, rowMove.ToFPSUniqueId);
            dbmlFPSHeader rowCase = Db.Table<dbmlFPSHeader>().Find(intDocId);
            if (rowCase == null || rowCase.BPId != intBPId) return;
            dbmlFPSHeader rowShop = Db.Table<dbmlFPSHeader>().Find(rowCase.LinkId ?? 0);
            if (intBPId == 1035)
            {
                if (string.IsNullOrEmpty(rowCase.ShopNo)) rowCase.ShopNo = "FPS-" + rowCase.FPSUniqueId;
                TehsilOfShopAddress(rowCase);
            }
            else if (Enum.IsDefined(typeof(BusinessProcessEnum), intBPId) && rowShop != null)
            {
                foreach (string strName in new[] { "ShopName", "ShopNameHindi", "ShopOwnerName", "ShopOwnerNameHindi", "PhoneNo", "EmailId", "FPSTypePropId", "PremisesTypeId" })
                {
                    object value = Prop.Get(rowCase, strName);
                    if (value != null && !string.Empty.Equals(value)) Prop.Set(rowShop, strName, value);
                }
                foreach (dbmlAddress rowAddress in Db.Table<dbmlAddress>().Where("DocId", rowCase.HeaderId, "BPId", rowCase.BPId))
                {
                    dbmlAddress rowShopAddress = Db.Table<dbmlAddress>().Where("DocId", rowShop.HeaderId, "BPId", rowShop.BPId, "AddressTypePropId", rowAddress.AddressTypePropId).FirstOrDefault();
                    if (rowShopAddress == null) continue;
                    int intAddressId = rowShopAddress.AddressId;
                    Prop.CopyInto(rowAddress, rowShopAddress);
                    rowShopAddress.AddressId = intAddressId;
                    rowShopAddress.DocId = rowShop.HeaderId;
                    rowShopAddress.BPId = rowShop.BPId;
                }
                TehsilOfShopAddress(rowShop);
            }
        }

        private static void MoveCard(int intRCId, int intFPSUniqueId)
        {
            RationCard rowCard = Db.Table<RationCard>().Find(intRCId);
            if (rowCard != null) rowCard.FPSUniqueId = intFPSUniqueId;
        }

        /// <summary>A shop (or case) takes the tehsil of its shop address, when it has one.</summary>
        public static void TehsilOfShopAddress(dbmlFPSHeader rowHeader)
        {
            dbmlAddress rowShopAddress = Db.Table<dbmlAddress>().Where("DocId", rowHeader.HeaderId, "BPId", rowHeader.BPId, "AddressTypePropId", CommonHardCodeFunctions.FPSAddressTypeId).FirstOrDefault();
            if (rowShopAddress != null) rowHeader.TehsilId = rowShopAddress.TehsilId;
        }
        #endregion

        /// <summary>Makes the tables of the view types computed views.</summary>
        public static void Define()
        {
            Db.View(() => Db.Table<dbmlFPSHeader>().Rows.Select(h => Prop.Copy<edmxFPSHeaderSearchView>(h)));
            Db.View(() => ActiveShops().Select(h => Prop.Copy<edmxFPSActiveHeaderSearchView>(h)));
            Db.View(() => SuspendedCases().Select(h => Prop.Copy<edmxSuspendedFPSHeaderSearchView>(h)));
            Db.View(() => ActiveShops().Select(h => Prop.Copy<dbmlActiveHeaderView>(h)));
            Db.View(() => ActiveShops().Select(h => Prop.Copy<edmxActiveFPSHeaderView>(h)));
            Db.View(() => Db.Table<dbmlVendorRegistration>().Rows.Select(v => Vendor(v)));
            Db.View(() => Db.Table<dbmlWelfareInstitutions>().Rows.Select(w => WelfareInstitution(w)));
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
