/*
 * Lets a user view, edit and save the revocation fields of the single dbmlFPSSuspension record
 * linked to one FPS header, and shows that header's attachments through objucMiscAttachments.
 * LoadData records the ids and starts an asynchronous fetch. The fetch's callback fills the bound
 * row, the cached reply and the workflow activity rows. Save asks for confirmation and requires
 * RevokeBy and RevokeRemark. It then stamps audit fields, calls the agent's insert or edit
 * synchronously, and on success updates the row's key and the snapshot that Cancel restores. The
 * control is its own DataContext, so the XAML binds directly to these properties.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Linq;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Editors.Settings;
using Common;
using Common.ServiceAgent.FPSWCFAgent;
using Common.CustomControls;
using Microsoft.Practices.Prism;
using Microsoft.Practices.Prism.Commands;
using Common.SmartePDSService;
using Microsoft.Win32;
using DevExpress.Xpf.Core.ServerMode;
using System.Linq.Expressions;
using Common.ServiceAgent.MasterWCFAgent;


namespace FPSModule.ChildWindow
{
    public partial class ucFPSRevoke : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// This one proxy runs the asynchronous fetch in LoadData and the blocking insert and edit
        /// calls in BtnSave_Click.
        /// </summary>
        FPSWCFAgent Agent = new FPSWCFAgent();
        MasterWCFagent MasterAgent = new MasterWCFagent();
        
        /// <summary>
        /// This is the server response from the last successful load, or the record as last saved.
        /// Cancel copies from it.
        /// </summary>
        returndbmlFPSSuspension objreturndbmlFPSSuspension;
        /// <summary>
        /// Taken from SecurityInfoClient when the control is created and not refreshed unless this
        /// property is set again.
        /// </summary>
        string _dateFormat = SecurityInfoClient.DateFormat;
        public string dateFormat
        { get { return _dateFormat; } set { _dateFormat = value; RaisePropertyChanged("dateFormat"); } }

        /// <summary>
        /// Assigning a new instance raises rowFPSSuspension, which makes the bindings switch to it.
        /// The load callback and Cancel both rely on this.
        /// </summary>
        dbmlFPSSuspension _rowFPSSuspension;
        public dbmlFPSSuspension rowFPSSuspension
        { get { return _rowFPSSuspension; } set { _rowFPSSuspension = value; RaisePropertyChanged("rowFPSSuspension"); } }
        /// <summary>
        /// LoadData sets this id, and it becomes the FPSHeaderId of any row that Save inserts, so
        /// LoadData has to run first.
        /// </summary>
        public int intFPSHeaderId;
        public int intBPId;
        /// <summary>
        /// Only turning edit mode on affects attachments: true disables objucMiscAttachments, and
        /// false leaves it untouched.
        /// </summary>
        bool _EnableControl = false;
        public bool EnableControl
        {
            get { return _EnableControl; }
            set
            {
                _EnableControl = value; RaisePropertyChanged("EnableControl");
                if (_EnableControl)
                {
                    objucMiscAttachments.EnabledControl = false;
                }
            }
        }
        bool _IsEnabledEdit = false;
        /// <summary>
        /// The attachments control follows this value directly, and the Edit button binds to it.
        /// </summary>
        public bool IsEnabledEdit
        {
            get
            {
                return _IsEnabledEdit;
            }
            set
            {
                _IsEnabledEdit = value;
                RaisePropertyChanged("IsEnabledEdit");
                objucMiscAttachments.EnabledControl = _IsEnabledEdit;
            }
        }
        /// <summary>
        /// This setter raises no notification, so a new collection does not refresh bindings. Save
        /// sends the collection's first entry with the record.
        /// </summary>
        ObservableCollection<dbmlWorkFlowActivityView> _objdbmlWorkFlowActivityView; public ObservableCollection<dbmlWorkFlowActivityView> objdbmlWorkFlowActivityView { get { return _objdbmlWorkFlowActivityView; } set { _objdbmlWorkFlowActivityView = value; } }
        public ucFPSRevoke()
        {
            InitializeComponent();
            // XAML bindings resolve against this control's own properties, so each bound setter
            // raises PropertyChanged.
            DataContext = this;
        }
        #region Button And Events
        /// <summary>
        /// Switches the form to edit mode. When nothing was loaded, it creates an empty row so the
        /// bound fields and Save have something to work on.
        /// </summary>
        private void BtnEdit_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                EnableControl = true;
                LoadLookUpData();
                if (rowFPSSuspension == null)
                {
                    rowFPSSuspension = new dbmlFPSSuspension();
                }
            }
            catch (Exception Ex)
            {
                commonStatic.MessageBoxError(Ex.Message.ToString());
            }
        }

        /// <summary>
        /// Nothing is sent when there is no row, when the user answers no, or when CheckValidate
        /// fails. The confirmation comes before validation.
        /// </summary>
        private void BtnSave_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (rowFPSSuspension != null)
                {
                    if (commonStatic.MessageBoxConfirmation("Do You Want to Save") == MessageBoxResult.Yes)
                    {
                        if (CheckValidate())
                        {
                            returndbmlFPSSuspension returndbmlFPSSuspension = new returndbmlFPSSuspension();
                            ObservableCollection<dbmlFPSSuspension> objdbmlFPSSuspension = new ObservableCollection<dbmlFPSSuspension>();

                            // Marks the first workflow row as a new edit activity for the current
                            // office and user. If the callback supplied no rows, FirstOrDefault is
                            // null and the catch below shows the exception message.
                            objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowActivityId = 0;
                            objdbmlWorkFlowActivityView.FirstOrDefault().AuditId = 0;
                            objdbmlWorkFlowActivityView.FirstOrDefault().OfficeId = SecurityInfoClient.OfficeId;
                            objdbmlWorkFlowActivityView.FirstOrDefault().ActivityPropId = CommonHardCodeFunctions.GetEditActivityId();
                            objdbmlWorkFlowActivityView.FirstOrDefault().Active = true;
                            objdbmlWorkFlowActivityView.FirstOrDefault().UserId = SecurityInfoClient.UserId;
                            returndbmlFPSSuspension returndbmlFPSSuspensionTemp = new returndbmlFPSSuspension();
                            // The key decides the call. SuspensionId 0 or less is inserted with
                            // create and update stamps and the header id; a positive id such as 15
                            // is edited with only update stamps.
                            if (!(rowFPSSuspension.SuspensionId > 0))
                            {
                                rowFPSSuspension.SuspensionId = 0;
                                rowFPSSuspension.FPSHeaderId = intFPSHeaderId;
                                rowFPSSuspension.AuditId = 0;
                                rowFPSSuspension.CreateId = SecurityInfoClient.UserId;
                                rowFPSSuspension.UpdateId = SecurityInfoClient.UserId;
                                rowFPSSuspension.UpdateDate = DateTime.Now;
                                rowFPSSuspension.CreateDate = DateTime.Now;
                                // The service expects a list, so the row is sent as a one-item
                                // collection beside the workflow rows.
                                objdbmlFPSSuspension.Add(rowFPSSuspension);
                                returndbmlFPSSuspension.objdbmlWorkFlowActivityView = objdbmlWorkFlowActivityView;
                                returndbmlFPSSuspension.objdbmlFPSSuspension = objdbmlFPSSuspension;
                                returndbmlFPSSuspensionTemp = Agent.FPSSuspensionInsert(returndbmlFPSSuspension);
                            }
                            else
                            {
                                rowFPSSuspension.UpdateId = SecurityInfoClient.UserId;
                                rowFPSSuspension.UpdateDate = DateTime.Now;
                                objdbmlFPSSuspension.Add(rowFPSSuspension);
                                returndbmlFPSSuspension.objdbmlWorkFlowActivityView = objdbmlWorkFlowActivityView;
                                returndbmlFPSSuspension.objdbmlFPSSuspension = objdbmlFPSSuspension;
                                returndbmlFPSSuspensionTemp = Agent.FPSSuspensionEdit(returndbmlFPSSuspension);
                            }
                            // Insert and edit share this handler. It changes the row's key, the
                            // snapshot and edit mode only when the reply reports success.
                            FPSSuspensionAfterInsertEdit(returndbmlFPSSuspensionTemp);
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                commonStatic.MessageBoxError(Ex.Message.ToString());
            }
        }
        /// <summary>
        /// Ends edit mode and reverts unsaved input. When no record was cached, it drops the row so
        /// the form is cleared.
        /// </summary>
        private void BtnCancel_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                EnableControl = false;
                if (objreturndbmlFPSSuspension != null && objreturndbmlFPSSuspension.objdbmlFPSSuspension != null && objreturndbmlFPSSuspension.objdbmlFPSSuspension.Count > 0)
                {
                    // Restores the last loaded or saved values into the existing instance.
                    GeneralColl<dbmlFPSSuspension>.CopyObject(objreturndbmlFPSSuspension.objdbmlFPSSuspension.FirstOrDefault(), rowFPSSuspension);
                }
                else
                {
                    // Reached when nothing was loaded or saved, or when the load returned an empty
                    // list. A row created by Edit is thrown away, and the next Edit creates a
                    // fresh one.
                    rowFPSSuspension = null;
                }
            }
            catch (Exception Ex)
            {
                commonStatic.MessageBoxError(Ex.Message.ToString());
            }
        }
        #endregion Button And Events
        /// <summary>
        /// The host calls this method. The record arrives later in the callback, so until then the
        /// form keeps showing whatever row it had.
        /// </summary>
        public void LoadData(int intFPSHeaderId, int intBusinessProcessId)
        {
            try
            {
                this.intFPSHeaderId = intFPSHeaderId;
                intBPId = intBusinessProcessId;
                LoadLookUpData();
                // The fetch returns at once and its result comes through the callback, so the
                // attachments start loading without waiting for the record.
                Agent.FPSSuspensionGetByFPSHeaderId(intBPId, SecurityInfoClient.OfficeId, intFPSHeaderId, FPSSuspensionGetByFPSHeaderId); LoadDocuments(intFPSHeaderId, intBusinessProcessId);
            }
            catch (Exception Ex)
            {
                commonStatic.MessageBoxError(Ex.Message.ToString());
            }
        }
        /// <summary>
        /// Passes the business-process id before the header id, the reverse of this method's
        /// parameters, together with a fixed third argument.
        /// </summary>
        public void LoadDocuments(int intFPSHeaderId, int intBusinessProcessId)
        {
            objucMiscAttachments.LoadDocuments(intBusinessProcessId, intFPSHeaderId, -3);
        }
        public void LoadLookUpData()
        {
        }
        /// <summary>
        /// Collects one line for each missing revoke field and shows them together in one message
        /// box. Example: both fields empty gives two lines and false; only RevokeRemark empty gives
        /// one line and false.
        /// </summary>
        public bool CheckValidate()
        {
            Boolean IsValid = true;
            string Validate = string.Empty;
            try
            {
                // Save checks rowFPSSuspension for null before calling this method. If it were
                // null, the catch would report the exception and return false.
                if (string.IsNullOrEmpty(rowFPSSuspension.RevokeBy))
                {
                    Validate = Validate + "Select Revoke By \n";
                }
                if (string.IsNullOrEmpty(rowFPSSuspension.RevokeRemark))
                {
                    Validate = Validate + "Select Revoke Remarks  \n";
                }
                // Validate starts empty and only grows, so it is never null here. Any text means
                // at least one check failed.
                if (Validate != null && Validate != "")
                {
                    IsValid = false; commonStatic.MessageBoxInformation(Validate);
                }
            }
            catch (Exception Ex) { IsValid = false; commonStatic.MessageBoxInformation(Ex.Message); }
            return IsValid;
        }

        #region AfterInsertEdit
        /// <summary>
        /// Processes the synchronous insert or edit reply. On success the server key is written
        /// back, so saving the same row again goes to FPSSuspensionEdit.
        /// </summary>
        void FPSSuspensionAfterInsertEdit(returndbmlFPSSuspension returndbmlFPSSuspensionTemp)
        {
            try
            {
                // StatusId 1 is treated as success. A null result is reported in the else branch.
                if (returndbmlFPSSuspensionTemp != null && returndbmlFPSSuspensionTemp.objdbmlStatus.StatusId == (int)CommonEnumAndInts.StatusIds.OK)
                {
                    // Example: if PKTableId 42 comes back from an insert, SuspensionId becomes 42
                    // and the next Save uses the edit branch.
                    rowFPSSuspension.SuspensionId = returndbmlFPSSuspensionTemp.objPKTable.PKTableId;
                    // The saved record is what Cancel restores from now on.
                    dbmlFPSSuspension rowSavedFPSSuspension = new dbmlFPSSuspension();
                    // The snapshot is a separate instance, so later typing into the bound row
                    // cannot change what Cancel copies back.
                    GeneralColl<dbmlFPSSuspension>.CopyObject(rowFPSSuspension, rowSavedFPSSuspension);
                    objreturndbmlFPSSuspension = new returndbmlFPSSuspension() { objdbmlFPSSuspension = new ObservableCollection<dbmlFPSSuspension>() { rowSavedFPSSuspension } };
                        // The server's workflow rows replace the local collection, so the next
                        // Save stamps the first row the server returned.
                        objdbmlWorkFlowActivityView = returndbmlFPSSuspensionTemp.objdbmlWorkFlowActivityView;
                        // Edit mode ends only after a successful save. A failed save keeps the
                        // form editable for another attempt.
                        EnableControl = false;
                        commonStatic.MessageBoxInformation("Data Saved Successfully!");
                    
                }
                else
                {
                    // Reports the status text from the reply, or a fixed message when there is no
                    // reply. The row, snapshot and edit mode are left untouched.
                    commonStatic.MessageBoxError(returndbmlFPSSuspensionTemp != null ? returndbmlFPSSuspensionTemp.objdbmlStatus.Status : "No result from the server.");          
                }
            }
            catch (Exception Ex)
            {
                // An exception is passed to the shared handler together with the assembly, type
                // and method names.
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, Ex.Message.ToString());
            }
            finally
            {
            }
        }
        #endregion AfterInsertEdit
        #region Events
        #endregion Events
        #region CallBackEvents
        /// <summary>
        /// Runs when the fetch started by LoadData completes.
        /// </summary>
        void FPSSuspensionGetByFPSHeaderId(object sender, FPSSuspensionGetByFPSHeaderIdCompletedEventArgs e)
        {
            try
            {
                returndbmlFPSSuspension returndbmlFPSSuspensionTemp = e.Result;
                // Requires a reply, a non-null record list and the OK status. Otherwise an error
                // is shown and the existing row, snapshot and workflow rows are kept.
                if (returndbmlFPSSuspensionTemp != null && returndbmlFPSSuspensionTemp.objdbmlFPSSuspension != null && returndbmlFPSSuspensionTemp.objdbmlStatus.StatusId == (int)CommonEnumAndInts.StatusIds.OK)
                {
                    // The whole reply is cached for Cancel. The cache keeps the server's object,
                    // separate from the copy bound to the form.
                    objreturndbmlFPSSuspension = returndbmlFPSSuspensionTemp;
                        // A fresh instance is bound and raises rowFPSSuspension. If the list is
                        // empty, the copy is skipped and the form shows a blank record.
                        rowFPSSuspension = new dbmlFPSSuspension();
                        if (returndbmlFPSSuspensionTemp.objdbmlFPSSuspension.FirstOrDefault() != null)
                            GeneralColl<dbmlFPSSuspension>.CopyObject(returndbmlFPSSuspensionTemp.objdbmlFPSSuspension.FirstOrDefault(), rowFPSSuspension);
                        objdbmlWorkFlowActivityView = returndbmlFPSSuspensionTemp.objdbmlWorkFlowActivityView;                    
                }
                else
                {
                    commonStatic.MessageBoxError(returndbmlFPSSuspensionTemp != null ? returndbmlFPSSuspensionTemp.objdbmlStatus.Status : "No result from the server.");
                }
            }
            catch (Exception Ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, Ex.Message.ToString());
            }
            finally
            {
            }
        }
        #endregion CallBackEvents

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Invokes PropertyChanged only when something has subscribed, so early setter calls do
        /// nothing beyond storing the value.
        /// </summary>
        private void RaisePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Turns Enter into forward navigation: the key press is consumed and focus moves to the
        /// element after the one that received it.
        /// </summary>
        private void Grid_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            var element = e.OriginalSource as UIElement;
            if (e.Key == Key.Return)
            {
                e.Handled = true;
                element.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
            }
        }
    }
}
