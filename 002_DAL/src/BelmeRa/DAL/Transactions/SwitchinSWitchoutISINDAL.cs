/*
 * Looks up and saves switches between security codes for a firm. One method reads all switch
 * headers with a plain SQL query. Another, depending on the form state, either checks that a new
 * reference number is unused or loads an existing switch's header and detail cursors. A third
 * loads a client's holdings and returns the second and third holder names as output values. The
 * save sends one switch and returns the procedure's result text. Every method creates and disposes
 * its own command.
 */
using System;
using System.Linq;
using DAL;
using Model.Transactions;
using Model.Authentication;
using System.Data.Common;
using Model;
using System.Globalization;

namespace BelmeRa.DAL.Transactions
{
    public sealed class SwitchInSwitchOutISINDAL : DALBase
    {
        #region -Constructor-
        /// <summary>
        /// Holds the same user object that is passed to the base constructor.
        /// </summary>
        private UserSC CurrUserObj { get; set; }
        public SwitchInSwitchOutISINDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
            this.CurrUserObj = vCurrUserObj;
        }
        #endregion


        public void GetAllSwitchInISINDetails(int vNFIRMNUMBER,DALBase.BorrowReader vBorrowReader)
        {
            DbCommand dbCmd = null;
            try
            {

                // The firm number is an int, so formatting it into the text yields only digits;
                // every column of every row for that firm is returned.
                string vSql = string.Format("select * from tblswitchisinmain where nfirmnumber = {0}", vNFIRMNUMBER);

                dbCmd = currentDatabase.GetSqlStringCommand(vSql);
                DALDatabase.ExecuteReader(currentDatabase, dbCmd, vBorrowReader,true);
            }
            catch (Exception ex) { DALException.SendException(ex); }
            finally
            {
                if (dbCmd != null) dbCmd.Dispose();
            }

        }

        public void CheckSwitchinOutRefNo(int VNFIRMNUMBER, string VCSWITCHREFNO, string vCurrentFormState, DALBase.BorrowReader vBorrowReader)
        {
            DbCommand dbCmd = null;
            try
            {
                // Only state "I" runs the duplicate check; any other state, null included, loads
                // the existing switch instead.
                if (vCurrentFormState == "I")
                {
                    // Named bind variables carry the firm and the reference, so these values are
                    // not part of the SQL text.
                    string vSql = "select cswrefnumber from tblswitchisinmain where nfirmnumber = :nfirmnumber and cswrefnumber = :cswrefnumber";

                    dbCmd = currentDatabase.GetSqlStringCommand(vSql);
                    currentDatabase.AddInParameter(dbCmd, "nfirmnumber", System.Data.DbType.Int32, VNFIRMNUMBER);
                    currentDatabase.AddInParameter(dbCmd, "cswrefnumber", System.Data.DbType.String, VCSWITCHREFNO);
                    string vCheck = DALDatabase.ExecuteScalarString(currentDatabase, dbCmd);

                    // A non-empty result means the reference is already taken; a null or empty
                    // result lets the check pass.
                    if (!string.IsNullOrEmpty(vCheck))
                        DALException.SendMessage("Switch In Reference Number already exist.");
                }
                else
                {
                    dbCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_switchisininout.sp_getswisin");

                    currentDatabase.AddInParameter(dbCmd, "infirmnumber", System.Data.DbType.Int32, VNFIRMNUMBER);
                    // In this branch the reference number argument is bound to icclientboid.
                    currentDatabase.AddInParameter(dbCmd, "icclientboid", System.Data.DbType.String, VCSWITCHREFNO);

                    // The header cursor is registered before the detail cursor; vBorrowReader is
                    // used only in this branch.
                    DALDatabase.AddCursor(currentDatabase, dbCmd, "cur_out_switchisinmain");
                    DALDatabase.AddCursor(currentDatabase, dbCmd, "cur_out_switchisindetail");

                    DALDatabase.ExecuteReader(currentDatabase, dbCmd, vBorrowReader,true);
                }
            }
            catch (Exception ex) { DALException.SendException(ex); }
            finally
            {
                if (dbCmd != null) dbCmd.Dispose();
            }

        }

