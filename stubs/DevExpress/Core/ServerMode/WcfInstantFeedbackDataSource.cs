// Stand-in for DevExpress 13.1's WcfInstantFeedbackDataSource (DevExpress.Xpf.Core.ServerMode):
// when its Query is set it runs the query against the data service and offers the rows in Data,
// each wrapped, as DevExpress does, in a ReadonlyThreadSafeProxyForObjectFromAnotherThread whose
// OriginalRow is the entity. Here the query runs at once on the calling thread.
using System.Collections;
using System.Collections.Generic;
using System.Data.Services.Client;
using System.Linq;
using System.Windows;
using DevExpress.Data.Async.Helpers;

namespace DevExpress.Xpf.Core.ServerMode
{
    public class WcfInstantFeedbackDataSource : FrameworkElement
    {
        public static readonly DependencyProperty DataServiceContextProperty =
            DependencyProperty.Register("DataServiceContext", typeof(DataServiceContext), typeof(WcfInstantFeedbackDataSource));

        public static readonly DependencyProperty QueryProperty =
            DependencyProperty.Register("Query", typeof(IQueryable), typeof(WcfInstantFeedbackDataSource),
                                        new PropertyMetadata(null, OnQueryChanged));

        private static readonly DependencyPropertyKey DataPropertyKey =
            DependencyProperty.RegisterReadOnly("Data", typeof(IEnumerable), typeof(WcfInstantFeedbackDataSource), new PropertyMetadata(null));

        public static readonly DependencyProperty DataProperty = DataPropertyKey.DependencyProperty;

        public WcfInstantFeedbackDataSource()
        {
            this.Visibility = Visibility.Collapsed;
        }

        public DataServiceContext DataServiceContext
        {
            get { return (DataServiceContext)GetValue(DataServiceContextProperty); }
            set { SetValue(DataServiceContextProperty, value); }
        }

        /// <summary>The entity's key property; kept for the XAML, the rows are read in query order.</summary>
        public string KeyExpression { get; set; }

        public IQueryable Query
        {
            get { return (IQueryable)GetValue(QueryProperty); }
            set { SetValue(QueryProperty, value); }
        }

        /// <summary>The query's rows, each wrapped in a read-only proxy (null while no query is set).</summary>
        public IEnumerable Data
        {
            get { return (IEnumerable)GetValue(DataProperty); }
        }

        private static void OnQueryChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            IQueryable objQuery = e.NewValue as IQueryable;
            List<object> lstRows = null;
            if (objQuery != null)
            {
                lstRows = new List<object>();
                foreach (object objRow in objQuery)
                {
                    lstRows.Add(new ReadonlyThreadSafeProxyForObjectFromAnotherThread(objRow));
                }
            }
            d.SetValue(DataPropertyKey, lstRows);
        }
    }
}
