/*
 * Gathers the program's fixed integer ids in one static class, so that screens, controls and
 * server calls share the same values. It covers workflow statuses, activities, step types, a
 * business process id, element ids, property, address, designation and SMS kinds. Statuses,
 * activities, step types, property types, address types and SMS kinds each take their own hundred
 * (101–109, 201–206, 301–307, 401–412, 501–503, 701–704), so no two of these kinds share a value.
 * Every constant has a Get method that returns it unchanged, and GetElementId builds element ids
 * from a business process id. The status list methods pair statuses with the labels the submit and
 * change-status windows offer, and DynamicCodes forwards the booking step type.
 */
using System.Collections.Generic;

namespace Common
{
    /// <summary>
    /// Fixed ids of the program: workflow statuses, activities, workflow step types, element ids
    /// per business process, property types, address types, designation and SMS kinds. The
    /// stand-in server seeds its tables with the same values.
    /// </summary>
    public static class CommonHardCodeFunctions
    {
        #region Statuses (StatusPropertyId of a workflow activity)
        /// <summary>
        /// Being const, these values are copied into every assembly compiled against them. A change
        /// here therefore needs those assemblies rebuilt before they see the new value.
        /// </summary>
        public const int OpenStatus = 101;
        public const int PendingStatus = 102;
        public const int RevertPendingStatus = 103;
        public const int ReleaseStatus = 104;
        public const int HoldStatus = 105;
        public const int ForwardStatus = 106;
        public const int ApproveStatus = 107;
        public const int RevertStatus = 108;
        public const int RejectStatus = 109;

        /// <summary>
        /// The Get methods return the const unchanged. A caller that reads a value through them
        /// binds to the method at run time, so it picks up a changed value without being
        /// recompiled, unlike a caller that reads the const directly.
        /// </summary>
        public static int GetOpenStatus() { return OpenStatus; }
        public static int GetPendingStatus() { return PendingStatus; }
        public static int GetRevertPendingStatus() { return RevertPendingStatus; }
        public static int GetReleaseStatus() { return ReleaseStatus; }
        public static int GetHoldStatus() { return HoldStatus; }
        public static int GetForwardStatus() { return ForwardStatus; }
        public static int GetApproveStatus() { return ApproveStatus; }
        public static int GetRevertStatus() { return RevertStatus; }
        public static int GetRejectStatus() { return RejectStatus; }
        #endregion

        #region Activities (ActivityPropId of a workflow activity)
        /// <summary>
        /// Kept in the 200s, so no activity id equals a status (101–109) or a step type (301–307).
        /// </summary>
        public const int AcceptActivityId = 201;
        public const int ReleaseActivityId = 202;
        public const int PendingActivityId = 203;
        public const int SubmitActivityId = 204;
        public const int ChangeStatusActivityId = 205;
        public const int EditActivityId = 206;

        public static int GetAcceptActivityId() { return AcceptActivityId; }
        public static int GetReleaseActivityId() { return ReleaseActivityId; }
        public static int GetPendingActivityId() { return PendingActivityId; }
        public static int GetSubmitActivityId() { return SubmitActivityId; }
        public static int GetChangeStatusActivityId() { return ChangeStatusActivityId; }
        public static int GetEditActivityId() { return EditActivityId; }
        #endregion

        #region Workflow step types (PropertyId of a workflow step)
        /// <summary>
        /// Step types run 301–307. FinalWorkFlowTypeId and BookingPropertyId below are aliases of
        /// other constants, not new values, so changing ApproveStatus or ApproveWorkFlowTypeId
        /// changes them too.
        /// </summary>
        public const int CreateWorkFlowTypeId = 301;
        public const int InspectionWorkFlowTypeId = 302;
        public const int BankDetailWorkFlowTypeId = 303;
        public const int LicenseWorkFlowTypeId = 304;
        public const int ApproveWorkFlowTypeId = 305;
        public const int MarkWorkFlowTypeId = 306;
        public const int CardInstructionWorkFlowTypeId = 307;
        // The final property of a document: an approved header carries the approve status as its
        // StatusPropertyId (the new allotment's licence panel opens on it), and no step is of this type.
        public const int FinalWorkFlowTypeId = ApproveStatus;
        // The booking step, where a case is finally decided in a single active row, is the approve step.
        public const int BookingPropertyId = ApproveWorkFlowTypeId;

