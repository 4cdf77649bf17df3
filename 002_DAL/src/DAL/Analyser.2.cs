/*
 * Debug-time helpers that write a reader's, table's or data set's column names, a command's
 * parameters, or an elapsed time to the debug output and then pause in the debugger. Each helper
 * writes and breaks only when a debugger is attached. Otherwise it only builds its text, except
 * AnalyseParameter, which can send that text to DALException.WriteLog. AnalyseStartTime and
 * AnalyseEndTime share the static CurrDateTime and are meant to be called as a pair.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace DAL
{
    public static class Analyser
    {
        /// <summary>
        /// Set by AnalyseStartTime and cleared by AnalyseEndTime. Because it is static, a later
        /// start call from anywhere replaces the earlier start time.
        /// </summary>
        static DateTime? CurrDateTime = null;

        /// <summary>
        /// Lists each column name of the reader's current result set on its own line, in ordinal
        /// order.
        /// </summary>
        public static void AnalyseColumnNames(this DbDataReader vDbDataReader)
        {
            string columnName = string.Empty;

            string columnNameNewLine = string.Empty;

            for (int i = 0; i < vDbDataReader.FieldCount; i++)
            {
                columnName += vDbDataReader.GetName(i) + Environment.NewLine;

                columnNameNewLine = string.Format("{0}{1} - {2}", columnNameNewLine, vDbDataReader.GetName(i), Environment.NewLine);
            }

            if (Debugger.IsAttached)
            {
                Debug.WriteLine(columnName);
             
                Debugger.Break();
            }
        }

        public static void AnalyseColumnNames(this DataTable vDataTable)
        {
            string columnName = string.Empty;

            string columnNameNewLine = string.Empty;

            foreach (DataColumn tDataColumn in vDataTable.Columns)
            {
                columnName += tDataColumn.ColumnName + Environment.NewLine;

                columnNameNewLine = string.Format("{0}{1} - {2}{3}", columnNameNewLine, tDataColumn.ColumnName, tDataColumn.DataType, Environment.NewLine);
            }

            if (Debugger.IsAttached)
            {
                Debug.WriteLine(columnName);

                Debugger.Break();
            }
        }

        /// <summary>
        /// Each table's block starts with a blank line, then the table name, then its column names,
        /// one per line.
        /// </summary>
        public static void AnalyseColumnNames(this DataSet vDataSet)
        {
            string columnName = string.Empty;

            foreach (DataTable tDataTable in vDataSet.Tables)
            {
                columnName += Environment.NewLine;

                columnName += tDataTable.TableName + Environment.NewLine;

                foreach (DataColumn tDataColumn in tDataTable.Columns)
                {
                    columnName += tDataColumn.ColumnName + Environment.NewLine;
                }
            }

            if (Debugger.IsAttached)
            {
                Debug.WriteLine(columnName);

                Debugger.Break();
            }
        }

        /// <summary>
        /// Builds text like "PROCEDURE NAME : p", then "PARAMETERS :", then one line such as
        /// "Input-&gt;id = 5" per parameter, with the direction, name and value trimmed. A null
        /// value prints as empty.
        /// </summary>
        internal static void AnalyseParameter(this DbCommand DbCommand, bool WriteParameter = false)
        {
            string colName = string.Format("PROCEDURE NAME : {0}{1}PARAMETERS :{1}", DbCommand.CommandText, Environment.NewLine);

            for (int nInd = 0; nInd < DbCommand.Parameters.Count; nInd++)
            {
                DbParameter tDbParameter = DbCommand.Parameters[nInd];
                colName = string.Format("{0}{1}->{2} = {3}{4}", colName, Convert.ToString(tDbParameter.Direction).Trim(), Convert.ToString(tDbParameter.ParameterName).Trim(), Convert.ToString(tDbParameter.Value).Trim(), Environment.NewLine);
            }


            // With a debugger attached the text is only shown. WriteParameter sends it to the log
            // only when no debugger is attached.
            if (Debugger.IsAttached)
            {
                Debug.WriteLine(colName);

                Debugger.Break();
            }
            else if (WriteParameter)
                DALException.WriteLog(colName);
        }

        public static void AnalyseStartTime()
        {
            CurrDateTime = System.DateTime.Now;
        }

        public static void AnalyseEndTime()
        {
            // An end call without a preceding start does nothing. CurrDateTime is cleared
            // afterwards, so the next end call needs a new start.
            if (CurrDateTime != null)
            {
                // The elapsed TimeSpan prints as hours, minutes and seconds with fractions, for
                // example 00:00:01.5000000 for a second and a half.
                string test = DateTime.Now.Subtract(CurrDateTime.GetValueOrDefault()).ToString();

                if (Debugger.IsAttached)
                {
                    Debug.WriteLine(test);

                    Debugger.Break();
                }

                CurrDateTime = null;
            }
        }

    }
}
