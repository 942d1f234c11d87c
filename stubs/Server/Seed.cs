// Stand-in for the program's database contents: the business processes of the module's screens,
// their workflows and the signed-in user's element rights, the masters the screens look up, and a
// few active shops with ration cards. The ids are those of Common.CommonHardCodeFunctions.
using System;
using System.Collections.Generic;
using System.Linq;
using Common;
using Common.SmartePDSService;
using Common.WCFDataServiceRefrence;

namespace Server
{
    /// <summary>A ration card (the server's own table; the screens see it through the card views).</summary>
    public class RationCard
    {
        public int RCId { get; set; }
        public string RationcardNo { get; set; }
        public string SmartCardNo { get; set; }
        public string ApplicantName { get; set; }
        public string ApplicantNameHindi { get; set; }
        public string MobileNo { get; set; }
        public string Category { get; set; }
        public int? NoOfUnits { get; set; }
        public int FPSUniqueId { get; set; }
    }

    /// <summary>A ration card proposed for a new shop.</summary>
    public class PraposedRationCard
    {
        public int RCId { get; set; }
        public int FPSUniqueId { get; set; }
    }

    public static class Seed
    {
        /// <summary>The signed-in user of the shell's App.config.</summary>
        public const int UserId = 1;
        public const int OfficeId = 1;
        public const int StateId = 1;
        /// <summary>Bulk ration-card transfer (no fixed id in the code).</summary>
        public const int BulkTransferBPId = 1160;
        /// <summary>Business process whose masters are the transfer reasons (the bulk-transfer screen asks for it).</summary>
        public const int TransferReasonBPId = 1489;

        /// <summary>Adds a row of the named type: names that are its properties are set, the others become tags.</summary>
        public static object Add<T>(params object[] nameValues) where T : class, new()
        {
            T row = new T();
            List<object> lstTags = new List<object>();
            for (int i = 0; i + 1 < nameValues.Length; i += 2)
            {
                if (!Prop.Set(row, (string)nameValues[i], nameValues[i + 1])) { lstTags.Add(nameValues[i]); lstTags.Add(nameValues[i + 1]); }
            }
            return Db.Table<T>().Insert(row, lstTags.ToArray());
        }

        public static void Fill()
        {
            Keys();
            BusinessProcesses();
            Masters();
            Shops();
            Views.Define();
        }

        #region Keys the naming rule does not find
        private static void Keys()
        {
            Db.Table<dbmlBulkTransferRationcard>().KeyName = "BullkTransHeaderId";
            Db.Table<dbmlBulkTransferRationcardDetail>().KeyName = "BullkTransDetailId";
            Db.Table<dbmlMastersCollection>().KeyName = "MasterCollectionId";
            Db.Table<dbmlProperties>().KeyName = "PropertyId";
            Db.Table<RationCard>().KeyName = "RCId";
        }
        #endregion

