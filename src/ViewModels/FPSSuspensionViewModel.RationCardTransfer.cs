/*
 * Moves ration cards of a suspended shop between a left-hand list of active cards and a right-hand
 * list of transfers to a chosen destination, calling the service agent and changing the on-screen
 * collections only after the service reports an OK status. A second path loads cards already
 * transferred under a business process and document, points each row back at the suspended shop,
 * and inserts them again as new transfers. Three enable flags enforce the order of fetch, then
 * send. rowFPSHeader supplies BPId, HeaderId and FPSUniqueId to every request, and
 * intToFPSUniqueId, ShopName and ShopNo describe the chosen destination. Two completion handlers
 * load document type links and the primary workflow's element rights.
 */
#region USING
using System;
using System.Windows;
using System.Collections.ObjectModel;
using System.Linq;

using Microsoft.Practices.Prism.Regions;

using Common;
using Common.SmartePDSService;
using Common.ServiceAgent.MasterWCFAgent;
using Common.ServiceAgent.FPSWCFAgent;
#endregion USING

namespace FPSModule.ViewModels
{
    public partial class FPSSuspensionViewModel : VMbase, IConfirmNavigationRequest, INavigationAware
    {
        #region LIST MEMBER
        /// <summary>
        /// The revoke grid's rows. The load methods replace this with a fresh collection each time,
        /// and InsertRevokeFIC reads every row in it, not just ticked ones.
        /// </summary>
        public ObservableCollection<dbmlFPSRCTransferView> listFPSRCTransferViewRevoke    
        {
            get { return _objdbmlFPSRCTransferViewRevoke; }
            set
            {
                _objdbmlFPSRCTransferViewRevoke = value;
                this.RaisePropertyChanged("listFPSRCTransferViewRevoke");
            }
        }

        /// <summary>
        /// Unlike the revoke list above, this setter raises no change notification, so a bound view
        /// is not told when the instance is replaced.
        /// </summary>
        public ObservableCollection<dbmlFPSRCTransferView> GloballistFPSRCTransferViewRevoke
        {
            get { return _GloballistFPSRCTransferViewRevoke; }
            set
            {
                _GloballistFPSRCTransferViewRevoke = value;              
            }
        }
        #endregion List MEMBER


        #region Property

        /// <summary>
        /// Turned on once reallocated rows are loaded, and off again after InsertRevokeFIC
        /// succeeds.
        /// </summary>
        public bool IsEnableGridRationCardRevoke
        {
            get { return _IsEnableGridRationCardRevoke; }
            set
            {
                _IsEnableGridRationCardRevoke = value;
                this.RaisePropertyChanged("IsEnableGridRationCardRevoke");
             }
        }

        /// <summary>
        /// Both load methods turn this off after rows arrive, and a successful send keeps it off,
        /// so the same cards cannot be fetched again.
        /// </summary>
        public bool IsEnablebtnGetRationCardReAllocated
        {
            get { return _IsEnablebtnGetRationCardReAllocated; }
            set
            {
                _IsEnablebtnGetRationCardReAllocated = value;
                this.RaisePropertyChanged("IsEnablebtnGetRationCardReAllocated");
            }
        }

        /// <summary>
        /// Only turned on when reallocated rows were loaded, and off again after a successful
        /// insert.
        /// </summary>
        public bool IsEnablebtnReAllocated
        {
            get { return _IsEnablebtnReAllocated; }
            set
            {
                _IsEnablebtnReAllocated = value;
                this.RaisePropertyChanged("IsEnablebtnReAllocated");
            }
        }
        #endregion Property

