/*
 * Gives each data-access class a database handle bound to one user, built in the constructor from
 * CreateCopy of that user.
 */
using System.Data.Common;
using TelraVio;
using Model.Authentication;

namespace DAL
{
    public class DALBase
    {
        public UserSC CurrUserObj { get; set; }
        public Microsoft.Practices.EnterpriseLibrary.Data.Database currentDatabase;
        public DALBase(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj.CreateCopy();
            // On the copy, a branch login with ALLOWHOLOGIN set becomes a non-branch login.
            if (CurrUserObj.IsBranchLogin == "Y" && CurrUserObj.ALLOWHOLOGIN)
                CurrUserObj.IsBranchLogin = "N";
            // GetDatabase needs the plain password, so it is decrypted just before the call and
            // encrypted again right after.
            CurrUserObj.Password = Model.EncryptionUtility.Decrypt(CurrUserObj.Password);
            currentDatabase = DALDatabase.GetDatabase(CurrUserObj, false);
            CurrUserObj.Password = Model.EncryptionUtility.Encrypt(CurrUserObj.Password);
        }
        public delegate void BorrowReader(DbDataReader reader);

        /// <summary>
        /// Rebuilds a user-defined list such as "('A', 'B')" or "A,B" for an IN clause: each item,
        /// with its quotes taken off, becomes a quoted literal with its own quotes doubled.
        /// </summary>
        protected static string ToSqlInList(string vList)
        {
            string lcInner = vList.Trim();
            if (lcInner.StartsWith("(") && lcInner.EndsWith(")")) lcInner = lcInner.Substring(1, lcInner.Length - 2);
            string[] laItems = lcInner.Split(',');
            for (int i = 0; i < laItems.Length; i++)
            {
                string lcItem = laItems[i].Trim();
                if (lcItem.Length >= 2 && lcItem.StartsWith("'") && lcItem.EndsWith("'")) lcItem = lcItem.Substring(1, lcItem.Length - 2).Replace("''", "'");
                laItems[i] = "'" + lcItem.Replace("'", "''") + "'";
            }
            return "(" + string.Join(",", laItems) + ")";
        }
    }
}
