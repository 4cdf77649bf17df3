/*
 * Data access for pledge transactions: loading a pledge with its lookup lists, loading a client's
 * holdings as of a date, checking whether a pledge serial number exists, saving a pledge through
 * one of three stored procedures chosen by screen, and fetching a BO name. Each method builds its
 * command from the inherited currentDatabase, binds parameters, executes, and disposes the command
 * in finally. Errors are passed to DALException.SendException. Read methods hand their cursors to
 * the caller's BorrowReader, while the save and lookup methods return result text read by
 * DALDatabase.GetResult after execution. CheckPRFNo is the only method that issues SQL text
 * instead of calling a stored procedure.
 */
using System;
using System.Linq;
using BelmeRa.Model.Transactions;
using BelmeRa.Model.Authentication;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
//---------------------------------------------------------------------------------------------
/*
	File name		    : PledgeDAL.cs
	Purpose			      : Data Handling for Pledge of transaction module
*/
//---------------------------------------------------------------------------------------------
namespace DAL.Transactions
{
    public sealed class PledgeDAL : DALBase
    {
        public PledgeDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        /// <summary>
        /// To Get PLEDGE DETAILS DAL
        /// </summary>
        /// <param name="vPledgeParam"></param>
        /// <param name="vBorrowReader"></param>
        public void GetPledgeDetails(PledgeParam vPledgeParam, BorrowReader vBorrowReader)
        {
            // Identifies the pledge by firm, serial number, client BO id and pledge sequence
            // number, and passes PagerOption, WindowType and CONFORMLOAD through unchanged for the
            // procedure to interpret. No result slot is registered, so nothing is read back after
            // execution.
            DbCommand dbCommand = null;
            try
            {
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_pledge.spgetpledgedetails");
                currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int64, vPledgeParam.FirmNumber);
                currentDatabase.AddInParameter(dbCommand, "Inserialno", DbType.Int64, vPledgeParam.SerialNo);
                currentDatabase.AddInParameter(dbCommand, "Icclientboid", DbType.String, vPledgeParam.ClientBoid);
                currentDatabase.AddInParameter(dbCommand, "IBGETONLYPAGER", DbType.String, vPledgeParam.PagerOption);
                currentDatabase.AddInParameter(dbCommand, "inpledgesequenceno", DbType.Int64, vPledgeParam.SequenceNo);
                currentDatabase.AddInParameter(dbCommand, "icoption", DbType.String, vPledgeParam.WindowType);
                currentDatabase.AddInParameter(dbCommand, "iconformload", DbType.String, vPledgeParam.CONFORMLOAD);

                 // Six cursors are registered in this order: pledge header, detail rows, ISINs,
                 // holdings, pledge types and pledge subtypes.
                 DALDatabase.AddCursor(currentDatabase, dbCommand, "Cur_out_pledge_main");
                DALDatabase.AddCursor(currentDatabase, dbCommand, "Cur_out_pledge_details");
                DALDatabase.AddCursor(currentDatabase, dbCommand, "Cur_out_pledge_isin");
                DALDatabase.AddCursor(currentDatabase, dbCommand, "Cur_out_holding");
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_pledge_type");
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_pledge_subtype"); 

                DALDatabase.ExecuteReader(currentDatabase, dbCommand, vBorrowReader, true);
            }
            catch (Exception ex)
            {
                //Rethrow the exception so that the LogFactory can catch the exception
                DALException.SendException(ex);
            }
            finally
            {
                if (dbCommand != null) dbCommand.Dispose();
            }

        }