        public static int GetCreateWorkFlowTypeId() { return CreateWorkFlowTypeId; }
        public static int GetInspectionWorkFlowTypeId() { return InspectionWorkFlowTypeId; }
        public static int GetBankDetailWorkFlowTypeId() { return BankDetailWorkFlowTypeId; }
        public static int GetLicenseWorkFlowTypeId() { return LicenseWorkFlowTypeId; }
        public static int GetApproveWorkFlowTypeId() { return ApproveWorkFlowTypeId; }
        public static int GetMarkWorkFlowTypeId() { return MarkWorkFlowTypeId; }
        public static int GetCardInstructionWorkFlowTypeId() { return CardInstructionWorkFlowTypeId; }
        /// <summary>
        /// Returns 107, the approve status value, which lies outside the 301–307 range of the step
        /// types above.
        /// </summary>
        public static int GetFinalWorkFlowTypeId() { return FinalWorkFlowTypeId; }
        #endregion

        #region Business processes
        /// <summary>
        /// Business process id used with the element helpers below; for example,
        /// GetFPSHeaderElementId(FPSCorrectionBPId) gives 1038 * 100 + 1 = 103801.
        /// </summary>
        public const int FPSCorrectionBPId = 1038;

        public static int GetFPSCorrectionBPId() { return FPSCorrectionBPId; }
        #endregion

        #region Element ids (business process id * 100 + element)
        /// <summary>
        /// Element numbers are added to a business process id times 100, so they must stay within
        /// 0–99 to keep different processes apart. For example, 1038 with element 31 gives 103831,
        /// but an element of 100 would give 103900, the same id as process 1039 with element 0.
        /// </summary>
        public const int FPSHeaderElement = 1;
        public const int FPSAttachmentElement = 2;
        public const int FPSInspectionElement = 3;
        public const int FPSBankDetailElement = 4;
        public const int FPSLicenseDetailElement = 5;
        public const int PropsedRationCardElement = 6;
        public const int TransferRationCardElement = 7;
        public const int RevokeRationCardElement = 8;
        public const int FPSSuspensionElement = 9;
        public const int FPSRevokeElement = 10;
        public const int FPSCancellationElement = 11;
        public const int WelfareInstitutionHeaderElement = 21;
        public const int WelfareInstitutionAttachmentElement = 22;
        public const int WelfareInstitutionInspectionElement = 23;
        public const int VendorElement = 31;
        public const int VendorAttachmentElement = 32;
        /// <summary>
        /// These two are business process ids, not element numbers, although they sit among the
        /// elements. GetVendorRegistrationElementId and GetVendorTerminationElementId combine them
        /// with VendorElement.
        /// </summary>
        public const int VendorRegistrationBPId = 1157;
        public const int VendorTerminationBPId = 1158;

        /// <summary>
        /// Uses plain int arithmetic with no range check on either argument. In an unchecked
        /// context, any business process id above 21,474,836 wraps to a wrong, possibly negative
        /// id, because 21,474,837 * 100 already exceeds int.MaxValue.
        /// </summary>
        public static int GetElementId(int intBusinessProcessId, int intElement) { return intBusinessProcessId * 100 + intElement; }