        #region Business processes, workflows, element rights
        private static void BusinessProcesses()
        {
            Process(1035, "New FPS Allotment", "नई उचित मूल्य दुकान आवंटन", "NewFPSAllotmentView", Steps.Shop);
            Process(CommonHardCodeFunctions.FPSCorrectionBPId, "FPS Correction", "उचित मूल्य दुकान संशोधन", "NewFPSAllotmentView", Steps.Shop);
            Process(1036, "FPS Owner Photograph", "दुकानदार फोटो", "FPSReAllotmentView", Steps.Shop);
            Process(1037, "FPS Owner Name Change", "दुकानदार नाम परिवर्तन", "FPSReAllotmentView", Steps.Shop);
            Process(1043, "FPS Transfer", "उचित मूल्य दुकान स्थानांतरण", "FPSReAllotmentView", Steps.Shop);
            Process((int)EnumFPS.FPSClosure, "FPS Closure", "उचित मूल्य दुकान बंदी", "FPSReAllotmentView", Steps.Shop);
            Process(1041, "FPS Suspension", "उचित मूल्य दुकान निलंबन", "FPSSuspensionView", Steps.Inspection);
            Process(1042, "FPS Revoke", "उचित मूल्य दुकान निलंबन वापसी", "FPSSuspensionView", Steps.Inspection);
            Process(1044, "FPS Cancellation", "उचित मूल्य दुकान निरस्तीकरण", "FPSSuspensionView", Steps.Inspection);
            Process(1150, "Welfare Institution Licence", "कल्याण संस्था अनुज्ञप्ति", "FPSWelfareInstitutionsLicenseView", Steps.Inspection);
            Process(1151, "Welfare Institution Licence Renewal", "कल्याण संस्था अनुज्ञप्ति नवीनीकरण", "FPSWelfareInstitutionsLicenseView", Steps.Inspection);
            Process(1159, "Welfare Institution Licence Termination", "कल्याण संस्था अनुज्ञप्ति समाप्ति", "FPSWelfareInstitutionsLicenseView", Steps.Inspection);
            Process(BulkTransferBPId, "Bulk Ration Card Transfer", "राशन कार्ड सामूहिक स्थानांतरण", "TransferbulkRationCardView", Steps.Plain);
            Process(CommonHardCodeFunctions.VendorRegistrationBPId, "Vendor Registration", "विक्रेता पंजीकरण", "VendorRegistrationView", Steps.Plain);
            Process(CommonHardCodeFunctions.VendorTerminationBPId, "Vendor Termination", "विक्रेता समाप्ति", "VendorTerminationView", Steps.Plain);
            // A correction edits an allotted shop in place, whose current step is the new allotment's
            // booking step: the correction's rights of its first step hold there too.
            foreach (int intElementId in Db.Table<dbmlBPWFElementLinkView>().Where("BPId", CommonHardCodeFunctions.FPSCorrectionBPId, "WorkFlowId", CommonHardCodeFunctions.FPSCorrectionBPId * 10 + 1).Select(r => r.ElementId).ToList())
            {
                Add<dbmlBPWFElementLinkView>("ElementId", intElementId, "BPId", CommonHardCodeFunctions.FPSCorrectionBPId, "WorkFlowId", BookingWorkFlowId(1035), "OfficeId", OfficeId, "UserId", UserId);
            }
            // The vendor-registration screen's own termination path (1158) has a menu row of its own.
            Add<dbmlBusinessProcess>("BusinessProcessId", CommonHardCodeFunctions.VendorTerminationBPId, "BusinessProcessName", "Vendor Termination", "ViewTitle", "Vendor Termination (Registration)", "ViewTitleHindi", "विक्रेता समाप्ति (पंजीकरण)", "ViewName", "VendorRegistrationView");
        }

        private enum Steps { Shop, Inspection, Plain }

