using System;
using System.Data;
using System.IO;
using System.Linq;
using BelmeRa.Model.Authentication;
using BLL;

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

    /// <summary>
    /// The user's upload folders for one test, under the temporary folder and deleted after: the
    /// saves write what the screen sent there (UploadFileBLL.GenerateCSVFile) and hand the file's
    /// name to the procedure; scanned instructions go to its Instructions folder.
    /// </summary>
    internal sealed class UploadFolder : IDisposable
    {
        private readonly UserSC mPathUser = BLLPathHelper.vUserSC;
        private readonly UserSC mCurrentUser = BelmeRa.User.Current;
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "belmera-trans-" + Guid.NewGuid().ToString("N"));

        public UploadFolder()
        {
            UserSC vUser = TestSupport.User();
            // GenerateCSVFile joins folder and name with a backslash; the closing separator keeps
            // the file inside the folder where that is not a separator.
            vUser.CUploadPath = Folder + Path.DirectorySeparatorChar;
            vUser.CUploadPathInstruction = Path.Combine(Folder, "Instructions");
            BLLPathHelper.vUserSC = vUser;
            BelmeRa.User.Current = vUser;
        }

        /// <summary>The text of the file the job wrote under vName.</summary>
        public string Read(string vName)
        {
            return File.ReadAllText(Directory.GetFiles(Folder).Single(f => f.EndsWith(vName, StringComparison.Ordinal)));
        }

        public void Dispose()
        {
            BLLPathHelper.vUserSC = mPathUser;
            BelmeRa.User.Current = mCurrentUser;
            if (Directory.Exists(Folder))
                Directory.Delete(Folder, true);
        }
    }
}
