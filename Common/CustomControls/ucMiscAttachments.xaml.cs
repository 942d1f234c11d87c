using System.Windows.Controls;

namespace Common.CustomControls
{
    /// <summary>
    /// The files of one kind attached to a document (the kind is a fixed document type, such as
    /// the revoke or cancellation order), without a choice of type.
    /// </summary>
    public partial class ucMiscAttachments : UserControl
    {
        public ucMiscAttachments()
        {
            InitializeComponent();
        }

        public bool EnabledControl
        {
            get { return objucAttachment.EnabledControl; }
            set { objucAttachment.EnabledControl = value; }
        }

        public void LoadDocuments(int intBPId, int intDocId, int intDocumentTypeId)
        {
            objucAttachment.LoadMiscDocuments(intBPId, intDocId, intDocumentTypeId);
        }
    }
}
