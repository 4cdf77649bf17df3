/*
 * Provides extension methods that turn ADO.NET reader rows into dictionaries, projected objects
 * and typed values. The row-level readers pass each raw field to ModelConverters for the typed
 * result. The GetX methods look up a column by name or ordinal and assume it is present. The
 * TryGetX methods first check the name against a column list the caller supplies, usually built
 * once per result set with GetColumnNames, and return a fixed fallback when the name is absent.
 * Methods that enumerate a reader advance it, so only one of them should consume a given reader.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using BelmeRa.Model;

namespace BLL
{
    public static class ReaderHelper
    {
        private const string ColumnNotFound = "##ColumnNotFound##";

        /// <summary>
        /// Reads every remaining row into a list with one dictionary per row, keyed by column name.
        /// Because it loops until Read returns false, the reader is fully consumed when this
        /// returns.
        /// </summary>
        public static List<Dictionary<string, object>> SqlDataReaderToExpando(this DbDataReader reader)
        {
            List<Dictionary<string, object>> DicRows = new List<Dictionary<string, object>>();
            while (reader.Read())
            {
                // A fresh dictionary per row keeps rows independent. A result set with two columns
                // of the same name makes Add throw ArgumentException on the second one.
                Dictionary<string, object> hNameValueRow = new Dictionary<string, object>();
                for (int iFiled = 0; iFiled < reader.FieldCount; iFiled++)
                {
                    // DBNull.Value is replaced by a real null so callers can test entries with ==
                    // null. For example, a row (Id = 5, Name = DBNull) becomes { "Id": 5, "Name":
                    // null }.
                    if(reader[iFiled] != DBNull.Value)
                        hNameValueRow.Add(reader.GetName(iFiled), reader[iFiled]);
                    else
                        hNameValueRow.Add(reader.GetName(iFiled), null);
                }
                DicRows.Add(hNameValueRow);
            }
            return DicRows;
        }

        /// <summary>
        /// The iterator is lazy: no row is read until the caller enumerates, and each MoveNext
        /// advances the reader by one row. The same reader object is handed to the projection every
        /// time, so the projection must copy values out rather than keep the reader. Enumerating a
        /// second time resumes from the reader's current position instead of restarting.
        /// </summary>
        public static IEnumerable<T> Select<T>(this DbDataReader vDbDataRecord, Func<DbDataReader, T> projection)
        {
            while (vDbDataRecord.Read())
            {
                yield return projection(vDbDataRecord);
            }
        }

        /// <summary>
        /// Returns names in ordinal order, so ColumnNames[i] matches field i. The array is the
        /// usual vColumns argument for the TryGetX methods below.
        /// </summary>
        public static string[] GetColumnNames(this DbDataReader vDbDataReader)
        {
            string[] ColumnNames = new string[vDbDataReader.FieldCount];
            for (int i = 0; i < vDbDataReader.FieldCount; i++)
            {
                ColumnNames[i] = vDbDataReader.GetName(i);
            }
            return ColumnNames;
        }

        /// <summary>
        /// The reader is treated as a non-generic IEnumerable of records, and PLINQ pulls those
        /// records from the reader on its own worker threads.
        /// </summary>
        public static ParallelQuery ExceuteReaderUsingParallel(this DbDataReader vDbDataReader)
        {
            return vDbDataReader.AsParallel();
        }

        /// <summary>
        /// Same as the reader overload, but reads the names from a single record.
        /// </summary>
        public static string[] GetColumnNames(this DbDataRecord vDbDataRecord)
        {
            string[] ColumnNames = new string[vDbDataRecord.FieldCount];
            for (int i = 0; i < vDbDataRecord.FieldCount; i++)
            {
                ColumnNames[i] = vDbDataRecord.GetName(i);
            }
            return ColumnNames;
        }

        /// <summary>
        /// Returns the projection of the first record and stops there. With no rows it returns
        /// default(T).
        /// </summary>
        public static T Single<T>(this DbDataReader reader, Func<DbDataRecord, T> projection)
        {
            // Holds the fallback for an empty reader. The loop returns on its first pass, so this
            // value is reached only when there are no rows.
            T t = default(T);
            // The foreach casts each enumerated item to DbDataRecord. Returning inside the loop
            // stops after one row and leaves any later rows unread. Unlike Enumerable.Single, a
            // result with several rows does not throw.
            foreach (DbDataRecord vRowValue in reader)
            {
                return projection(vRowValue);
            }
            return t;
        }

        /// <summary>
        /// Returns the projection of the first DataRow, or default(T) when the collection is empty.
        /// Later rows are ignored.
        /// </summary>
        public static T Single<T>(this DataRowCollection datarowcollection, Func<DataRow, T> projection)
        {
            T t = default(T);
            foreach (DataRow vDataRow in datarowcollection)
            {
                return projection(vDataRow);
            }
            return t;
        }

        public static DateTime GetDateTime(this DbDataRecord vDbDataRecord, string vColumnName)
        {
            // The runtime type of the stored value picks the converter overload. String columns go
            // to the string overload, and every other type, including DBNull, goes to the object
            // overload.
            if (vDbDataRecord[vColumnName].GetType() == typeof(string))
            {
                return ModelConverters.DateTime(Convert.ToString(vDbDataRecord[vColumnName]));
            }
            else
            {
                // Reading by GetOrdinal and then GetValue gets the same field as the name indexer
                // used in the string branch.
                return ModelConverters.DateTime(vDbDataRecord.GetValue(vDbDataRecord.GetOrdinal(vColumnName)));
            }
        }

        /// <summary>
        /// Ordinal twin of the name-based overload. It chooses a converter overload by the value's
        /// runtime type in the same way.
        /// </summary>
        public static DateTime GetDateTime(this DbDataRecord vDbDataRecord, int vColumnName)
        {
            if (vDbDataRecord[vColumnName].GetType() == typeof(string))
            {
                return ModelConverters.DateTime(Convert.ToString(vDbDataRecord[vColumnName]));
            }
            else
            {
                return ModelConverters.DateTime(vDbDataRecord[vColumnName]);
            }
        }

        /// <summary>
        /// Nullable variant. The branch choice is the same as in GetDateTime, but the result can be
        /// null.
        /// </summary>
        public static DateTime? GetNullableDateTime(this DbDataRecord vDbDataRecord, string vColumnName)
        {
            if (vDbDataRecord[vColumnName].GetType() == typeof(string))
            {
                return ModelConverters.NullableDateTime(Convert.ToString(vDbDataRecord[vColumnName]));
            }
            else
            {
                return ModelConverters.NullableDateTime(vDbDataRecord[vColumnName]);
            }
        }

        public static DateTime? GetNullableDateTime(this DbDataRecord vDbDataRecord, int vColumnName)
        {
            if (vDbDataRecord[vColumnName].GetType() == typeof(string))
            {
                return ModelConverters.NullableDateTime(Convert.ToString(vDbDataRecord[vColumnName]));
            }
            else
            {
                return ModelConverters.NullableDateTime(vDbDataRecord[vColumnName]);
            }
        }

        /// <summary>
        /// The value is turned into text with Convert.ToString before conversion, so the converter
        /// always receives a string whatever the column's stored type.
        /// </summary>
        public static int? GetNullableInt32(this DbDataRecord vDbDataRecord, int vColumnName)
        {
            return ModelConverters.Nullable.Int32(Convert.ToString(vDbDataRecord[vColumnName]));
        }

        public static int? GetNullableInt32(this DbDataRecord vDbDataRecord, string vColumnName)
        {
            return ModelConverters.Nullable.Int32(Convert.ToString(vDbDataRecord[vColumnName]));
        }

        public static long? GetNullableInt64(this DbDataRecord vDbDataRecord, int vColumnName)
        {
            return ModelConverters.Nullable.Int64(Convert.ToString(vDbDataRecord[vColumnName]));
        }

        public static long? GetNullableInt64(this DbDataRecord vDbDataRecord, string vColumnName)
        {
            return ModelConverters.Nullable.Int64(Convert.ToString(vDbDataRecord[vColumnName]));
        }

        public static double? GetNullableDouble(this DbDataRecord vDbDataRecord, int vColumnName)
        {
            return ModelConverters.Nullable.Double(Convert.ToString(vDbDataRecord[vColumnName]));
        }

        public static double? GetNullableDouble(this DbDataRecord vDbDataRecord, string vColumnName)
        {
            return ModelConverters.Nullable.Double(Convert.ToString(vDbDataRecord[vColumnName]));
        }

        /// <summary>
        /// Hands the raw field object to ModelConverters.Byte, which produces the byte array
        /// result.
        /// </summary>
        public static byte[] GetByte(this DbDataRecord vDbDataRecord, string vColumnName)
        {
            return ModelConverters.Byte(vDbDataRecord[vColumnName]);
        }

        public static byte[] GetByte(this DbDataRecord vDbDataRecord, int vColumnName)
        {
            return ModelConverters.Byte(vDbDataRecord[vColumnName]);
        }

        public static string GetString(this DbDataRecord vDbDataRecord, string vColumnName)
        {
            return ModelConverters.String(vDbDataRecord[vColumnName]);
        }

        /// <summary>
        /// When vHasColumn is false, it returns null without reading the record, so a column the
        /// result set lacks is never looked up.
        /// </summary>
        public static string GetString(this DbDataRecord vDbDataRecord, string vColumnName, bool vHasColumn)
        {
            return vHasColumn ? ModelConverters.String(vDbDataRecord[vColumnName]) : null;
        }

        public static string GetString(this DbDataRecord vDbDataRecord, int vColumnName)
        {
            return ModelConverters.String(vDbDataRecord[vColumnName]);
        }

        public static double GetDouble(this DbDataRecord vDbDataRecord, string vColumnName)
        {
            return ModelConverters.Double(vDbDataRecord[vColumnName]);
        }

        public static double GetDouble(this DbDataRecord vDbDataRecord, int vColumnName)
        {
            return ModelConverters.Double(vDbDataRecord[vColumnName]);
        }

        public static bool GetBoolean(this DbDataRecord vDbDataRecord, string vColumnName)
        {
            return ModelConverters.Boolean(vDbDataRecord[vColumnName]);
        }

        public static bool GetBoolean(this DbDataRecord vDbDataRecord, int vColumnName)
        {
            return ModelConverters.Boolean(vDbDataRecord[vColumnName]);
        }

        public static string GetStringWithoutTrim(this DbDataRecord vDbDataRecord, int vColumnName)
        {
            // This overload passes the raw value to the converter, as the name-based overload does.
            return ModelConverters.StringWithoutTrim(vDbDataRecord[vColumnName]);
        }

        public static string GetStringWithoutTrim(this DbDataRecord vDbDataRecord, string vColumnName)
        {
            return ModelConverters.StringWithoutTrim(vDbDataRecord[vColumnName]);
        }

        /// <summary>
        /// Despite the name, it returns int, the type ModelConverters.Int16 yields here.
        /// </summary>
        public static int GetInt16(this DbDataRecord vDbDataRecord, string vColumnName)
        {
            return ModelConverters.Int16(vDbDataRecord[vColumnName]);
        }

        public static int GetInt16(this DbDataRecord vDbDataRecord, int vColumnName)
        {
            return ModelConverters.Int16(vDbDataRecord[vColumnName]);
        }

        public static int GetInt32(this DbDataRecord vDbDataRecord, string vColumnName)
        {
            return ModelConverters.Int32(vDbDataRecord[vColumnName]);
        }

        public static int GetInt32(this DbDataRecord vDbDataRecord, int vColumnName)
        {
            return ModelConverters.Int32(vDbDataRecord[vColumnName]);
        }

        public static Int64 GetInt64(this DbDataRecord vDbDataRecord, string vColumnName)
        {
            return ModelConverters.Int64(vDbDataRecord[vColumnName]);
        }

        public static long GetInt64(this DbDataRecord vDbDataRecord, int vColumnName)
        {
            return ModelConverters.Int64(vDbDataRecord[vColumnName]);
        }

        /// <summary>
        /// vColumns.Contains is a LINQ linear, case-sensitive search, so each call costs one pass
        /// over the names. For example, with vColumns = { "Id", "Name" }, asking for "Qty" returns
        /// null without touching the record.
        /// </summary>
        public static int? TryGetNullableInt32(this DbDataRecord vDbDataRecord, string vColumnName, string[] vColumns)
        {
            if (vColumns.Contains(vColumnName))
            {
                return ModelConverters.Nullable.Int32(Convert.ToString(vDbDataRecord[vColumnName]));
            }
            return null;
        }

        public static double? TryGetNullableDouble(this DbDataRecord vDbDataRecord, string vColumnName, string[] vColumns)
        {
            if (vColumns.Contains(vColumnName))
            {
                return ModelConverters.Nullable.Double(Convert.ToString(vDbDataRecord[vColumnName]));
            }
            return null;
        }

        public static long? TryGetNullableLong(this DbDataRecord vDbDataRecord, string vColumnName, string[] vColumns)
        {
            if (vColumns.Contains(vColumnName))
            {
                return ModelConverters.Nullable.Int64(Convert.ToString(vDbDataRecord[vColumnName]));
            }
            return null;
        }

        public static DateTime? TryGetNullableDateTime(this DbDataRecord vDbDataRecord, string vColumnName, string[] vColumns)
        {
            if (vColumns.Contains(vColumnName))
            {
                // String values go through the nullable converter. Other present values go through
                // the nullable converter's object overload.
                if (vDbDataRecord[vColumnName].GetType() == typeof(string))
                {
                    return ModelConverters.NullableDateTime(Convert.ToString(vDbDataRecord[vColumnName]));
                }
                else
                {
                    return ModelConverters.NullableDateTime(vDbDataRecord[vColumnName]);
                }
            }
            return null;
        }

        /// <summary>
        /// Returns null when the column is absent, so callers cannot tell an absent column from one
        /// the converter maps to null.
        /// </summary>
        public static string TryGetString(this DbDataRecord vDbDataRecord, string vColumnName, string[] vColumns)
        {
            if (vColumns.Contains(vColumnName))
            {
                return ModelConverters.String(vDbDataRecord[vColumnName]);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// The fallback is 0 for an absent column, which is indistinguishable from a stored zero.
        /// Use TryGetNullableInt32 when that difference matters.
        /// </summary>
        public static Int32 TryGetInt32(this DbDataRecord vDbDataRecord, string vColumnName, string[] vColumns)
        {
            if (vColumns.Contains(vColumnName))
            {
                return ModelConverters.Int32(vDbDataRecord[vColumnName]);
            }
            else
            {
                return 0;
            }
        }

        public static Int64 TryGetInt64(this DbDataRecord vDbDataRecord, string vColumnName, string[] vColumns)
        {
            if (vColumns.Contains(vColumnName))
            {
                return ModelConverters.Int64(vDbDataRecord[vColumnName]);
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// An absent column yields default(DateTime), which is 0001-01-01 00:00:00. Present values
        /// pick a converter overload by runtime type, as GetDateTime does.
        /// </summary>
        public static DateTime TryGetDateTime(this DbDataRecord vDbDataRecord, string vColumnName, string[] vColumns)
        {
            if (vColumns.Contains(vColumnName))
            {
                if (vDbDataRecord[vColumnName].GetType() == typeof(string))
                {
                    return ModelConverters.DateTime(Convert.ToString(vDbDataRecord[vColumnName]));
                }
                else
                {
                    return ModelConverters.DateTime(vDbDataRecord[vColumnName]);
                }
            }
            return default(DateTime);
        }

        /// <summary>
        /// The fallback for an absent column is 0.0.
        /// </summary>
        public static Double TryGetDouble(this DbDataRecord vDbDataRecord, string vColumnName, string[] vColumns)
        {
            if (vColumns.Contains(vColumnName))
            {
                return ModelConverters.Double(vDbDataRecord[vColumnName]);
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Returns null for an absent column. Otherwise it delegates to ModelConverters.Byte, as
        /// GetByte does.
        /// </summary>
        public static byte[] TryGetBytes(this DbDataRecord vDbDataRecord, string vColumnName, string[] vColumns)
        {
            if (vColumns.Contains(vColumnName))
            {
                return ModelConverters.Byte(vDbDataRecord[vColumnName]);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Returns null for an absent column. Otherwise it passes the raw value to
        /// ModelConverters.StringWithoutTrim, unlike TryGetString, which uses
        /// ModelConverters.String.
        /// </summary>
        public static string TryGetStringWithoutTrim(this DbDataRecord vDbDataRecord, string vColumnName, string[] vColumns)
        {
            if (vColumns.Contains(vColumnName))
            {
                return ModelConverters.StringWithoutTrim(vDbDataRecord[vColumnName]);
            }
            else
            {
                return null;
            }
        }
    }
}
