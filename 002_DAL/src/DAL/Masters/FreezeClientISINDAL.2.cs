/*
 * Reads and records ISIN-level freezes for a client account through stored procedures on the
 * inherited database handle. The read method looks up one client and internal reference number,
 * and streams eight cursors into a BorrowReader: the freeze header, its ISIN lines, five lookup
 * sets and the client's holdings. The freeze and unfreeze save methods work from an import file
 * name, and the freeze save also passes an action code. Each save returns the procedure's status
 * string, and every method disposes its command in finally and passes exceptions to
 * DALException.SendException.
 */
using System;
using System.Data;
using System.Data.Common;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using Microsoft.Practices.EnterpriseLibrary.Data;
using BelmeRa.Model.Masters.Client;

namespace DAL.Masters
{
    public sealed class FreezeClientISINDAL : DALBase
    {
        #region Constructor
        public FreezeClientISINDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }
        #endregion

        #region Freeze Client ISIN Details
        public void GetFreezeClientISINDetails(FreezeClientISINSC vFreezeClientISINSC, BorrowReader vBorrowReader)
        {
            // The command starts as null so the finally block disposes it only if it was created.
            DbCommand cmdGetFreezeClientISINDetails = null;

            try
            {
                cmdGetFreezeClientISINDetails = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequerytransactions.sp_getclientisinfreezed");

                currentDatabase.AddInParameter(cmdGetFreezeClientISINDetails, "infirmnumber", System.Data.DbType.Int32, vFreezeClientISINSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(cmdGetFreezeClientISINDetails, "icclientboid", System.Data.DbType.String, vFreezeClientISINSC.CCLIENTBOID);
                // The internal reference number narrows the lookup to one freeze request for the
                // client.
                currentDatabase.AddInParameter(cmdGetFreezeClientISINDetails, "ICINTERNALREFNO", System.Data.DbType.String, vFreezeClientISINSC.CFREEZEINTREFNO);

                // Eight cursors are registered in this order, so the reader sees the freeze
                // header, ISIN lines, reason, freeze-for, activation type, sub-option,
                // initiated-by and client holdings.
                DALDatabase.AddCursor(currentDatabase, cmdGetFreezeClientISINDetails, "cur_out_freezedetails");
                DALDatabase.AddCursor(currentDatabase, cmdGetFreezeClientISINDetails, "cur_out_freezeisindetails");
                DALDatabase.AddCursor(currentDatabase, cmdGetFreezeClientISINDetails, "cur_out_freezereason");
                DALDatabase.AddCursor(currentDatabase, cmdGetFreezeClientISINDetails, "cur_out_freezefor");
                DALDatabase.AddCursor(currentDatabase, cmdGetFreezeClientISINDetails, "cur_out_activationtype");
                DALDatabase.AddCursor(currentDatabase, cmdGetFreezeClientISINDetails, "cur_out_suboption");
                DALDatabase.AddCursor(currentDatabase, cmdGetFreezeClientISINDetails, "cur_out_initiatedby");
                DALDatabase.AddCursor(currentDatabase, cmdGetFreezeClientISINDetails, "cur_out_clientholding");
                // Rows reach the caller only through vBorrowReader; the method returns nothing.
                DALDatabase.ExecuteReader(currentDatabase, cmdGetFreezeClientISINDetails, vBorrowReader, true);

            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (cmdGetFreezeClientISINDetails != null)
                    cmdGetFreezeClientISINDetails.Dispose();
            }
        }

        /// <summary>
        /// To Save Freeze Client ISIN Details
        /// </summary>
        /// <param name="vFreezeClientISINSC"></param>
        /// <param name="vIUACT"></param>
        /// <returns></returns>
        public string SaveFreezeClientISINDetails(FreezeClientISINSC vFreezeClientISINSC, string vIUACT)
        {
            // The result starts empty, so a call that fails before GetResult does not return null.
            string result = string.Empty;
            DbCommand cmdInsertUpdateFreezeClientISIN = null;
            try
            {
                cmdInsertUpdateFreezeClientISIN = currentDatabase.GetStoredProcCommand("dpcdsl.pk_clientfreezeunfreeze.sp_cdslfreezeisin");

                // SetResult is called before execution so that GetResult can read the status from
                // this command afterwards.
                DALDatabase.SetResult(currentDatabase, cmdInsertUpdateFreezeClientISIN);

                currentDatabase.AddInParameter(cmdInsertUpdateFreezeClientISIN, "infirmnumber", System.Data.DbType.Int32, vFreezeClientISINSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(cmdInsertUpdateFreezeClientISIN, "icuact", System.Data.DbType.String, vIUACT);
                // The ISIN freeze details come from the named import file rather than from
                // per-ISIN parameters.
                currentDatabase.AddInParameter(cmdInsertUpdateFreezeClientISIN, "icimportfilename", System.Data.DbType.AnsiString, vFreezeClientISINSC.CFILENAME);

                currentDatabase.ExecuteNonQuery(cmdInsertUpdateFreezeClientISIN);
                result = DALDatabase.GetResult(currentDatabase, cmdInsertUpdateFreezeClientISIN);

            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (cmdInsertUpdateFreezeClientISIN != null)
                    cmdInsertUpdateFreezeClientISIN.Dispose();
            }
            return result;
        }

        /// <summary>
        /// To Save UnFreeze Client ISIN Details
        /// </summary>
        /// <param name="vFreezeClientISINSC"></param>
        /// <returns></returns>
        public string SaveUnFreezeClientISINDetails(FreezeClientISINSC vFreezeClientISINSC)
        {
            // The result starts empty, so a call that fails before GetResult does not return null.
            string result = string.Empty;
            DbCommand cmdInsertUpdateFreezeClientISIN = null;
            try
            {
                // The unfreeze call takes the same file-based input as the freeze call, but
                // without an action code.
                cmdInsertUpdateFreezeClientISIN = currentDatabase.GetStoredProcCommand("dpcdsl.pk_clientfreezeunfreeze.sp_cdslunfreezeisin");

                DALDatabase.SetResult(currentDatabase, cmdInsertUpdateFreezeClientISIN);

                currentDatabase.AddInParameter(cmdInsertUpdateFreezeClientISIN, "infirmnumber", System.Data.DbType.Int32, vFreezeClientISINSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(cmdInsertUpdateFreezeClientISIN, "icimportfilename", System.Data.DbType.AnsiString, vFreezeClientISINSC.CFILENAME);

                currentDatabase.ExecuteNonQuery(cmdInsertUpdateFreezeClientISIN);
                // The status is read after ExecuteNonQuery, once the procedure has processed the
                // file.
                result = DALDatabase.GetResult(currentDatabase, cmdInsertUpdateFreezeClientISIN);

            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (cmdInsertUpdateFreezeClientISIN != null)
                    cmdInsertUpdateFreezeClientISIN.Dispose();
            }
            return result;
        }
        #endregion
    }
}
