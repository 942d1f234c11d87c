// Stand-in for Prism 4's UriQuery (Microsoft.Practices.Prism): the query part of a navigation uri,
// read by name through a string indexer.
using System;
using System.Collections.Generic;

namespace Microsoft.Practices.Prism
{
    public class UriQuery
    {
        private readonly Dictionary<string, string> entries = new Dictionary<string, string>();

        /// <summary>Reads "a=1&amp;b=2" (a leading '?' is allowed); values are unescaped.</summary>
        public UriQuery(string query)
        {
            if (string.IsNullOrEmpty(query))
            {
                return;
            }
            foreach (string strPair in query.TrimStart('?').Split('&'))
            {
                if (strPair.Length == 0)
                {
                    continue;
                }
                int intEqual = strPair.IndexOf('=');
                string strName = intEqual < 0 ? strPair : strPair.Substring(0, intEqual);
                string strValue = intEqual < 0 ? string.Empty : strPair.Substring(intEqual + 1);
                this.entries[Uri.UnescapeDataString(strName)] = Uri.UnescapeDataString(strValue.Replace('+', ' '));
            }
        }

        /// <summary>The value of the named parameter, or null when the uri does not carry it.</summary>
        public string this[string key]
        {
            get
            {
                string strValue;
                return this.entries.TryGetValue(key, out strValue) ? strValue : null;
            }
        }
    }
}
