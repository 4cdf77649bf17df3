/*
 * Serves a destat page through three operations. A query returns three result sets for a firm,
 * either for all records or for one DRF number. An existence check reports whether a DRF number is
 * already stored for a firm, and a save submits a file to the destat procedure. The query and the
 * save use stored procedures with the DALDatabase helpers, while the check runs a parameterised
 * count directly against the table.
 */
using System;
using System.Linq;
using System.Data.Common;
using System.Data;
using BelmeRa.Model;
using BelmeRa.Model.Transactions;
using BelmeRa.Model.Authentication;

using Oracle.ManagedDataAccess.Client; //oracle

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

        #region Public Methods


        /// <summary>
        /// This method is having code to call the stored procedure
        /// for Query page of DESTAT
        /// </summary>
        /// <param name="vFirmnumber"></param>
        /// <param name="vcdrfno"></param>
        /// <param name="vBorrowReader"></param>
        public void GetDestat(int vFirmnumber, string vcdrfno, BorrowReader vBorrowReader)
        {
            DbCommand objCmd = null;

            try
            {
                // Only null selects the first procedure; any non-null value selects the DRF
                // procedure.
                if (vcdrfno == null)
                {
                    objCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequerytransactions.sp_getdestatdetailswpf");
                }
                else
                {
                    objCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequerytransactions.sp_getdestatdetailsdrfwpf");

                }
                currentDatabase.AddInParameter(objCmd, "infirmnumber", DbType.Int32, vFirmnumber);
                // Both procedures receive the same four inputs, so in the null case icclientboid
                // is bound with null. The financial year and the branch-login value come from the
                // current user, not from the caller.
                currentDatabase.AddInParameter(objCmd, "icclientboid", DbType.String, vcdrfno);
                currentDatabase.AddInParameter(objCmd, "icfinancialyear", DbType.String, CurrUserObj.CFINANCIALYEAR);
                currentDatabase.AddInParameter(objCmd, "icbranchlogin", DbType.String, CurrUserObj.IsBranchLogin);
                // All three cursors are registered on one command, so a single ExecuteReader call
                // passes all three result sets to the reader.
                DALDatabase.AddCursor(currentDatabase, objCmd, "cur_out_destatmain");
                DALDatabase.AddCursor(currentDatabase, objCmd, "cur_out_destatdetails");
                DALDatabase.AddCursor(currentDatabase, objCmd, "cur_out_boholding");
                DALDatabase.ExecuteReader(currentDatabase, objCmd, vBorrowReader,true);
            }
            catch (Exception e)
            {
                DALException.SendException(e);
            }
            finally
            {
                if (objCmd != null)
                    objCmd.Dispose();
            }
        }

        /// <summary>
        /// This method checks the existance of DRF NO before saving destat
        /// </summary>
        /// <param name="vDRFNo"></param>
        /// <param name="vFirmNumber"></param>
        /// <returns></returns>
        public bool CheckDestatDRFNo(string vDRFNo, int vFirmNumber)
        {
            DbCommand objCmd = null;
            bool strReturn = false;

            string strSQL = string.Empty;

            try
            {
                // Bind variables keep the DRF number out of the SQL text. The count is limited to
                // one firm, so the same DRF number stored under another firm does not count.
                strSQL = @"select count(*) from TBLCDSLPHYSICALTODESTAT where cdrfnumber = :cdrfnumber and nfirmnumber = :nfirmnumber";
                objCmd = currentDatabase.GetSqlStringCommand(strSQL);
                currentDatabase.AddInParameter(objCmd, "cdrfnumber", DbType.String, vDRFNo);
                currentDatabase.AddInParameter(objCmd, "nfirmnumber", DbType.Int32, vFirmNumber);

                object objRes = currentDatabase.ExecuteScalar(objCmd);

                // Any count above zero gives true, so one or three matching rows both return true
                // and zero returns false. Convert.ToInt32 accepts the numeric type the provider
                // returns for count(*), and it turns a null scalar into 0.
                if (Convert.ToInt32(objRes) > 0) //record exist
                {
                    strReturn = true;
                }
                else
                {
                    strReturn = false;
                }

            }
            catch (Exception e)
            {
                DALException.SendException(e);
            }
            finally
            {
                if (objCmd != null)
                    objCmd.Dispose();
            }

            // This stays false when the query fails and the catch block returns.
            return strReturn;
        }


        /// <summary>
        /// This method is used to save the details in Destat page
        /// </summary>
        /// <param name="vICUACT"></param>
        /// <param name="vFileName"></param>
        /// <returns></returns>
        public string SaveDestat(string vICUACT, string vFileName)
        {
            DbCommand objCmd = null;
            string strReturn = null;

            try
            {

                // Unlike the other saves in these classes, no firm number is bound and no role
                // check runs first. The directory parameter is named icfiledir and receives a
                // constant empty string.
                objCmd = currentDatabase.GetStoredProcCommand("dpcdsl.sp_destat");
                DALDatabase.SetResult(currentDatabase, objCmd);
                currentDatabase.AddInParameter(objCmd, "icuact", DbType.String, vICUACT);
                currentDatabase.AddInParameter(objCmd, "icfilename", DbType.String, vFileName);

                currentDatabase.AddInParameter(objCmd, "icfiledir", DbType.String, "");

                currentDatabase.ExecuteNonQuery(objCmd);
                strReturn = DALDatabase.GetResult(currentDatabase, objCmd);
            }
            catch (Exception e)
            {
                DALException.SendException(e);
            }
            finally
            {
                if (objCmd != null)
                    objCmd.Dispose();
            }

            // This is null unless GetResult ran.
            return strReturn;
        }
        #endregion Public Methods
    }
}
