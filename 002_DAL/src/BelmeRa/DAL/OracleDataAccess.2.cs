/*
 * Exposes Oracle data-access helpers as statics. One is a lazily loaded Oracle.DataAccess assembly
 * taken from the application base directory; the other is the managed Oracle client factory
 * singleton.
 */
using System;
using System.Data.Common;
using System.Data.OleDb;
using System.Reflection;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Oracle.ManagedDataAccess.Client;

namespace BelmeRa.DAL
{
    public class OracleDataAccess
    {

        private static object _DbProviderFactory;
        private static Assembly _OracleDataAccessdll;

        public static Assembly OracleDataAccessdll
        {

            get
            {
                // The assembly is loaded on first access and then cached. Assembly.LoadFile needs
                // the absolute path built from BaseDirectory.
                if (_OracleDataAccessdll == null)
                {
                    string currentDirPath = string.Format("{0}Oracle.DataAccess.dll", AppDomain.CurrentDomain.BaseDirectory);
                    _OracleDataAccessdll = Assembly.LoadFile(currentDirPath);
                }
                return _OracleDataAccessdll;
            }
        }

        public static OracleClientFactory DbProviderFactory
        {
            get
            {
                return OracleClientFactory.Instance;
            }

        }
    }
}
