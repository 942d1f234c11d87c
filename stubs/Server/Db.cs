// Stand-in for the program's database and its stored procedures: the in-memory tables and the
// few generic ways the service's operations read and write them (get-by, insert, edit, delete of
// a packet, and the answer's objdbmlStatus).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;

namespace Server
{
    public static partial class Db
    {
        public static readonly object Sync = new object();
        private static readonly Dictionary<Type, Table> dicTables = new Dictionary<Type, Table>();

        #region Tables
        public static Table<T> Table<T>() where T : class
        {
            return (Table<T>)Table(typeof(T));
        }

        public static Table Table(Type t)
        {
            lock (Sync)
            {
                Table objTable;
                if (!dicTables.TryGetValue(t, out objTable))
                {
                    objTable = (Table)Activator.CreateInstance(typeof(Table<>).MakeGenericType(t));
                    dicTables[t] = objTable;
                }
                return objTable;
            }
        }

        public static IEnumerable<Table> Tables
        {
            get { lock (Sync) { return dicTables.Values.ToList(); } }
        }

        /// <summary>Makes the table of TView a view: its rows are computed from other tables on each read.</summary>
        public static void View<TView>(Func<IEnumerable<TView>> rows) where TView : class
        {
            Table<TView>().ViewRows = () => rows().Cast<object>();
        }
        #endregion

        #region Key names
        /// <summary>
        /// The names a key may have on a row: "A|B" lists alternatives; BPId and BusinessProcessId are
        /// one key; a key "XId" is also found as "FPSXId" (HeaderId on a detail row is FPSHeaderId).
        /// </summary>
        public static IEnumerable<string> Aliases(string strName)
        {
            foreach (string strPart in strName.Split('|'))
            {
                yield return strPart;
                if (strPart.Equals("BPId", StringComparison.OrdinalIgnoreCase)) yield return "BusinessProcessId";
                else if (strPart.Equals("BusinessProcessId", StringComparison.OrdinalIgnoreCase)) yield return "BPId";
                else if (!strPart.StartsWith("FPS")) yield return "FPS" + strPart;
            }
        }

        public static bool SameValue(object a, object b)
        {
            if (a == null || a is DBNull || b == null || b is DBNull) return false;
            if (a is string || b is string) return string.Equals(Convert.ToString(a).Trim(), Convert.ToString(b).Trim(), StringComparison.OrdinalIgnoreCase);
            if (a is bool || b is bool) return Convert.ToBoolean(a) == Convert.ToBoolean(b);
            if (a is DateTime || b is DateTime) return Convert.ToDateTime(a).Date == Convert.ToDateTime(b).Date;
            return Convert.ToDecimal(a) == Convert.ToDecimal(b);
        }
        #endregion

        #region Answers
        /// <summary>The element type of an ObservableCollection property, else null.</summary>
        public static Type RowTypeOf(PropertyInfo p)
        {
            Type t = p.PropertyType;
            return t.IsGenericType && t.GetGenericTypeDefinition() == typeof(ObservableCollection<>) ? t.GetGenericArguments()[0] : null;
        }

        public static IEnumerable<PropertyInfo> Collections(Type t)
        {
            return Prop.All(t).Where(p => RowTypeOf(p) != null && p.CanWrite);
        }

        public static object NewCollection(Type rowType, IEnumerable rows)
        {
            IList objList = (IList)Activator.CreateInstance(typeof(ObservableCollection<>).MakeGenericType(rowType));
            if (rows != null) foreach (object row in rows) objList.Add(row);
            return objList;
        }

        /// <summary>A status row: StatusId 1 on success, else 0 with the reason.</summary>
        public static TStatus Status<TStatus>(bool blnOk, string strStatus) where TStatus : new()
        {
            TStatus objStatus = new TStatus();
            Prop.Set(objStatus, "StatusId", blnOk ? 1 : 0);
            Prop.Set(objStatus, "Status", strStatus);
            return objStatus;
        }

        /// <summary>Sets the status of an answer: its objdbmlStatus, or the answer itself when it is a status row.</summary>
        private static void SetStatus(object objPacket, bool blnOk, string strStatus)
        {
            object objStatus = objPacket;
            PropertyInfo p = Prop.Find(objPacket.GetType(), "objdbmlStatus");
            if (p != null)
            {
                objStatus = Activator.CreateInstance(p.PropertyType);
                p.SetValue(objPacket, objStatus, null);
            }
            Prop.Set(objStatus, "StatusId", blnOk ? 1 : 0);
            Prop.Set(objStatus, "Status", strStatus);
        }

