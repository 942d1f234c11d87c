/*
 * A thin wrapper around the inner address form objucAddress. The address row, the enabled state
 * and LoadData are passed straight through to it, so this panel keeps no state of its own and
 * behaves exactly as that form does.
 */
using System.Windows.Controls;
using Common.SmartePDSService;

namespace Common.CustomControls
{
    /// <summary>The permanent-address form: the same form and lookups as ucPresentAddress.</summary>
    public partial class ucPermanentAddress : UserControl
    {
        public ucPermanentAddress()
        {
            InitializeComponent();
        }

        public dbmlAddress objdbmlAddressRow
        {
            get { return objucAddress.objdbmlAddressRow; }
            set { objucAddress.objdbmlAddressRow = value; }
        }

        public bool EnabledControl
        {
            get { return objucAddress.EnabledControl; }
            set { objucAddress.EnabledControl = value; }
        }

        public void LoadData()
        {
            objucAddress.LoadData();
        }
    }
}
