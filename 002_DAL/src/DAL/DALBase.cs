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
    }
}
