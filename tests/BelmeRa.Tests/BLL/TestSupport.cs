using System;
using System.Data;
using System.IO;
using System.Linq;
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
        /// A result table: vColumns names the columns ("A,B"), each row gives their values; a
        /// column takes the type of its first non-null value (text when there is none).
        /// </summary>
        public static DataTable Table(string vColumns, params object[][] vRows)
        {
            DataTable vTable = new DataTable();
            string[] vNames = vColumns.Split(',');
            for (int i = 0; i < vNames.Length; i++)
            {
                object vFirst = vRows.Select(r => r[i]).FirstOrDefault(v => v != null && v != DBNull.Value);
                vTable.Columns.Add(vNames[i].Trim(), vFirst == null ? typeof(string) : vFirst.GetType());
            }
            foreach (object[] vRow in vRows)
                vTable.Rows.Add(vRow.Select(v => v ?? DBNull.Value).ToArray());
            return vTable;
        }

        /// <summary>
        /// A one-row table of many columns: a column whose name starts with N holds the number 0,
        /// any other the text "N", except those named in vValues ("NAME", value, ...).
        /// </summary>
        public static DataTable WideRow(string vColumns, params object[] vValues)
        {
            DataTable vTable = new DataTable();
            DataRow vRow = vTable.NewRow();
            foreach (string vName in vColumns.Split(','))
            {
                int vAt = Array.IndexOf(vValues, vName);
                object vValue = vAt >= 0 ? vValues[vAt + 1] : char.ToUpperInvariant(vName[0]) == 'N' ? (object)0 : "N";
                vTable.Columns.Add(vName, vValue.GetType());
                vRow[vName] = vValue;
            }
            vTable.Rows.Add(vRow);
            return vTable;
        }

        public static object[] Row(params object[] vValues)
        {
            return vValues;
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
