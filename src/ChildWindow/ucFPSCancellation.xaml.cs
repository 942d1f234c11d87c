/*
 * Lets a user view, edit and save the single dbmlFPSSuspension record linked to one FPS header,
 * and shows that header's attachments through objucMiscAttachments. LoadData stores the header and
 * business-process ids and starts an asynchronous fetch. The fetch's callback fills
 * rowFPSSuspension, the cached reply used by Cancel, and the workflow activity rows. Edit unlocks
 * the form. Save confirms, validates and stamps audit fields, then calls the agent's insert or
 * edit synchronously and passes the reply to FPSSuspensionAfterInsertEdit. Cancel locks the form
 * and copies the cached record back over the bound row.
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
    public partial class ucFPSCancellation : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// This service proxy serves both the asynchronous fetch in LoadData and the blocking
        /// insert and edit calls in BtnSave_Click.
        /// </summary>
        FPSWCFAgent Agent = new FPSWCFAgent();
        MasterWCFagent MasterAgent = new MasterWCFagent();
        
        /// <summary>
        /// Holds the last successful server response for this header, or the record as last saved.
        /// Cancel restores from it.
        /// </summary>
        returndbmlFPSSuspension objreturndbmlFPSSuspension;
        /// <summary>
        /// The date format is read once, when the control is created. A later change to
        /// SecurityInfoClient.DateFormat reaches the UI only if this property is set again.
        /// </summary>
        string _dateFormat = SecurityInfoClient.DateFormat;
        public string dateFormat
        { get { return _dateFormat; } set { _dateFormat = value; RaisePropertyChanged("dateFormat"); } }

        /// <summary>
        /// Assigning a new instance raises rowFPSSuspension, which is how the load callback and
        /// Cancel change the record the form binds to.
        /// </summary>
        dbmlFPSSuspension _rowFPSSuspension;
        public dbmlFPSSuspension rowFPSSuspension
        { get { return _rowFPSSuspension; } set { _rowFPSSuspension = value; RaisePropertyChanged("rowFPSSuspension"); } }
        /// <summary>
        /// LoadData sets this id, and Save writes it into FPSHeaderId of any inserted row, so
        /// LoadData has to run before a first save.
        /// </summary>
        public int intFPSHeaderId;
        public int intBPId;
        /// <summary>
        /// Only the true case touches the attachments control. Turning edit mode on locks the
        /// attachments, and setting it back to false leaves objucMiscAttachments as it was.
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
        /// The Edit button binds to IsEnabledEdit, and the attachments control is set directly.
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
        /// The setter raises no PropertyChanged, so replacing this collection does not refresh
        /// bindings. Save sends the first entry as the workflow activity that goes with the record.
        /// </summary>
        ObservableCollection<dbmlWorkFlowActivityView> _objdbmlWorkFlowActivityView; public ObservableCollection<dbmlWorkFlowActivityView> objdbmlWorkFlowActivityView { get { return _objdbmlWorkFlowActivityView; } set { _objdbmlWorkFlowActivityView = value; } }
        public ucFPSCancellation()
        {
            InitializeComponent();
            // Bindings in the XAML resolve against this control's own properties, which is why the
            // setters above raise PropertyChanged.
            DataContext = this;
        }
        #region Button And Events
        /// <summary>
        /// Unlocks the form for input. When no record was loaded, it creates a blank row so the
        /// bound fields have a target and Save's null check passes.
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
        /// Nothing happens when there is no row, when the user declines, or when CheckValidate
        /// fails. The confirmation is asked before validation runs.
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
                            // office and user. This needs the load callback to have supplied at
                            // least one row; otherwise FirstOrDefault yields null and the catch
                            // below shows the exception message.
                            objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowActivityId = 0;
                            objdbmlWorkFlowActivityView.FirstOrDefault().AuditId = 0;
                            objdbmlWorkFlowActivityView.FirstOrDefault().OfficeId = SecurityInfoClient.OfficeId;
                            objdbmlWorkFlowActivityView.FirstOrDefault().ActivityPropId = CommonHardCodeFunctions.GetEditActivityId();
                            objdbmlWorkFlowActivityView.FirstOrDefault().Active = true;
                            objdbmlWorkFlowActivityView.FirstOrDefault().UserId = SecurityInfoClient.UserId;
                            returndbmlFPSSuspension returndbmlFPSSuspensionTemp = new returndbmlFPSSuspension();
                            // SuspensionId picks the call. An id of 0 or below goes to
                            // FPSSuspensionInsert with create and update stamps; a positive id
                            // such as 15 goes to FPSSuspensionEdit with only update stamps.
                            if (!(rowFPSSuspension.SuspensionId > 0))
                            {
                                rowFPSSuspension.SuspensionId = 0;
                                rowFPSSuspension.FPSHeaderId = intFPSHeaderId;
                                rowFPSSuspension.AuditId = 0;
                                rowFPSSuspension.CreateId = SecurityInfoClient.UserId;
                                rowFPSSuspension.UpdateId = SecurityInfoClient.UserId;
                                rowFPSSuspension.UpdateDate = DateTime.Now;
                                rowFPSSuspension.CreateDate = DateTime.Now;
                                // The service takes a collection, so the single row is wrapped in
                                // a one-item list and sent with the workflow rows.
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
                            // Both branches share one reply handler. It updates the row's id, the
                            // Cancel snapshot and edit mode only on success.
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
        /// Leaves edit mode and throws away unsaved changes. With no cached record, it clears the
        /// form by dropping the row.
        /// </summary>
        private void BtnCancel_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                EnableControl = false;
                if (objreturndbmlFPSSuspension != null && objreturndbmlFPSSuspension.objdbmlFPSSuspension != null && objreturndbmlFPSSuspension.objdbmlFPSSuspension.Count > 0)
                {
                    // Copies the cached values into the same instance, so no rowFPSSuspension change
                    // is raised for the object itself. After a save, this restores the values just
                    // saved.
                    GeneralColl<dbmlFPSSuspension>.CopyObject(objreturndbmlFPSSuspension.objdbmlFPSSuspension.FirstOrDefault(), rowFPSSuspension);
                }
                else
                {
                    // Reached when nothing was loaded or saved, or when the load returned an empty
                    // list. An unsaved row made by Edit is discarded, and the next Edit creates a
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
        /// The host calls this method. The record and workflow rows arrive later in the callback,
        /// so until then rowFPSSuspension keeps its earlier value.
        /// </summary>
        public void LoadData(int intFPSHeaderId, int intBusinessProcessId)
        {
            try
            {
                this.intFPSHeaderId = intFPSHeaderId;
                intBPId = intBusinessProcessId;
                LoadLookUpData();
                // The fetch is asynchronous, so LoadDocuments starts at once and does not wait for
                // the suspension record.
                Agent.FPSSuspensionGetByFPSHeaderId(intBPId, SecurityInfoClient.OfficeId, intFPSHeaderId, FPSSuspensionGetByFPSHeaderId); LoadDocuments(intFPSHeaderId, intBusinessProcessId);
            }
            catch (Exception Ex)
            {
                commonStatic.MessageBoxError(Ex.Message.ToString());
            }
        }
        /// <summary>
        /// Passes the ids to the attachments control in the reverse order, business process first
        /// and header second, with a fixed third argument.
        /// </summary>
        public void LoadDocuments(int intFPSHeaderId, int intBusinessProcessId)
        {
            objucMiscAttachments.LoadDocuments(intBusinessProcessId, intFPSHeaderId, -4);
        }
        public void LoadLookUpData()
        {
        }
        public bool CheckValidate()
        {
            Boolean IsValid = true;
            string Validate = string.Empty;
            try
            {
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
        /// Handles the synchronous reply from insert or edit. On success the row takes the server's
        /// key, so a second Save on the same row goes to the edit branch.
        /// </summary>
        void FPSSuspensionAfterInsertEdit(returndbmlFPSSuspension returndbmlFPSSuspensionTemp)
        {
            try
            {
                // StatusId 1 is the only value treated as success. A null result is reported in the
                // else branch.
                if (returndbmlFPSSuspensionTemp != null && returndbmlFPSSuspensionTemp.objdbmlStatus.StatusId == (int)CommonEnumAndInts.StatusIds.OK)
                {
                    // Example: if an insert returns PKTableId 42, SuspensionId becomes 42 and the
                    // next Save calls FPSSuspensionEdit.
                    rowFPSSuspension.SuspensionId = returndbmlFPSSuspensionTemp.objPKTable.PKTableId;
                    // The saved record is what Cancel restores from now on.
                    dbmlFPSSuspension rowSavedFPSSuspension = new dbmlFPSSuspension();
                    // A separate copy is kept so that typing into the bound row after this save
                    // does not also change the snapshot that Cancel copies back.
                    GeneralColl<dbmlFPSSuspension>.CopyObject(rowFPSSuspension, rowSavedFPSSuspension);
                    objreturndbmlFPSSuspension = new returndbmlFPSSuspension() { objdbmlFPSSuspension = new ObservableCollection<dbmlFPSSuspension>() { rowSavedFPSSuspension } };
                        // The server's workflow rows replace the local ones, so the next Save
                        // stamps the first row it returned.
                        objdbmlWorkFlowActivityView = returndbmlFPSSuspensionTemp.objdbmlWorkFlowActivityView;
                        // The form goes back to read-only only after success. On failure it stays
                        // editable so the user can correct it and save again.
                        EnableControl = false;
                        commonStatic.MessageBoxInformation("Data Saved Successfully!");
                    
                }
                else
                {
                    // Shows the server's status text, or a fixed message when there is no reply.
                    // The row, snapshot and edit mode stay unchanged.
                    commonStatic.MessageBoxError(returndbmlFPSSuspensionTemp != null ? returndbmlFPSSuspensionTemp.objdbmlStatus.Status : "No result from the server.");          
                }
            }
            catch (Exception Ex)
            {
                // An exception here is reported through the shared handler, which receives the
                // assembly, type and method names with the message.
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
        /// Callback for the fetch started in LoadData; it runs when the server replies.
        /// </summary>
        void FPSSuspensionGetByFPSHeaderId(object sender, FPSSuspensionGetByFPSHeaderIdCompletedEventArgs e)
        {
            try
            {
                returndbmlFPSSuspension returndbmlFPSSuspensionTemp = e.Result;
                // Success needs a reply, a non-null record list and the OK status. Anything else
                // shows an error and leaves the current row, snapshot and workflow rows as they
                // were.
                if (returndbmlFPSSuspensionTemp != null && returndbmlFPSSuspensionTemp.objdbmlFPSSuspension != null && returndbmlFPSSuspensionTemp.objdbmlStatus.StatusId == (int)CommonEnumAndInts.StatusIds.OK)
                {
                    // The whole reply is cached for Cancel. The cache holds the server's instance,
                    // not the copy bound to the form.
                    objreturndbmlFPSSuspension = returndbmlFPSSuspensionTemp;
                        // A new instance replaces the bound row and raises rowFPSSuspension. If
                        // the list is empty the row stays blank, which gives an empty form.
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
        /// Raises PropertyChanged only when a handler is attached, so setters that run before
        /// bindings exist have no further effect.
        /// </summary>
        private void RaisePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Makes Enter act like Tab in the grid: the key is marked handled and focus moves to the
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
