/*
 * Supplies the Oracle managed client factory singleton. It also lazily loads an
 * Oracle.DataAccess.dll assembly from the application's base directory and caches it in a static
 * field after the first access.
 */
using System;
using System.Reflection;
using Oracle.ManagedDataAccess.Client;

using Microsoft.Practices.EnterpriseLibrary.Data;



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
                if (_OracleDataAccessdll == null)
                {
                    // The file name is appended directly to the AppDomain base directory, so the
                    // DLL must sit next to the executable.
                    string fullPathOracleDataAccess = string.Format("{0}Oracle.DataAccess.dll", AppDomain.CurrentDomain.BaseDirectory);
                    _OracleDataAccessdll = Assembly.LoadFile(fullPathOracleDataAccess);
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
