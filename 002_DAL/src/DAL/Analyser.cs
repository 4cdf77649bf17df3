/*
 * Debug aids written as extension methods. They list the column names of a reader, table or data
 * set, or the parameters of a command, write that text to debug output and break into an attached
 * debugger. A static start time lets callers time a span between AnalyseStartTime and
 * AnalyseEndTime. Without a debugger these methods show nothing, except AnalyseParameter, which
 * can write to the log instead.
 */
using System;
using System.Diagnostics;
using System.Data.Common;
using System.Data;

namespace DAL
{
    public static class Analyser
    {
        /// <summary>
        /// Null means no timing is running. AnalyseStartTime sets the value, and AnalyseEndTime
        /// reports it and clears it. One value is shared by every caller in the process.
        /// </summary>
        private static DateTime? CurrDateTime;

        /// <summary>
        /// Uses only the reader's schema through GetName, so it works before Read is called and
        /// does not move the reader forward.
        /// </summary>
        public static void AnalyseColumnNames(this DbDataReader vDbDataReader)
        {
            string strColumnName = string.Empty;
            string strDataType = string.Empty;
            for (int i = 0; i < vDbDataReader.FieldCount; i++)
            {
                strColumnName += vDbDataReader.GetName(i) + Environment.NewLine;
                strDataType = string.Format("{0}{1} - {2}", strDataType, vDbDataReader.GetName(i), Environment.NewLine);
            }
            // When no debugger is attached, the text is built and then dropped.
            if (Debugger.IsAttached)
            {
                Debug.WriteLine(strColumnName);
                Debugger.Break();
            }
        }

        public static void AnalyseColumnNames(this DataTable vDataTable)
        {
            string strColumnName = string.Empty;
            string strDataType = string.Empty;
            foreach (DataColumn vDataColumn in vDataTable.Columns)
            {
                // Each column name sits on its own line, in the table's column order.
                strColumnName += vDataColumn.ColumnName + Environment.NewLine;
                strDataType = string.Format("{0}{1} - {2}{3}", strDataType, vDataColumn.ColumnName, vDataColumn.DataType, Environment.NewLine);
            }
            if (Debugger.IsAttached)
            {
                Debug.WriteLine(strColumnName);
                Debugger.Break();
            }
        }

        /// <summary>
        /// Each table's block starts with a blank line and the table name, followed by one column
        /// name per line.
        /// </summary>
        public static void AnalyseColumnNames(this DataSet vDataSet)
        {
            string strColumnName = string.Empty;
            foreach (DataTable vDataTable in vDataSet.Tables)
            {
                strColumnName += Environment.NewLine;
                strColumnName += vDataTable.TableName + Environment.NewLine;
                foreach (DataColumn vDataColumn in vDataTable.Columns)
                {
                    strColumnName += vDataColumn.ColumnName + Environment.NewLine;
                }
            }
            if (Debugger.IsAttached)
            {
                Debug.WriteLine(strColumnName);
                Debugger.Break();
            }
        }

        /// <summary>
        /// The text opens with the command text and then lists each parameter as Direction-&gt;Name
        /// = Value. For example, an input infirmnumber of 5 gives "Input-&gt;infirmnumber = 5". A
        /// null value prints as empty.
        /// </summary>
        internal static void AnalyseParameter(this DbCommand DbCommand, bool WriteParameter = false)
        {
            string ParameterMsg = string.Format("PROCEDURE NAME : {0}{1}PARAMETERS :{1}",
                                                DbCommand.CommandText,
                                                Environment.NewLine);
            for (int i = 0; i < DbCommand.Parameters.Count; i++)
            {
                var argument = DbCommand.Parameters[i];
                ParameterMsg = string.Format("{0}{1}->{2} = {3}{4}",
                                             ParameterMsg,
                                             Convert.ToString(argument.Direction).Trim(),
                                             Convert.ToString(argument.ParameterName).Trim(),
                                             Convert.ToString(argument.Value).Trim(),
                                             Environment.NewLine
                                            );
            }
            // A debugger always takes priority, so with one attached the log is not written even
            // when WriteParameter is true.
            if (Debugger.IsAttached)
            {
                Debug.WriteLine(ParameterMsg);
                Debugger.Break();
            }
            else if (WriteParameter)
                DALException.WriteLog(ParameterMsg);
        }

        public static void AnalyseStartTime()
        {
            CurrDateTime = DateTime.Now;
        }
        
        public static void AnalyseEndTime()
        {
            // An end call without a matching start does nothing. Because the start is cleared
            // after a report, a second end call also does nothing.
            if (CurrDateTime != null)
            {
                // TimeSpan text, for example "00:00:01.2500000" for one and a quarter seconds.
                string strProcTime = DateTime.Now.Subtract(CurrDateTime.Value).ToString();
                if (Debugger.IsAttached)
                {
                    Debug.WriteLine(strProcTime);
                    Debugger.Break();
                }
                CurrDateTime = null;
            }
        }
    }
}
