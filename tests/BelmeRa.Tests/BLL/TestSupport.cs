using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using Ionic.Zip;
using Oracle.ManagedDataAccess;

namespace BelmeRa.Tests.BLL
{
    /// <summary>
    /// What the BLL tests share: the signed-in user a job is created with, result tables for the
    /// database stand-in, the reply unpacked as a client unpacks it and the command a job sent.
    /// </summary>
    internal static class TestSupport
    {
        public const string Login = "DPUSER";
        public const string Password = "secret";
        public const string DataSource = "BELMERA";

        /// <summary>
        /// A user as the client sends it: the password encrypted with EncryptionUtility, the
        /// database name that DALDatabase puts in the Data Source. A cloud-database client takes its
        /// replies serialized, so each test also reads the reply back as such a client does.
        /// </summary>
        public static UserSC User(string vLogin = Login, string vPassword = Password)
        {
            return new UserSC
            {
                LoginName = vLogin,
                Password = EncryptionUtility.Encrypt(vPassword),
                DataString = DataSource,
                IsBranchLogin = "N",
                IsCloudDatabase = "Y",
                NFirmNumber = 1
            };
        }

        /// <summary>
        /// A branch user signed in for the year 2026-2027: the reports that limit their rows to the
        /// user's branches take the branch flag, the year and the login from it.
        /// </summary>
        public static UserSC BranchUser()
        {
            UserSC vUser = User();
            vUser.IsBranchLogin = "Y";
            vUser.CFINANCIALYEAR = "2026-2027";
            return vUser;
        }

        /// <summary>
        /// The signed-in user holds the DBA role: TelraVio's ValidateConnection.checkRoles reads the
        /// count of its first query and passes every role check.
        /// </summary>
        public static void GrantDba()
        {
            OracleStandIn.Answer("granted_role=upper('dba')", Table("COUNT", Row(1m)));
        }

        /// <summary>
        /// The signed-in user lacks the role vRoleCode, which the roles lookup (TBLCDSLMENUROLES) lists:
        /// no DBA, no BELMERA_ADMIN, and the query for the grant itself gets no row, so checkRoles
        /// answers "Permission denied or Roles not defined...".
        /// </summary>
        public static void LackRole(string vRoleCode)
        {
            OracleStandIn.Answer("granted_role=upper('dba')", Table("COUNT", Row(0m)));
            OracleStandIn.Answer("from TBLCDSLMENUROLES", Table("CROLECODE", Row(vRoleCode)));
            OracleStandIn.Answer("granted_role=upper('belmera_admin')", Table("COUNT", Row(0m)));
        }

        /// <summary>
        /// A result table: vColumns names the columns ("A,B"), each row gives their values; a
        /// column takes the type of its first non-null value (text when there is none).
        /// </summary>
        public static DataTable Table(string vColumns, params object[][] vRows)
        {
            if (vRows.Any(r => r.Length != vColumns.Split(',').Length))
                throw new ArgumentException("a row does not give one value for each column");
            return Build(vColumns, vRows, (vRow, vName, vAt) => vRow[vAt]);
        }

        /// <summary>
        /// A result table with every column vColumns names, as a procedure returns it; each row is an
        /// object whose properties set some of those columns, the others stay null.
        /// </summary>
        public static DataTable Rows(string vColumns, params object[] vRows)
        {
            string[] vNames = vColumns.Split(',').Select(c => c.Trim()).ToArray();
            foreach (var vProperty in vRows.SelectMany(r => r.GetType().GetProperties()))
                if (!vNames.Contains(vProperty.Name, StringComparer.OrdinalIgnoreCase))
                    throw new ArgumentException(vProperty.Name + " is not a column of the result");
            return Build(vColumns, vRows, (vRow, vName, vAt) =>
                vRow.GetType().GetProperty(vName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase)?.GetValue(vRow));
        }

        /// <summary>
        /// A one-row table of many columns: a column whose name starts with N holds the number 0,
        /// any other the text "N", except those named in vValues ("NAME", value, ...).
        /// </summary>
        public static DataTable WideRow(string vColumns, params object[] vValues)
        {
            return Build(vColumns, new[] { vValues }, (vRow, vName, vAt) =>
            {
                int vIndex = Array.IndexOf(vRow, vName);
                return vIndex >= 0 ? vRow[vIndex + 1] : char.ToUpperInvariant(vName[0]) == 'N' ? 0 : "N";
            });
        }

        /// <summary>
        /// The table of columns vColumns with a row for each of vRows, vValue(row, column name, column
        /// index) giving each value; null is an empty value, and a column takes the type of its first
        /// value (text when there is none).
        /// </summary>
        private static DataTable Build<T>(string vColumns, T[] vRows, Func<T, string, int, object> vValue)
        {
            DataTable vTable = new DataTable();
            string[] vNames = vColumns.Split(',').Select(c => c.Trim()).ToArray();
            for (int i = 0; i < vNames.Length; i++)
            {
                object vFirst = vRows.Select(r => vValue(r, vNames[i], i)).FirstOrDefault(v => v != null && v != DBNull.Value);
                vTable.Columns.Add(vNames[i], vFirst == null ? typeof(string) : vFirst.GetType());
            }
            foreach (T vRow in vRows)
                vTable.Rows.Add(vNames.Select((n, i) => vValue(vRow, n, i) ?? DBNull.Value).ToArray());
            return vTable;
        }

        public static object[] Row(params object[] vValues)
        {
            return vValues;
        }

        /// <summary>
        /// The request a cloud-database client sends: vCriteria serialized, with that client signed in
        /// for the call (User.Current, which BLLCompressor reads). Unpack reads the reply.
        /// </summary>
        public static ServiceRequest Request(object vCriteria)
        {
            BelmeRa.User.Current = User();
            return new ServiceRequest { DataStream = SerializationHelper.Serialize(vCriteria) };
        }

        /// <summary>
        /// The reply's content: Data as it is, or the DataStream (unzipped first when compressed)
        /// read back with the SerializationHelper that BLLCompressor serialized it with.
        /// </summary>
        public static T Unpack<T>(ServiceResponse vResponse)
        {
            Assert(vResponse != null, "no reply");
            if (vResponse.Data != null)
                return (T)vResponse.Data;
            byte[] vBytes = vResponse.DataStream;
            if (vResponse.IsCompressed)
            {
                using (ZipFile vZip = ZipFile.Read(new MemoryStream(vBytes)))
                using (MemoryStream vContent = new MemoryStream())
                {
                    vZip.Entries.First().Extract(vContent);
                    vBytes = vContent.ToArray();
                }
            }
            return SerializationHelper.DeSerialize<T>(vBytes);
        }

        /// <summary>The one command sent to the procedure (or SQL text containing vKey).</summary>
        public static LoggedCommand Sent(string vKey)
        {
            var vCommands = OracleStandIn.Log.Where(c => c.CommandText.IndexOf(vKey, StringComparison.OrdinalIgnoreCase) >= 0).ToList();
            Assert(vCommands.Count == 1, string.Format("{0} commands sent to {1}", vCommands.Count, vKey));
            return vCommands[0];
        }

        private static void Assert(bool vCondition, string vMessage)
        {
            if (!vCondition)
                throw new Xunit.Sdk.XunitException(vMessage);
        }
    }
}
