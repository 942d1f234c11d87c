// Stand-in for Prism 4's IRegionManager and RegionManager (Microsoft.Practices.Prism.Regions):
// a region is a ContentControl that carries the RegionName attached property; RequestNavigate
// shows in it the view registered under the uri's name, as Prism 4's navigation does:
// the current view model may veto (IConfirmNavigationRequest), the current view is reused when
// its view model answers IsNavigationTarget, otherwise the view is created through the service
// locator; then OnNavigatedFrom goes to the old view model and OnNavigatedTo to the new one.
// A view's view model is the view itself if it is INavigationAware, else its DataContext, else its Tag.
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using CommonServiceLocator;

namespace Microsoft.Practices.Prism.Regions
{
    public interface IRegionManager
    {
        void RequestNavigate(string regionName, Uri source);

        void RequestNavigate(string regionName, string source);
    }

    public class RegionManager : IRegionManager
    {
        #region RegionName attached property
        private static readonly Dictionary<string, ContentControl> regions = new Dictionary<string, ContentControl>();

        public static readonly DependencyProperty RegionNameProperty =
            DependencyProperty.RegisterAttached("RegionName", typeof(string), typeof(RegionManager),
                                                new PropertyMetadata(null, OnRegionNameChanged));

        public static string GetRegionName(DependencyObject regionTarget)
        {
            return (string)regionTarget.GetValue(RegionNameProperty);
        }

        public static void SetRegionName(DependencyObject regionTarget, string regionName)
        {
            regionTarget.SetValue(RegionNameProperty, regionName);
        }

        private static void OnRegionNameChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ContentControl objHost = d as ContentControl;
            if (objHost == null)
            {
                // Only a ContentControl can be a region here; Prism also adapts an ItemsControl
                // and a Selector as regions.
                throw new InvalidOperationException("RegionName is supported on a ContentControl only.");
            }
            if (e.OldValue != null)
            {
                regions.Remove((string)e.OldValue);
            }
            if (e.NewValue != null)
            {
                // A second control with the same name silently takes over the region here, and
                // this map is shared by every RegionManager; Prism keeps regions per region
                // manager and throws on a duplicate name.
                regions[(string)e.NewValue] = objHost;
            }
        }
        #endregion

        #region Navigation
        public void RequestNavigate(string regionName, string source)
        {
            this.RequestNavigate(regionName, new Uri(source, UriKind.RelativeOrAbsolute));
        }

        public void RequestNavigate(string regionName, Uri source)
        {
            ContentControl objHost;
            if (!regions.TryGetValue(regionName, out objHost))
            {
                throw new InvalidOperationException("No region named " + regionName + ".");
            }

            NavigationContext objContext = new NavigationContext(source);
            IConfirmNavigationRequest objConfirm = GetViewModel(objHost.Content) as IConfirmNavigationRequest;
            if (objConfirm != null)
            {
                objConfirm.ConfirmNavigationRequest(objContext, blnProceed =>
                {
                    if (blnProceed)
                    {
                        ExecuteNavigation(objHost, objContext);
                    }
                });
            }
            else
            {
                ExecuteNavigation(objHost, objContext);
            }
        }

        private static void ExecuteNavigation(ContentControl objHost, NavigationContext objContext)
        {
            string strViewName = GetViewName(objContext.Uri);
            object objOldView = objHost.Content;
            INavigationAware objOldViewModel = GetViewModel(objOldView);

            object objView = null;
            // Only the view now shown is tested for reuse; Prism checks every view already in the
            // region through IsNavigationTarget.
            if (objOldView != null && objOldView.GetType().Name == strViewName
                && objOldViewModel != null && objOldViewModel.IsNavigationTarget(objContext))
            {
                objView = objOldView;
            }

            if (objOldViewModel != null)
            {
                objOldViewModel.OnNavigatedFrom(objContext);
            }

            if (objView == null)
            {
                objView = ServiceLocator.Current.GetInstance<object>(strViewName);
            }
            objHost.Content = objView;

            INavigationAware objViewModel = GetViewModel(objView);
            if (objViewModel != null)
            {
                objViewModel.OnNavigatedTo(objContext);
            }
        }

        private static string GetViewName(Uri uri)
        {
            string strUri = uri.OriginalString;
            int intQuery = strUri.IndexOf('?');
            if (intQuery >= 0)
            {
                strUri = strUri.Substring(0, intQuery);
            }
            return strUri.Trim('/');
        }

        private static INavigationAware GetViewModel(object view)
        {
            INavigationAware objViewModel = view as INavigationAware;
            FrameworkElement objElement = view as FrameworkElement;
            if (objViewModel == null && objElement != null)
            {
                objViewModel = objElement.DataContext as INavigationAware ?? objElement.Tag as INavigationAware;
            }
            return objViewModel;
        }
        #endregion
    }
}
