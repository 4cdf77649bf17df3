/*
 * Extension methods that read typed values out of DataRow cells, by column name or index, and hand
 * the actual conversion to ModelConverters. The date readers check the column's declared DataType:
 * a string column passes its text, and any other column passes the raw cell object. The nullable
 * numeric readers always turn the cell into text with Convert.ToString first. The Try variants
 * check first whether the column is there and return a default when it is not. A few DataTable
 * helpers round this out: one lists the column names, one wraps rows for dynamic member access,
 * and one writes a CSV file. A separate routine re-encodes image bytes.
 */
using BelmeRa.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Drawing.Imaging;
using System.IO;
using System.Dynamic;
using System.Text;

namespace BLL
{
    public static class BLLConverter
    {
        /// <summary>
        /// The column name must exist in the table, since the declared type is read from the
        /// looked-up column before the cell itself is touched.
        /// </summary>
        public static DateTime GetDateTime(this DataRow vDataRow, string vColumnName)
        {
            DataColumn dc = vDataRow.Table.Columns[vColumnName];
            if (dc.DataType == typeof(string))
            {
                return ModelConverters.DateTime(Convert.ToString(vDataRow[vColumnName]));
            }
            else
            {
                return ModelConverters.DateTime(vDataRow[vColumnName]);
            }
        }

        /// <summary>
        /// Same type switch as the name overload; the index must be within the table's column
        /// range.
        /// </summary>
        public static DateTime GetDateTime(this DataRow vDataRow, int vColumnName)
        {
            DataColumn dc = vDataRow.Table.Columns[vColumnName];
            if (dc.DataType == typeof(string))
            {
                return ModelConverters.DateTime(Convert.ToString(vDataRow[vColumnName]));

            }
            else
            {
                return ModelConverters.DateTime(vDataRow[vColumnName]);
            }
        }

        /// <summary>
        /// Nullable counterpart of GetDateTime with the same choice between text and raw object.
        /// Whether an empty or DBNull cell gives null is decided inside
        /// ModelConverters.NullableDateTime.
        /// </summary>
        public static DateTime? GetNullableDateTime(this DataRow vDataRow, string vColumnName)
        {
            DataColumn dc = vDataRow.Table.Columns[vColumnName];
            if (dc.DataType == typeof(string))
            {
                return ModelConverters.NullableDateTime(Convert.ToString(vDataRow[vColumnName]));
            }
            else
            {
                return ModelConverters.NullableDateTime(vDataRow[vColumnName]);
            }
        }

        public static DateTime? GetNullableDateTime(this DataRow vDataRow, int vColumnName)
        {
            DataColumn dc = vDataRow.Table.Columns[vColumnName];
            if (dc.DataType == typeof(string))
            {
                return ModelConverters.NullableDateTime(Convert.ToString(vDataRow[vColumnName]));
            }
            else
            {
                return ModelConverters.NullableDateTime(vDataRow[vColumnName]);
            }
        }

        /// <summary>
        /// The cell goes through Convert.ToString before conversion, so the parser always receives
        /// text rather than the boxed numeric value.
        /// </summary>
        public static int? GetNullableInt32(this DataRow vDataRow, int vColumnName)
        {
            return ModelConverters.Nullable.Int32(Convert.ToString(vDataRow[vColumnName]));
        }

        public static int? GetNullableInt32(this DataRow vDataRow, string vColumnName)
        {
            return ModelConverters.Nullable.Int32(Convert.ToString(vDataRow[vColumnName]));
        }

        public static long? GetNullableInt64(this DataRow vDataRow, string vColumnName)
        {
            return ModelConverters.Nullable.Int64(Convert.ToString(vDataRow[vColumnName]));
        }

        public static long? GetNullableInt64(this DataRow vDataRow, int vColumnName)
        {
            return ModelConverters.Nullable.Int64(Convert.ToString(vDataRow[vColumnName]));
        }

        public static double? GetNullableDouble(this DataRow vDataRow, int vColumnName)
        {
            return ModelConverters.Nullable.Double(Convert.ToString(vDataRow[vColumnName]));
        }

        public static double? GetNullableDouble(this DataRow vDataRow, string vColumnName)
        {
            return ModelConverters.Nullable.Double(Convert.ToString(vDataRow[vColumnName]));
        }

        /// <summary>
        /// The raw cell object is passed on unchanged, with no text step.
        /// </summary>
        public static byte[] GetByte(this DataRow vDataRow, string vColumnName)
        {
            return ModelConverters.Byte(vDataRow[vColumnName]);
        }

        public static byte[] GetByte(this DataRow vDataRow, int vColumnName)
        {
            return ModelConverters.Byte(vDataRow[vColumnName]);
        }

        /// <summary>
        /// Unlike GetStringWithoutTrim below, this uses ModelConverters.String, so any trimming is
        /// applied there.
        /// </summary>
        public static string GetString(this DataRow vDataRow, string vColumnName)
        {
            return ModelConverters.String(vDataRow[vColumnName]);
        }

