using System;
using System.Collections.ObjectModel;
using System.Reflection;

namespace Common
{
    /// <summary>
    /// Copies rows by reflection: every public readable and writable property.
    /// </summary>
    public static class GeneralColl<T>
    {
        /// <summary>
        /// Copies every property value of source onto the existing target. A null source or
        /// target copies nothing.
        /// </summary>
        public static void CopyObject(T source, T target)
        {
            if (source == null || target == null)
            {
                return;
            }
            foreach (PropertyInfo objProperty in typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (objProperty.CanRead && objProperty.CanWrite && objProperty.GetIndexParameters().Length == 0)
                {
                    objProperty.SetValue(target, objProperty.GetValue(source, null), null);
                }
            }
        }

        /// <summary>
        /// Clears the existing target and fills it with copies of the source rows, so that the
        /// two collections stay independent. A null target is left as it is.
        /// </summary>
        public static void CopyCollection(ObservableCollection<T> source, ObservableCollection<T> target)
        {
            if (target == null)
            {
                return;
            }
            target.Clear();
            if (source == null)
            {
                return;
            }
            foreach (T objItem in source)
            {
                if (objItem == null)
                {
                    target.Add(objItem);
                    continue;
                }
                T objCopy = (T)Activator.CreateInstance(objItem.GetType());
                CopyObject(objItem, objCopy);
                target.Add(objCopy);
            }
        }
    }
}
