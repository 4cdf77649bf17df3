/*
 * Lists switch-in ISIN entries waiting for verification and records a verify or unverify decision
 * for them. The read takes loose arguments and fills the caller's BorrowReader with a main cursor
 * and a detail cursor. The save sends a parameter object's fields to the shared verification
 * procedure and returns its result string. The user object from the constructor is kept in a
 * private property. Each call disposes its own command.
 */
namespace BelmeRa.DAL.Transactions
{
    using global::DAL;
    using BelmeRa.Model.Authentication;
    using BelmeRa.Model.Transactions;
    using System;
    using System.Data;
    using System.Data.Common;

    sealed public class SwitchInSwitchOutISINVerifyUnverifyDAL : DALBase
    {
        #region ------ MEMBER VARIABLES DECLARATION ------
        private UserSC CurrUserObj { get; set; }
        #endregion

        #region ------ CONSTRUCTORS AND END METHODS ------
        public SwitchInSwitchOutISINVerifyUnverifyDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        #endregion

        #region ------ PUBLIC METHODS ------

        /// <summary>
        /// The firm, entry date, option and reference number select the entries. Main rows and
        /// detail rows come back as two cursors, in that order.
        /// </summary>
        public void GetSwitchInVerifyUnverfyDetails(int vnfirmnumber, DateTime vdsetupdate, string vcoption, string vswitchinrefno, BorrowReader vborrowreader)
        {
            DbCommand cmd = null;
            try
            {
                cmd = currentDatabase.GetStoredProcCommand ("dpcdsl.pk_switchisininout.sp_getswisinverifywpf");
                currentDatabase.AddInParameter(cmd, "infirmnumber", DbType.Int32, vnfirmnumber);
                // The date is converted to text by DALDatabase.GetDate, the same helper the entry
                // save uses for its entry date.
                currentDatabase.AddInParameter(cmd, "identrydate", DbType.String, DALDatabase.GetDate(vdsetupdate));
                currentDatabase.AddInParameter(cmd, "icoption", DbType.String, vcoption);
                currentDatabase.AddInParameter(cmd, "icswrefnumber", DbType.String, vswitchinrefno);
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_switchisinmain");
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_switchisindetails");
                DALDatabase.ExecuteReader(currentDatabase, cmd, vborrowreader);
            }
            catch (Exception Ex)
            {
                DALException.SendException(Ex);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
            }
        }

        /// <summary>
        /// Calls the same verification procedure as the margine pledge screens, with the file type
        /// and option telling it what kind of record this is.
        /// </summary>
        public string SaveSwitchInVerifyUnverfyDetails(SwitchInSwitchOutISINVerifyUnverifyParam vSwitchInSwitchOutISINVerifyUnverifyParam)
        {
            DbCommand cmd = null;
            string vResult = null;

            try
            {
                cmd = currentDatabase.GetStoredProcCommand ("dpcdsl.Sp_instverify");
                DALDatabase.SetResult(currentDatabase, cmd);
                currentDatabase.AddInParameter(cmd, "infirmnumber", DbType.Int32, vSwitchInSwitchOutISINVerifyUnverifyParam.NFIRMNUMBER);
                // The user action, re-checker, dormant checker and file directory are always sent
                // as empty strings. Only the firm, file type, option, checker and file name vary.
                currentDatabase.AddInParameter(cmd, "icuact", DbType.String, "");
                currentDatabase.AddInParameter(cmd, "infiletype", DbType.Int32, vSwitchInSwitchOutISINVerifyUnverifyParam.NFILETYPE);
                currentDatabase.AddInParameter(cmd, "icoption", DbType.String, vSwitchInSwitchOutISINVerifyUnverifyParam.COPTION);
                currentDatabase.AddInParameter(cmd, "icchecker", DbType.String, vSwitchInSwitchOutISINVerifyUnverifyParam.CCHECKER);
                currentDatabase.AddInParameter(cmd, "icrechecker", DbType.String, "");
                currentDatabase.AddInParameter(cmd, "icdormantchecker", DbType.String, "");
                currentDatabase.AddInParameter(cmd, "icfilename", DbType.String, vSwitchInSwitchOutISINVerifyUnverifyParam.CFILENAME);
                currentDatabase.AddInParameter(cmd, "icfiledirectory", DbType.String, "");
                currentDatabase.ExecuteNonQuery(cmd);
                vResult = DALDatabase.GetResult(currentDatabase, cmd);
            }
            catch (Exception Ex)
            {
                DALException.SendException(Ex);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
            }
            // vResult is null unless GetResult ran after a successful execution.
            return vResult;
        }

        #endregion   
    }
}
