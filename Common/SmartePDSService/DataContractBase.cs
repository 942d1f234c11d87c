// The base of the data contracts: each property raises PropertyChanged when its value changes.
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Common.SmartePDSService
{
    [DataContract]
    public abstract class DataContractBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Compares with object.Equals, so strings, numbers and dates compare by value, while
        /// arrays and collections compare only by reference. Assigning an equal value changes
        /// nothing and raises nothing.
        /// </summary>
        protected void SetProperty<T>(ref T objField, T objValue, string strPropertyName)
        {
            if (object.Equals(objField, objValue))
            {
                return;
            }
            objField = objValue;
            RaisePropertyChanged(strPropertyName);
        }

        protected void RaisePropertyChanged(string strPropertyName)
        {
            // Copied to a local first, so a handler removed on another thread between the null
            // check and the call cannot cause a NullReferenceException.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(strPropertyName));
            }
        }
    }
}
