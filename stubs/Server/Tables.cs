// Stand-in for the program's database: one in-memory table for each data contract, reached
// through Db.Table<T>(). Rows are the data contracts themselves; a row may also carry tags
// (key values that its contract does not hold, such as the business process of a workflow
// step), which the GetBy filters read like properties.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Server
{
    /// <summary>
    /// A table of rows of one type. Insert assigns the key and stores, Edit replaces the row with
    /// the same key, Delete removes, Where filters on named keys (properties or tags).
    /// </summary>
    public abstract class Table
    {
        protected readonly List<object> lstRows = new List<object>();
        protected readonly Dictionary<object, Dictionary<string, object>> dicTags = new Dictionary<object, Dictionary<string, object>>();
        private int intLastKey;

        public Type RowType { get; protected set; }

        /// <summary>The key property: the longest "XId" whose X ends the type's name (less "dbml"/"edmx" and "View").</summary>
        public string KeyName { get; set; }

        /// <summary>Rows computed from other tables (a view) instead of stored ones, when set.</summary>
        public Func<IEnumerable<object>> ViewRows { get; set; }

        public IEnumerable<object> Rows
        {
            get { lock (Db.Sync) { return (ViewRows != null ? ViewRows() : lstRows).ToList(); } }
        }

        protected Table(Type rowType)
        {
            RowType = rowType;
            string strName = rowType.Name;
            if (strName.StartsWith("dbml") || strName.StartsWith("edmx")) strName = strName.Substring(4);
            string strBare = strName.EndsWith("View") ? strName.Substring(0, strName.Length - 4) : strName;
            KeyName = rowType.GetProperties()
                .Where(p => p.Name.EndsWith("Id") && p.Name.Length > 2 && IsWholeNumber(p.PropertyType)
                    && (strBare.EndsWith(p.Name.Substring(0, p.Name.Length - 2)) || strName.EndsWith(p.Name.Substring(0, p.Name.Length - 2))))
                .OrderByDescending(p => p.Name.Length)
                .Select(p => p.Name).FirstOrDefault();
        }

        public static bool IsWholeNumber(Type t)
        {
            t = Nullable.GetUnderlyingType(t) ?? t;
            return t == typeof(int) || t == typeof(long) || t == typeof(short) || t == typeof(byte);
        }

        #region Keys and tags
        public int KeyOf(object row)
        {
            return KeyName == null ? 0 : Convert.ToInt32(Prop.Get(row, KeyName) ?? 0);
        }

        public object Tag(object row, string strName)
        {
            Dictionary<string, object> dic;
            object value;
            lock (Db.Sync)
            {
                if (dicTags.TryGetValue(row, out dic) && dic.TryGetValue(strName.ToLowerInvariant(), out value)) return value;
            }
            return null;
        }

        /// <summary>Sets tags on a stored row: name, value, name, value...</summary>
        public void SetTags(object row, params object[] nameValues)
        {
            lock (Db.Sync)
            {
                Dictionary<string, object> dic;
                if (!dicTags.TryGetValue(row, out dic)) dicTags[row] = dic = new Dictionary<string, object>();
                for (int i = 0; i + 1 < nameValues.Length; i += 2) dic[((string)nameValues[i]).ToLowerInvariant()] = nameValues[i + 1];
            }
        }

        /// <summary>The value a filter sees for a key: the row's property (or its alias), else its tag; null when neither.</summary>
        public object Lookup(object row, string strName)
        {
            foreach (string strAlias in Db.Aliases(strName))
            {
                if (Prop.Has(row.GetType(), strAlias)) return Prop.Get(row, strAlias) ?? (object)DBNull.Value;
            }
            foreach (string strAlias in Db.Aliases(strName))
            {
                object value = Tag(row, strAlias);
                if (value != null) return value;
            }
            return null;
        }
        #endregion

        #region Insert, edit, delete
        /// <summary>Stores the row, giving it the next key when its key is 0. Tags: name, value, ...</summary>
        public object Insert(object row, params object[] tags)
        {
            lock (Db.Sync)
            {
                int intKey = KeyOf(row);
                if (KeyName != null && intKey == 0) Prop.Set(row, KeyName, intKey = ++intLastKey);
                if (intKey > intLastKey) intLastKey = intKey;
                lstRows.Add(row);
                if (tags.Length > 0) SetTags(row, tags);
                return row;
            }
        }

        /// <summary>Replaces the row with the same key (keeping its tags); inserts it when there is none.</summary>
        public object Edit(object row, params object[] tags)
        {
            lock (Db.Sync)
            {
                int intKey = KeyOf(row);
                object old = intKey == 0 ? null : lstRows.FirstOrDefault(r => KeyOf(r) == intKey);
                if (old == null) return Insert(row, tags);
                lstRows[lstRows.IndexOf(old)] = row;
                Dictionary<string, object> dic;
                if (dicTags.TryGetValue(old, out dic)) { dicTags.Remove(old); dicTags[row] = dic; }
                if (tags.Length > 0) SetTags(row, tags);
                return row;
            }
        }

        /// <summary>Removes the rows that match the keys (name, value, ...); returns how many.</summary>
        public int Delete(params object[] keyValues)
        {
            return Remove(Where(keyValues));
        }

        public int Remove(IEnumerable<object> rows)
        {
            lock (Db.Sync)
            {
                List<object> lstGone = rows.ToList();
                foreach (object row in lstGone) { lstRows.Remove(row); dicTags.Remove(row); }
                return lstGone.Count;
            }
        }
        #endregion

        #region Filter
        /// <summary>
        /// Rows that match the keys (name, value, ...): the first key must be found on the row (as
        /// property or tag) and equal; each further key filters the rows it is found on. A key with
        /// a null value does not filter. No keys: every row.
        /// </summary>
        public IEnumerable<object> Where(params object[] keyValues)
        {
            List<object> lstResult = new List<object>();
            foreach (object row in Rows)
            {
                bool blnMatch = true;
                for (int i = 0; i + 1 < keyValues.Length && blnMatch; i += 2)
                {
                    if (keyValues[i + 1] == null) continue;
                    object value = Lookup(row, (string)keyValues[i]);
                    if (value == null) { blnMatch = i > 0; continue; }
                    blnMatch = Db.SameValue(value, keyValues[i + 1]);
                }
                if (blnMatch) lstResult.Add(row);
            }
            return lstResult;
        }
        #endregion
    }

    public class Table<T> : Table where T : class
    {
        public Table() : base(typeof(T)) { }

        public new IEnumerable<T> Rows { get { return base.Rows.Cast<T>(); } }

        public T Insert(T row, params object[] tags) { return (T)base.Insert(row, tags); }

        public T Edit(T row, params object[] tags) { return (T)base.Edit(row, tags); }

        public new IEnumerable<T> Where(params object[] keyValues) { return base.Where(keyValues).Cast<T>(); }

        public T Find(int intKey) { return Rows.FirstOrDefault(r => KeyOf(r) == intKey); }
    }

    /// <summary>
    /// Property access by name (case-insensitive), converting between int, int?, byte?, decimal? and so on.
    /// </summary>
    public static class Prop
    {
        private static readonly Dictionary<Type, Dictionary<string, PropertyInfo>> dicProps = new Dictionary<Type, Dictionary<string, PropertyInfo>>();

        public static PropertyInfo Find(Type t, string strName)
        {
            Dictionary<string, PropertyInfo> dic;
            lock (dicProps)
            {
                if (!dicProps.TryGetValue(t, out dic))
                {
                    dic = new Dictionary<string, PropertyInfo>(StringComparer.OrdinalIgnoreCase);
                    foreach (PropertyInfo p in t.GetProperties(BindingFlags.Public | BindingFlags.Instance))
                        if (p.GetIndexParameters().Length == 0 && !dic.ContainsKey(p.Name)) dic[p.Name] = p;
                    dicProps[t] = dic;
                }
            }
            PropertyInfo prop;
            return dic.TryGetValue(strName, out prop) ? prop : null;
        }

        public static IEnumerable<PropertyInfo> All(Type t)
        {
            Find(t, "");
            lock (dicProps) { return dicProps[t].Values.ToList(); }
        }

        public static bool Has(Type t, string strName) { return Find(t, strName) != null; }

        public static object Get(object row, string strName)
        {
            PropertyInfo p = row == null ? null : Find(row.GetType(), strName);
            return p == null ? null : p.GetValue(row, null);
        }

        /// <summary>Sets the property when the row has it; returns whether it had.</summary>
        public static bool Set(object row, string strName, object value)
        {
            PropertyInfo p = row == null ? null : Find(row.GetType(), strName);
            if (p == null || !p.CanWrite) return false;
            p.SetValue(row, To(value, p.PropertyType), null);
            return true;
        }

        public static object To(object value, Type t)
        {
            Type tBase = Nullable.GetUnderlyingType(t) ?? t;
            if (value == null || value is DBNull) return t.IsValueType && Nullable.GetUnderlyingType(t) == null ? Activator.CreateInstance(t) : null;
            if (tBase.IsInstanceOfType(value)) return value;
            if (tBase == typeof(string)) return Convert.ToString(value);
            if (tBase.IsEnum) return Enum.ToObject(tBase, value);
            return Convert.ChangeType(value, tBase);
        }

        /// <summary>A new TTo with the values of the same-named properties of source (a view row from a table row).</summary>
        public static TTo Copy<TTo>(object source) where TTo : new()
        {
            TTo target = new TTo();
            CopyInto(source, target);
            return target;
        }

        public static void CopyInto(object source, object target)
        {
            if (source == null) return;
            foreach (PropertyInfo p in All(source.GetType()))
            {
                PropertyInfo q = Find(target.GetType(), p.Name);
                if (q == null || !q.CanWrite || !p.CanRead) continue;
                if (typeof(IEnumerable).IsAssignableFrom(q.PropertyType) && q.PropertyType != typeof(string)) continue;
                try { q.SetValue(target, To(p.GetValue(source, null), q.PropertyType), null); }
                catch (Exception) { }
            }
        }
    }
}