        /// <summary>
        /// A business process, its workflow steps (id = process * 10 + sequence; the first is the
        /// initial, primary one; the approve step is the booking step; the last step is the forwarded one, where a case is decided) and the signed-in user's rights to
        /// every element of the process at every step.
        /// </summary>
        private static void Process(int intBPId, string strName, string strNameHindi, string strViewName, Steps enmSteps)
        {
            Add<dbmlBusinessProcess>("BusinessProcessId", intBPId, "BusinessProcessName", strName, "ViewTitle", strName, "ViewTitleHindi", strNameHindi, "ViewName", strViewName);

            List<KeyValuePair<int, string>> lstSteps = new List<KeyValuePair<int, string>>();
            // The first step is the applicant's submission; the re-allotment screen finds it by the name "Submit".
            lstSteps.Add(new KeyValuePair<int, string>(CommonHardCodeFunctions.CreateWorkFlowTypeId, "Submit"));
            if (enmSteps == Steps.Shop) lstSteps.Add(new KeyValuePair<int, string>(CommonHardCodeFunctions.MarkWorkFlowTypeId, "Mark"));
            if (enmSteps != Steps.Plain) lstSteps.Add(new KeyValuePair<int, string>(CommonHardCodeFunctions.InspectionWorkFlowTypeId, "Inspection"));
            if (enmSteps == Steps.Shop) lstSteps.Add(new KeyValuePair<int, string>(CommonHardCodeFunctions.BankDetailWorkFlowTypeId, "Bank Detail"));
            if (enmSteps == Steps.Shop) lstSteps.Add(new KeyValuePair<int, string>(CommonHardCodeFunctions.LicenseWorkFlowTypeId, "Licence"));
            lstSteps.Add(new KeyValuePair<int, string>(CommonHardCodeFunctions.ApproveWorkFlowTypeId, "Approve"));
            if (enmSteps == Steps.Shop) lstSteps.Add(new KeyValuePair<int, string>(CommonHardCodeFunctions.CardInstructionWorkFlowTypeId, "Card Instruction"));

            List<int> lstElements = new List<int>();
            // The revoke-ration-card element (the reallocation tab) belongs to the revoke process only:
            // where it is linked, the suspension screen holds back submission until cards are reallocated.
            for (int intElement = CommonHardCodeFunctions.FPSHeaderElement; intElement <= CommonHardCodeFunctions.FPSCancellationElement; intElement++)
            {
                if (intElement != CommonHardCodeFunctions.RevokeRationCardElement || intBPId == (int)FPSBusinessProcess.Revoke) lstElements.Add(CommonHardCodeFunctions.GetElementId(intBPId, intElement));
            }
            lstElements.Add(CommonHardCodeFunctions.GetWelfareInstitutionHeaderElementId(intBPId));
            lstElements.Add(CommonHardCodeFunctions.GetWelfareInstitutionAttachmentElementId(intBPId));
            lstElements.Add(CommonHardCodeFunctions.GetWelfareInstitutionInspectionElementId(intBPId));
            lstElements.Add(CommonHardCodeFunctions.GetElementId(intBPId, CommonHardCodeFunctions.VendorElement));
            lstElements.Add(CommonHardCodeFunctions.GetVendorRegistrationAttachmentElementId(intBPId));

            for (int intSequence = 1; intSequence <= lstSteps.Count; intSequence++)
            {
                int intWorkFlowId = intBPId * 10 + intSequence;
                Add<dbmlWorkFlow>("WorkFlowId", intWorkFlowId, "BPId", intBPId, "Sequence", intSequence, "PropertyId", lstSteps[intSequence - 1].Key,
                    "Taskname", lstSteps[intSequence - 1].Value, "IsInitial", intSequence == 1, "IsPrimary", intSequence == 1, "IsSubmit", true, "IsForwarded", intSequence == lstSteps.Count, "Active", true);
                foreach (int intElementId in lstElements.Where(e => strViewName != "FPSReAllotmentView" || PanelOnStep(intBPId, e, lstSteps[intSequence - 1].Key)))
                {
                    Add<dbmlBPWFElementLinkView>("ElementId", intElementId, "BPId", intBPId, "WorkFlowId", intWorkFlowId, "OfficeId", OfficeId, "UserId", UserId);
                }
            }
        }

        /// <summary>
        /// Whether the re-allotment screen links an element at a step of the given type: its
        /// inspection, bank and licence panels only at their own steps, and only for the processes
        /// that show them (FPSReAllotmentViewModel.BusinessProcessSettings: 1037 none, 1043 the
        /// inspection alone); every other element at every step.
        /// </summary>
        private static bool PanelOnStep(int intBPId, int intElementId, int intStepType)
        {
            int[] intPanels = { CommonHardCodeFunctions.FPSInspectionElement, CommonHardCodeFunctions.FPSBankDetailElement, CommonHardCodeFunctions.FPSLicenseDetailElement };
            int[] intStepTypes = { CommonHardCodeFunctions.InspectionWorkFlowTypeId, CommonHardCodeFunctions.BankDetailWorkFlowTypeId, CommonHardCodeFunctions.LicenseWorkFlowTypeId };
            int intPanel = Array.IndexOf(intPanels.Select(p => CommonHardCodeFunctions.GetElementId(intBPId, p)).ToArray(), intElementId);
            if (intPanel < 0) return true;
            return intBPId != 1037 && (intBPId != 1043 || intPanel == 0) && intStepTypes[intPanel] == intStepType;
        }
        #endregion

