/*
 * Manages switch-in ISIN entries for a firm. It lists the firm's stored entries, checks a
 * reference number or reloads an entry, reads a client's holdings with two holder names, and saves
 * an entry. The lookups and the save mix a direct SQL query on TBLCDSLSWITCHISINMAIN with
 * procedures in one package. The user object passed to the constructor is kept in a private
 * property. Each method owns and disposes its command, and exceptions go to
 * DALException.SendException.
 */
namespace BelmeRa.DAL.Transactions
{
    using global::DAL;
    using BelmeRa.Model.Authentication;
    using BelmeRa.Model.Transactions;
    using System;
    using System.Data;
    using System.Data.Common;
    using System.Globalization;

    sealed public class SwitchInSwitchOutISINDAL : DALBase
    {
        #region ------ MEMBER VARIABLES DECLARATION ------
        private UserSC CurrUserObj { get; set; }
        #endregion

        #region ------ CONSTRUCTORS AND END METHODS ------
        public SwitchInSwitchOutISINDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        #endregion

        #region ------ PUBLIC METHODS ------
        /// <summary>
        /// Returns every column of every main-table row for the firm through vBorrowReader. There
        /// is no filter other than the firm number.
        /// </summary>
        public void GetAllSwitchInISINDetails(int vNFIRMNUMBER, BorrowReader vBorrowReader)
        {
            DbCommand cmd = null;

            try
            {
                // The firm number is an int, so formatting it into the SQL text gives only digits,
                // for example 42 becomes "nfirmnumber = 42".
                string strCheck = string.Format("select * from TBLCDSLSWITCHISINMAIN where nfirmnumber = {0}", vNFIRMNUMBER);
                cmd = currentDatabase.GetSqlStringCommand(strCheck);
                DALDatabase.ExecuteReader(currentDatabase, cmd, vBorrowReader, true);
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
        /// Its behaviour depends on the form state. In insert state ("I") it only checks for a
        /// duplicate reference number. In any other state it loads the stored entry into
        /// vBorrowReader.
        /// </summary>
        public void CheckSwitchinOutRefNo(int VNFIRMNUMBER, string VCSWITCHREFNO, string vCurrentFormState, BorrowReader vBorrowReader)
        {
            DbCommand cmd = null;
            try
            {
                // The comparison is case-sensitive. A lowercase "i" falls into the load branch.
                if (vCurrentFormState == "I")
                {
                    // The firm number is formatted into the text, while the reference number is
                    // bound as the named parameter :cswrefnumber.
                    string strCheck = string.Format("select cswrefnumber from TBLCDSLSWITCHISINMAIN where nfirmnumber = {0} and cswrefnumber = :cswrefnumber", VNFIRMNUMBER);
                    cmd = currentDatabase.GetSqlStringCommand(strCheck);
                    currentDatabase.AddInParameter(cmd, "cswrefnumber", DbType.String, VCSWITCHREFNO);
                    // A null or empty scalar means no row matched, so the number is free. Any
                    // non-empty value means it is already used, and the message is sent.
                    string vResult = DALDatabase.ExecuteScalarString(currentDatabase, cmd);
                    if (!string.IsNullOrEmpty(vResult))
                        DALException.SendMessage("Switch In Reference Number already exist.");
                }
                else
                {
                    // In this branch the reference number is sent as icclientboid. The main row
                    // and its detail rows come back as two cursors, in that order.
                    cmd = currentDatabase.GetStoredProcCommand ("dpcdsl.pk_switchisininout.sp_getswisin");

                    currentDatabase.AddInParameter (cmd, "infirmnumber",DbType.Int32 , VNFIRMNUMBER);
                    currentDatabase.AddInParameter(cmd, "icclientboid", DbType.String, VCSWITCHREFNO);
                    DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_switchisinmain");
                    DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_switchisindetail");
                    DALDatabase.ExecuteReader(currentDatabase, cmd, vBorrowReader, true);

                }
            }
            catch (Exception Ex)
            {
                DALException.SendException(Ex);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
            }
        }
        /// <summary>
        /// Returns the holding rows through vBorrowReader, and the second and third holder names
        /// through the out parameters.
        /// </summary>
        public void GetClientISINDetails(int VNFIRMNUMBER, string VCCLIENTID, out string SECONDHOLDERNAME, out string THIRDHOLDERNAME, BorrowReader vBorrowReader)
        {
            DbCommand cmd = null;
            // The out parameters are set to null first, so they have a value even when an
            // exception occurs before the procedure has run.
            SECONDHOLDERNAME = null;
            THIRDHOLDERNAME = null;
            try
            {
                cmd = currentDatabase.GetStoredProcCommand ("dpcdsl.pk_switchisininout.sp_getswisinholding");
                // Both output parameters are declared with a size of 5000 characters, so names
                // longer than that cannot be returned through them.
                currentDatabase.AddOutParameter (cmd, "ocshname" , DbType.String, 5000);
                currentDatabase.AddOutParameter(cmd, "octhname", DbType.String, 5000);
                currentDatabase.AddInParameter(cmd, "infirmnumber", DbType.Int32, VNFIRMNUMBER);
                currentDatabase.AddInParameter(cmd, "icclientboid", DbType.String, VCCLIENTID);
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_switchisinholding");
                DALDatabase.ExecuteReader(currentDatabase, cmd, vBorrowReader);
                // The output values are read only after ExecuteReader has finished, and they are
                // read from the same command.
                SECONDHOLDERNAME = DALDatabase.GetValue(currentDatabase, cmd, "ocshname");
                THIRDHOLDERNAME = DALDatabase.GetValue(currentDatabase, cmd, "octhname");
            }
            catch (Exception Ex)
            {
                DALException.SendException(Ex);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
            }
        }

        /// <summary>
        /// Saves one switch-in entry from the screen object and returns the procedure's result
        /// string.
        /// </summary>
        public string SaveSwitchISINDetails(SwitchInSwitchOutISINSC vSwitchInSwitchOutISINSC)
        {
            DbCommand cmd = null;
            // This method starts from null, not string.Empty, so null is returned if control comes
            // back from the catch before GetResult runs.
            string vResult = null;

            try
            {
                cmd = currentDatabase.GetStoredProcCommand ("dpcdsl.pk_switchisininout.sp_saveswisin");
                DALDatabase.SetResult(currentDatabase, cmd);
                currentDatabase.AddInParameter(cmd, "infirmnumber", DbType.Int32, vSwitchInSwitchOutISINSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(cmd, "iuact", DbType.String, vSwitchInSwitchOutISINSC.CUSERACT);
                currentDatabase.AddInParameter(cmd, "icswrefnumber", DbType.String, vSwitchInSwitchOutISINSC.CSWITCHINREFNO);
                currentDatabase.AddInParameter(cmd, "identrydate", DbType.String, DALDatabase.GetDate(vSwitchInSwitchOutISINSC.DSWITCHINDATE));
                currentDatabase.AddInParameter(cmd, "icclientboid", DbType.String, vSwitchInSwitchOutISINSC.CCLIENTBOID);
                currentDatabase.AddInParameter(cmd, "icremarks", DbType.String, vSwitchInSwitchOutISINSC.CREMARK);
                // The entry method is always sent as 0.
                currentDatabase.AddInParameter(cmd, "inentrymethod", DbType.Int32, 0);
                // The receipt date is sent as 14 digits with no separators: day, month, four-digit
                // year, then 24-hour hour, minute and second.
                currentDatabase.AddInParameter(cmd, "iddateofreceipt", DbType.String, vSwitchInSwitchOutISINSC.DSWITCHINRECDATE.ToString("ddMMyyyyHHmmss", CultureInfo.CurrentCulture));
                currentDatabase.AddInParameter(cmd, "icfilename", DbType.String, vSwitchInSwitchOutISINSC.CFILENAME);
                currentDatabase.ExecuteNonQuery(cmd);
                vResult = DALDatabase.GetResult(currentDatabase, cmd);
            }
            catch (Exception Ex)
            {
                DALException.SendException(Ex);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
            }
            return vResult;
        }

        #endregion      
    }
}
