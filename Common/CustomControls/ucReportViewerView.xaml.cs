/*
 * Shows a report that the server renders for a report name, a business process and a document id,
 * with its title above the text, and prints it. The public loaders differ only in argument order
 * or in how the business process is found, and all of them end in LoadReport. The control acts as
 * an in-window dialog: ShowHandlerDialog disables the elements beside it, and HideHandlerDialog,
 * also reached through the close button, re-enables the ones it recorded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Common.ServiceAgent.CommonWCFAgent;
using Common.ServiceAgent.FPSWCFAgent;
using Common.SmartePDSService;

namespace Common.CustomControls
{
    /// <summary>
    /// Shows a named report of a document as the server renders it, over the view that hosts it,
    /// and prints it.
    /// </summary>
    public partial class ucReportViewerView : UserControl
    {
        #region Declarations
        private CommonWCFAgent Agent = new CommonWCFAgent();
        /// <summary>
        /// Holds the elements disabled by the last ShowHandlerDialog; it is null until the first
        /// show.
        /// </summary>
        private List<UIElement> lstDisabled;
        #endregion

        public ucReportViewerView()
        {
            InitializeComponent();
        }

        #region Public Functions
        /// <summary>Loads the report of a shop's document for the business process.</summary>
        public void ReportSettingGetByBPIdFPSId(string strReportName, int intBPId, int intHeaderId)
        {
            LoadReport(strReportName, intBPId, intHeaderId);
        }

        public void ReportSettingGetByHeaderIdBPId(string strReportName, int intHeaderId, int intBPId)
        {
            // Makes the same call as ReportSettingGetByBPIdFPSId, with the header id given first.
            LoadReport(strReportName, intBPId, intHeaderId);
        }

        /// <summary>Loads the report of a shop's document; its business process is the document's own.</summary>
        public void ReportSetting(string strReportName, int intHeaderId)
        {
            try
            {
                returndbmlFPSDetail objreturndbmlFPSDetail = new FPSWCFAgent().FPSHeaderGetByHeaderId(intHeaderId);
                // If the header cannot be read, including when the header list is empty, the
                // business process stays 0 and the report is still requested.
                int intBPId = objreturndbmlFPSDetail != null && objreturndbmlFPSDetail.objdbmlStatus.StatusId == (int)CommonEnumAndInts.StatusIds.OK && objreturndbmlFPSDetail.objdbmlHeader.Count > 0 ? objreturndbmlFPSDetail.objdbmlHeader.First().BPId : 0;
                LoadReport(strReportName, intBPId, intHeaderId);
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        #endregion

        #region HideShowHandlerDialog
        public bool ShowHandlerDialog()
        {
            // Only the first show records the siblings, so a repeat call while visible cannot
            // replace the list that HideHandlerDialog passes back. The method returns true in
            // every case.
            if (this.Visibility != Visibility.Visible)
            {
                lstDisabled = ucDialogHelper.DisableSiblings(this);
                this.Visibility = Visibility.Visible;
            }
            return true;
        }

        public void HideHandlerDialog()
        {
            this.Visibility = Visibility.Hidden;
            ucDialogHelper.EnableSiblings(lstDisabled);
        }
        #endregion

        #region Private Functions
        private void LoadReport(string strReportName, int intBPId, int intDocId)
        {
            try
            {
                txtHeader.Text = strReportName;
                // The text is cleared before the request, so a failed load does not leave the
                // previous report showing; the header then keeps the report name.
                parReport.Inlines.Clear();
                returndbmlReport objreturndbmlReport = Agent.ReportGetByReportNameBPIdDocId(strReportName, intBPId, intDocId);
                if (objreturndbmlReport != null && objreturndbmlReport.objdbmlStatus.StatusId == (int)CommonEnumAndInts.StatusIds.OK)
                {
                    txtHeader.Text = objreturndbmlReport.ReportTitle;
                    parReport.Inlines.Add(new Run(objreturndbmlReport.ReportText));
                }
                else if (objreturndbmlReport != null)
                {
                    commonStatic.MessageBoxError(objreturndbmlReport.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        private void BtnPrint_Click(object sender, RoutedEventArgs e)
        {
            PrintDialog objPrintDialog = new PrintDialog();
            if (objPrintDialog.ShowDialog() == true)
            {
                // Prints the flow document's paginator, with the header text as the print job's
                // description.
                objPrintDialog.PrintDocument(((IDocumentPaginatorSource)docReport).DocumentPaginator, txtHeader.Text);
            }
        }

        private void BtnClose_Click(object sender, RoutedEventArgs e)
        {
            HideHandlerDialog();
        }
        #endregion
    }
}
