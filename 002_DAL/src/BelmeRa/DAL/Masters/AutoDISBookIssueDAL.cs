/*
 * Supports issuing instruction-slip books automatically to a set of accounts. The first call takes
 * a firm, an account type and an opening date. It fills the reader with eligible accounts,
 * dispatch modes and lots, and returns the starting book number from an output parameter. The save
 * call then sends the chosen issue, dispatch and receipt dates, dispatch code, instruction type,
 * lot and book number, and returns the procedure's status text. Neither method keeps state between
 * calls.
 */
using DAL;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Model;
using Model.Authentication;
using Model.Masters;
using System;
using System.Data;
using System.Data.Common;
using System.Globalization;


namespace BelmeRa.DAL.Masters
{
    public sealed class AutoDISBookIssueDAL : DALBase
    {
        /// <summary>
        /// The constructor stores the user passed in, in addition to handing it to the base class.
        /// </summary>
        private UserSC CurrUserObj { get; set; }

        /// <summary>
        /// Constructor for AutoDISBookIssueDAL
        /// </summary>
        /// <param name="vCurrUserObj"></param>
        public AutoDISBookIssueDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
            this.CurrUserObj = vCurrUserObj;
        }

        /// <summary>
        /// Get Auto DIS Client Details
        /// </summary>
        /// <param name="vNFirmNumber"></param>
        /// <param name="vAccountType"></param>
        /// <param name="vAccountOpenDate"></param>
        /// <param name="vBorrowReader"></param>
        /// <returns></returns>
        public long GetAutoDISClientDetails(int vNFirmNumber, string vAccountType, DateTime vAccountOpenDate, BorrowReader vBorrowReader)
        {
            DbCommand dbCommand = null;
            try
            {
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_chequebook.spgetautodisdetails");
                // The output parameter is declared before the inputs, with a size of 5000.
                currentDatabase.AddOutParameter(dbCommand, "onstartbookno", DbType.Int64, 5000);
                currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int32, vNFirmNumber);
                currentDatabase.AddInParameter(dbCommand, "icclientpoa", DbType.String, vAccountType);
                // The invariant culture keeps the slashes in the date as literal characters,
                // whatever the thread's culture is.
                currentDatabase.AddInParameter(dbCommand, "icdate", DbType.String, vAccountOpenDate.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture));

                // The three cursors come back in this order: BO accounts, dispatch modes, lots.
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_boaccounts");
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_dispatchmode");
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_lot");
                DALDatabase.ExecuteReader(currentDatabase, dbCommand, vBorrowReader, true);
                // The output value can only be read after the reader has run the procedure.
                string nextBook = DALDatabase.GetValue(currentDatabase, dbCommand, "onstartbookno");
                // A blank value falls through to the final return of 0. A non-numeric value makes
                // Convert throw, and the catch block handles it.
                if (!string.IsNullOrWhiteSpace(nextBook))
                    return Convert.ToInt64(nextBook);
            }
            catch (Exception exception)
            {
                DALException.SendException(exception);
            }
            finally
            {
                if (dbCommand != null)
                    dbCommand.Dispose();
            }
            // A result of 0 means either that no starting book number came back or that the call
            // failed and SendException returned.
            return 0;
        }

        /// <summary>
        /// Function to save Auto DIS Client Details
        /// </summary>
        /// <param name="vAutoDISBookIssueParam"></param>
        /// <param name="vBorrowReader"></param>
        /// <returns></returns>
        public string SaveAutoDISClientDetails(AutoDISBookIssueParam vAutoDISBookIssueParam, BorrowReader vBorrowReader)
        {
            DbCommand dbCommand = null;
            // Starts as null rather than empty, so a failed save returns null.
            string returnResult = null;
            try
            {
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_chequebook.spsaveautodisdetails");
                DALDatabase.SetResult(currentDatabase, dbCommand);
                currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int32, vAutoDISBookIssueParam.NFIRMNUMBER);
                // The issue, dispatch and receipt dates are all sent as dd/MM/yyyy text.
                currentDatabase.AddInParameter(dbCommand, "idissuedate", DbType.String, vAutoDISBookIssueParam.DDATEOFISSUE.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture));
                currentDatabase.AddInParameter(dbCommand, "icclientpoa", DbType.String, vAutoDISBookIssueParam.CACCOUNTTYPE);
                currentDatabase.AddInParameter(dbCommand, "iddispatchdate", DbType.String, vAutoDISBookIssueParam.DDATEOFDISPATCH.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture));
                currentDatabase.AddInParameter(dbCommand, "indispatccode", DbType.Int32, vAutoDISBookIssueParam.NDISPATCHCODE);
                currentDatabase.AddInParameter(dbCommand, "infiletype", DbType.Int32, vAutoDISBookIssueParam.NINSTRUCTIONTYPE);
                currentDatabase.AddInParameter(dbCommand, "inlot", DbType.Int32, vAutoDISBookIssueParam.NLOTNO);
                // The book number is bound as Int32, while the starting number is read back as
                // Int64 in GetAutoDISClientDetails.
                currentDatabase.AddInParameter(dbCommand, "inbooknumber", DbType.Int32, vAutoDISBookIssueParam.NBOOKNO);
                currentDatabase.AddInParameter(dbCommand, "idreceiptdate", DbType.String, vAutoDISBookIssueParam.DDATEOFRECEIPT.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture));
                currentDatabase.AddInParameter(dbCommand, "icfilename", DbType.String, vAutoDISBookIssueParam.CFILENAME);
                // The cursor rows go to the reader before the result slot is read.
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_autodis");
                DALDatabase.ExecuteReader(currentDatabase, dbCommand, vBorrowReader);
                returnResult = DALDatabase.GetResult(currentDatabase, dbCommand);
            }
            catch (Exception exception)
            {
                DALException.SendException(exception);
            }
            finally
            {
                if (dbCommand != null)
                    dbCommand.Dispose();
            }
            // This is null when an exception was handed to SendException.
            return returnResult;
        }

    }
}
