// The event arguments of the asynchronous calls: Result is the answer of the operation.
using System;
using System.ComponentModel;

namespace Common.SmartePDSService
{
    public partial class ActiveFPSGetAllCompletedEventArgs : AsyncCompletedEventArgs
    {
        /// <summary>
        /// Holds the values the service call returned, in order; the Result property of each class
        /// here reads only the first of them.
        /// </summary>
        private object[] results;
        /// <summary>
        /// exception, cancelled and userState go to the base class, which exposes them as Error,
        /// Cancelled and UserState; results is kept for Result to read.
        /// </summary>
        public ActiveFPSGetAllCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// RaiseExceptionIfNecessary runs first: if Error is set it throws
        /// TargetInvocationException with Error inside, and if Cancelled is set it throws
        /// InvalidOperationException, so results[0] is read only after a successful call.
        /// </summary>
        public returndbmlActiveFPS Result { get { base.RaiseExceptionIfNecessary(); return (returndbmlActiveFPS)this.results[0]; } }
    }

    public partial class BulkTransferRCHeaderGetByBullkTransHeaderIdCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;
        /// <summary>
        /// Example: a successful call whose results hold one returndbmlBulkTransferRationcard gives
        /// that object from Result, while a call that set Error throws instead, whatever results
        /// holds.
        /// </summary>
        public BulkTransferRCHeaderGetByBullkTransHeaderIdCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// If the first value is of another type, the cast throws InvalidCastException when Result
        /// is read, not when the arguments are built.
        /// </summary>
        public returndbmlBulkTransferRationcard Result { get { base.RaiseExceptionIfNecessary(); return (returndbmlBulkTransferRationcard)this.results[0]; } }
    }

    public partial class BulkTransferSearchViewGetByBPIdCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;
        public BulkTransferSearchViewGetByBPIdCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// Result can be read many times; each read repeats the error check and the cast, and
        /// nothing is cached.
        /// </summary>
        public returndbmlBulkTransferSearchView Result { get { base.RaiseExceptionIfNecessary(); return (returndbmlBulkTransferSearchView)this.results[0]; } }
    }

    public partial class FPSHeaderDeleteCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;
        /// <summary>
        /// The constructor only stores its arguments; no check happens until Result is read, so
        /// building these arguments after a failed call does not throw.
        /// </summary>
        public FPSHeaderDeleteCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// Delete, Edit, GetByHeaderId and Insert on the FPS header all answer with
        /// returndbmlFPSDetail, so one handler body can read any of their Results.
        /// </summary>
        public returndbmlFPSDetail Result { get { base.RaiseExceptionIfNecessary(); return (returndbmlFPSDetail)this.results[0]; } }
    }

    public partial class FPSHeaderEditCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;
        public FPSHeaderEditCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// Same result type as the delete above; only the event argument class differs, and that
        /// class is what ties a handler to one operation's completed event.
        /// </summary>
        public returndbmlFPSDetail Result { get { base.RaiseExceptionIfNecessary(); return (returndbmlFPSDetail)this.results[0]; } }
    }

    public partial class FPSHeaderGetByHeaderIdCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;
        public FPSHeaderGetByHeaderIdCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// Reading Result inside a handler for a failed call throws, so a handler should check
        /// Error or Cancelled before touching Result.
        /// </summary>
        public returndbmlFPSDetail Result { get { base.RaiseExceptionIfNecessary(); return (returndbmlFPSDetail)this.results[0]; } }
    }

    public partial class FPSHeaderInsertCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;
        public FPSHeaderInsertCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// For an insert, the answer still comes back as returndbmlFPSDetail, the same type as a
        /// fetch by header id.
        /// </summary>
        public returndbmlFPSDetail Result { get { base.RaiseExceptionIfNecessary(); return (returndbmlFPSDetail)this.results[0]; } }
    }

    public partial class FPSLicenseDetailGetByFPSHeaderIdCompletedEventArgs : AsyncCompletedEventArgs
    {
        /// <summary>
        /// Each class in this file keeps a private results array set once in the constructor; no
        /// member here writes it again.
        /// </summary>
        private object[] results;
        public FPSLicenseDetailGetByFPSHeaderIdCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// The cast names the type the handler gets, so changing the service's answer type means
        /// changing this cast and the property type together.
        /// </summary>
        public returndbmlFPSLicenseDetail Result { get { base.RaiseExceptionIfNecessary(); return (returndbmlFPSLicenseDetail)this.results[0]; } }
    }

    public partial class FPSSuspensionGetByFPSHeaderIdCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;
        public FPSSuspensionGetByFPSHeaderIdCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// Only results[0] is used; any further values in results are never read by Result.
        /// </summary>
        public returndbmlFPSSuspension Result { get { base.RaiseExceptionIfNecessary(); return (returndbmlFPSSuspension)this.results[0]; } }
    }

    public partial class VendorRegistrationDeleteCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;
        public VendorRegistrationDeleteCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// Delete, Edit, the two GetByVendorRegistrationId forms and Insert all yield
        /// returndbmlVendor; the handler type, not the result type, tells them apart.
        /// </summary>
        public returndbmlVendor Result { get { base.RaiseExceptionIfNecessary(); return (returndbmlVendor)this.results[0]; } }
    }

    public partial class VendorRegistrationEditCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;
        public VendorRegistrationEditCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// Reading Result from the edit handler and from the insert handler gives the same type, so
        /// code that shows a vendor can serve both.
        /// </summary>
        public returndbmlVendor Result { get { base.RaiseExceptionIfNecessary(); return (returndbmlVendor)this.results[0]; } }
    }

    public partial class VendorRegistrationGetByVendorRegistrationIdCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;
        public VendorRegistrationGetByVendorRegistrationIdCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public returndbmlVendor Result { get { base.RaiseExceptionIfNecessary(); return (returndbmlVendor)this.results[0]; } }
    }

    public partial class VendorRegistrationGetByVendorRegistrationIdForAddCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;
        public VendorRegistrationGetByVendorRegistrationIdForAddCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// The ForAdd form has the same result type as the plain fetch by id; the two differ only
        /// in which completed event they belong to.
        /// </summary>
        public returndbmlVendor Result { get { base.RaiseExceptionIfNecessary(); return (returndbmlVendor)this.results[0]; } }
    }

    public partial class VendorRegistrationInsertCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;
        public VendorRegistrationInsertCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// When Error is set, the inner exception of the TargetInvocationException thrown here is
        /// the error the call reported.
        /// </summary>
        public returndbmlVendor Result { get { base.RaiseExceptionIfNecessary(); return (returndbmlVendor)this.results[0]; } }
    }

    public partial class WelfareInstitutionsDeleteCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;
        public WelfareInstitutionsDeleteCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// Six welfare institution operations, from Delete through Insert, share
        /// returndbmlWelfareInstitutions as their result.
        /// </summary>
        public returndbmlWelfareInstitutions Result { get { base.RaiseExceptionIfNecessary(); return (returndbmlWelfareInstitutions)this.results[0]; } }
    }

    public partial class WelfareInstitutionsEditCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;
        public WelfareInstitutionsEditCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public returndbmlWelfareInstitutions Result { get { base.RaiseExceptionIfNecessary(); return (returndbmlWelfareInstitutions)this.results[0]; } }
    }

    public partial class WelfareInstitutionsGetAllCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;
        public WelfareInstitutionsGetAllCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// GetAll also answers with a single returndbmlWelfareInstitutions value in results[0], not
        /// with an array of them.
        /// </summary>
        public returndbmlWelfareInstitutions Result { get { base.RaiseExceptionIfNecessary(); return (returndbmlWelfareInstitutions)this.results[0]; } }
    }

    public partial class WelfareInstitutionsGetByPkIdCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;
        public WelfareInstitutionsGetByPkIdCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// GetByPkId and GetByWelfareInstitutionsId both answer with the same type; only the
        /// operation asked differs.
        /// </summary>
        public returndbmlWelfareInstitutions Result { get { base.RaiseExceptionIfNecessary(); return (returndbmlWelfareInstitutions)this.results[0]; } }
    }

    public partial class WelfareInstitutionsGetByWelfareInstitutionsIdCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;
        public WelfareInstitutionsGetByWelfareInstitutionsIdCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public returndbmlWelfareInstitutions Result { get { base.RaiseExceptionIfNecessary(); return (returndbmlWelfareInstitutions)this.results[0]; } }
    }

    public partial class WelfareInstitutionsInsertCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;
        public WelfareInstitutionsInsertCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public returndbmlWelfareInstitutions Result { get { base.RaiseExceptionIfNecessary(); return (returndbmlWelfareInstitutions)this.results[0]; } }
    }

    public partial class AreaGetByTehsilIdCompletedEventArgs : AsyncCompletedEventArgs
    {
        /// <summary>
        /// From AreaGetByTehsilId through WorkFlowGetByBPId, each class matches one asynchronous
        /// method of MasterWCFagent and is the argument type of the handler passed to it.
        /// </summary>
        private object[] results;
        public AreaGetByTehsilIdCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// MasterWCFagent.AreaGetByTehsilId hooks the caller's handler to the client's
        /// AreaGetByTehsilIdCompleted event, whose arguments are of this class.
        /// </summary>
        public returndbmlArea Result { get { base.RaiseExceptionIfNecessary(); return (returndbmlArea)this.results[0]; } }
    }

    public partial class BankGetAllCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;
        public BankGetAllCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// BankGetAll takes no input, and its single answer object sits in results[0].
        /// </summary>
        public returndbmlBank Result { get { base.RaiseExceptionIfNecessary(); return (returndbmlBank)this.results[0]; } }
    }

    public partial class CommodityGetAllCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;
        public CommodityGetAllCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public returndbmlCommodity Result { get { base.RaiseExceptionIfNecessary(); return (returndbmlCommodity)this.results[0]; } }
    }

    public partial class DistinctRateCategoryGetAllCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;
        public DistinctRateCategoryGetAllCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// DistinctRateCategoryGetAll answers with returndbmlRateCategory; the result type's name
        /// drops the Distinct prefix.
        /// </summary>
        public returndbmlRateCategory Result { get { base.RaiseExceptionIfNecessary(); return (returndbmlRateCategory)this.results[0]; } }
    }

    public partial class EmployeeGetByDesignationIdCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;
        public EmployeeGetByDesignationIdCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// This is the same type that the synchronous MasterWCFagent.EmployeeGetByEmployeeId
        /// returns, though this answer comes by designation.
        /// </summary>
        public returndbmlEmployee Result { get { base.RaiseExceptionIfNecessary(); return (returndbmlEmployee)this.results[0]; } }
    }

    public partial class GetServerDateCompletedEventArgs : AsyncCompletedEventArgs
    {
        /// <summary>
        /// Same field as in the other classes; here the first value is expected to be a boxed
        /// DateTime.
        /// </summary>
        private object[] results;
        public GetServerDateCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// The one value-type Result here: unboxing a null first value throws
        /// NullReferenceException, and the boxed DateTime is returned as a copy; for example,
        /// results of { someDateTime } gives that DateTime, while results of { null } throws on
        /// read.
        /// </summary>
        public DateTime Result { get { base.RaiseExceptionIfNecessary(); return (DateTime)this.results[0]; } }
    }

    public partial class MastersCollectionGetByBPIdForLookupCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;
        public MastersCollectionGetByBPIdForLookupCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// The service type here is returndbmlMastersCollection, while the data service in
        /// MasterWCFagent exposes dbmlMasterCollection, a different type.
        /// </summary>
        public returndbmlMastersCollection Result { get { base.RaiseExceptionIfNecessary(); return (returndbmlMastersCollection)this.results[0]; } }
    }

    public partial class PropertiesGetByPropertyTypeIdCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;
        public PropertiesGetByPropertyTypeIdCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// The data service query DSPropertyGetByPropertyTypeId filters on the same id but yields
        /// edmxProperty items instead.
        /// </summary>
        public returndbmlProperties Result { get { base.RaiseExceptionIfNecessary(); return (returndbmlProperties)this.results[0]; } }
    }

    public partial class SMSLogGetByBPIdDocIdSMSNoCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;
        public SMSLogGetByBPIdDocIdSMSNoCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// returndbmlSMS is also what MasterWCFagent.SMSLogInsert takes, so a log entry fetched
        /// here has the type that the insert accepts.
        /// </summary>
        public returndbmlSMS Result { get { base.RaiseExceptionIfNecessary(); return (returndbmlSMS)this.results[0]; } }
    }

    public partial class UOMGetAllCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;
        public UOMGetAllCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// UOMGetAll and UserGetAll take no input; their handlers receive the answer only through
        /// Result.
        /// </summary>
        public returndbmlUOM Result { get { base.RaiseExceptionIfNecessary(); return (returndbmlUOM)this.results[0]; } }
    }

    public partial class UserGetAllCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;
        public UserGetAllCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public returndbmlUser Result { get { base.RaiseExceptionIfNecessary(); return (returndbmlUser)this.results[0]; } }
    }

    public partial class WorkFlowGetByBPIdCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;
        public WorkFlowGetByBPIdCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// This is the last class that the agent's asynchronous methods use; the classes after it
        /// follow the same pattern.
        /// </summary>
        public returndbmlWorkFlow Result { get { base.RaiseExceptionIfNecessary(); return (returndbmlWorkFlow)this.results[0]; } }
    }

    public partial class DocumentTypeLinkGetByBusinessProcessIdCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;
        public DocumentTypeLinkGetByBusinessProcessIdCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// Cancelled calls also throw from Result, so a handler that may see cancellation should
        /// test Cancelled, since Error may be null then.
        /// </summary>
        public returndbmlDocTypeDocTypeLinkView Result { get { base.RaiseExceptionIfNecessary(); return (returndbmlDocTypeDocTypeLinkView)this.results[0]; } }
    }

    public partial class WMHeaderViewForReportGetByWMHeaderIdCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;
        public WMHeaderViewForReportGetByWMHeaderIdCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// As with each class here, a null results array fails only when Result is read, with
        /// NullReferenceException at the index, after the error check passes.
        /// </summary>
        public returndbmlWMHeaderViewForReport Result { get { base.RaiseExceptionIfNecessary(); return (returndbmlWMHeaderViewForReport)this.results[0]; } }
    }

    public partial class WorkFlowActivityEditCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;
        public WorkFlowActivityEditCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// Edit and Insert on the workflow activity share returndbmlWorkFlowActivity as their
        /// result type.
        /// </summary>
        public returndbmlWorkFlowActivity Result { get { base.RaiseExceptionIfNecessary(); return (returndbmlWorkFlowActivity)this.results[0]; } }
    }

    public partial class WorkFlowActivityInsertCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;
        public WorkFlowActivityInsertCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// As with the edit, a handler reading Result gets a returndbmlWorkFlowActivity, after the
        /// same error and cancel check.
        /// </summary>
        public returndbmlWorkFlowActivity Result { get { base.RaiseExceptionIfNecessary(); return (returndbmlWorkFlowActivity)this.results[0]; } }
    }
}
