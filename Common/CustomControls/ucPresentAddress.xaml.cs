/*
 * Edits one address row through bound fields and three cascading lookups. Districts load once in
 * LoadData, tehsils load for the row's DistrictId, and village/town areas are fetched
 * asynchronously for its TehsilId. Every lookup refresh runs through Rebind, which unbinds the
 * form and raises blnLoading, so neither the bindings nor the selection handlers write into the
 * row while the lists change. When the user picks a district or tehsil, the new id is written into
 * the row, the ids beneath it are cleared and the lower lists reload. Assigning objdbmlAddressRow
 * fills in a missing state and rebuilds the one-line memo of the address.
 */
using System;
using System.Collections.Generic;
using System.Data.Services.Client;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using Common.ServiceAgent.MasterWCFAgent;
using Common.SmartePDSService;

namespace Common.CustomControls
{
    /// <summary>
    /// An address form on objdbmlAddressRow, with its district, tehsil and village/town lookups
    /// (each loaded for the one chosen before it).
    /// </summary>
    public partial class ucPresentAddress : UserControl
    {
        #region Declarations
        private MasterWCFagent Agent = new MasterWCFagent();
        // True while the control itself sets the lookups, so that their selection changes are not
        // taken as the user's.
        private bool blnLoading = false;

        public int BPId { get; set; }

        private dbmlAddress _objdbmlAddressRow;
        /// <summary>The address shown; assigning it (even the same row again) refreshes the form.</summary>
        public dbmlAddress objdbmlAddressRow
        {
            get { return _objdbmlAddressRow; }
            set
            {
                // The field is set first because Rebind, LoadTehsil and LoadArea all read the row
                // through the property.
                _objdbmlAddressRow = value;
                try
                {
                    // A new address has no state yet: it takes the signed-in user's, which the form shows read-only.
                    if (value != null && (value.StateId == null || value.StateId == 0))
                    {
                        value.StateId = SecurityInfoClient.StateId;
                        value.StateHindi = SecurityInfoClient.StateHindi;
                        value.State = SecurityInfoClient.StateEnglish;
                    }
                    // The district list is not reloaded here, because it does not depend on the
                    // row. Only the lists that follow the row's DistrictId and TehsilId are
                    // refreshed.
                    Rebind(() =>
                    {
                        LoadTehsil();
                        LoadArea();
                    });
                }
                catch (Exception ex)
                {
                    ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
                }
                // This sits outside the try, so the memo is refreshed even when a lookup load
                // fails.
                SetMemoText();
            }
        }

        private bool _EnabledControl = false;
        public bool EnabledControl
        {
            get { return _EnabledControl; }
            set
            {
                _EnabledControl = value;
                // Enables or disables every field inside the panel together.
                stackPanelAddress.IsEnabled = value;
            }
        }

        private bool _blnIsSearchedAddress = false;
        /// <summary>True when the address shown was loaded, not typed: the memo shows it as stored.</summary>
        public bool blnIsSearchedAddress
        {
            get { return _blnIsSearchedAddress; }
            set
            {
                _blnIsSearchedAddress = value;
                // The memo text is rebuilt each time the flag is assigned.
                SetMemoText();
            }
        }
        #endregion

        public ucPresentAddress()
        {
            InitializeComponent();
            // The form stays unbound until the first Rebind binds it to objdbmlAddressRow.
            stackPanelAddress.DataContext = null;
        }

