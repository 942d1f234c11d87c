/*
 * Shows and uploads one shop owner's photo, kept on the server as a document under business
 * process 0 with the shop's unique id as the document id. LoadData resets the control, remembers
 * the shop id and shows the fetched document with the highest DocumentId. The button reads the
 * chosen image file, sends it through DocumentInsert and shows it at once. Both paths share the
 * shop id in intFPSUniqueId, and uploading is refused while it is 0, so LoadData with a saved
 * shop's id must come first.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using Microsoft.Win32;
using Common.ServiceAgent.CommonWCFAgent;
using Common.SmartePDSService;

namespace Common.CustomControls
{
    /// <summary>
    /// The photo of a shop's owner. It is stored through the server as a file of the shop (business
    /// process 0, document = the shop's unique id); the latest one is shown.
    /// </summary>
    public partial class ucFPSOwnerPhoto : UserControl
    {
        #region Declarations
        private CommonWCFAgent Agent = new CommonWCFAgent();
        /// <summary>
        /// 0 means no shop is loaded, and ClearImage sets it back to 0.
        /// </summary>
        private int intFPSUniqueId = 0;

        /// <summary>Whether the photo may be added or changed.</summary>
        public bool IsEditFPSOwnerPhoto
        {
            get { return btnPhoto.IsEnabled; }
            set { btnPhoto.IsEnabled = value; }
        }

        public Visibility IsVisibilityFPSPhoto
        {
            get { return stkPhoto.Visibility; }
            set { stkPhoto.Visibility = value; }
        }

        public string buttonCaption
        {
            get { return Convert.ToString(btnPhoto.Content); }
            set { btnPhoto.Content = value; }
        }
        #endregion

        public ucFPSOwnerPhoto()
        {
            InitializeComponent();
        }

        #region Public Functions
        public void LoadData(int intFPSUniqueIdToLoad)
        {
            try
            {
                // ClearImage also sets intFPSUniqueId to 0, so it has to run before the assignment
                // below; in the other order the id would be lost and the button would refuse to
                // upload.
                ClearImage();
                intFPSUniqueId = intFPSUniqueIdToLoad;
                returndbmlDocument objreturndbmlDocument = Agent.DocumentGetByBPIdDocId(0, intFPSUniqueId);
                if (objreturndbmlDocument != null && objreturndbmlDocument.objdbmlStatus.StatusId == (int)CommonEnumAndInts.StatusIds.OK)
                {
                    // Uploads go through DocumentInsert, and the document with the highest
                    // DocumentId counts as the current photo: for ids 4 and 9, the one with 9 is
                    // shown. An empty list leaves the image cleared.
                    dbmlDocument objdbmlDocument = objreturndbmlDocument.objdbmlDocument.OrderBy(itm => itm.DocumentId).LastOrDefault();
                    if (objdbmlDocument != null && objdbmlDocument.FileData != null)
                    {
                        ShowImage(objdbmlDocument.FileData);
                    }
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

        public void ClearImage()
        {
            intFPSUniqueId = 0;
            imgOwnerPhoto.Source = null;
            buttonCaption = "Add Photo";
        }
        #endregion

        #region Private Functions
        private void ShowImage(byte[] bytImage)
        {
            BitmapImage objBitmapImage = new BitmapImage();
            objBitmapImage.BeginInit();
            // OnLoad decodes the whole image during EndInit, so the bitmap does not depend on the
            // MemoryStream afterwards.
            objBitmapImage.CacheOption = BitmapCacheOption.OnLoad;
            objBitmapImage.StreamSource = new MemoryStream(bytImage);
            objBitmapImage.EndInit();
            imgOwnerPhoto.Source = objBitmapImage;
            buttonCaption = "Change Photo";
        }

        private void btnPhoto_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The photo is filed under the shop's id, which is non-zero only after LoadData
                // has been called with a saved shop.
                if (intFPSUniqueId == 0)
                {
                    commonStatic.MessageBoxInformation("Save the shop before adding its owner's photo.");
                    return;
                }
                OpenFileDialog objOpenFileDialog = new OpenFileDialog();
                objOpenFileDialog.Filter = "Images|*.jpg;*.jpeg;*.png;*.bmp";
                if (objOpenFileDialog.ShowDialog() == true)
                {
                    dbmlDocument objdbmlDocument = new dbmlDocument();
                    objdbmlDocument.BPId = 0;
                    objdbmlDocument.DocId = intFPSUniqueId;
                    objdbmlDocument.DocumentName = Path.GetFileName(objOpenFileDialog.FileName);
                    objdbmlDocument.FileData = commonStatic.ReadBytes(objOpenFileDialog.FileName);
                    // The image shown comes from the bytes just sent, not from a reload, and it is
                    // shown only after the server reports OK.
                    returndbmlDocument objreturndbmlDocument = Agent.DocumentInsert(objdbmlDocument);
                    if (objreturndbmlDocument != null && objreturndbmlDocument.objdbmlStatus.StatusId == (int)CommonEnumAndInts.StatusIds.OK)
                    {
                        ShowImage(objdbmlDocument.FileData);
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
        #endregion
    }
}
