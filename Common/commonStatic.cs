using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Windows;
using Common.SmartePDSService;

namespace Common
{
    /// <summary>
    /// Shared static helpers: the program's message boxes, the empty-date test, file reading and
    /// the business processes loaded at start.
    /// </summary>
    public static class commonStatic
    {
        #region Business processes
        private static ObservableCollection<dbmlBusinessProcess> _dbmlBusinessProcessList = new ObservableCollection<dbmlBusinessProcess>();
        /// <summary>
        /// Every business process, loaded from the server when the shell starts.
        /// </summary>
        public static ObservableCollection<dbmlBusinessProcess> dbmlBusinessProcessList
        {
            get { return _dbmlBusinessProcessList; }
            set { _dbmlBusinessProcessList = value ?? new ObservableCollection<dbmlBusinessProcess>(); }
        }
        #endregion

        #region Message boxes
        public static void MessageBoxInformation(string strMessage)
        {
            MessageBox.Show(strMessage, "Information", MessageBoxButton.OK, MessageBoxImage.Information);
        }

        public static void MessageBoxError(string strMessage)
        {
            MessageBox.Show(strMessage, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
        }

        public static MessageBoxResult MessageBoxConfirmation(string strMessage)
        {
            return MessageBox.Show(strMessage, "Confirmation", MessageBoxButton.YesNo, MessageBoxImage.Question);
        }
        #endregion

        #region Functions
        /// <summary>
        /// True when the date is missing or holds a placeholder for "no date"
        /// (DateTime.MinValue or 01/01/1900).
        /// </summary>
        public static bool IsDateNull(DateTime? dtDate)
        {
            return dtDate == null || dtDate.Value.Date <= new DateTime(1900, 1, 1);
        }

        /// <summary>
        /// Reads the whole file into memory.
        /// </summary>
        public static byte[] ReadBytes(string strFilePath)
        {
            return File.ReadAllBytes(strFilePath);
        }
        #endregion
    }
}