        // Set Transfer FIC: Source To Destination
        private void SetTransferFICSourceToDestination()
        {
            // Every ticked row is checked before anything is sent, one insert call then carries
            // the whole batch, and the screen lists change only on an OK status. The catch below
            // reports any exception, including a missing RCId.
            try
            {

                // An empty or null left list makes the method end silently, with no message.
                if (listActiveRCViewForTransfer != null && listActiveRCViewForTransfer.Count > 0)
                {
                    //Check if selected RC is one
                    var objRCSelected = new ObservableCollection<dbmlActiveRCViewForTransfer>(listActiveRCViewForTransfer
                                             .Where(a => a.ZZSelect == true).ToList());

                    if (objRCSelected==null ||  objRCSelected.Count==0)
                    {
                          commonStatic.MessageBoxInformation("Select Ration card from Left list.");
                          return;
                    }

                    // Only makes sure the global list exists. The transfer below never adds to it.
                    if (GloballistFPSRCTransferView == null)
                    {
                        GloballistFPSRCTransferView = new ObservableCollection<dbmlFPSRCTransferView>();
                    }

                    // A value of zero or less means no destination shop has been chosen, and the
                    // user is asked to pick one.
                    if (intToFPSUniqueId > 0)
                    {
                        // A shop cannot be both the source and the destination of its own
                        // suspension.
                        if (rowFPSHeader != null && rowFPSHeader.FPSUniqueId == intToFPSUniqueId)
                        {
                            commonStatic.MessageBoxInformation("Suspended FPS must not be Destination FPS");
                            return;
                        }

                        //FPS Ration Card Insert                        
                        var objdbmlFPSRCTransfer = new ObservableCollection<dbmlFPSRCTransfer>();

                        dbmlFPSRCTransfer tempdbmlFPSRCTransfer;

                        // Validation and building share one pass, and each failed check returns
                        // before the service call, so one duplicate cancels the whole batch. For
                        // example, with three cards ticked and the second already in the right
                        // list, nothing is sent.
                        foreach (dbmlActiveRCViewForTransfer item in listActiveRCViewForTransfer)
                        {
                            if (item.ZZSelect == true)
                            {

                                //Check if selected RC exist in Destination FPS Ration Card : listFPSRCTransferView
                                
                                if (listFPSRCTransferView != null && listFPSRCTransferView.Count > 0)
                                {
                                    // Cards already on the destination side are matched by
                                    // SmartCardNo, while duplicates within this batch are matched
                                    // by RCId.
                                    var rowDuplicateDestination = listFPSRCTransferView.FirstOrDefault(a => a.SmartCardNo == item.SmartCardNo);

                                    if (rowDuplicateDestination != null)
                                    {
                                        commonStatic.MessageBoxInformation(("Ration card no. " + item.SmartCardNo) + "  selected more than once.");
                                        return;
                                    }
                                }

                                // Check whethe duplicate added
                                var rowDuplicateTransfer = objdbmlFPSRCTransfer.FirstOrDefault(a => a.RCId == item.RCId);

                                if (rowDuplicateTransfer != null)
                                {
                                    commonStatic.MessageBoxInformation(("Ration card no. " + item.SmartCardNo) + "  selected more than once.");
                                    return;
                                }

                                
                                // Each request row carries the header's BPId, with HeaderId as
                                // DocId. These are the same keys that
                                // GetRationCardFromDestinationFPS uses to reload saved transfers.
                                tempdbmlFPSRCTransfer = new dbmlFPSRCTransfer();
                                tempdbmlFPSRCTransfer.BPId = rowFPSHeader.BPId;
                                tempdbmlFPSRCTransfer.DocId = rowFPSHeader.HeaderId;
                                tempdbmlFPSRCTransfer.FromFPSUniqueId = Convert.ToInt32(rowFPSHeader.FPSUniqueId);
                                tempdbmlFPSRCTransfer.ToFPSUniqueId = intToFPSUniqueId;
                                // This throws if a selected card has no RCId. The catch below then
                                // reports the error, and nothing is sent.
                                tempdbmlFPSRCTransfer.RCId = item.RCId.Value;

                                objdbmlFPSRCTransfer.Add(tempdbmlFPSRCTransfer);
                            }
                        }

                        // One call sends the whole batch, and neither list is touched until its
                        // status comes back.
                        dbmlStatus objdbmlStatus = FPSAgent.FPSRCTransferInsert(objdbmlFPSRCTransfer);

                        // StatusId 1 is the only status treated as success. Any other value shows
                        // the service's status text.
                        if (objdbmlStatus != null && objdbmlStatus.StatusId == (int)CommonEnumAndInts.StatusIds.OK)
                        {

                            //Insert into List listFPSRCTransferView
                            foreach (dbmlActiveRCViewForTransfer item in listActiveRCViewForTransfer)
                            {
                                // Uses the same ZZSelect filter as the validation pass, so exactly
                                // the rows that were sent are added to the right list.
                                if (item.ZZSelect == true)
                                {
                                    // Each new right-hand row takes the destination name and
                                    // number from ShopName and ShopNo. These must still hold the
                                    // chosen destination when this runs.
                                    listFPSRCTransferView.Add(new dbmlFPSRCTransferView()
                                    {
                                        SmartCardNo = item.SmartCardNo,
                                        ToShopName = ShopName,
                                        ToShopNo = ShopNo,
                                        ToFPSUniqueId = intToFPSUniqueId,
                                        ApplicantName = item.ApplicantName,
                                        ZZRCTypeEnglish = item.ZZRCTypeEnglish,
                                        MobileNo = item.MobileNo,
                                        BPId = rowFPSHeader.BPId,
                                        DocId = rowFPSHeader.HeaderId,
                                        FromFPSUniqueId = Convert.ToInt32(rowFPSHeader.FPSUniqueId),
                                        RCId = item.RCId.Value
                                    });
                                }
                            }
                            
                            //Delete selected item from  listActiveRCViewForTransfer
                            var objDeletedRC = new ObservableCollection<dbmlActiveRCViewForTransfer>(listActiveRCViewForTransfer
                                                       .Where(a => a.ZZSelect == true).ToList());

                            // The loop runs over the snapshot objDeletedRC because removing from
                            // listActiveRCViewForTransfer while enumerating it would throw
                            // InvalidOperationException.
                            foreach (dbmlActiveRCViewForTransfer rowDeletedRC in objDeletedRC)
                            {
                                listActiveRCViewForTransfer.Remove(rowDeletedRC);
                            }
                            // Clears the select-all check box, since none of the remaining rows
                            // are selected.
                            IsCheckedSource = false;

                        }
                        else
                        {
                            // Both lists stay as they were, so the user can change the selection
                            // and try again.
                            commonStatic.MessageBoxError(objdbmlStatus.Status);

                        }

                    }
                    else
                    {
                        // Reached when intToFPSUniqueId is zero or less. Nothing has been
                        // validated or sent.
                        commonStatic.MessageBoxInformation("Select Destination FPS Name.");
                    }
                }
            }
            catch (Exception err)
            {
                // The catch passes the assembly name, the declaring class name, the method name
                // and the exception message to ExceptionHandleClass, and does not rethrow.
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name
                , System.Reflection.MethodInfo.GetCurrentMethod().ReflectedType.Name.ToString()
                , System.Reflection.MethodInfo.GetCurrentMethod().Name
                , err.Message.ToString());
            }


        }

