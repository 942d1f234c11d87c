/*
 * A WPF panel that shows and edits the visit fields of an FPS header together with its inspection
 * row. It saves both in one FPSHeaderEditForInspection call, which also carries the document's
 * workflow activities. LoadInspectionData fetches the header synchronously, and SetRows copies the
 * first header and first inspection into properties that the grid binds to through the control
 * itself. Four flags feed SetEnabled, which recomputes the fields and buttons whenever any flag
 * changes. Edit needs a header id from a load; Save refreshes from the save's response, and Cancel
 * refreshes from a new load.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using Common.ServiceAgent.FPSWCFAgent;
using Common.SmartePDSService;

namespace Common.CustomControls
{
    /// <summary>
    /// The inspection panel of a shop's document: the visit date and time of the header and the
    /// inspection findings, edited and saved with the panel's own Edit, Save and Cancel.
    /// </summary>
    public partial class ucFPSInspection : UserControl, INotifyPropertyChanged
    {
        #region Declarations
        private FPSWCFAgent Agent = new FPSWCFAgent();
        /// <summary>
        /// Zero until LoadInspectionData runs, and set back to zero whenever rowFPSInspection is
        /// assigned from outside; btnEdit_Click refuses while it is zero.
        /// </summary>
        private int intHeaderId = 0;
        private int intBPId = 0;

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Bindings to rowFPSHeader and rowFPSInspection only refresh when this is raised, which is
        /// why SetRows raises it after writing the backing field directly.
        /// </summary>
        private void RaisePropertyChanged(string strPropertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(strPropertyName));
        }

        private dbmlFPSHeader _rowFPSHeader = new dbmlFPSHeader();
        /// <summary>The header whose visit date and time the panel edits.</summary>
        public dbmlFPSHeader rowFPSHeader
        {
            get { return _rowFPSHeader; }
            // A null header, such as from an empty objdbmlHeader, becomes a new empty header, so
            // the bound visit fields never meet null.
            private set { _rowFPSHeader = value ?? new dbmlFPSHeader(); RaisePropertyChanged("rowFPSHeader"); }
        }

        private dbmlFPSInspection _rowFPSInspection;
        /// <summary>The inspection row; setting it from outside (a cleared form) also clears the visit.</summary>
        public dbmlFPSInspection rowFPSInspection
        {
            get { return _rowFPSInspection; }
            // Resetting intHeaderId and the header here detaches the panel from its document, and
            // Edit is refused until the next LoadInspectionData.
            set
            {
                intHeaderId = 0;
                rowFPSHeader = null;
                _rowFPSInspection = value;
                RaisePropertyChanged("rowFPSInspection");
            }
        }

        /// <summary>The document's workflow activities, sent along when the panel saves.</summary>
        public ObservableCollection<dbmlWorkFlowActivityView> objdbmlWorkFlowActivityView { get; set; }

        private bool _IsEdit = false;
        /// <summary>True while the panel holds an edit that is not saved.</summary>
        public bool IsEdit
        {
            get { return _IsEdit; }
            // Private, so only the panel's Edit, Save and Cancel change edit mode; each change
            // re-runs SetEnabled.
            private set { _IsEdit = value; SetEnabled(); }
        }

        private bool _IsEditHaeder = true;
        /// <summary>False while the document's header is being added or edited: the panel's Edit waits.</summary>
        public bool IsEditHaeder
        {
            get { return _IsEditHaeder; }
            // Only gates the Edit button: an edit already started keeps Save and Cancel enabled.
            set { _IsEditHaeder = value; SetEnabled(); }
        }

        private bool _IsEnabledEdit = false;
        /// <summary>Whether the user may edit the inspection (its Edit button).</summary>
        public bool IsEnabledEdit
        {
            get { return _IsEnabledEdit; }
            set { _IsEnabledEdit = value; SetEnabled(); }
        }

        private bool _EnableControl = false;
        /// <summary>Whether the fields are editable outside the panel's own edit.</summary>
        public bool EnableControl
        {
            get { return _EnableControl; }
            // Fields are enabled when this or IsEdit is true, so setting it false does not lock
            // the fields during an edit in progress.
            set { _EnableControl = value; SetEnabled(); }
        }
        #endregion

        public ucFPSInspection()
        {
            InitializeComponent();
            // Bindings inside grdInspection resolve against this control, so they read
            // rowFPSHeader and rowFPSInspection and listen to its PropertyChanged.
            grdInspection.DataContext = this;
        }

        #region Public Functions
        /// <summary>Loads the header's visit and its inspection row (a new row when there is none).</summary>
        public void LoadInspectionData(int intFPSHeaderId, int intBusinessProcessId)
        {
            try
            {
                intHeaderId = intFPSHeaderId;
                intBPId = intBusinessProcessId;
                // A synchronous call. A null result changes nothing, and a failed status shows its
                // message without clearing the rows on screen.
                returndbmlFPSDetail objreturndbmlFPSDetail = Agent.FPSHeaderGetByHeaderId(intFPSHeaderId);
                if (objreturndbmlFPSDetail != null && objreturndbmlFPSDetail.objdbmlStatus.StatusId == (int)CommonEnumAndInts.StatusIds.OK)
                {
                    SetRows(objreturndbmlFPSDetail);
                }
                else if (objreturndbmlFPSDetail != null)
                {
                    commonStatic.MessageBoxError(objreturndbmlFPSDetail.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>Shows the panel for the business process.</summary>
        public void VisibleInspection(int intBusinessProcessId)
        {
            // Only records the process and shows the panel; it loads no data and leaves
            // intHeaderId as it was.
            intBPId = intBusinessProcessId;
            this.Visibility = Visibility.Visible;
        }
        #endregion

        #region Private Functions
        private void SetRows(returndbmlFPSDetail objreturndbmlFPSDetail)
        {
            // Only the first header and the first inspection are taken. An empty inspection list
            // gives a new row, whose FPSHeaderId is filled in on save.
            rowFPSHeader = objreturndbmlFPSDetail.objdbmlHeader.FirstOrDefault();
            // Writes the field rather than the property, because the property's setter would reset
            // intHeaderId and the header just loaded.
            _rowFPSInspection = objreturndbmlFPSDetail.objdbmlFPSInspection.FirstOrDefault() ?? new dbmlFPSInspection();
            RaisePropertyChanged("rowFPSInspection");
        }

        private void SetEnabled()
        {
            // Example: with IsEnabledEdit and IsEditHaeder true and IsEdit false, Edit is enabled,
            // Save and Cancel are not, and the fields follow EnableControl. After Edit, IsEdit
            // true enables the fields, Save and Cancel, and disables Edit.
            grdFields.IsEnabled = _EnableControl || _IsEdit;
            btnEdit.IsEnabled = _IsEnabledEdit && _IsEditHaeder && !_IsEdit;
            btnSave.IsEnabled = _IsEdit;
            btnCancel.IsEnabled = _IsEdit;
        }

        private void btnEdit_Click(object sender, RoutedEventArgs e)
        {
            if (intHeaderId == 0)
            {
                commonStatic.MessageBoxInformation("Save the document first.");
                return;
            }
            IsEdit = true;
        }

        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Ties the row to the loaded header before sending, which matters for a new
                // inspection row created by SetRows.
                rowFPSInspection.FPSHeaderId = intHeaderId;
                returndbmlFPSDetail objreturndbmlFPSDetail = new returndbmlFPSDetail();
                objreturndbmlFPSDetail.objdbmlHeader = new ObservableCollection<dbmlFPSHeader>() { rowFPSHeader };
                objreturndbmlFPSDetail.objdbmlFPSInspection = new ObservableCollection<dbmlFPSInspection>() { rowFPSInspection };
                objreturndbmlFPSDetail.objdbmlWorkFlowActivityView = objdbmlWorkFlowActivityView;
                returndbmlFPSDetail objreturndbmlFPSDetailSaved = Agent.FPSHeaderEditForInspection(objreturndbmlFPSDetail);
                if (objreturndbmlFPSDetailSaved != null && objreturndbmlFPSDetailSaved.objdbmlStatus.StatusId == (int)CommonEnumAndInts.StatusIds.OK)
                {
                    // The rows returned by the save replace the edited ones, so values set by the
                    // server are shown. Edit mode ends only on an OK status, so a failed save
                    // leaves the edit open for another try.
                    SetRows(objreturndbmlFPSDetailSaved);
                    IsEdit = false;
                    commonStatic.MessageBoxInformation("Inspection Details Saved Successfully!");
                }
                else if (objreturndbmlFPSDetailSaved != null)
                {
                    commonStatic.MessageBoxError(objreturndbmlFPSDetailSaved.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            // Leaving edit mode first and then reloading from the server discards unsaved changes;
            // the reload uses the same header and process.
            IsEdit = false;
            LoadInspectionData(intHeaderId, intBPId);
        }
        #endregion
    }
}
