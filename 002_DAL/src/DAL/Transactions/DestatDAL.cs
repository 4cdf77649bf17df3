/*
 * Loads destat requests, checks whether a DRF number is already recorded, and saves destat files.
 * GetDestat picks one of two query procedures depending on whether a DRF number was given, scopes
 * the query by the current user's financial year and branch-login flag, and reads three cursors
 * from one call into a BorrowReader. CheckDestatDRFNo runs a parameterised count query directly
 * against tblphysicaltodestat. SaveDestat calls sp_destat with the account and file name. All
 * three use the inherited currentDatabase and dispose their command when done.
 */
using System;
using System.Data;
using System.Data.Common;
using Model;
using Model.Authentication;
using Model.Transactions;

namespace DAL.Transactions
{
    public sealed class DestatDAL : DALBase
    {
        #region Constructor
        public DestatDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }
        #endregion Constructor
     
        public void GetDestat(Int32 vFirmnumber,String vcdrfno, DALBase.BorrowReader vBorrowReader)
        {
            DbCommand dbCommand = null;
            try
            {
                // A null DRF number selects sp_getdestatdetailswpf. Any non-null value, even an
                // empty string, selects the DRF variant.
                if (vcdrfno==null )
                   dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequerytransactions.sp_getdestatdetailswpf");
                else
                    dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequerytransactions.sp_getdestatdetailsdrfwpf");
                currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int32, vFirmnumber);
                // The DRF number, possibly null, is bound to the parameter named icclientboid in
                // both variants.
                currentDatabase.AddInParameter(dbCommand, "icclientboid", DbType.String, vcdrfno);
                // The financial year and branch-login flag come from the current user, so the rows
                // returned depend on who is signed in.
                currentDatabase.AddInParameter(dbCommand, "icfinancialyear", DbType.String, CurrUserObj.CFINANCIALYEAR);
                currentDatabase.AddInParameter(dbCommand, "icbranchlogin", DbType.String, CurrUserObj.IsBranchLogin);
                // Three cursors are registered in this order: main, details, then BO holding. Keep
                // this order and these names in step with both procedures.
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_destatmain");
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_destatdetails");
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_boholding");
                DALDatabase.ExecuteReader(currentDatabase, dbCommand, vBorrowReader,true);
            }
            catch (Exception error)
            {
                DALException.SendException(error);
            }
            finally
            {
                if (dbCommand != null) dbCommand.Dispose();
            }
        }

        public Boolean CheckDestatDRFNo(String vDRFNo, Int32 vFirmNumber)
        {
            DbCommand dbCommand = null;
            Boolean returnVal = false;
            String SqlStr = string.Empty;
            try
            {
                // Bind variables keep the DRF number and firm out of the SQL text. A row must
                // match both values, so the same DRF number under another firm does not count.
                SqlStr = "select count(*) from tblphysicaltodestat where cdrfnumber = :cdrfnumber and nfirmnumber = :nfirmnumber";
                dbCommand = currentDatabase.GetSqlStringCommand(SqlStr);
                // A null DRF number is bound as an empty string rather than passed through as
                // null.
                currentDatabase.AddInParameter(dbCommand, "cdrfnumber", DbType.String, vDRFNo ?? string.Empty);
                currentDatabase.AddInParameter(dbCommand, "nfirmnumber", DbType.Int32, vFirmNumber);
                object count = currentDatabase.ExecuteScalar(dbCommand);
                // Any count above zero means the number is already recorded. For example, a count
                // of 1 gives true and a count of 0 gives false.
                if (Convert.ToInt32(count) > 0)
                    returnVal = true;
                else
                    returnVal = false;

            }
            catch (Exception error)
            {
                DALException.SendException(error);
            }
            finally
            {
                if (dbCommand != null) dbCommand.Dispose();
            }
            // returnVal starts as false and changes only after the count has been read.
            return returnVal;
        }

        /// <summary>
        /// Unlike the other saves, this one takes no firm number and runs no role check. The
        /// procedure receives only the account, the file name and an empty directory.
        /// </summary>
        public String SaveDestat(String vICUACT, String vFileName)
        {
            DbCommand dbCommand = null;
            String result = null;
            try
            {
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.sp_destat");
                DALDatabase.SetResult(currentDatabase, dbCommand);

                currentDatabase.AddInParameter(dbCommand, "icuact", DbType.String, vICUACT);
                currentDatabase.AddInParameter(dbCommand, "icfilename", DbType.String, vFileName);
                // The directory parameter here is named icfiledir, not icfiledirectory as in the
                // other procedures, and must match sp_destat's own name.
                currentDatabase.AddInParameter(dbCommand, "icfiledir", DbType.String,"");
                
                currentDatabase.ExecuteNonQuery(dbCommand);
                result = DALDatabase.GetResult(currentDatabase, dbCommand);
            }
            catch (Exception error)
            {
                DALException.SendException(error);
            }
            finally
            {
                if (dbCommand != null) dbCommand.Dispose();
            }
            return result;
        }
    }
}