        //Delete Destination To Source FPS
        private void DeleteDestinationToSourceFPS()
        {
            // Reverses transfers: ticked right-hand rows are deleted on the service in one call,
            // and only after an OK status are they moved back to the left list and removed from
            // the right one.
            try
            {

                // An empty or null right list makes the method end silently.
                if (listFPSRCTransferView != null && listFPSRCTransferView.Count > 0)
                {
                    //Check if selected RC is one
                    var objRCSelected = new ObservableCollection<dbmlFPSRCTransferView>(listFPSRCTransferView.Where(a => a.ZZSelect == true).ToList());

                    if (objRCSelected == null || objRCSelected.Count == 0)
                    {
                        commonStatic.MessageBoxInformation("Select Ration card from Right list.");
                        return;
                    }

                    //FPS Ration Card Delete                        
                    var objdbmlFPSRCTransfer = new ObservableCollection<dbmlFPSRCTransfer>();

                    // Only rows with ZZSelect true become delete requests, and unticked rows are
                    // left alone.
                    foreach (dbmlFPSRCTransferView item in listFPSRCTransferView)
                    {
                        if (item.ZZSelect == true)
                        {
                            // The key fields are copied from the row itself, not from the current
                            // header. This means rows that were loaded from an earlier save are
                            // still deleted with their own BPId and DocId.
                            objdbmlFPSRCTransfer.Add(new dbmlFPSRCTransfer()
                            {
                                BPId = item.BPId,
                                DocId = item.DocId,
                                FromFPSUniqueId = item.FromFPSUniqueId,
                                ToFPSUniqueId = item.ToFPSUniqueId,
                                RCId = item.RCId,                              
                            });

                        }
                    }

                    // One delete call covers the batch. On a non-OK status, both lists keep their
                    // rows.
                    dbmlStatus objdbmlStatus = FPSAgent.FPSRCTransferDelete(objdbmlFPSRCTransfer);

                    if (objdbmlStatus != null && objdbmlStatus.StatusId == (int)CommonEnumAndInts.StatusIds.OK)
                    {

                        //Insert into List listActiveRCViewForTransfer
                        foreach (dbmlFPSRCTransferView item in listFPSRCTransferView)
                        {
                            if (item.ZZSelect == true)
                            {
                                // The returned left-hand row keeps the shop the card had been sent
                                // to, copying ToShopName and ToShopNo into ZZShopName and
                                // ZZShopNo.
                                listActiveRCViewForTransfer.Add(new dbmlActiveRCViewForTransfer()
                                {
                                    SmartCardNo = item.SmartCardNo,
                                    ZZShopName = item.ToShopName,
                                    ZZShopNo = item.ToShopNo,
                                    ApplicantName = item.ApplicantName,
                                    ZZRCTypeEnglish = item.ZZRCTypeEnglish,
                                    MobileNo = item.MobileNo,
                                    RCId = item.RCId
                                });
                            }
                        }

                        //Delete selected item from  listFPSRCTransferView
                        var objDeletedRC = new ObservableCollection<dbmlFPSRCTransferView>(listFPSRCTransferView
                                                   .Where(a => a.ZZSelect == true).ToList());

                        // Iterates a snapshot so that listFPSRCTransferView can be changed inside
                        // the loop.
                        foreach (dbmlFPSRCTransferView rowDeletedRC in objDeletedRC)
                        {
                            listFPSRCTransferView.Remove(rowDeletedRC);
                        }

                        // refersh Global List
                        Common.GeneralColl<dbmlFPSRCTransferView>.CopyCollection(listFPSRCTransferView, GloballistFPSRCTransferView);

                        // By this point every ticked row has been removed, so the destination
                        // select-all box is cleared to match.
                        IsCheckedDestination = false;
                    }
                    else
                    {
                        // A null reply shows a fixed message in place of a status text.
                        commonStatic.MessageBoxError(objdbmlStatus != null ? objdbmlStatus.Status : "No result from the server.");
                    }
                }
            }
            catch (Exception err)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name
                , System.Reflection.MethodInfo.GetCurrentMethod().ReflectedType.Name.ToString()
                , System.Reflection.MethodInfo.GetCurrentMethod().Name
                , err.Message.ToString());
            }
        }     
   
       // Active Ration Card View For Tranfer Get By FPS Id
        private void GetDataActiveRCViewForTransferGetByFPSId(int intFPSId, int intFPSHeaderId)
        {
            // The reply holds a status and the card list together, and the list is taken only when
            // the status is OK.
            returndbmlRCTransfer objreturndbmlRCTransfer = FPSAgent.ActiveRCViewForTransferGetByFPSId(intFPSId, intFPSHeaderId);

            if (objreturndbmlRCTransfer != null && objreturndbmlRCTransfer.objdbmlStatus.StatusId == (int)CommonEnumAndInts.StatusIds.OK)
            {
                // The collection is replaced rather than filled, so ticks on the previous rows do
                // not carry over.
                listActiveRCViewForTransfer = objreturndbmlRCTransfer.objdbmlActiveRCViewForTransfer;

                if (listActiveRCViewForTransfer != null && listActiveRCViewForTransfer.Count > 0)
                {
                   
                }
                else
                {
                   
                    // An OK reply with no rows counts as "not found" rather than as an error.
                    commonStatic.MessageBoxInformation("Ration card not found.");
                }
            }
            else
            {
                commonStatic.MessageBoxError(objreturndbmlRCTransfer != null ? objreturndbmlRCTransfer.objdbmlStatus.Status : "No result from the server.");
            }

        }

        //Active Ration Card View For Tranfer Get By FPS Id Reload
        private void GetDataActiveRCViewForTransferGetByFPSIdReload(int intFPSId, int intFPSHeaderId)
        {
            // Sends the same request as GetDataActiveRCViewForTransferGetByFPSId, but accepts an
            // empty result without a message, so it can refresh the left list after a change.
            returndbmlRCTransfer objreturndbmlRCTransfer = FPSAgent.ActiveRCViewForTransferGetByFPSId(intFPSId, intFPSHeaderId);

            if (objreturndbmlRCTransfer != null && objreturndbmlRCTransfer.objdbmlStatus.StatusId == (int)CommonEnumAndInts.StatusIds.OK)
            {
                // A null or empty list from the service is stored as it is.
                listActiveRCViewForTransfer = objreturndbmlRCTransfer.objdbmlActiveRCViewForTransfer;               
            }
            else
            {
                commonStatic.MessageBoxError(objreturndbmlRCTransfer != null ? objreturndbmlRCTransfer.objdbmlStatus.Status : "No result from the server.");
            }
        }

        // Get Ration Card From When Saved Destination FPS
        private void GetRationCardFromDestinationFPS(int intBPId, int intDocId)
        {
            // Returns the transfers saved under this BPId and DocId. Each row carries its own
            // BPId, DocId and shop ids, which DeleteDestinationToSourceFPS later sends back
            // unchanged.
            returndbmlRCTransfer returndbmlRCView = FPSAgent.FPSRCTransferViewGetByBPIdDocId(intBPId, intDocId);

            if (returndbmlRCView != null && returndbmlRCView.objdbmlStatus.StatusId == (int)CommonEnumAndInts.StatusIds.OK)
            {
                // Replaces the right-hand list instance with the saved rows.
                listFPSRCTransferView = returndbmlRCView.objdbmlFPSRCTransferView;
            }
            else
            {
                commonStatic.MessageBoxError(returndbmlRCView != null ? returndbmlRCView.objdbmlStatus.Status : "No result from the server.");
            }
        }
        /// <summary>
        /// Loads the cards already moved out of this shop under the given business process and
        /// document, and turns each row round so it points back to the suspended shop. The rows
        /// become the revoke list, which InsertRevokeFIC sends to the service as new transfers.
        /// </summary>
        private void GetRationCardReAllocated(int intBPId, int intDocId)
        {
            try
            {
                // Same service call as GetRationCardFromDestinationFPS, so the rows are the
                // transfers saved under this BPId and DocId.
                returndbmlRCTransfer returndbmlRCView = FPSAgent.FPSRCTransferViewGetByBPIdDocId(intBPId, intDocId);
                ObservableCollection<dbmlFPSRCTransferView> objdbmlFPSRCTransferView = new ObservableCollection<dbmlFPSRCTransferView>();
                if (returndbmlRCView != null && returndbmlRCView.objdbmlStatus.StatusId == (int)CommonEnumAndInts.StatusIds.OK)
                {
                    // The revoke list is emptied before the row count is checked, so a reply with
                    // no rows leaves the grid empty rather than showing older rows.
                    listFPSRCTransferViewRevoke = new ObservableCollection<dbmlFPSRCTransferView>();
                    objdbmlFPSRCTransferView = new ObservableCollection<dbmlFPSRCTransferView>();
                    // The collection created just above is discarded, and the loop below edits the
                    // objects the service returned.
                    objdbmlFPSRCTransferView = returndbmlRCView.objdbmlFPSRCTransferView;

                    if (objdbmlFPSRCTransferView != null && objdbmlFPSRCTransferView.Count > 0)
                    {
                        // Worked example: a row saved with ToFPSUniqueId 12 and ToShopName "B",
                        // under a header whose FPSUniqueId is 5, ends with FromFPSUniqueId 12,
                        // FromShopName "B", ToFPSUniqueId 5 and DocId 0.
                        foreach (dbmlFPSRCTransferView item in objdbmlFPSRCTransferView)
                        {
                            // DocId is cleared while the rows wait to be sent back, and
                            // InsertRevokeFIC sets it to the header id again once the insert
                            // succeeds. The From fields have to be copied from the To fields
                            // before ToFPSUniqueId is overwritten, or the destination shop id
                            // would be lost.
                            item.DocId = 0;
                            item.FromShopName = item.ToShopName;
                            item.FromShopNo = item.ToShopNo;
                            item.FromFPSUniqueId = item.ToFPSUniqueId;
                            // Every row is pointed back to the suspended shop, so the later insert
                            // returns the cards to where they came from.
                            item.ToFPSUniqueId = Convert.ToInt32(rowFPSHeader.FPSUniqueId);
                        }
                        // Copy Global To Destination: 
                        GeneralColl<dbmlFPSRCTransferView>.CopyCollection(objdbmlFPSRCTransferView, listFPSRCTransferViewRevoke);

                        // Once the rows are loaded, the fetch button is turned off and the grid
                        // and reallocate button are turned on. This stops the same cards from
                        // being loaded twice before they are sent.
                        IsEnablebtnGetRationCardReAllocated = false;
                        IsEnableGridRationCardRevoke = true;
                        IsEnablebtnReAllocated = true;
                    }
                    else
                    {
                        // The revoke list stays empty and the three enable flags keep their
                        // states.
                        commonStatic.MessageBoxInformation("Ration card not found.");
                    }
                }
                else
                {
                    commonStatic.MessageBoxError(returndbmlRCView != null ? returndbmlRCView.objdbmlStatus.Status : "No result from the server.");
                }
            }
            catch (Exception err)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, 
                System.Reflection.MethodInfo.GetCurrentMethod().ReflectedType.Name.ToString(), 
                System.Reflection.MethodInfo.GetCurrentMethod().Name, 
                err.Message.ToString());
            }
        }
        /// <summary>
        /// Same as GetRationCardReAllocated but silent when nothing is found, so it can run on
        /// refresh without a message box. The button states change only when rows come back.
        /// </summary>
        private void GetRationCardReAllocatedRefresh(int intBPId, int intDocId)
        {
            try
            {
                // Same request as GetRationCardReAllocated.
                returndbmlRCTransfer returndbmlRCView = FPSAgent.FPSRCTransferViewGetByBPIdDocId(intBPId, intDocId);
                ObservableCollection<dbmlFPSRCTransferView> objdbmlFPSRCTransferView = new ObservableCollection<dbmlFPSRCTransferView>();
                if (returndbmlRCView != null && returndbmlRCView.objdbmlStatus.StatusId == (int)CommonEnumAndInts.StatusIds.OK)
                {
                    // As in GetRationCardReAllocated, the list is emptied first, so an empty reply
                    // clears the grid without a message.
                    listFPSRCTransferViewRevoke = new ObservableCollection<dbmlFPSRCTransferView>();
                    objdbmlFPSRCTransferView = new ObservableCollection<dbmlFPSRCTransferView>();
                    objdbmlFPSRCTransferView = returndbmlRCView.objdbmlFPSRCTransferView;

                    if (objdbmlFPSRCTransferView != null && objdbmlFPSRCTransferView.Count > 0)
                    {
                        // Same swap as GetRationCardReAllocated: the From fields are copied from
                        // the To fields before ToFPSUniqueId is pointed at the suspended shop.
                        foreach (dbmlFPSRCTransferView item in objdbmlFPSRCTransferView)
                        {
                            item.DocId = 0;
                            item.FromShopName = item.ToShopName;
                            item.FromShopNo = item.ToShopNo;
                            item.FromFPSUniqueId = item.ToFPSUniqueId;
                            item.ToFPSUniqueId = Convert.ToInt32(rowFPSHeader.FPSUniqueId);
                        }
                        // Copy Global To Destination: 
                        GeneralColl<dbmlFPSRCTransferView>.CopyCollection(objdbmlFPSRCTransferView, listFPSRCTransferViewRevoke);

                        // Leaves the fetch button off and the send button on, the same state a
                        // manual fetch produces.
                        IsEnablebtnGetRationCardReAllocated = false;
                        IsEnableGridRationCardRevoke = true;
                        IsEnablebtnReAllocated = true;
                    }
                    else
                    {
                    }
                }
                else
                {
                    // Service errors are still shown here. Only the empty case stays quiet.
                    commonStatic.MessageBoxError(returndbmlRCView != null ? returndbmlRCView.objdbmlStatus.Status : "No result from the server.");
                }
            }
            catch (Exception err)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name,
                System.Reflection.MethodInfo.GetCurrentMethod().ReflectedType.Name.ToString(),
                System.Reflection.MethodInfo.GetCurrentMethod().Name,
                err.Message.ToString());
            }
        }
        
        //Insert FIC For Revoke
        private void InsertRevokeFIC()
        {
            try
            {

                // Every row of the revoke list is sent, ticked or not. An empty or null list does
                // nothing and shows no message.
                if (listFPSRCTransferViewRevoke != null && listFPSRCTransferViewRevoke.Count > 0)
                {
                    ObservableCollection<dbmlFPSRCTransfer> objdbmlFPSRCTransfer = new ObservableCollection<dbmlFPSRCTransfer>();

                    foreach (dbmlFPSRCTransferView item in listFPSRCTransferViewRevoke)
                    {
                            // BPId and DocId come from the current header rather than the row,
                            // whose DocId was zeroed on load. Example: a row with FromFPSUniqueId
                            // 12 and a header with FPSUniqueId 5 and HeaderId 40 give a request
                            // with From 12, To 5 and DocId 40.
                            objdbmlFPSRCTransfer.Add(new dbmlFPSRCTransfer()
                            {
                                BPId = rowFPSHeader.BPId,
                                DocId = rowFPSHeader.HeaderId,
                                FromFPSUniqueId = item.FromFPSUniqueId,
                                ToFPSUniqueId = Convert.ToInt32(rowFPSHeader.FPSUniqueId),
                                RCId = item.RCId
                            });                      
                    }

                    // Uses the same insert service method as the forward transfer, with one call
                    // for all rows.
                    dbmlStatus objdbmlStatus = FPSAgent.FPSRCTransferInsert(objdbmlFPSRCTransfer);

                    // All three revoke controls are disabled only after the service reports
                    // success (StatusId 1). On failure they stay enabled so the user can try
                    // again.
                    if (objdbmlStatus != null && objdbmlStatus.StatusId == (int)CommonEnumAndInts.StatusIds.OK)
                    {

                        IsEnablebtnGetRationCardReAllocated = false;
                        IsEnablebtnReAllocated = false;
                        IsEnableGridRationCardRevoke = false;
                        commonStatic.MessageBoxInformation("All Ration card Reallocated.");

                        // Reset DocId
                        foreach (dbmlFPSRCTransferView item in listFPSRCTransferViewRevoke)
                        {
                            // Each row gets the header id back as its DocId, matching the DocId
                            // just saved.
                            item.DocId = rowFPSHeader.HeaderId;
                        }
                    }
                    else
                    {
                        commonStatic.MessageBoxError(objdbmlStatus.Status);
                    }
                }
            }
            catch (Exception err)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name,
                System.Reflection.MethodInfo.GetCurrentMethod().ReflectedType.Name.ToString(),
                System.Reflection.MethodInfo.GetCurrentMethod().Name,
                err.Message.ToString());
            }
        }
        #region Service_Completed
        //Get Document Type By Business Process Id
        private void DocumentTypeLinkGetByBusinessProcessIdCompleted(object sender, DocumentTypeLinkGetByBusinessProcessIdCompletedEventArgs e)
        {
            // When the status is not 1, the previous document type list is kept unchanged and no
            // message is shown.
            try
            {
                // The reply is read straight from e.Result, and an exception here goes to the
                // catch below.
                returndbmlDocTypeDocTypeLinkView objreturndbmlDocTypeLink = e.Result;
                if (objreturndbmlDocTypeLink.objdbmlStatus.StatusId == (int)CommonEnumAndInts.StatusIds.OK)
                {
                    // On an OK status, the whole link list instance is replaced.
                    objdbmlDocumentTypeLinkGetByBusinessProcessIdList = objreturndbmlDocTypeLink.objdbmlDocTypeDocTypeLinkView;
                }
                else
                {
                }

            }
            catch (Exception err)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name
                , System.Reflection.MethodInfo.GetCurrentMethod().ReflectedType.Name.ToString()
                , System.Reflection.MethodInfo.GetCurrentMethod().Name
                , err.Message.ToString());
            }
            finally
            {
            }
        }
       
        //Get List Of workflow from workflow
        private void WorkFlowGetByBPIdCompleted(object sender, WorkFlowGetByBPIdCompletedEventArgs e)
        {
            try
            {
                // Stores the workflow list, finds the primary workflow, sets up the action buttons
                // for it and loads its element rights.
                returndbmlWorkFlow objreturndbmlWorkFlow = e.Result;
                if (objreturndbmlWorkFlow != null && objreturndbmlWorkFlow.objdbmlStatus.StatusId == (int)CommonEnumAndInts.StatusIds.OK)
                {
                    // The list is stored even when empty, but the rights lookup below runs only
                    // when there is at least one workflow.
                    objdbmlWorkFlow = objreturndbmlWorkFlow.objdbmlWorkFlow;

                    if (objreturndbmlWorkFlow.objdbmlWorkFlow != null && objreturndbmlWorkFlow.objdbmlWorkFlow.Count > 0)
                    {
                        // This expects exactly one primary workflow to be present. If there is
                        // none, FirstOrDefault returns null, and reading WorkFlowId throws into
                        // the catch below.
                        int intworkflowid = objreturndbmlWorkFlow.objdbmlWorkFlow.Where(a => a.IsPrimary == true).FirstOrDefault().WorkFlowId;

                        // This call returns its result directly. It takes intBusinessProcessId
                        // together with the primary workflow id.
                        returndbmlBPWFElementLinkView returndbmlBPWFElementLinkView = Agent.ElementsRightsViewGetByBPIdWorkFlowIdOfficeIdUserId(intBusinessProcessId,intworkflowid);
                        
                        //Action Button control Enable
                        objucButtonControl.EnableDisableActionsPageLoad(intBusinessProcessId, intworkflowid);

                        // The button setup above has already run, so it takes effect even when
                        // this rights lookup fails.
                        if (returndbmlBPWFElementLinkView != null && returndbmlBPWFElementLinkView.objdbmlStatus.StatusId == (int)CommonEnumAndInts.StatusIds.OK)
                        {

                            objdbmlBPWFElementLinkView = returndbmlBPWFElementLinkView.objdbmlBPWFElementLinkView;

                            // Both rights lists are given the same collection instance, so a
                            // change made through one is seen through the other.
                            objdbmlBPWFElementLinkViewForAdd = returndbmlBPWFElementLinkView.objdbmlBPWFElementLinkView;

                        }
                        else
                        {
                            // A failed rights lookup shows its status text, and the workflow list
                            // stored above stays in place.
                            commonStatic.MessageBoxError(returndbmlBPWFElementLinkView.objdbmlStatus.Status);

                        }
                    }
                }
                else
                {
                    // A non-OK workflow reply shows its status text, and the previously stored
                    // rights lists are left unchanged.
                    commonStatic.MessageBoxError(objreturndbmlWorkFlow.objdbmlStatus.Status);

                }
            }
            catch (Exception err)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name
                , System.Reflection.MethodInfo.GetCurrentMethod().ReflectedType.Name.ToString()
                , System.Reflection.MethodInfo.GetCurrentMethod().Name
                , err.Message.ToString());
                
            }
            finally
            {
            }
        }

        #endregion Service_Completed
     
    }
}