        #region Masters
        private static void Masters()
        {
            string[] strDistricts = { "Jaipur", "Ajmer", "Jodhpur" };
            for (int d = 1; d <= strDistricts.Length; d++)
            {
                Add<edmxDistrict>("DistrictId", d, "DistrictName", strDistricts[d - 1], "StateId", StateId);
                for (int t = 1; t <= 2; t++)
                {
                    int intTehsilId = d * 10 + t;
                    Add<edmxTehsil>("TehsilId", intTehsilId, "DistrictId", d, "TehsilName", strDistricts[d - 1] + " Tehsil " + t);
                    for (int a = 1; a <= 2; a++) Add<dbmlArea>("AreaId", intTehsilId * 10 + a, "AreaName", strDistricts[d - 1] + " Tehsil " + t + " Ward " + a, "TehsilId", intTehsilId);
                }
            }

            string[] strBanks = { "State Bank of India", "Punjab National Bank", "Bank of Baroda" };
            for (int i = 1; i <= strBanks.Length; i++) Add<dbmlBank>("BankId", i, "BankName", strBanks[i - 1]);

            string[] strCommodities = { "Wheat", "Rice", "Sugar", "Kerosene" };
            for (int i = 1; i <= strCommodities.Length; i++) Add<dbmlCommodity>("CommodityId", i, "CommodityName", strCommodities[i - 1]);

            string[] strUOM = { "Kg", "Litre", "Quintal" };
            for (int i = 1; i <= strUOM.Length; i++) Add<dbmlUOM>("UOMId", i, "UOMName", strUOM[i - 1]);

            string[] strRateCategories = { "APL", "BPL", "Antyodaya" };
            for (int i = 1; i <= strRateCategories.Length; i++) Add<dbmlRateCategory>("RateCategoryId", i, "RateCategoryName", strRateCategories[i - 1]);

            // Properties by property type: premises, shop type, distribution; per card / per member.
            Property(CommonHardCodeFunctions.PremiseTypeId, 4011, "Own");
            Property(CommonHardCodeFunctions.PremiseTypeId, 4012, "Rented");
            Property(CommonHardCodeFunctions.FPSTypePropertyId, 4021, "Urban");
            Property(CommonHardCodeFunctions.FPSTypePropertyId, 4022, "Rural");
            Property(CommonHardCodeFunctions.DistributionPropertyTypeId, CommonHardCodeFunctions.PerCardPropertiesId, "Per Card");
            Property(CommonHardCodeFunctions.DistributionPropertyTypeId, CommonHardCodeFunctions.PerMemberPropertiesId, "Per Member");

            string[] strEmployees = { "Ramesh Sharma", "Suresh Meena", "Anita Joshi" };
            for (int i = 1; i <= strEmployees.Length; i++)
            {
                int intDesignationId = i == 3 ? 1 : CommonHardCodeFunctions.FICDesignationId;
                Add<dbmlEmployee>("EmployeeId", i, "EmployeeName", strEmployees[i - 1], "Emailid", "employee" + i + "@example.org", "MobileNo", "900000000" + i, "DesignationId", intDesignationId, "OfficeId", OfficeId);
                Add<edmxEmployee>("EmployeeId", i, "EmployeeName", strEmployees[i - 1], "DesignationId", intDesignationId, "OfficeId", OfficeId);
            }

            Add<dbmlUser>("UserId", UserId, "UserName", "admin");

            string[] strReasons = { "Shop closed", "Dealer request", "Public complaint" };
            for (int i = 1; i <= strReasons.Length; i++)
            {
                Add<dbmlMastersCollection>("MasterCollectionId", i, "Name", strReasons[i - 1], "BPId", TransferReasonBPId);
            }
            Add<dbmlMasterCollection>("MasterCollectionId", 11, "Name", "Own", "BusinessProcessId", CommonHardCodeFunctions.PremiseTypeId);
            Add<dbmlMasterCollection>("MasterCollectionId", 12, "Name", "Rented", "BusinessProcessId", CommonHardCodeFunctions.PremiseTypeId);

            string[] strDocuments = { "Application", "Identity proof", "Address proof" };
            // Each business process's document types (the attachment panel lists them): its BusinessProcessId is a tag.
            foreach (int intBPId in Db.Table<dbmlBusinessProcess>().Rows.Select(r => r.BusinessProcessId).Distinct())
                for (int i = 1; i <= strDocuments.Length; i++) Add<dbmlDocTypeDocTypeLinkView>("DocumentTypeId", i, "DocumentTypeName", strDocuments[i - 1], "BusinessProcessId", intBPId);

            Add<dbmlSMS>("SMSNo", CommonHardCodeFunctions.SMSForApplicantFPS, "SMSNatureId", 1, "SMSPriorityId", 1);
            Add<dbmlSMS>("SMSNo", CommonHardCodeFunctions.SMSForVisitOfficer, "SMSNatureId", 1, "SMSPriorityId", 1);
            Add<dbmlSMS>("SMSNo", CommonHardCodeFunctions.ForMailType, "SMSNatureId", 2, "SMSPriorityId", 1);
            Add<dbmlSMS>("SMSNo", CommonHardCodeFunctions.SMSForMailSentType, "SMSNatureId", 2, "SMSPriorityId", 1);
        }