        public static string GetString(this DataRow vDataRow, int vColumnName)
        {
            return ModelConverters.String(vDataRow[vColumnName]);
        }

        public static double GetDouble(this DataRow vDataRow, string vColumnName)
        {
            return ModelConverters.Double(vDataRow[vColumnName]);
        }

        public static double GetDouble(this DataRow vDataRow, int vColumnName)
        {
            return ModelConverters.Double(vDataRow[vColumnName]);
        }

        public static bool GetBoolean(this DataRow vDataRow, string vColumnName)
        {
            return ModelConverters.Boolean(vDataRow[vColumnName]);
        }

        public static bool GetBoolean(this DataRow vDataRow, int vColumnName)
        {
            return ModelConverters.Boolean(vDataRow[vColumnName]);
        }

        public static string GetStringWithoutTrim(this DataRow vDataRow, int vColumnName)
        {
            return ModelConverters.StringWithoutTrim(vDataRow[vColumnName]);
        }

        public static string GetStringWithoutTrim(this DataRow vDataRow, string vColumnName)
        {
            return ModelConverters.StringWithoutTrim(vDataRow[vColumnName]);
        }

        /// <summary>
        /// The value ModelConverters.Int16 returns is handed back as int.
        /// </summary>
        public static int GetInt16(this DataRow vDataRow, string vColumnName)
        {
            return ModelConverters.Int16(vDataRow[vColumnName]);
        }

        public static int GetInt16(this DataRow vDataRow, int vColumnName)
        {
            return ModelConverters.Int16(vDataRow[vColumnName]);
        }

        public static int GetInt32(this DataRow vDataRow, string vColumnName)
        {
            return ModelConverters.Int32(vDataRow[vColumnName]);
        }

        public static int GetInt32(this DataRow vDataRow, int vColumnName)
        {
            return ModelConverters.Int32(vDataRow[vColumnName]);
        }

        public static long GetInt64(this DataRow vDataRow, string vColumnName)
        {
            return ModelConverters.Int64(vDataRow[vColumnName]);
        }

        public static long GetInt64(this DataRow vDataRow, int vColumnName)
        {
            return ModelConverters.Int64(vDataRow[vColumnName]);
        }

