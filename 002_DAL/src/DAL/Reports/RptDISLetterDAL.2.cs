/*
 * Fetches client lists and letter data for DIS letters through a new RptLetters per call,
 * connected to the inherited currentDatabase. Each method forwards its filters with the current
 * user's branch-login flag (true only for exactly "Y"), financial year and login name. A status
 * comes back through a ref parameter, and the result is returned only when that status is exactly
 * "OK" after trimming. Both methods wrap their work in try/catch, which hands any exception to
 * DALException.SendException and returns null. Callers therefore get the same null for an error
 * status and for a thrown exception.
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
    /// Declares no fields of its own; it relies on currentDatabase and CurrUserObj from DALBase.
    /// </summary>
    public sealed class RptDISLetterDAL : DALBase
    {
        /// <summary>
        /// CurrUserObj, set up through this constructor, is read inside each fetch and so inside
        /// its try block.
        /// </summary>
        public RptDISLetterDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        { }

        /// <summary>
        ///  To fetch the client list for DIS letters
        /// </summary>
        /// <param name="vFirmnumber">Firm Number</param>
        /// <param name="vFromDate">From Date</param>
        /// <param name="vTodate">To Date</param>
        /// <returns>DataTable</returns>
        public DataTable GetClientListForDISLetter(long vFirmnumber, DateTime vFromDate, DateTime vTodate)
        {
            // Declare local variables.
            string lsCError = string.Empty;

            // The try covers creating RptLetters as well as the fetch, so a failure at any step
            // comes back as null.
            try
            {
                // Create a new transaction object
                RptLetters tran = new RptLetters();

                // Set Database for this Tranaction
                tran.OraConnection = currentDatabase;

                // The trailing false matches the common and dormant list fetches; the comparison
                // against "Y" is case-sensitive.
                DataTable lCTable = tran.GetClientListForDISLetter(vFirmnumber, vFromDate, vTodate,
                    (CurrUserObj.IsBranchLogin == "Y"), CurrUserObj.CFINANCIALYEAR,
                    CurrUserObj.LoginName, ref lsCError, false);

                // Any text beyond "OK" and surrounding white space discards the table.
                if (lsCError.Trim() != "OK")
                    return null;
                else
                    return lCTable;
            }
            catch (Exception ex)
            {
                // The exception is reported before the fallback; the caller learns of it only
                // through the null.
                DALException.SendException(ex);
                return null;
            }
        }

        /// <summary>
        /// Uses the same parameter object as the common and dormant letters. This fetch also passes
        /// IsUnusedSlip and the report output type as a string, and it leaves out the finance and
        /// ledger-balance fields.
        /// </summary>
        public DataSet GetDataForRptDISLetter(RptDormantCommonDebitDISCloseNoteLetterParamSC vRptDormantAndCommonAndDebitLetterParamSC)
        {
            // Declare local variables.
            string lsCError = "";

            // As in the list fetch, the whole sequence sits inside the try.
            try
            {
                // Create a new transaction object
                RptLetters tran = new RptLetters();

                // Set Database for this Tranaction
                tran.OraConnection = currentDatabase;

                //call the business tier method
                DataSet lDSet = tran.GetDataForRptDISLetter(
                               vRptDormantAndCommonAndDebitLetterParamSC.NFIRMNUMBER,
                                vRptDormantAndCommonAndDebitLetterParamSC.DFROMDATE,
                                vRptDormantAndCommonAndDebitLetterParamSC.DTODATE,
                                vRptDormantAndCommonAndDebitLetterParamSC.CBRANCHCODE,
                                vRptDormantAndCommonAndDebitLetterParamSC.CGROUPCODE,
                                vRptDormantAndCommonAndDebitLetterParamSC.CFROMFAMILYCODE,
                                vRptDormantAndCommonAndDebitLetterParamSC.CTOFAMILYCODE,
                                vRptDormantAndCommonAndDebitLetterParamSC.CFROMCLIENTNAME,
                                vRptDormantAndCommonAndDebitLetterParamSC.CTOCLIENTNAME,
                                vRptDormantAndCommonAndDebitLetterParamSC.ALPHA,
                                vRptDormantAndCommonAndDebitLetterParamSC.CFROMCLIENTID,
                                vRptDormantAndCommonAndDebitLetterParamSC.CTOCLIENTID,
                                vRptDormantAndCommonAndDebitLetterParamSC.CODE,
                                vRptDormantAndCommonAndDebitLetterParamSC.UDSClients,
                                vRptDormantAndCommonAndDebitLetterParamSC.NONE,
                                vRptDormantAndCommonAndDebitLetterParamSC.CEXTRAGROUPCODE,
                                vRptDormantAndCommonAndDebitLetterParamSC.NSORTORDER,
                                vRptDormantAndCommonAndDebitLetterParamSC.IsUnusedSlip,
                                (CurrUserObj.IsBranchLogin == "Y"),
                                CurrUserObj.CFINANCIALYEAR,
                                CurrUserObj.LoginName,
                                vRptDormantAndCommonAndDebitLetterParamSC.REPORTOUTPUTTYPE.ToString(),
                                ref lsCError, false);

                    // The dormant and common data fetches test only the first two characters; this
                    // one needs the whole trimmed status to be "OK".
                    if (lsCError.Trim() != "OK")
                        return null;
                    else
                        return lDSet;
                }
                catch (Exception ex)
                {
                    // Reported exceptions and failed statuses both end in null here.
                    DALException.SendException(ex);
                    return null;
                }

        }
    }
}
