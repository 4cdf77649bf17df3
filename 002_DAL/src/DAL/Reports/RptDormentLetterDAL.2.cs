/*
 * Fetches client lists and letter data for dormant letters through a fresh RptLetters per call,
 * bound to the inherited currentDatabase. Both methods pass the user's branch-login flag (true
 * only when IsBranchLogin is exactly "Y"), financial year and login name, add a trailing false,
 * and take a status back by reference. The list fetch requires the trimmed status to be exactly
 * "OK", while the data fetch accepts any status starting with OK. Both methods catch exceptions,
 * report them to DALException.SendException and return null.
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
    /// Declares no fields; the database and the user come from DALBase.
    /// </summary>
    public sealed class RptDormentLetterDAL : DALBase
    {
        /// <summary>
        /// CurrUserObj, set up through this constructor, is read on each fetch below.
        /// </summary>
        public RptDormentLetterDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        { }

        /// <summary>
        ///  To fetch the client list for dormant letters
        /// </summary>
        /// <param name="vFirmnumber">Firm Number</param>
        /// <param name="vFromdate">From Date</param>
        /// <param name="vTodate">To Date</param>
        /// <returns>DataTable</returns>
        public DataTable GetClientListForDormentLetter(long vFirmnumber, DateTime vFromdate, DateTime vTodate)
        {
            // Declare local variables.
            string lsCError = string.Empty;
            // Creating RptLetters and fetching both sit in the try, so any failure yields null.
            try
            {
                // Create a new transaction object
                RptLetters tran = new RptLetters();

                // Set Database for this Tranaction
                tran.OraConnection = currentDatabase;

                //call the business tier method
                DataTable lCTable = tran.GetClientListForDormentLetter(vFirmnumber, vFromdate, vTodate, (CurrUserObj.IsBranchLogin == "Y"),
                                    CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName, ref lsCError, false);

                // Exact comparison: extra text after OK discards the table.
                if (lsCError.Trim() != "OK") return null;
                else return lCTable;
            }
            catch (Exception ex)
            {
                // Reported, then returned as the same null a bad status gives.
                DALException.SendException(ex);
                return null;
            }          
        }

        /// <summary>
        /// Uses the shared dormant, common, debit and DIS parameter object. It passes the report
        /// output type as a string but none of the finance, ledger-balance or IsUnusedSlip fields.
        /// </summary>
        public DataSet GetDataForRptDormentLetter(RptDormantCommonDebitDISCloseNoteLetterParamSC vRptDormantAndCommonAndDebitLetterParamSC)
        {
            // Declare local variables.
            string lsCError = string.Empty;

            // A null parameter object also ends in the catch, since its fields are read inside the
            // try.
            try
            {
                // Create a new transaction object
                RptLetters tran = new RptLetters();

                // Set Database for this Tranaction
                tran.OraConnection = currentDatabase;

                //call the business tier method
                DataSet lDSet = tran.GetDataForRptDormentLetterData(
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
                                vRptDormantAndCommonAndDebitLetterParamSC.NSORTORDER,
                                (CurrUserObj.IsBranchLogin == "Y"),
                                CurrUserObj.CFINANCIALYEAR,
                                CurrUserObj.LoginName,
                                vRptDormantAndCommonAndDebitLetterParamSC.REPORTOUTPUTTYPE.ToString(),
                                ref lsCError, false);

                // Prefix check: "OK" and "OK with warnings" both return the DataSet. A status
                // under two characters throws in Substring and falls into the catch.
                if (lsCError.Trim().Substring(0, 2) != "OK")
                    return null;
                else
                    return lDSet;
                }
                catch (Exception ex)
                {
                    // Every caught exception becomes null after being reported.
                    DALException.SendException(ex);
                    return null;
                }
            } 
    }
}
