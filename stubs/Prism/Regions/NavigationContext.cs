// Stand-in for Prism 4's NavigationContext (Microsoft.Practices.Prism.Regions): the uri being
// navigated to and its query parameters.
using System;

namespace Microsoft.Practices.Prism.Regions
{
    public class NavigationContext
    {
        public NavigationContext(Uri uri)
        {
            this.Uri = uri;
            string strUri = uri.OriginalString;
            int intQuery = strUri.IndexOf('?');
            this.Parameters = new UriQuery(intQuery < 0 ? null : strUri.Substring(intQuery + 1));
        }

        public Uri Uri { get; private set; }

        public UriQuery Parameters { get; private set; }
    }
}
