/*
 * A WPF user control that lists the files attached to one document of a business process and lets
 * the user attach more. LoadDocuments fills the document type combo through an asynchronous call
 * that completes later, while loading the file list and inserting a file are synchronous agent
 * calls. The process id and DocId set by the loads are the state that the attach and open buttons
 * depend on, and a DocId of 0 blocks attaching. LoadMiscDocuments switches the control to a
 * single-document-type mode that filters the grid and skips the type choice.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using Common.ServiceAgent.CommonWCFAgent;
using Common.SmartePDSService;

namespace Common.CustomControls
{
    /// <summary>
    /// The documents attached to a document of a business process: the process's document types,
    /// the files already attached, and attaching a new file (stored through the server).
    /// </summary>
    public partial class ucAttachment : UserControl
    {
        #region Declarations
        /// <summary>
        /// One agent instance serves all of this control's calls; its asynchronous calls report
        /// back through the Completed handler below.
        /// </summary>
        private CommonWCFAgent Agent = new CommonWCFAgent();
        /// <summary>
        /// Set by both loads and stamped on every new attachment, so one of them must run before a
        /// file is attached, or the file is sent with process 0.
        /// </summary>
        private int intBPId = 0;
        // Set by ucMiscAttachments: every file gets this fixed document type (0: the user picks one).
        private int intFixedDocumentTypeId = 0;

        /// <summary>
        /// The false default only reaches the controls through the setter; until EnabledControl is
        /// assigned, the combo and attach button keep whatever IsEnabled the XAML gives them.
        /// </summary>
        private bool _EnabledControl = false;
        /// <summary>Whether files may be attached.</summary>
        public bool EnabledControl
        {
            get { return _EnabledControl; }
            // Changes only the type combo and the attach button; the grid and the open button stay
            // usable, so attached files can still be viewed when attaching is off.
            set
            {
                _EnabledControl = value;
                cmbDocumentType.IsEnabled = value;
                btnAttach.IsEnabled = value;
            }
        }

        /// <summary>The document the files belong to (0 while it is not saved).</summary>
        public int DocId { get; set; }
        #endregion

        /// <summary>
        /// InitializeComponent creates the named controls that EnabledControl and every other
        /// member here reach into.
        /// </summary>
        public ucAttachment()
        {
            InitializeComponent();
        }

        #region Public Functions
        /// <summary>Loads the business process's document types.</summary>
        public void LoadDocuments(int intBusinessProcessId)
        {
            try
            {
                intBPId = intBusinessProcessId;
                // Only starts the request: cmbDocumentType is filled later by
                // DocumentTypeLinkGetByBusinessProcessIdCompleted, so right after this returns the
                // combo may still hold the previous process's types.
                Agent.DocumentTypeLinkGetByBusinessProcessId(intBusinessProcessId, DocumentTypeLinkGetByBusinessProcessIdCompleted);
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>Shows the files attached to the document.</summary>
        public void GetDocumentsByBPIdDocId(int intBusinessProcessId, int intDocId)
        {
            try
            {
                intBPId = intBusinessProcessId;
                DocId = intDocId;
                // A synchronous call. When it returns null, nothing is shown and the grid keeps
                // its previous rows.
                returndbmlDocument objreturndbmlDocument = Agent.DocumentGetByBPIdDocId(intBusinessProcessId, intDocId);
                if (objreturndbmlDocument != null && objreturndbmlDocument.objdbmlStatus.StatusId == (int)CommonEnumAndInts.StatusIds.OK)
                {
                    // With no fixed type, the server's collection is bound as it is. Otherwise a
                    // new collection holds only rows of that type; for example, with fixed type 5,
                    // a document carrying types 3 and 5 shows only its type 5 files.
                    grdDocuments.ItemsSource = intFixedDocumentTypeId == 0 ? objreturndbmlDocument.objdbmlDocument
                        : new ObservableCollection<dbmlDocument>(objreturndbmlDocument.objdbmlDocument.Where(itm => itm.DocumentTypeId == intFixedDocumentTypeId));
                }
                else if (objreturndbmlDocument != null)
                {
                    commonStatic.MessageBoxError(objreturndbmlDocument.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        public void ClearDocuments()
        {
            // A DocId of 0 makes btnAttach_Click refuse until a saved document is loaded again;
            // intBPId and the fixed type are left unchanged.
            DocId = 0;
            grdDocuments.ItemsSource = null;
        }
        #endregion

        #region Internal Functions
        /// <summary>For ucMiscAttachments: the files of one fixed document type only.</summary>
        internal void LoadMiscDocuments(int intBusinessProcessId, int intDocId, int intDocumentTypeId)
        {
            // Set before the load below so that GetDocumentsByBPIdDocId already filters by it.
            // Nothing in the control sets it back to 0, so the mode lasts for the life of the
            // control.
            intFixedDocumentTypeId = intDocumentTypeId;
            // Hidden because btnAttach_Click uses the fixed type and ignores any selection in the
            // combo.
            cmbDocumentType.Visibility = Visibility.Collapsed;
            GetDocumentsByBPIdDocId(intBusinessProcessId, intDocId);
        }
        #endregion

        #region Private Functions
        private void DocumentTypeLinkGetByBusinessProcessIdCompleted(object sender, DocumentTypeLinkGetByBusinessProcessIdCompletedEventArgs e)
        {
            try
            {
                returndbmlDocTypeDocTypeLinkView objreturndbmlDocTypeDocTypeLinkView = e.Result;
                if (objreturndbmlDocTypeDocTypeLinkView != null && objreturndbmlDocTypeDocTypeLinkView.objdbmlStatus.StatusId == (int)CommonEnumAndInts.StatusIds.OK)
                {
                    // Only a result with an OK status replaces the list; a failed status shows its
                    // message, and a null result is ignored, leaving the earlier items.
                    cmbDocumentType.ItemsSource = objreturndbmlDocTypeDocTypeLinkView.objdbmlDocTypeDocTypeLinkView;
                }
                else if (objreturndbmlDocTypeDocTypeLinkView != null)
                {
                    commonStatic.MessageBoxError(objreturndbmlDocTypeDocTypeLinkView.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        private void btnAttach_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                dbmlDocTypeDocTypeLinkView objDocumentType = cmbDocumentType.SelectedItem as dbmlDocTypeDocTypeLinkView;
                // The checks run in this order: an unsaved document is refused before the type is
                // looked at, and a missing type only matters when no fixed type is set.
                if (DocId == 0)
                {
                    commonStatic.MessageBoxInformation("Save the document before attaching files.");
                    return;
                }
                if (intFixedDocumentTypeId == 0 && objDocumentType == null)
                {
                    commonStatic.MessageBoxInformation("Select Document Type.");
                    return;
                }
                OpenFileDialog objOpenFileDialog = new OpenFileDialog();
                if (objOpenFileDialog.ShowDialog() == true)
                {
                    // The new row carries the process and document the control was loaded with.
                    // The fixed type, when set, wins over the combo and leaves DocumentTypeName
                    // empty.
                    dbmlDocument objdbmlDocument = new dbmlDocument();
                    objdbmlDocument.BPId = intBPId;
                    objdbmlDocument.DocId = DocId;
                    objdbmlDocument.DocumentTypeId = intFixedDocumentTypeId != 0 ? intFixedDocumentTypeId : objDocumentType.DocumentTypeId;
                    objdbmlDocument.DocumentTypeName = intFixedDocumentTypeId != 0 ? string.Empty : objDocumentType.DocumentTypeName;
                    objdbmlDocument.DocumentName = Path.GetFileName(objOpenFileDialog.FileName);
                    // The whole file is read into memory and sent within the single DocumentInsert
                    // request.
                    objdbmlDocument.FileData = commonStatic.ReadBytes(objOpenFileDialog.FileName);
                    returndbmlDocument objreturndbmlDocument = Agent.DocumentInsert(objdbmlDocument);
                    if (objreturndbmlDocument != null && objreturndbmlDocument.objdbmlStatus.StatusId == (int)CommonEnumAndInts.StatusIds.OK)
                    {
                        // On success the grid is reloaded from the server rather than having the
                        // new row added locally, so it shows the stored rows, still filtered by
                        // any fixed type.
                        GetDocumentsByBPIdDocId(intBPId, DocId);
                    }
                    else if (objreturndbmlDocument != null)
                    {
                        commonStatic.MessageBoxError(objreturndbmlDocument.objdbmlStatus.Status);
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        private void btnOpen_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                dbmlDocument objdbmlDocument = grdDocuments.SelectedItem as dbmlDocument;
                // A row without FileData has nothing to write, so it is treated the same as no
                // selection.
                if (objdbmlDocument == null || objdbmlDocument.FileData == null)
                {
                    commonStatic.MessageBoxInformation("Select a file.");
                    return;
                }
                // Prefixing the DocumentId keeps two attachments with the same file name from
                // sharing one temporary path. WriteAllBytes overwrites any file already at that
                // path.
                string strFilePath = Path.Combine(Path.GetTempPath(), objdbmlDocument.DocumentId + "_" + objdbmlDocument.DocumentName);
                File.WriteAllBytes(strFilePath, objdbmlDocument.FileData);
                // The written file is left in the temporary folder after Process.Start opens it;
                // any failure here is caught below.
                System.Diagnostics.Process.Start(strFilePath);
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        #endregion
    }
}
