using System;
using System.Globalization;
using System.Windows.Data;

namespace FPSModule.Views
{
    /// <summary>
    /// Shows a date as the month/year label of the calendar lookups ("January / 2023") and turns
    /// a chosen label back into the first day of that month.
    /// </summary>
    public class MonthYearDateConverter : IValueConverter
    {
        private const string strFormat = "MMMM / yyyy";

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is DateTime)
            {
                return ((DateTime)value).ToString(strFormat, CultureInfo.InvariantCulture);
            }
            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            DateTime dtMonthYear;
            if (value != null && DateTime.TryParseExact(value.ToString(), strFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out dtMonthYear))
            {
                return dtMonthYear;
            }
            return null;
        }
    }
}
