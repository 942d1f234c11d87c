using System.Windows;

namespace Common
{
    /// <summary>
    /// Reports an exception caught in the program.
    /// </summary>
    public static class ExceptionHandleClass
    {
        /// <summary>
        /// Shows the error text and where it came from (assembly, class, method) in a message box.
        /// </summary>
        public static void MessageBoxExceptionHandle(string strAssemblyName, string strClassName, string strMethodName, string strMessage)
        {
            MessageBox.Show(strMessage + "\n\n" + strAssemblyName + " : " + strClassName + "." + strMethodName, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
        }
    }
}
