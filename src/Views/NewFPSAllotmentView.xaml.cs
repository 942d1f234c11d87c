using System.Windows.Controls;
using FPSModule.ViewModels;

namespace FPSModule.Views
{
    /// <summary>
    /// The new FPS allotment screen (business process 1035 and the correction process).
    /// </summary>
    public partial class NewFPSAllotmentView : UserControl
    {
        public NewFPSAllotmentView(NewFPSAllotmentViewModel objViewModel)
        {
            InitializeComponent();
            this.Tag = objViewModel;

            // The search popups disable the form while they are shown (the submit, change-status
            // and report dialogs disable the other children of the grid that hosts them).
            cwFPSNewAllotmentSearchWindow.SetParent(grdContent);
            cwActiveFPSSearch.SetParent(grdContent);

            // A double-click on a search grid's row loads that application.
            cwFPSNewAllotmentSearchWindow.grdFPS.MouseDoubleClick += (s, e) =>
            {
                if (objViewModel.cmdMouseDoubleClickSearch != null)
                    objViewModel.cmdMouseDoubleClickSearch.Execute(cwFPSNewAllotmentSearchWindow.grdFPS);
            };
            cwActiveFPSSearch.grdActiveFPS.MouseDoubleClick += (s, e) =>
            {
                if (objViewModel.cmdMouseDoubleClickSearch != null)
                    objViewModel.cmdMouseDoubleClickSearch.Execute(cwActiveFPSSearch.grdActiveFPS);
            };

            this.Loaded += (s, e) =>
            {
                if (this.DataContext == null)
                {
                    this.DataContext = objViewModel;

                    // The panels on tabs that are not shown yet raise Loaded only when their tab is
                    // first selected, but the view model needs all of them from the start.
                    if (objViewModel.cmducAttachment != null)
                    {
                        objViewModel.cmducAttachment.Execute(ucFPSInspection);
                        objViewModel.cmducAttachment.Execute(ucFPSLicense);
                        objViewModel.cmducAttachment.Execute(ucAttachment);
                        objViewModel.cmducAttachment.Execute(ucTrack);
                    }
                }
            };
        }
    }
}