        public void GetClientISINDetails(int VNFIRMNUMBER, string VCCLIENTID, out string SECONDHOLDERNAME, out string THIRDHOLDERNAME, DALBase.BorrowReader vBorrowReader)
        {
            DbCommand dbCmd = null;
            // Both outputs are set to null first, so they hold null if the procedure call does not
            // complete.
            SECONDHOLDERNAME = null;
            THIRDHOLDERNAME = null;
            try
            {
                dbCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_switchisininout.sp_getswisinholding");

                // Each output parameter is sized at 5000 characters and read back with GetValue
                // after the reader call.
                currentDatabase.AddOutParameter(dbCmd, "ocshname", System.Data.DbType.String, 5000);
                currentDatabase.AddOutParameter(dbCmd, "octhname", System.Data.DbType.String, 5000);
                currentDatabase.AddInParameter(dbCmd, "infirmnumber", System.Data.DbType.Int32, VNFIRMNUMBER);
                currentDatabase.AddInParameter(dbCmd, "icclientboid", System.Data.DbType.String, VCCLIENTID);

                DALDatabase.AddCursor(currentDatabase, dbCmd, "cur_out_switchisinholding");

                DALDatabase.ExecuteReader(currentDatabase, dbCmd, vBorrowReader);

                // These are read only after ExecuteReader, because output values exist only once
                // the procedure has run.
                SECONDHOLDERNAME = DALDatabase.GetValue(currentDatabase, dbCmd, "ocshname");
                THIRDHOLDERNAME = DALDatabase.GetValue(currentDatabase, dbCmd, "octhname");
            }
            catch (Exception ex) { DALException.SendException(ex); }
            finally
            {
                if (dbCmd != null) dbCmd.Dispose();
            }
        }

        public string SaveSwitchISINDetails(SwitchInSwitchOutISINSC vSwitchInSwitchOutISINSC)
        {
            DbCommand dbCmd = null;
            string vRetVal = null;
            try
            {
                dbCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_switchisininout.sp_saveswisin");

                DALDatabase.SetResult(currentDatabase, dbCmd);

                currentDatabase.AddInParameter(dbCmd, "infirmnumber", System.Data.DbType.Int32, vSwitchInSwitchOutISINSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(dbCmd, "iuact", System.Data.DbType.String, vSwitchInSwitchOutISINSC.CUSERACT);
                currentDatabase.AddInParameter(dbCmd, "icswrefnumber", System.Data.DbType.String, vSwitchInSwitchOutISINSC.CSWITCHINREFNO);
                // The entry date is converted by DALDatabase.GetDate, while the receipt date below
                // is formatted here.
                currentDatabase.AddInParameter(dbCmd, "identrydate", System.Data.DbType.String, DALDatabase.GetDate(vSwitchInSwitchOutISINSC.DSWITCHINDATE));
                currentDatabase.AddInParameter(dbCmd, "icclientboid", System.Data.DbType.String, vSwitchInSwitchOutISINSC.CCLIENTBOID);
                currentDatabase.AddInParameter(dbCmd, "icremarks", System.Data.DbType.String, vSwitchInSwitchOutISINSC.CREMARK);
                // The entry method is always sent as 0.
                currentDatabase.AddInParameter(dbCmd, "inentrymethod", System.Data.DbType.Int32, 0);
                // Fourteen digits with no separators, day first, formatted with the current
                // culture.
                currentDatabase.AddInParameter(dbCmd, "iddateofreceipt", System.Data.DbType.String, vSwitchInSwitchOutISINSC.DSWITCHINRECDATE.ToString("ddMMyyyyHHmmss", CultureInfo.CurrentCulture));
                currentDatabase.AddInParameter(dbCmd, "icfilename", System.Data.DbType.String, vSwitchInSwitchOutISINSC.CFILENAME);
                currentDatabase.ExecuteNonQuery(dbCmd);

                // Reads the result parameter that was registered before the inputs; vRetVal stays
                // null unless this line runs.
                vRetVal = DALDatabase.GetResult(currentDatabase, dbCmd);
            }
            catch (Exception ex) { DALException.SendException(ex); }
            finally
            {
                if (dbCmd != null) dbCmd.Dispose();
            }
            return vRetVal;
        }

    }
}
