// Stand-in for Prism 4's navigation interfaces (Microsoft.Practices.Prism.Regions): a view model
// that implements them is told when its view is navigated to and from, and may veto leaving it.
using System;

namespace Microsoft.Practices.Prism.Regions
{
    public interface INavigationAware
    {
        bool IsNavigationTarget(NavigationContext navigationContext);

        void OnNavigatedTo(NavigationContext navigationContext);

        void OnNavigatedFrom(NavigationContext navigationContext);
    }

    public interface IConfirmNavigationRequest : INavigationAware
    {
        /// <summary>Navigation away goes on only when the callback is called with true.</summary>
        void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback);
    }
}
