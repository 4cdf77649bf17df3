/*
 * Base for data-access classes. The constructor turns the caller's user into a copy, opens its
 * Database with the decrypted password, and keeps it in currentDatabase for the commands of
 * derived classes. Helpers quote IN-list items, close Oracle connections, and strip DataTable and
 * DataSet objects before disposing them. Dispose uses reflection to dispose each non-null field of
 * the runtime type whose declared type is exactly DataTable, and it acts only on its first call.
 */
using System;
using System.Data.Common;
using BelmeRa.Model.Authentication;
using Oracle.ManagedDataAccess.Client;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Reflection;
using System.Data;
using DevExpress.XtraReports.Parameters;
using BelmeRa.Model;

namespace DAL
{
    public class DALBase : IDisposable
    {
        public UserSC CurrUserObj { get; set; }
        /// <summary>
        /// Opened once in the constructor for the user copy; derived classes build and run their
        /// commands against it.
        /// </summary>
        public Database currentDatabase;

        /// <summary>
        /// Stored the IsDisposed Status
        /// </summary>
        private bool IsDisposed = false;

        /// <summary>
        /// Callback type that callers hand on to DALDatabase.ExecuteReader so they can read the
        /// rows themselves.
        /// </summary>
        public delegate void BorrowReader(DbDataReader reader);

        /// <summary>
        /// Rebuilds a user-defined list such as "('A', 'B')" or "A,B" for an IN clause: each item,
        /// with its quotes taken off, becomes a quoted literal with its own quotes doubled.
        /// </summary>
        protected static string ToSqlInList(string vList)
        {
            string lcInner = vList.Trim();
            // Only one outer pair of parentheses is removed. For example "('A', 'B')" becomes
            // "'A', 'B'", which splits into "'A'" and " 'B'". A comma always splits, even inside
            // quotes.
            if (lcInner.StartsWith("(") && lcInner.EndsWith(")")) lcInner = lcInner.Substring(1, lcInner.Length - 2);
            string[] laItems = lcInner.Split(',');
            for (int i = 0; i < laItems.Length; i++)
            {
                string lcItem = laItems[i].Trim();
                // An item already in quotes is unquoted and its doubled quotes are undone, so
                // "'It''s'" and "It's" both end as 'It''s'. Empty input yields ('').
                if (lcItem.Length >= 2 && lcItem.StartsWith("'") && lcItem.EndsWith("'")) lcItem = lcItem.Substring(1, lcItem.Length - 2).Replace("''", "'");
                laItems[i] = "'" + lcItem.Replace("'", "''") + "'";
            }
            return "(" + string.Join(",", laItems) + ")";
        }

        public DALBase(UserSC vCurrUserObj)
        {
            // The changes below are made on the object CreateCopy returns, not on vCurrUserObj.
            CurrUserObj = vCurrUserObj.CreateCopy();
            // On the copy, a branch login with ALLOWHOLOGIN set becomes a non-branch login.
            if (CurrUserObj.IsBranchLogin == "Y" && CurrUserObj.ALLOWHOLOGIN)
                CurrUserObj.IsBranchLogin = "N";

            // GetDatabase receives the decrypted password. The password is encrypted again right
            // after, so the stored copy holds the encrypted form.
            CurrUserObj.Password = EncryptionUtility.Decrypt(CurrUserObj.Password);

            currentDatabase = DALDatabase.GetDatabase(CurrUserObj, false);

            CurrUserObj.Password = EncryptionUtility.Encrypt(CurrUserObj.Password);
            // The caller's user, not the copy whose login may have been changed above.
            BelmeRa.User.Current = vCurrUserObj;
            
        }

        /// <summary>
        /// An open connection is closed and then disposed, a closed one is only disposed, and null
        /// is ignored. Any exception from these steps is swallowed.
        /// </summary>
        public static void Kill(Oracle.ManagedDataAccess.Client.OracleConnection OraConnection)
        {
            try
            {
                if (OraConnection != null && OraConnection.State == System.Data.ConnectionState.Open)
                {
                    OraConnection.Close();
                    OraConnection.Dispose();
                }
                else if (OraConnection != null)
                {
                    OraConnection.Dispose();
                }
                OraConnection = null;
            }
            catch (Exception)
            {
            }
 
        }

        /// <summary>
        /// Disposing the Data Table
        /// </summary>
        /// <param name="oDataTable"></param>
        public void DisposeDataTable(ref DataTable oDataTable)
        {
            // Because the table is passed by ref, the caller's variable becomes null. A null table
            // is left as is. The primary key and relations are removed before the columns and rows
            // are cleared.
            if (oDataTable != null)
            {
                if (oDataTable.PrimaryKey.Length > 0)
                    oDataTable.PrimaryKey = null;
 
                if (oDataTable.ParentRelations.Count > 0)
                    oDataTable.ParentRelations.Clear();
 
                if (oDataTable.ChildRelations.Count > 0)
                    oDataTable.ChildRelations.Clear();
 
                oDataTable.Columns.Clear();
                oDataTable.Rows.Clear();
                oDataTable.Dispose();
                oDataTable = null;
            }
        }
 
        /// <summary>
        /// Disposing the Data Set
        /// </summary>
        /// <param name="oDataSet"></param>
        public void DisposeDataSet(ref DataSet oDataSet)
        {
            if (oDataSet != null)
            {
                if (oDataSet.Relations.Count > 0)
                {
                    // Tables and constraints are walked from the last index down, so a removal
                    // does not shift entries not yet visited. Constraints that CanRemove rejects
                    // stay in place.
                    for (int i = oDataSet.Tables.Count - 1; i >= 0; i--)
                    {
                        DataTable dt = oDataSet.Tables[i];
                        for (int j = dt.Constraints.Count - 1; j >= 0; j--)
                            if (dt.Constraints.CanRemove(dt.Constraints[j]))
                                dt.Constraints.Remove(dt.Constraints[j]);
                    }
 
                    for (int i = 0; i < oDataSet.Relations.Count; i++)
                    {
                        oDataSet.Relations.Remove(oDataSet.Relations[i]);
                    }
                    oDataSet.Relations.Clear();
                }
 
                oDataSet.Tables.Clear();
                oDataSet.Clear();
                oDataSet.Dispose();
                oDataSet = null;
            }
        }

        /// <summary>
        /// Runs the managed cleanup below, then forces two garbage collections and suppresses
        /// finalization.
        /// </summary>
        public void Dispose()
        {
            
            Dispose(true);
            GC.Collect();
            GC.Collect();

            GC.SuppressFinalize(this);
           
        }

        /// <summary>
        /// IsDisposed makes the cleanup run once. With disposing true, reflection finds public,
        /// non-public and static fields of the runtime type. Each non-null field declared exactly
        /// as DataTable has Dispose invoked and is set to null; fields typed as a DataTable
        /// subclass are not matched.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!this.IsDisposed)
            {

                if (disposing)
                {
                    
                    foreach (FieldInfo fi in GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public))
                    {
                        if(fi.FieldType == typeof(DataTable))
                        {
                            if (fi.GetValue(this) != null)
                            {
                                fi.FieldType.GetMethod("Dispose").Invoke(fi.GetValue(this), null);
                                fi.SetValue(this, null);
                            }
                        }
                    }
                }
                this.IsDisposed = true;
            }
        }
    }
}