        /// <summary>
        /// An answer packet: each of its row collections filled by rowsFor (empty when it gives null),
        /// objdbmlStatus OK, and objPKTable.PKTableId = intPKTableId when given.
        /// </summary>
        public static TRet Packet<TRet>(Func<Type, IEnumerable> rowsFor, int? intPKTableId = null) where TRet : new()
        {
            TRet objPacket = new TRet();
            foreach (PropertyInfo p in Collections(typeof(TRet)))
            {
                p.SetValue(objPacket, NewCollection(RowTypeOf(p), rowsFor(RowTypeOf(p))), null);
            }
            SetStatus(objPacket, true, "OK");
            PropertyInfo pPK = Prop.Find(typeof(TRet), "objPKTable") ?? Prop.Find(typeof(TRet), "objdbmlPKTable");
            if (pPK != null && intPKTableId != null)
            {
                object objPK = Activator.CreateInstance(pPK.PropertyType);
                Prop.Set(objPK, "PKTableId", intPKTableId.Value);
                pPK.SetValue(objPacket, objPK, null);
            }
            return objPacket;
        }

        /// <summary>An answer with the given rows in its collection of TRow (the others empty).</summary>
        public static TRet Answer<TRet, TRow>(IEnumerable<TRow> rows) where TRet : new()
        {
            return Run(() => Packet<TRet>(t => t == typeof(TRow) ? rows.ToList() : null));
        }

        /// <summary>An answer that failed: empty collections and objdbmlStatus with the reason.</summary>
        public static TRet Fail<TRet>(string strReason) where TRet : new()
        {
            TRet objPacket = Packet<TRet>(t => null);
            SetStatus(objPacket, false, strReason);
            return objPacket;
        }

        /// <summary>Runs an operation; an exception becomes a failed answer carrying its message.</summary>
        public static TRet Run<TRet>(Func<TRet> fnOperation) where TRet : new()
        {
            try
            {
                lock (Sync) { return fnOperation(); }
            }
            catch (Exception ex)
            {
                Console.WriteLine("  failed: " + ex.Message);
                return Fail<TRet>(ex.Message);
            }
        }
        #endregion

        #region Get by
        /// <summary>
        /// The answer with every row collection filled from its table, filtered on the keys
        /// (name, value, ...: see Table.Where). No keys: every row.
        /// </summary>
        public static TRet GetBy<TRet>(params object[] keyValues) where TRet : new()
        {
            return Run(() => Packet<TRet>(t => Table(t).Where(keyValues)));
        }

        /// <summary>
        /// A document with its details: the row of TMain with key intDocId, and in every other
        /// collection the rows linked to it (by its key name, FPS+key name or DocId, and its
        /// business process); of the workflow activities only the active ones (the current step).
        /// </summary>
        public static TRet GetDoc<TRet, TMain>(int intDocId, int? intPKTableId = null) where TRet : new() where TMain : class
        {
            return Run(() =>
            {
                Table<TMain> objMain = Table<TMain>();
                TMain rowMain = objMain.Find(intDocId);
                if (rowMain == null) return Fail<TRet>("No record " + intDocId + " in " + typeof(TMain).Name);
                object[] keys = DocKeys(objMain, rowMain, intDocId);
                return Packet<TRet>(t => t == typeof(TMain) ? new[] { rowMain }
                    : Table(t).Where(keys).Where(r => !Prop.Has(t, "Active") || !IsActivity(t) || Convert.ToBoolean(Prop.Get(r, "Active"))), intPKTableId ?? intDocId);
            });
        }

        /// <summary>The keys of the rows linked to a document (row rowMain of objMain): its key name, FPS+key name or DocId, and its business process.</summary>
        public static object[] DocKeys(Table objMain, object rowMain, int intDocId)
        {
            return new object[] { objMain.KeyName + "|DocId", intDocId, "BPId", ToInt(objMain.Lookup(rowMain, "BPId")) };
        }
        #endregion

        #region Insert, edit, delete of a packet
        /// <summary>
        /// Stores a document sent as a packet (insert or edit): the rows of its main collection
        /// (strMain) are stored (a row with key 0 gets the next key, another replaces the stored
        /// row), then the rows of the other collections are stored linked to the first main row
        /// (see SaveDetails). A new document without activity rows is put at the first step of its
        /// workflow. Answers with the stored document and objPKTable.PKTableId = its key.
        /// </summary>
        public static TRet SaveDoc<TRet, TMain>(TRet objRequest, string strMain) where TRet : new() where TMain : class
        {
            return Run(() =>
            {
                PropertyInfo pMain = Prop.Find(typeof(TRet), strMain);
                List<TMain> lstMain = ((IEnumerable)pMain.GetValue(objRequest, null) ?? new TMain[0]).Cast<TMain>().ToList();
                if (lstMain.Count == 0) return Fail<TRet>("Nothing to save: " + strMain + " is empty");
                Table<TMain> objMain = Table<TMain>();
                bool blnNew = objMain.KeyOf(lstMain[0]) == 0 || objMain.Find(objMain.KeyOf(lstMain[0])) == null;
                foreach (TMain row in lstMain) objMain.Edit(row);
                int intDocId = objMain.KeyOf(lstMain[0]);
                int? intBPId = ToInt(objMain.Lookup(lstMain[0], "BPId"));
                SaveDetails(objRequest, pMain, objMain.KeyName, intDocId, intBPId);
                if (blnNew) StartWorkFlow(lstMain[0], intDocId, intBPId);
                return GetDoc<TRet, TMain>(intDocId);
            });
        }

