/*
 * Adds an Oracle REF CURSOR output parameter to a provider-neutral DbCommand, so a stored
 * procedure can return a result set through it. The Oracle-only type is set by reflection rather
 * than a cast to OracleParameter.
 */
using Microsoft.Practices.EnterpriseLibrary.Data;
using Oracle.ManagedDataAccess.Client;
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Reflection;
namespace TelraVio
{
    internal static class DALDatabase
    {
        /// <summary>
        /// Adds the cursor.
        /// </summary>
        /// <param name="DbCommand">The database command.</param>
        /// <param name="CursorName">Name of the cursor.</param>
        internal static void AddCursor(this DbCommand DbCommand, String CursorName)
        {
            DbParameter p = DbCommand.CreateParameter();

            p.Direction = ParameterDirection.Output;
            p.DbType = DbType.Object;
            p.ParameterName = CursorName;
            // The command's parameters must expose an OracleDbType property. Otherwise GetProperty
            // returns null and this line throws.
            p.GetType().GetProperty("OracleDbType").GetSetMethod().Invoke(p, new object[] { OracleDbType.RefCursor });

            DbCommand.Parameters.Add(p);
        }
    }
}