        public static int GetFPSHeaderElementId(int intBusinessProcessId) { return GetElementId(intBusinessProcessId, FPSHeaderElement); }
        public static int GetFPSAttachmentElementId(int intBusinessProcessId) { return GetElementId(intBusinessProcessId, FPSAttachmentElement); }
        public static int GetFPSInspectionElementId(int intBusinessProcessId) { return GetElementId(intBusinessProcessId, FPSInspectionElement); }
        public static int GetFPSBankDetailElementId(int intBusinessProcessId) { return GetElementId(intBusinessProcessId, FPSBankDetailElement); }
        public static int GetFPSLicenseDetailElementId(int intBusinessProcessId) { return GetElementId(intBusinessProcessId, FPSLicenseDetailElement); }
        public static int GetPropsedRationCardElementId(int intBusinessProcessId) { return GetElementId(intBusinessProcessId, PropsedRationCardElement); }
        public static int GetTransferRationCardElementId(int intBusinessProcessId) { return GetElementId(intBusinessProcessId, TransferRationCardElement); }
        public static int GetRevokeRationCardElementId(int intBusinessProcessId) { return GetElementId(intBusinessProcessId, RevokeRationCardElement); }
        public static int GetFPSSuspensionElementId(int intBusinessProcessId) { return GetElementId(intBusinessProcessId, FPSSuspensionElement); }
        public static int GetFPSRevokeElementId(int intBusinessProcessId) { return GetElementId(intBusinessProcessId, FPSRevokeElement); }
        public static int GetFPSCancellationElementId(int intBusinessProcessId) { return GetElementId(intBusinessProcessId, FPSCancellationElement); }
        public static int GetWelfareInstitutionHeaderElementId(int intBusinessProcessId) { return GetElementId(intBusinessProcessId, WelfareInstitutionHeaderElement); }
        public static int GetWelfareInstitutionAttachmentElementId(int intBusinessProcessId) { return GetElementId(intBusinessProcessId, WelfareInstitutionAttachmentElement); }
        public static int GetWelfareInstitutionInspectionElementId(int intBusinessProcessId) { return GetElementId(intBusinessProcessId, WelfareInstitutionInspectionElement); }
        /// <summary>
        /// Combines VendorAttachmentElement (32) with whatever process is passed in. The two
        /// methods below instead fix the process and use VendorElement (31): registration gives
        /// 1157 * 100 + 31 = 115731, and termination gives 1158 * 100 + 31 = 115831.
        /// </summary>
        public static int GetVendorRegistrationAttachmentElementId(int intBusinessProcessId) { return GetElementId(intBusinessProcessId, VendorAttachmentElement); }
        public static int GetVendorRegistrationElementId() { return GetElementId(VendorRegistrationBPId, VendorElement); }
        public static int GetVendorTerminationElementId() { return GetElementId(VendorTerminationBPId, VendorElement); }
        #endregion

        #region Property types and properties
        /// <summary>
        /// Property type ids 401–403 and the per-card and per-member ids 411–412 share the 400s;
        /// none of 404–410 is defined in this class.
        /// </summary>
        public const int PremiseTypeId = 401;
        public const int FPSTypePropertyId = 402;
        public const int DistributionPropertyTypeId = 403;
        public const int PerCardPropertiesId = 411;
        public const int PerMemberPropertiesId = 412;

        public static int GetPremiseTypeId() { return PremiseTypeId; }
        public static int GetFPSTypePropertyId() { return FPSTypePropertyId; }
        public static int GetDistributionPropertyTypeId() { return DistributionPropertyTypeId; }
        public static int GetPerCardPropertiesId() { return PerCardPropertiesId; }
        public static int GetPerMemberPropertiesId() { return PerMemberPropertiesId; }
        #endregion

        #region Address types (AddressTypePropId)
        public const int PresentAddressTypeId = 501;
        public const int PermanentAddressTypeId = 502;
        public const int FPSAddressTypeId = 503;

        public static int GetPresentAddressTypeId() { return PresentAddressTypeId; }
        public static int GetPermanentAddressTypeId() { return PermanentAddressTypeId; }
        public static int GetFPSAddressTypeId() { return FPSAddressTypeId; }
        #endregion

        #region Designation
        /// <summary>
        /// Outside every hundred block, so it has the same value as FPSAttachmentElement (2). The
        /// two are unrelated and only mean something within their own kind of column.
        /// </summary>
        public const int FICDesignationId = 2;

