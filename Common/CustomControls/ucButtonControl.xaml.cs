using System;
using System.Reflection;
using System.Windows.Controls;
using Common.ServiceAgent.MasterWCFAgent;
using Common.SmartePDSService;

namespace Common.CustomControls
{
    /// <summary>
    /// The action bar of a document screen. Its buttons run the hosting view model's cmdAdd ...
    /// cmdClose; which of them are enabled follows the screen's state (EnableDisableActions) and
    /// the signed-in user's element rights on the document's workflow step.
    /// </summary>
    public partial class ucButtonControl : UserControl
    {
        #region Declarations
        // True when the user holds element rights on the current workflow step (or no document
        // is open).
        private bool blnRights = true;

        /// <summary>True while the current state lets the user edit the document.</summary>
        public bool IsBaseEdit { get; set; }
        #endregion

        public ucButtonControl()
        {
            InitializeComponent();
            SetButtons(true, false, false, false, true, false, false, false, false, true);
        }

        #region Public Functions
        /// <summary>
        /// Reads the user's element rights for the step (0: no document yet) and sets the
        /// page-load buttons.
        /// </summary>
        public void EnableDisableActionsPageLoad(int intBPId, int intWorkFlowId)
        {
            try
            {
                blnRights = true;
                if (intWorkFlowId != 0)
                {
                    returndbmlBPWFElementLinkView objreturndbmlBPWFElementLinkView = new MasterWCFagent().ElementsRightsViewGetByBPIdWorkFlowIdOfficeIdUserId(intBPId, intWorkFlowId);
                    blnRights = objreturndbmlBPWFElementLinkView != null && objreturndbmlBPWFElementLinkView.objdbmlStatus.StatusId == (int)CommonEnumAndInts.StatusIds.OK
                        && objreturndbmlBPWFElementLinkView.objdbmlBPWFElementLinkView != null && objreturndbmlBPWFElementLinkView.objdbmlBPWFElementLinkView.Count > 0;
                }
                EnableDisableActions("pageload");
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Sets the buttons for a screen state. The keys are matched as the view models write them.
        /// </summary>
        public void EnableDisableActions(string strAction)
        {
            try
            {
                switch (strAction)
                {
                    case "add":
                    case "edit":
                        // Editing: only Save and Cancel.
                        SetButtons(false, false, false, true, false, true, false, false, false, false);
                        IsBaseEdit = true;
                        break;
                    case "save":
                    case "editcancel":
                    case "accept":
                    case "activechangestatus":
                    case "Acceptsearch":
                        // The user holds the open document.
                        SetButtons(true, blnRights, blnRights, false, true, false, blnRights, blnRights, blnRights, true);
                        btnAccept.Content = "Release";
                        IsBaseEdit = blnRights;
                        break;
                    case "release":
                    case "Pendingsearch":
                        // The document waits to be accepted.
                        SetButtons(true, false, false, false, true, false, blnRights, false, false, true);
                        btnAccept.Content = "Accept";
                        IsBaseEdit = false;
                        break;
                    case "holdchangestatus":
                        // The user holds the document on hold: only its status can change.
                        SetButtons(true, false, false, false, true, false, false, blnRights, false, true);
                        IsBaseEdit = false;
                        break;
                    default:
                        // "pageload", "addcancel", "delete", "close", "submit", "submitsearch",
                        // "Othersearch": no document in the user's hands.
                        SetButtons(true, false, false, false, true, false, false, false, false, true);
                        btnAccept.Content = "Accept";
                        IsBaseEdit = false;
                        break;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// States of a process without a workflow (correction): after "save" the record can be
        /// edited again or another one searched.
        /// </summary>
        public void EnableDisableActionsTemp(string strAction)
        {
            if (strAction == "save")
            {
                SetButtons(false, true, false, false, true, false, false, false, false, true);
                IsBaseEdit = false;
            }
        }

        /// <summary>Enables Edit, for a record that was loaded to be corrected.</summary>
        public void EnableEditbuttonTemp()
        {
            btnEdit.IsEnabled = true;
        }
        #endregion

        #region Private Functions
        private void SetButtons(bool blnAdd, bool blnEdit, bool blnDelete, bool blnSave, bool blnSearch, bool blnCancel, bool blnAccept, bool blnChangeStatus, bool blnSubmit, bool blnClose)
        {
            btnAdd.IsEnabled = blnAdd;
            btnEdit.IsEnabled = blnEdit;
            btnDelete.IsEnabled = blnDelete;
            btnSave.IsEnabled = blnSave;
            btnSearch.IsEnabled = blnSearch;
            btnCancel.IsEnabled = blnCancel;
            btnAccept.IsEnabled = blnAccept;
            btnChangeStatus.IsEnabled = blnChangeStatus;
            btnSubmit.IsEnabled = blnSubmit;
            btnClose.IsEnabled = blnClose;
        }
        #endregion
    }
}