        /// <summary>
        /// Stores the detail rows of a packet for a document that is stored already (the document
        /// key is read from strDocKey of the first row of strDetail, e.g. the FPSHeaderId of a
        /// suspension row). Answers with the document and objPKTable.PKTableId = that row's key.
        /// </summary>
        public static TRet SaveToDoc<TRet, TDoc>(TRet objRequest, string strDetail, string strDocKey) where TRet : new() where TDoc : class
        {
            return Run(() =>
            {
                PropertyInfo pDetail = Prop.Find(typeof(TRet), strDetail);
                object rowDetail = ((IEnumerable)pDetail.GetValue(objRequest, null) ?? new object[0]).Cast<object>().FirstOrDefault();
                if (rowDetail == null) return Fail<TRet>("Nothing to save: " + strDetail + " is empty");
                int intDocId = Convert.ToInt32(Prop.Get(rowDetail, strDocKey) ?? 0);
                Table<TDoc> objDoc = Table<TDoc>();
                TDoc rowDoc = objDoc.Find(intDocId);
                if (rowDoc == null) return Fail<TRet>("No record " + intDocId + " in " + typeof(TDoc).Name);
                SaveDetails(objRequest, null, objDoc.KeyName, intDocId, ToInt(objDoc.Lookup(rowDoc, "BPId")));
                return GetDoc<TRet, TDoc>(intDocId, Table(rowDetail.GetType()).KeyOf(rowDetail));
            });
        }

        /// <summary>
        /// Stores the rows of every collection of the packet but pMain for the document. A collection
        /// that is not empty replaces the document's rows of its table: the document's rows not sent
        /// again are removed. A new row (key 0, or a table without key) belongs to the document: its
        /// key name, FPS+key name, DocId and business process are set to the document's and it is
        /// tagged with them. A row with a key replaces the stored row as it is. Workflow activity rows
        /// go through SaveActivities (they are history, never removed); computed views are not stored.
        /// </summary>
        public static void SaveDetails(object objRequest, PropertyInfo pMain, string strKeyName, int intDocId, int? intBPId)
        {
            foreach (PropertyInfo p in Collections(objRequest.GetType()))
            {
                if (pMain != null && p.Name == pMain.Name) continue;
                IEnumerable rows = (IEnumerable)p.GetValue(objRequest, null);
                Type tRow = RowTypeOf(p);
                Table objTable = Table(tRow);
                if (rows == null || objTable.ViewRows != null) continue;
                List<object> lstRows = rows.Cast<object>().ToList();
                foreach (object row in lstRows.Where(r => objTable.KeyOf(r) == 0)) Link(row, strKeyName, intDocId, intBPId);
                if (IsActivity(tRow)) { SaveActivities(lstRows, intBPId); continue; }
                if (lstRows.Count > 0)
                {
                    List<int> lstSent = lstRows.Select(r => objTable.KeyOf(r)).Where(k => k != 0).ToList();
                    objTable.Remove(objTable.Where(strKeyName + "|DocId", intDocId, "BPId", intBPId).Where(r => objTable.KeyName == null || !lstSent.Contains(objTable.KeyOf(r))));
                }
                foreach (object row in lstRows)
                {
                    if (objTable.KeyOf(row) == 0) objTable.Insert(row, strKeyName, intDocId, "BPId", intBPId);
                    else objTable.Edit(row);
                }
            }
        }

        /// <summary>Sets the document's key (as key name, FPS+key name and DocId) and business process on a detail row that has them.</summary>
        public static void Link(object row, string strKeyName, int intDocId, int? intBPId)
        {
            foreach (string strName in new[] { strKeyName, "FPS" + strKeyName, "DocId" }) Prop.Set(row, strName, intDocId);
            if (intBPId != null) foreach (string strName in Aliases("BPId")) Prop.Set(row, strName, intBPId);
        }

        public static int? ToInt(object value)
        {
            return value == null || value is DBNull ? (int?)null : Convert.ToInt32(value);
        }

        /// <summary>Deletes the document with its details (rows linked to it in every stored table).</summary>
        public static TRet DeleteDoc<TRet, TMain>(int intDocId) where TRet : new() where TMain : class
        {
            return Run(() =>
            {
                Table<TMain> objMain = Table<TMain>();
                TMain rowMain = objMain.Find(intDocId);
                if (rowMain == null) return Fail<TRet>("No record " + intDocId + " in " + typeof(TMain).Name);
                object[] keys = DocKeys(objMain, rowMain, intDocId);
                foreach (Table objTable in Tables.Where(t => t != objMain && t.ViewRows == null)) objTable.Delete(keys);
                objMain.Delete(objMain.KeyName, intDocId);
                return Packet<TRet>(t => null, intDocId);
            });
        }
        #endregion
    }
}