        /// <summary>
        /// To Get Holding Details DAL
        /// </summary>
        /// <param name="vNFirmnumber"></param>
        /// <param name="vClientBoid"></param>
        /// <param name="vCurrentyear"></param>
        /// <param name="vHoldingDate"></param>
        /// <param name="vBorrowReader"></param>
        /// <returns></returns>
        public string GetHoldingDetails(int vNFirmnumber, string vClientBoid, string vCurrentyear, DateTime vHoldingDate, BorrowReader vBorrowReader)
        {
            // Streams the client's holding as of vHoldingDate into vBorrowReader and returns the
            // procedure's result text.
            DbCommand dbCommand = null;
            string sResult = null;
            try
            {
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequerytransactions.sp_getpledgewpf");
                DALDatabase.SetResult(currentDatabase, dbCommand);
                // Each string output is bound with room for 5000 characters.
                currentDatabase.AddOutParameter(dbCommand, "occlientboid", DbType.String,5000);
                currentDatabase.AddOutParameter(dbCommand, "occlientname", DbType.String, 5000);
                currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int32, vNFirmnumber);
                currentDatabase.AddInParameter(dbCommand, "icclientboid", DbType.String, vClientBoid);
                // The date is sent as day/month/year text. InvariantCulture keeps the slash as the
                // separator under any thread culture, so day 5 of month 3 becomes "05/03/"
                // followed by the four-digit year.
                currentDatabase.AddInParameter(dbCommand, "ldholdingdate", DbType.String, vHoldingDate.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture));
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_holding");
                DALDatabase.ExecuteReader(currentDatabase, dbCommand, vBorrowReader, true);
                sResult = DALDatabase.GetResult(currentDatabase, dbCommand);
            }
            catch (Exception ex)
            {
                //Rethrow the exception so that the LogFactory can catch the exception
                DALException.SendException(ex);
            }
            finally
            {
                if (dbCommand != null) dbCommand.Dispose();
            }
            // If SendException returns instead of throwing, sResult is still null here.
            return sResult;
        }



        /// <summary>
        /// Returns true when at least one pledge detail row exists for the given firm and serial
        /// number, and false when the count is zero.
        /// </summary>
        public bool CheckPRFNo(int vPRFNo, int vFirmNumber)
        {
            DbCommand dbCommand = null;
            bool prfno = false;
            string sCommandText = string.Empty;
            try
            {
                sCommandText = "select count(*) from TBLCDSLPLEDGEDTL where TBLCDSLPLEDGEDTL.nfirmnumber={0} and TBLCDSLPLEDGEDTL.nserialno = {1}";
                // The firm fills {0} and vPRFNo fills {1}, which is compared with the serial
                // number column, so firm 12 and PRF 345 give "...nfirmnumber=12 and
                // TBLCDSLPLEDGEDTL.nserialno = 345". Both values are ints, so the inserted text
                // holds only digits and an optional minus sign.
                sCommandText = string.Format(sCommandText, vFirmNumber, vPRFNo);
                dbCommand = currentDatabase.GetSqlStringCommand(sCommandText);
                object prfno1 = currentDatabase.ExecuteScalar(dbCommand);
                // count(*) always yields exactly one row, so ExecuteScalar returns the count, and
                // any positive count means a match exists.
                if (Convert.ToInt32(prfno1) > 0)
                    prfno = true;
                else
                    prfno = false;
            }
            catch (Exception ex)
            {
                //Rethrow the exception so that the LogFactory can catch the exception
                DALException.SendException(ex);
            }
            finally
            {
                if (dbCommand != null) dbCommand.Dispose();
            }
            // prfno stays false if SendException returns after an error.
            return prfno;
        }

        /// <summary>
        /// Save, Update, Delete the Pledge Details
        /// </summary>
        /// <param name="vParam"></param>
        /// <param name="vUact"></param>
        /// <returns></returns>
        public string SavePledgeDetails(PledgeParam vParam, string vUact)
        {
            DbCommand dbCommand = null;
            string vResult = string.Empty;
            try
            {
                string CommandText = string.Empty; 
              
                // The procedure is picked by comparing WindowType with enum names as strings. The
                // pledge accept/reject window uses sppledgeaccept, the external pledgor
                // accept/reject window uses spextpledgeaccept, and every other value, including
                // null, falls through to sppledge.
                if (vParam.WindowType == BelmeRa.Model.WindowType.TransactionsPledgeAcceptReject.ToString())
                {
                    CommandText = "dpcdsl.pk_pledge.sppledgeaccept";
                }
                else if (vParam.WindowType == BelmeRa.Model.WindowType.TransactionsExternalPledgorAcceptReject.ToString())
                {
                    CommandText = "dpcdsl.pk_pledge.spextpledgeaccept";
                }
                else
                    CommandText = "dpcdsl.pk_pledge.sppledge";

                dbCommand = currentDatabase.GetStoredProcCommand(CommandText);
                DALDatabase.SetResult(currentDatabase, dbCommand);
                // vUact is passed through unchanged as the action code.
                currentDatabase.AddInParameter(dbCommand, "icuact", DbType.String, vUact);
              
                currentDatabase.AddInParameter(dbCommand, "icfilename", DbType.String, vParam.IFileName);
                // The file directory is always sent empty, and only the file name comes from
                // vParam.
                currentDatabase.AddInParameter(dbCommand, "icfiledir", DbType.String, "");

                // The external pledgor procedure receives no serial number and no entry mode. The
                // other two procedures get SerialNo and an entry mode fixed at 0.
                if (vParam.WindowType != BelmeRa.Model.WindowType.TransactionsExternalPledgorAcceptReject.ToString())
                {
                    currentDatabase.AddInParameter(dbCommand, "inserialno", DbType.Int64, vParam.SerialNo);
                    currentDatabase.AddInParameter(dbCommand, "inentrymode", DbType.Int32, 0);
                }
                // ExecuteNonQuery is used because no cursor is bound; the outcome comes back only
                // through the result slot read next.
                currentDatabase.ExecuteNonQuery(dbCommand);
                vResult = DALDatabase.GetResult(currentDatabase, dbCommand);
            }
            catch (Exception ex)
            {
                //Rethrow the exception so that the LogFactory can catch the exception
                DALException.SendException(ex);
            }
            finally
            {
                if (dbCommand != null) dbCommand.Dispose();
            }

            return vResult;
        }

        /// <summary>
        /// To Get BO Name DAL
        /// </summary>
        /// <param name="vNFirmnumber"></param>
        /// <param name="vClientBoid"></param>
        /// <returns></returns>
        public string GetBOName(int vNFirmnumber, string vClientBoid)
        {
            DbCommand dbCommand = null;
            string sResult = string.Empty;
            try
            {
                // Looks up the BO name for a firm and client BO id. The answer comes back only as
                // result text, since no cursor or output parameter is bound.
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_pledge.getboname");
                DALDatabase.SetResult(currentDatabase, dbCommand);
                currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int32, vNFirmnumber);
                currentDatabase.AddInParameter(dbCommand, "icclientboid", DbType.String, vClientBoid);
                // ".NET" is sent as the caller marker and is the same on every call from this
                // method.
                currentDatabase.AddInParameter(dbCommand, "iccalledfrom", DbType.String, ".NET");
                currentDatabase.ExecuteNonQuery(dbCommand);
                sResult = DALDatabase.GetResult(currentDatabase, dbCommand);
            }
            catch (Exception ex)
            {
                //Rethrow the exception so that the LogFactory can catch the exception
                DALException.SendException(ex);
            }
            finally
            {
                if (dbCommand != null) dbCommand.Dispose();
            }
            return sResult;

        }
    }

}
