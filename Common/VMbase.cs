/*
 * Gives view models one PropertyChanged event and two ways to raise it: by name, or through a
 * lambda from which the property name is taken. The setters here always raise, even when the value
 * is unchanged.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using Common.SmartePDSService;

namespace Common
{
    /// <summary>
    /// Base of every view model: property change notification, the business process the view
    /// was opened for (CurrentItem), the view's title and the busy flag.
    /// </summary>
    public class VMbase : INotifyPropertyChanged
    {
        #region PropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Virtual, and the lambda overload routes through it, so an override here sees every
        /// notification.
        /// </summary>
        public virtual void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// For example, () =&gt; ViewTitle yields "ViewTitle". A body that is not a member access,
        /// such as a method call, raises nothing and fails silently.
        /// </summary>
        public virtual void RaisePropertyChanged<T>(Expression<Func<T>> propertyExpression)
        {
            if (propertyExpression == null)
            {
                return;
            }
            MemberExpression objMemberExpression = propertyExpression.Body as MemberExpression;
            if (objMemberExpression != null)
            {
                RaisePropertyChanged(objMemberExpression.Member.Name);
            }
        }
        #endregion

        #region Properties
        private dbmlBusinessProcess _CurrentItem;
        public dbmlBusinessProcess CurrentItem
        {
            get { return _CurrentItem; }
            set
            {
                // There is no equality check, so assigning the same item again still notifies any
                // binding.
                _CurrentItem = value;
                RaisePropertyChanged("CurrentItem");
            }
        }

        private string _ViewTitle;
        public string ViewTitle
        {
            get { return _ViewTitle; }
            set
            {
                _ViewTitle = value;
                RaisePropertyChanged("ViewTitle");
            }
        }

        private bool _isBusy;
        public bool isBusy
        {
            get { return _isBusy; }
            set
            {
                _isBusy = value;
                RaisePropertyChanged("isBusy");
            }
        }
        #endregion
    }
}
