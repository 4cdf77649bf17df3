/*
 * Fetches client lists and letter data for internal rejection letters through a fresh RptLetters
 * per call, connected to the inherited currentDatabase. Both methods add the user's branch-login
 * flag, financial year and login name, and read a status string back by reference. A result is
 * returned only when that status is exactly "OK" after trimming. Both methods catch exceptions,
 * hand them to DALException.SendException and return null, so errors and failed statuses look
 * alike to callers.
 */
#region USING DIRECTIVES

using System;
using System.Data;

using Microsoft.Practices.EnterpriseLibrary.Data;
using Oracle.ManagedDataAccess.Client;
using DAL;

using BelmeRa.Model.Reports;
using BelmeRa.Model.Authentication;
using TelraVio;

#endregion

namespace DAL.Reports
{
    /// <summary>
    /// Declares no fields; it relies on currentDatabase and CurrUserObj from DALBase.
    /// </summary>
    public sealed class RptInternalRejectionClientLetterDAL : DALBase
    {
        /// <summary>
        /// CurrUserObj, set up through this constructor, supplies the branch flag, financial year
        /// and login name below.
        /// </summary>
        public RptInternalRejectionClientLetterDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        { }

        /// <summary>
        ///  To fetch the client list for internal rejection letters
        /// </summary>
        /// <param name="vFirmnumber">Firm Number</param>
        /// <param name="vFromdate">From Date</param>
        /// <param name="vTodate">To Date</param>
        /// <returns>DataTable</returns>
        public DataTable GetClientListForInternalRejectionClientLetter(long vFirmnumber, DateTime vFromdate, DateTime vTodate)
        {
            // Declare local variables.
            string lsCError = string.Empty;

            // The try covers creation, connection and fetch, so any of them failing returns null.
            try
            {
                // Create a new transaction object
                RptLetters tran = new RptLetters();

                // Set Database for this Tranaction
                tran.OraConnection = currentDatabase;

                //call the business tier method
                DataTable lCTable = tran.GetClientListForInternalRejectionClientLetter(
                    vFirmnumber, vFromdate,vTodate,
                    (CurrUserObj.IsBranchLogin == "Y"), CurrUserObj.CFINANCIALYEAR,
                    CurrUserObj.LoginName, ref lsCError);

                // Strict match: only "OK" with surrounding white space keeps the table.
                if (lsCError.Trim() != "OK")
                    return null;
                else
                    return lCTable;
            }
            catch (Exception ex)
            {
                // The caller sees only null; the exception itself goes to SendException.
                DALException.SendException(ex);
                return null;
            }
        }

        /// <summary>
        /// Takes its own parameter type and passes SelectionFrom, SelectionTo and nInstId in place
        /// of the RRN or DRN ranges used elsewhere. It sends no report output type and adds a
        /// trailing false.
        /// </summary>
        public DataSet GetDataForInternalRejectionClientLetter(RptInternalRejectionAndClientModifyLetterParamSC vRptInternalRejectionLetterParamSC)
        {
            // Declare local variables.
            string lsCError = string.Empty;

            // Reading the parameter object's fields happens inside the try, so a null argument
            // also ends in null.
            try
            {
                // Create a new transaction object
                RptLetters tran = new RptLetters();

                // Set Database for this Tranaction
                tran.OraConnection = currentDatabase;

                //call the business tier method
                DataSet lDSet = tran.GetDataForInternalRejectionClientLetterData(
                          vRptInternalRejectionLetterParamSC.NFIRMNUMBER,
                          vRptInternalRejectionLetterParamSC.NSORTORDER,
                          vRptInternalRejectionLetterParamSC.CODE,
                          vRptInternalRejectionLetterParamSC.CFROMCLIENTID,
                          vRptInternalRejectionLetterParamSC.CTOCLIENTID,
                          vRptInternalRejectionLetterParamSC.ALPHA,
                          vRptInternalRejectionLetterParamSC.CFROMCLIENTNAME,
                          vRptInternalRejectionLetterParamSC.CTOCLIENTNAME,
                          vRptInternalRejectionLetterParamSC.NONE,
                          vRptInternalRejectionLetterParamSC.UDSClients,
                          vRptInternalRejectionLetterParamSC.SelectionFrom,
                          vRptInternalRejectionLetterParamSC.SelectionTo,
                          vRptInternalRejectionLetterParamSC.DFROMDATE,
                          vRptInternalRejectionLetterParamSC.DTODATE,
                          vRptInternalRejectionLetterParamSC.nInstId,
                    (CurrUserObj.IsBranchLogin == "Y"),
                          CurrUserObj.CFINANCIALYEAR,
                          CurrUserObj.LoginName,
                          ref lsCError, false);

                // Unlike the common and dormant data fetches, the whole trimmed status must equal
                // "OK".
                if (lsCError.Trim() != "OK")
                    return null;
                else
                    return lDSet;
                }
                catch (Exception ex)
                {
                    // Reports the exception and returns null, the same as an error status.
                    DALException.SendException(ex);
                    return null;
                }
            } 
    }
}