        /// <summary>
        /// Decodes the input bytes as an image and saves them again in imgFormat, whatever that
        /// format is. It returns null when vByte is not a byte array or when decoding or saving
        /// throws, because every exception is caught and dropped.
        /// </summary>
        public static byte[] ConvertToJpegByte(object vByte, ImageFormat imgFormat)
        {
            byte[] outImage = null;
            try
            {
                byte[] inByte = vByte as byte[];
                if (inByte != null)
                {
                    // The source stream encloses the Image's whole lifetime, because GDI+ needs
                    // the stream it loaded from to stay open while the image is in use.
                    using (MemoryStream msFrom = new MemoryStream(inByte))
                    {
                        using (System.Drawing.Image Img = System.Drawing.Image.FromStream(msFrom))
                        using (MemoryStream msTo = new MemoryStream())
                        {
                            Img.Save(msTo, imgFormat);
                            // ToArray copies only the written length of the buffer, after Save has
                            // finished.
                            outImage = msTo.ToArray();
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            return outImage;
        }

        /// <summary>
        /// Checking Contains first lets callers read optional columns, getting null instead of a
        /// lookup failure when the column is absent.
        /// </summary>
        public static string TryGetString(this DataRow vDataRow, string vColumnName)
        {
            if (vDataRow.Table.Columns.Contains(vColumnName))
            {
                return ModelConverters.String(vDataRow[vColumnName]);
            }
            return null;
        }

        /// <summary>
        /// An absent column gives 0, so a caller can't tell a missing column from a cell that
        /// converts to 0.
        /// </summary>
        public static int TryGetInt32(this DataRow vDataRow, string vColumnName)
        {
            if (vDataRow.Table.Columns.Contains(vColumnName))
            {
                return ModelConverters.Int32(vDataRow[vColumnName]);
            }
            return 0;
        }

        public static long TryGetInt64(this DataRow vDataRow, string vColumnName)
        {
            if (vDataRow.Table.Columns.Contains(vColumnName))
            {
                return ModelConverters.Int64(vDataRow[vColumnName]);
            }
            return 0;
        }

        public static double TryGetdouble(this DataRow vDataRow, string vColumnName)
        {
            if (vDataRow.Table.Columns.Contains(vColumnName))
            {
                return ModelConverters.Double(vDataRow[vColumnName]);
            }
            return 0;
        }

        /// <summary>
        /// An absent column gives new DateTime(), which is DateTime.MinValue.
        /// </summary>
        public static DateTime TryGetDateTime(this DataRow vDataRow, string vColumnName)
        {
            if (vDataRow.Table.Columns.Contains(vColumnName))
            {
                DataColumn dc = vDataRow.Table.Columns[vColumnName];
                if (dc.DataType == typeof(string))
                {
                    return ModelConverters.DateTime(Convert.ToString(vDataRow[vColumnName]));
                }
                else
                {
                    return ModelConverters.DateTime(vDataRow[vColumnName]);
                }
            }
            return new DateTime();
        }

        /// <summary>
        /// Membership is tested against the caller's vColumns array, for example one built once by
        /// GetColumnNames, rather than against the table. One array can then serve many rows, but
        /// it has to match the row's table.
        /// </summary>
        public static double? TryGetNullableDouble(this DataRow vDataRow, string vColumnName, string[] vColumns)
        {
            if (vColumns.Contains(vColumnName))
            {
                return ModelConverters.Nullable.Double(Convert.ToString(vDataRow[vColumnName]));
            }
            return null;
        }

        public static int? TryGetNullableInt32(this DataRow vDataRow, string vColumnName, string[] vColumns)
        {
            if (vColumns.Contains(vColumnName))
            {
                return ModelConverters.Nullable.Int32(Convert.ToString(vDataRow[vColumnName]));
            }
            return null;
        }

        /// <summary>
        /// Reads through the Int64 parser, and the long? it gets is returned as double?.
        /// </summary>
        public static double? TryGetNullableInt64(this DataRow vDataRow, string vColumnName, string[] vColumns)
        {
            if (vColumns.Contains(vColumnName))
            {
                return ModelConverters.Nullable.Int64(Convert.ToString(vDataRow[vColumnName]));
            }
            return null;
        }

        /// <summary>
        /// Here the non-nullable ModelConverters.DateTime result is lifted into DateTime?, so the
        /// only null comes from a name that vColumns does not list.
        /// </summary>
        public static DateTime? TryGetNullableDateTime(this DataRow vDataRow, string vColumnName, string[] vColumns)
        {
            if (vColumns.Contains(vColumnName))
            {
                if (vDataRow.Table.Columns[vColumnName].DataType == typeof(string))
                {
                    return ModelConverters.DateTime(Convert.ToString(vDataRow[vColumnName]));
                }
                else
                {
                    return ModelConverters.DateTime(vDataRow[vColumnName]);
                }
            }
            return null;
        }

        /// <summary>
        /// Entry i holds the name of column i, so the array lines up with index-based reads. A
        /// table with no columns gives an empty array.
        /// </summary>
        public static string[] GetColumnNames(this DataTable vDataTable)
        {
            string[] ColumnNames = new string[vDataTable.Columns.Count];
            for (int i = 0; i < vDataTable.Columns.Count; i++)
            {
                ColumnNames[i] = vDataTable.Columns[i].ColumnName;
            }
            return ColumnNames;
        }


        /// <summary>
        /// Rows are wrapped lazily as the sequence is enumerated, and each member access such as
        /// item.Name is resolved at run time against that row's columns.
        /// </summary>
        public static IEnumerable<dynamic> AsDynamicEnumerable(this DataTable table)
        {
            return table.AsEnumerable().Select(row => new DynamicRow(row));
        }

        private sealed class DynamicRow : DynamicObject
        {
            /// <summary>
            /// Each wrapper holds a live reference to its row, so it sees later edits to the row.
            /// </summary>
            private readonly DataRow _row;
            internal DynamicRow(DataRow row) { _row = row; }
            /// <summary>
            /// Returning false for an unknown column name makes the C# runtime binder throw when it
            /// resolves the member. A DBNull cell comes back as DBNull.Value, not null.
            /// </summary>
            public override bool TryGetMember(GetMemberBinder binder, out object result)
            {
                bool hasValue = _row.Table.Columns.Contains(binder.Name);
                result = hasValue ? _row[binder.Name] : null;
                return hasValue;
            }
        }

        /// <summary>
        /// Returns null and writes nothing when the table is null or has no rows. Otherwise it
        /// returns the same filepath it was given, once the whole text has been written.
        /// </summary>
        public static string WriteCsv(this DataTable datatable, string filepath)
        {
            if (datatable == null || datatable.Rows.Count == 0) return null;
            StringBuilder sbFilePath = new StringBuilder();
            // The header row is the column names in index order, joined by commas.
            IEnumerable<string> columnNames = datatable.Columns.Cast<DataColumn>().Select(column => column.ColumnName);
            sbFilePath.AppendLine(string.Join(",", columnNames));
            // Every row becomes one line of comma-joined values from Convert.ToString, so a DBNull
            // cell becomes an empty field. A value holding a comma, quote or line break is quoted,
            // with its quotes doubled, so it stays one field. Rows are joined with
            // Environment.NewLine, and AppendLine adds a final line break after the last row.
            sbFilePath.AppendLine(string.Join(Environment.NewLine, datatable.Rows.Cast<DataRow>().Select(dr => string.Join(",", dr.ItemArray.Select(x => Convert.ToString(x)).Select(s => s.IndexOfAny(new[] { ',', '"', '\r', '\n' }) < 0 ? s : "\"" + s.Replace("\"", "\"\"") + "\"")))));
            // File.WriteAllText replaces any existing file at filepath and writes UTF-8 without a
            // byte order mark. The whole CSV is built in memory first.
            System.IO.File.WriteAllText(filepath, sbFilePath.ToString());
            return filepath;
        }
    }
}
