using Unity;

namespace FPSModule
{
    /// <summary>
    /// The module class: registers each screen's view with the container under its name, so that
    /// region navigation to "&lt;ViewName&gt;?BusinessProcessId=&lt;id&gt;" can build it.
    /// </summary>
    public class FPSModuleModule
    {
        private readonly IUnityContainer container;

        public FPSModuleModule(IUnityContainer container)
        {
            this.container = container;
        }

        public void Initialize()
        {
            #region Views
            container.RegisterType<object, Views.FPSReAllotmentView>("FPSReAllotmentView");
            container.RegisterType<object, Views.VendorRegistrationView>("VendorRegistrationView");
            container.RegisterType<object, Views.TransferbulkRationCardView>("TransferbulkRationCardView");
            container.RegisterType<object, Views.VendorTerminationView>("VendorTerminationView");
            container.RegisterType<object, Views.FPSSuspensionView>("FPSSuspensionView");
            container.RegisterType<object, Views.FPSWelfareInstitutionsLicenseView>("FPSWelfareInstitutionsLicenseView");
            container.RegisterType<object, Views.NewFPSAllotmentView>("NewFPSAllotmentView");
            #endregion
        }
    }
}
