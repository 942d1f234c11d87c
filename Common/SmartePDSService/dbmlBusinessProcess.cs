/*
 * Holds one business-process row as a data contract whose properties notify bindings. Each setter
 * stores the new value and raises PropertyChanged with the property's name only when the value
 * differs from the stored one.
 */
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Common.SmartePDSService
{
    /// <summary>
    /// Business-process row of the main service: the process id, its titles and the name of the
    /// view that the shell's menu opens for it.
    /// </summary>
    [DataContract(Name = "dbmlBusinessProcess")]
    public partial class dbmlBusinessProcess : INotifyPropertyChanged
    {
        private int BusinessProcessIdField;
        private string BusinessProcessNameField;
        private string ViewTitleField;
        private string ViewTitleHindiField;
        private string ViewNameField;

        [DataMember]
        public int BusinessProcessId
        {
            get { return this.BusinessProcessIdField; }
            // An int is compared by value, so setting the same number again raises nothing.
            set { if (this.BusinessProcessIdField.Equals(value) != true) { this.BusinessProcessIdField = value; this.RaisePropertyChanged("BusinessProcessId"); } }
        }

        [DataMember]
        public string BusinessProcessName
        {
            get { return this.BusinessProcessNameField; }
            // Strings are compared by reference, so an equal string held in a different instance
            // still counts as a change, is stored, and raises PropertyChanged.
            set { if (object.ReferenceEquals(this.BusinessProcessNameField, value) != true) { this.BusinessProcessNameField = value; this.RaisePropertyChanged("BusinessProcessName"); } }
        }

        [DataMember]
        public string ViewTitle
        {
            get { return this.ViewTitleField; }
            set { if (object.ReferenceEquals(this.ViewTitleField, value) != true) { this.ViewTitleField = value; this.RaisePropertyChanged("ViewTitle"); } }
        }

        [DataMember]
        public string ViewTitleHindi
        {
            get { return this.ViewTitleHindiField; }
            set { if (object.ReferenceEquals(this.ViewTitleHindiField, value) != true) { this.ViewTitleHindiField = value; this.RaisePropertyChanged("ViewTitleHindi"); } }
        }

        [DataMember]
        public string ViewName
        {
            get { return this.ViewNameField; }
            set { if (object.ReferenceEquals(this.ViewNameField, value) != true) { this.ViewNameField = value; this.RaisePropertyChanged("ViewName"); } }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            // The handler is copied to a local first, so if the last subscriber detaches between
            // the null check and the call, the local copy is not null and the call still succeeds.
            PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if (propertyChanged != null)
            {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
