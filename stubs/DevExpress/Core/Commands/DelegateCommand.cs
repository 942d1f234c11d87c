// Stand-in for DevExpress 13.1's DelegateCommand<T> (DevExpress.Xpf.Core.Commands): an ICommand
// that calls the given action with the command parameter.
using System;
using System.Windows.Input;

namespace DevExpress.Xpf.Core.Commands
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