        /// <summary>The booking (last) step of a business process's workflow.</summary>
        public static int BookingWorkFlowId(int intBPId)
        {
            return Db.Table<dbmlWorkFlow>().Where("BPId", intBPId, "PropertyId", DynamicCodes.GetBookingPropertyId()).First().WorkFlowId;
        }

        private static void Property(int intPropertyTypeId, int intPropertyId, string strName)
        {
            Add<dbmlProperties>("PropertyId", intPropertyId, "PropertyName", strName, "PropertyTypeId", intPropertyTypeId);
            Add<edmxProperty>("PropertyId", intPropertyId, "PropertyName", strName, "PropertyTypeId", intPropertyTypeId);
        }
        #endregion

        #region Active shops with ration cards
        /// <summary>
        /// Five shops allotted (new-allotment documents approved at their booking step), each with
        /// its address, licence and three ration cards, two in tehsil 11 and three in tehsil 12; the
        /// fourth is suspended (an approved suspension document linked to it).
        /// </summary>
        private static void Shops()
        {
            string[] strShops = { "Gandhi Nagar Store", "Station Road Store", "Ward 5 Store", "Old City Store", "Nehru Bazaar Store" };
            string[] strOwners = { "Mohan Lal", "Kamla Devi", "Abdul Rashid", "Harish Gupta", "Sunita Verma" };
            int intBooking = BookingWorkFlowId(1035);
            for (int i = 1; i <= strShops.Length; i++)
            {
                int intTehsilId = i <= 2 ? 11 : 12;
                dbmlFPSHeader rowHeader = (dbmlFPSHeader)Add<dbmlFPSHeader>("BPId", 1035, "OfficeId", OfficeId, "FPSUniqueId", 1000 + i, "ShopNo", "FPS-" + (100 + i),
                    "ShopName", strShops[i - 1], "ShopNameHindi", strShops[i - 1], "ShopOwnerName", strOwners[i - 1], "ShopOwnerNameHindi", strOwners[i - 1],
                    "AcknowledgementId", 5000 + i, "TehsilId", intTehsilId, "PhoneNo", "94140000" + (10 + i), "EmailId", "shop" + i + "@example.org",
                    "StatusPropertyId", CommonHardCodeFunctions.ApproveStatus, "ApplicationDate", DateTime.Today.AddYears(-2), "CreateId", UserId, "CreateDate", DateTime.Today.AddYears(-2));
                int intHeaderId = rowHeader.HeaderId;
                Add<dbmlAddress>("DocId", intHeaderId, "BPId", 1035, "AddressTypePropId", CommonHardCodeFunctions.PresentAddressTypeId, "StateId", StateId, "State", "State",
                    "DistrictId", 1, "TehsilId", intTehsilId, "VillageTownId", intTehsilId * 10 + 1, "Locality", "House " + i + ", " + strShops[i - 1] + " Lane", "LocalityHindi", "मकान " + i, "HeaderId", intHeaderId);
                Add<dbmlAddress>("DocId", intHeaderId, "BPId", 1035, "AddressTypePropId", CommonHardCodeFunctions.FPSAddressTypeId, "StateId", StateId, "State", "State",
                    "DistrictId", 1, "TehsilId", intTehsilId, "VillageTownId", intTehsilId * 10 + 1, "Locality", strShops[i - 1] + " Market", "LocalityHindi", "बाज़ार " + i, "HeaderId", intHeaderId);
                Add<dbmlFPSLicenseDetail>("FPSHeaderId", intHeaderId, "LicenseNo", "LIC/" + (100 + i), "IssueDate", DateTime.Today.AddYears(-2), "ValidityDate", DateTime.Today.AddYears(3),
                    "BankId", 1, "ChallanNo", "CH-" + i, "ChallanDate", DateTime.Today.AddYears(-2), "Amount", 500m, "CreateId", UserId, "CreateDate", DateTime.Today.AddYears(-2), "HeaderId", intHeaderId, "BPId", 1035);
                Add<dbmlWorkFlowActivityView>("DocId", intHeaderId, "WorkFlowId", intBooking, "StatusWorkflowId", intBooking, "StatusPropertyId", CommonHardCodeFunctions.ApproveStatus,
                    "ActivityPropId", CommonHardCodeFunctions.SubmitActivityId, "Active", true, "OfficeId", OfficeId, "UserId", UserId, "PriorUserId", UserId, "Remark", "Allotted", "BPId", 1035);
                string[] strCategories = { "APL", "BPL", "Antyodaya" };
                for (int c = 1; c <= 3; c++)
                {
                    int intCard = i * 10 + c;
                    Add<RationCard>("RationcardNo", "RC" + (20000 + intCard), "SmartCardNo", "SC" + (30000 + intCard), "ApplicantName", "Card holder " + intCard,
                        "ApplicantNameHindi", "कार्डधारक " + intCard, "MobileNo", "98290000" + intCard, "Category", strCategories[c - 1], "NoOfUnits", c + 2, "FPSUniqueId", 1000 + i);
                }
            }

            // The fourth shop is suspended: an approved suspension document linked to it.
            dbmlFPSHeader rowShop = Db.Table<dbmlFPSHeader>().Rows.First(r => r.FPSUniqueId == 1004);
            dbmlFPSHeader rowCase = (dbmlFPSHeader)Add<dbmlFPSHeader>("BPId", 1041, "OfficeId", OfficeId, "FPSUniqueId", rowShop.FPSUniqueId, "LinkId", rowShop.HeaderId,
                "ShopNo", rowShop.ShopNo, "ShopName", rowShop.ShopName, "ShopOwnerName", rowShop.ShopOwnerName, "TehsilId", rowShop.TehsilId, "AcknowledgementId", 6001,
                "StatusPropertyId", CommonHardCodeFunctions.ApproveStatus, "ApplicationDate", DateTime.Today.AddMonths(-1), "CreateId", UserId, "CreateDate", DateTime.Today.AddMonths(-1));
            Add<dbmlFPSSuspension>("FPSHeaderId", rowCase.HeaderId, "InspectionDate", DateTime.Today.AddMonths(-1), "InspectionTime", "11:00", "CreateId", UserId, "CreateDate", DateTime.Today.AddMonths(-1), "HeaderId", rowCase.HeaderId, "BPId", 1041);
            int intSuspensionBooking = BookingWorkFlowId(1041);
            Add<dbmlWorkFlowActivityView>("DocId", rowCase.HeaderId, "WorkFlowId", intSuspensionBooking, "StatusWorkflowId", intSuspensionBooking, "StatusPropertyId", CommonHardCodeFunctions.ApproveStatus,
                "ActivityPropId", CommonHardCodeFunctions.SubmitActivityId, "Active", true, "OfficeId", OfficeId, "UserId", UserId, "PriorUserId", UserId, "Remark", "Suspended", "BPId", 1041);
            // It carries the shop's addresses, as a suspension screen saves them with the case.
            foreach (dbmlAddress rowAddress in Db.Table<dbmlAddress>().Where("DocId", rowShop.HeaderId, "BPId", 1035).ToList())
            {
                dbmlAddress rowCaseAddress = Prop.Copy<dbmlAddress>(rowAddress);
                rowCaseAddress.AddressId = 0;
                Db.Link(rowCaseAddress, "HeaderId", rowCase.HeaderId, 1041);
                Db.Table<dbmlAddress>().Insert(rowCaseAddress, "HeaderId", rowCase.HeaderId, "BPId", 1041);
            }
            // Its ration cards were moved to another shop of the tehsil, as a suspension requires before it
            // passes inspection, and stand there since it was approved; a revoke of it reallocates them.
            foreach (RationCard rowCard in Db.Table<RationCard>().Rows.Where(r => r.FPSUniqueId == rowShop.FPSUniqueId).ToList())
            {
                Add<dbmlFPSRCTransfer>("BPId", 1041, "DocId", rowCase.HeaderId, "FromFPSUniqueId", rowShop.FPSUniqueId, "ToFPSUniqueId", 1003, "RCId", rowCard.RCId);
                rowCard.FPSUniqueId = 1003;
            }

            Add<dbmlVendorRegistration>("BusinessProcessId", CommonHardCodeFunctions.VendorRegistrationBPId, "OfficeId", OfficeId, "VendorCode", "V-001", "VendorName", "Annapurna Traders",
                "VendorNameLL", "अन्नपूर्णा ट्रेडर्स", "ContactPerson", "Vijay Singh", "ContactPersonLL", "विजय सिंह", "ContactNo", "9414012345", "RegistrationDate", DateTime.Today.AddYears(-1), "RecordMode", 1, "AcknowldgementId", 7001);
            dbmlVendorRegistration rowVendor = Db.Table<dbmlVendorRegistration>().Rows.First();
            int intVendorBooking = BookingWorkFlowId(CommonHardCodeFunctions.VendorRegistrationBPId);
            Add<dbmlWorkFlowActivityView>("DocId", rowVendor.VendorRegistrationId, "WorkFlowId", intVendorBooking, "StatusWorkflowId", intVendorBooking, "StatusPropertyId", CommonHardCodeFunctions.ApproveStatus,
                "ActivityPropId", CommonHardCodeFunctions.SubmitActivityId, "Active", true, "OfficeId", OfficeId, "UserId", UserId, "PriorUserId", UserId, "Remark", "Registered", "BPId", CommonHardCodeFunctions.VendorRegistrationBPId);
            // Its permanent address and a commodity it supplies: the screens save a vendor (and a termination of it) only with both.
            Add<dbmlAddress>("DocId", rowVendor.VendorRegistrationId, "BPId", CommonHardCodeFunctions.VendorRegistrationBPId, "AddressTypePropId", CommonHardCodeFunctions.PermanentAddressTypeId,
                "StateId", StateId, "State", "State", "DistrictId", 1, "TehsilId", 11, "Locality", "Shop 3, Grain Market");
            Add<dbmlVendorLinkCommodity>("CommodityId", 1, "RecordMode", 1, "CreateId", UserId, "CreateDate", DateTime.Today.AddYears(-1),
                "VendorRegistrationId", rowVendor.VendorRegistrationId, "BPId", CommonHardCodeFunctions.VendorRegistrationBPId);
        }
        #endregion
    }
}
