// Stand-in for DevExpress 13.1's ReadonlyThreadSafeProxyForObjectFromAnotherThread
// (DevExpress.Data.Async.Helpers): the row wrapper of instant-feedback sources. OriginalRow is
// the entity; the entity's properties are offered read-only through the type descriptor, so that
// grid columns and bindings by field name show them.
using System;
using System.ComponentModel;

namespace DevExpress.Data.Async.Helpers
{
    public class ReadonlyThreadSafeProxyForObjectFromAnotherThread : CustomTypeDescriptor
    {
        public ReadonlyThreadSafeProxyForObjectFromAnotherThread(object originalRow)
        {
            this.OriginalRow = originalRow;
        }

        public object OriginalRow { get; private set; }

        public override PropertyDescriptorCollection GetProperties()
        {
            return this.GetProperties(null);
        }

        public override PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            PropertyDescriptorCollection colRowProperties = TypeDescriptor.GetProperties(this.OriginalRow);
            PropertyDescriptor[] arrProperties = new PropertyDescriptor[colRowProperties.Count];
            for (int i = 0; i < colRowProperties.Count; i++)
            {
                arrProperties[i] = new RowPropertyDescriptor(colRowProperties[i]);
            }
            return new PropertyDescriptorCollection(arrProperties, true);
        }

        public override object GetPropertyOwner(PropertyDescriptor pd)
        {
            return this;
        }

        /// <summary>Reads one property of the original row.</summary>
        private class RowPropertyDescriptor : PropertyDescriptor
        {
            private readonly PropertyDescriptor rowProperty;

            public RowPropertyDescriptor(PropertyDescriptor rowProperty)
                : base(rowProperty.Name, null)
            {
                this.rowProperty = rowProperty;
            }

            public override Type ComponentType
            {
                get { return typeof(ReadonlyThreadSafeProxyForObjectFromAnotherThread); }
            }

            public override bool IsReadOnly
            {
                get { return true; }
            }

            public override Type PropertyType
            {
                get { return this.rowProperty.PropertyType; }
            }

            public override object GetValue(object component)
            {
                return this.rowProperty.GetValue(((ReadonlyThreadSafeProxyForObjectFromAnotherThread)component).OriginalRow);
            }

            public override void SetValue(object component, object value)
            {
                throw new NotSupportedException("The row is read-only.");
            }

            public override bool CanResetValue(object component)
            {
                return false;
            }

            public override void ResetValue(object component)
            {
            }

            public override bool ShouldSerializeValue(object component)
            {
                return false;
            }
        }
    }
}