        public static int GetFICDesignationId() { return FICDesignationId; }
        #endregion

        #region SMS kinds (SMSNo)
        /// <summary>
        /// ForMailType sits in the same 700 block as the SMS kinds and shares their SMSNo
        /// numbering.
        /// </summary>
        public const int SMSForApplicantFPS = 701;
        public const int SMSForVisitOfficer = 702;
        public const int ForMailType = 703;
        public const int SMSForMailSentType = 704;

        public static int GetSMSForApplicantFPS() { return SMSForApplicantFPS; }
        public static int GetSMSForVisitOfficer() { return SMSForVisitOfficer; }
        public static int GetForMailType() { return ForMailType; }
        public static int GetSMSForMailSentType() { return SMSForMailSentType; }
        #endregion

        #region Calendar offsets of the month list
        /// <summary>
        /// These are offsets, not calendar years or months: -1 and 1 reach one year before and one
        /// year after a reference year, and the month offset 0 adds no shift.
        /// </summary>
        public static int GetStartYear() { return -1; }
        public static int GetStartMonth() { return 0; }
        public static int GetEndYear() { return 1; }
        #endregion

        #region Activity status lists of the submit and change-status windows
        /// <summary>
        /// Actions of a create step.
        /// </summary>
        public static List<ActivityStatus> GetActivityStatusListCreate()
        {
            // Each call builds a new list, so a caller may add, remove or reorder items without
            // changing what the next caller receives. A create step offers Forward (106) only.
            List<ActivityStatus> lstActivityStatus = new List<ActivityStatus>();
            lstActivityStatus.Add(new ActivityStatus(ForwardStatus, "Forward"));
            return lstActivityStatus;
        }

        /// <summary>
        /// Actions of an approve or final step.
        /// </summary>
        public static List<ActivityStatus> GetActivityStatusListApprove()
        {
            // Compared with the other-step list, Forward is replaced by Approve (107), while
            // Revert (108) and Reject (109) keep the same ids and labels.
            List<ActivityStatus> lstActivityStatus = new List<ActivityStatus>();
            lstActivityStatus.Add(new ActivityStatus(ApproveStatus, "Approve"));
            lstActivityStatus.Add(new ActivityStatus(RevertStatus, "Revert"));
            lstActivityStatus.Add(new ActivityStatus(RejectStatus, "Reject"));
            return lstActivityStatus;
        }

        /// <summary>
        /// Actions of any other step.
        /// </summary>
        public static List<ActivityStatus> GetActivityStatusList()
        {
            // Forward (106), Revert (108) and Reject (109): a step that is neither a create step
            // nor an approve step can move a case on, back or out, but is not offered Approve.
            List<ActivityStatus> lstActivityStatus = new List<ActivityStatus>();
            lstActivityStatus.Add(new ActivityStatus(ForwardStatus, "Forward"));
            lstActivityStatus.Add(new ActivityStatus(RevertStatus, "Revert"));
            lstActivityStatus.Add(new ActivityStatus(RejectStatus, "Reject"));
            return lstActivityStatus;
        }

        /// <summary>
        /// Choices of the change-status window: put on hold or open again.
        /// </summary>
        public static List<ActivityStatus> GetActivityStatusListHold()
        {
            // Offers only Hold (105) and Open (101); no forward, approve, revert or reject status
            // appears in this list.
            List<ActivityStatus> lstActivityStatus = new List<ActivityStatus>();
            lstActivityStatus.Add(new ActivityStatus(HoldStatus, "Hold"));
            lstActivityStatus.Add(new ActivityStatus(OpenStatus, "Open"));
            return lstActivityStatus;
        }
        #endregion
    }

    /// <summary>
    /// Ids that a deployment may set differently; here fixed like the others.
    /// </summary>
    public static class DynamicCodes
    {
        /// <summary>
        /// Workflow step type of the booking step (the approve step).
        /// </summary>
        public static int GetBookingPropertyId() { return CommonHardCodeFunctions.BookingPropertyId; }
    }
}
