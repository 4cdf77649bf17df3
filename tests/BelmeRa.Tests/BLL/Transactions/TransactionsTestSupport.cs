using System;
using System.Data;
using System.Linq;

namespace BelmeRa.Tests.BLL.Transactions
{
    /// <summary>What the transaction screens' tests add to TestSupport for their wide result sets.</summary>
    internal static class TransactionsTestSupport
    {
        /// <summary>
        /// A result table with every column vColumns names ("A,B"), as the procedure returns it; each
        /// row is an object whose properties set some of those columns, the others stay null. A
        /// column takes the type of its first value (text when no row sets it).
        /// </summary>
        public static DataTable Rows(string vColumns, params object[] vRows)
        {
            DataTable vTable = new DataTable();
            foreach (string vName in vColumns.Split(',').Select(c => c.Trim()))
            {
                object vFirst = vRows.Select(r => r.GetType().GetProperty(vName)?.GetValue(r)).FirstOrDefault(v => v != null);
                vTable.Columns.Add(vName, vFirst == null ? typeof(string) : vFirst.GetType());
            }
            foreach (object vRow in vRows)
            {
                DataRow vNew = vTable.NewRow();
                foreach (var vProperty in vRow.GetType().GetProperties())
                {
                    if (!vTable.Columns.Contains(vProperty.Name))
                        throw new ArgumentException(vProperty.Name + " is not a column of the result");
                    vNew[vProperty.Name] = vProperty.GetValue(vRow) ?? DBNull.Value;
                }
                vTable.Rows.Add(vNew);
            }
            return vTable;
        }
    }
}
