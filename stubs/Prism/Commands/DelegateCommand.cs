// Stand-in for Prism 4's DelegateCommand<T> (Microsoft.Practices.Prism.Commands): an ICommand that
// calls the given action with the command parameter.
using System;
using System.Windows.Input;

namespace Microsoft.Practices.Prism.Commands
{
    public class DelegateCommand<T> : ICommand
    {
        private readonly Action<T> executeMethod;

        public DelegateCommand(Action<T> executeMethod)
        {
            if (executeMethod == null)
            {
                throw new ArgumentNullException("executeMethod");
            }
            this.executeMethod = executeMethod;
        }

        /// <summary>
        /// Handlers are dropped here; Prism keeps them and calls them from RaiseCanExecuteChanged.
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add { }
            remove { }
        }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            this.executeMethod(parameter == null ? default(T) : (T)parameter);
        }
    }
}