        #region Public Functions
        /// <summary>Loads the district lookup (and the lookups below it for the current row).</summary>
        public void LoadData()
        {
            try
            {
                Rebind(() =>
                {
                    cmbDistrict.ItemsSource = ToList(Agent.DSDistrictGetAll() as DataServiceQuery);
                    LoadTehsil();
                    LoadArea();
                });
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>Shows the address as one read-only text.</summary>
        public void VisiblememoEditAddress()
        {
            memoEditAddress.Visibility = Visibility.Visible;
        }

        /// <summary>Shows the address fields.</summary>
        public void VisibleStackPanelAddress()
        {
            stackPanelAddress.Visibility = Visibility.Visible;
        }

        public void DisableHouseNo(int intBPId)
        {
            txtHouseNo.IsEnabled = false;
        }

        public void EnableHouseNo(int intBPId)
        {
            txtHouseNo.IsEnabled = true;
        }
        #endregion

        #region Private Functions
        // Sets lookups with the form unbound, so that a list that does not (yet) hold the row's
        // value cannot write null back into the row.
        private void Rebind(Action actLoad)
        {
            blnLoading = true;
            try
            {
                stackPanelAddress.DataContext = null;
                actLoad();
            }
            finally
            {
                // This is restored in finally, so a failed load still leaves the form bound to the
                // current row and the selection handlers active again.
                stackPanelAddress.DataContext = objdbmlAddressRow;
                blnLoading = false;
            }
        }

        private void LoadTehsil()
        {
            // The list is cleared first, so a row without a DistrictId ends with an empty tehsil
            // list rather than the previous district's tehsils.
            cmbTehsil.ItemsSource = null;
            if (objdbmlAddressRow != null && objdbmlAddressRow.DistrictId != null)
            {
                cmbTehsil.ItemsSource = ToList(Agent.DSTehsilGetByDistrictId(objdbmlAddressRow.DistrictId.Value) as DataServiceQuery);
            }
        }

        private void LoadArea()
        {
            cmbArea.ItemsSource = null;
            if (objdbmlAddressRow != null && objdbmlAddressRow.TehsilId != null)
            {
                // The reply arrives in AreaGetByTehsilIdCompleted, which sets the list inside its
                // own Rebind.
                Agent.AreaGetByTehsilId(objdbmlAddressRow.TehsilId.Value, AreaGetByTehsilIdCompleted);
            }
        }

        private void AreaGetByTehsilIdCompleted(object sender, AreaGetByTehsilIdCompletedEventArgs e)
        {
            try
            {
                returndbmlArea objreturndbmlArea = e.Result;
                // A null reply or a non-OK status leaves the area list empty, as LoadArea cleared
                // it before the request.
                if (objreturndbmlArea != null && objreturndbmlArea.objdbmlStatus.StatusId == (int)CommonEnumAndInts.StatusIds.OK)
                {
                    Rebind(() => cmbArea.ItemsSource = objreturndbmlArea.objdbmlArea);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        private static List<object> ToList(DataServiceQuery objQuery)
        {
            // Runs the query at once into a list of objects for ItemsSource. A null query gives
            // null; this includes an agent result that the caller's as-cast could not turn into a
            // DataServiceQuery.
            return objQuery == null ? null : objQuery.Cast<object>().ToList();
        }

        private void SetMemoText()
        {
            dbmlAddress objRow = objdbmlAddressRow;
            // Joins the non-empty parts with commas, using the lookups' displayed text for area,
            // tehsil and district. For house 12, no locality, area A, tehsil T, district D and
            // state S, it reads "12, A, T, D, S".
            memoEditAddress.Text = objRow == null ? string.Empty
                : string.Join(", ", new string[] { objRow.HouseNo, objRow.Locality, cmbArea.Text, cmbTehsil.Text, cmbDistrict.Text, objRow.State }.Where(s => !string.IsNullOrEmpty(s)));
        }

        private void cmbDistrict_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // blnLoading skips changes caused by the control's own list loads, so only a
                // user's choice resets the row.
                if (blnLoading || objdbmlAddressRow == null)
                    return;
                // A new district clears the tehsil and village/town chosen under the old one.
                objdbmlAddressRow.DistrictId = (int?)cmbDistrict.SelectedValue;
                objdbmlAddressRow.TehsilId = null;
                objdbmlAddressRow.VillageTownId = null;
                // The ids are written into the row before Rebind because LoadTehsil and LoadArea
                // read them from it. With TehsilId now null, the area list ends empty. A null
                // SelectedValue unboxes to a null DistrictId.
                Rebind(() =>
                {
                    LoadTehsil();
                    LoadArea();
                });
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        private void cmbTehsil_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                if (blnLoading || objdbmlAddressRow == null)
                    return;
                // As with a district, the row holds the new TehsilId before LoadArea reads it. The
                // district and its tehsil list stay as they are.
                objdbmlAddressRow.TehsilId = (int?)cmbTehsil.SelectedValue;
                objdbmlAddressRow.VillageTownId = null;
                Rebind(() => LoadArea());
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        #endregion
    }
}
