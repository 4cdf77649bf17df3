/*
 * Reads the charge description options and runs the procedure that applies new charge descriptions
 * from a file. GetChangeFeesDescriptionDetails takes no filter and hands the cur_out_options
 * cursor to the caller's BorrowReader. SaveChangeFeesDescriptionDetails sends the file name with
 * the user value and returns the procedure's status text.
 */
using System;
using System.Data;
using System.Data.Common;
using DAL;
using BelmeRa.Model.AddOnUtility;
using BelmeRa.Model.Authentication;

namespace DAL.AddOnUtility
{
    public sealed class ChangeFeesDescriptionDAL : DALBase
    {
        public ChangeFeesDescriptionDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        public void GetChangeFeesDescriptionDetails(BorrowReader vBorrowReader)
        {
            DbCommand lDbCommand = null;
            try
            {
                lDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryutils.sp_getnewchargedescription");
                DALDatabase.SetResult(currentDatabase, lDbCommand);
                DALDatabase.AddCursor(currentDatabase, lDbCommand, "cur_out_options");
                DALDatabase.ExecuteReader(currentDatabase, lDbCommand, vBorrowReader, true);
            }
            catch (Exception err)
            {
                DALException.SendException(err);
            }
            finally
            {
                if (lDbCommand != null) lDbCommand.Dispose();
            }
        }

        /// <summary>
        /// Only the user value and the file name are sent. Unlike the other save methods here, it
        /// passes no firm number or financial year.
        /// </summary>
        public string SaveChangeFeesDescriptionDetails(string vCFileName, string vCUact)
        {
            string vResult = string.Empty;
            DbCommand lDbCommand = null;

            try
            {
                lDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryutils.sp_chargenew");
                DALDatabase.SetResult(currentDatabase, lDbCommand);
                currentDatabase.AddInParameter(lDbCommand, "ICUACT", DbType.String, vCUact);
                currentDatabase.AddInParameter(lDbCommand, "ICFILENAME", DbType.String, vCFileName);
                currentDatabase.ExecuteNonQuery(lDbCommand);
                // The status is read after execution through the result parameter registered by
                // SetResult.
                vResult = DALDatabase.GetResult(currentDatabase, lDbCommand);
            }
            catch (Exception err)
            {
                DALException.SendException(err);
            }
            finally
            {
                if (lDbCommand != null) lDbCommand.Dispose();
            }
            return vResult;
        }
    }
}
