/*
 * Fetches client lists and letter data for common letters through a new RptLetters per call, bound
 * to the inherited currentDatabase. Both methods pass the current user's branch-login flag,
 * financial year and login name, add a trailing false, and read a status string back by reference.
 * The list fetch needs the trimmed status to equal "OK", while the data fetch checks only its
 * first two characters. Neither method catches exceptions, so errors from RptLetters go straight
 * to the caller.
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
    /// Declares no fields of its own; the database and the user context come from DALBase.
    /// </summary>
    public sealed class RptCommonLetterDAL : DALBase
    {
        /// <summary>
        /// CurrUserObj, set up through this constructor, is read on every fetch below.
        /// </summary>
        public RptCommonLetterDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        { }

        /// <summary>
        ///  To fetch the client list for common letters
        /// </summary>
        /// <param name="vFirmnumber">Firm Number</param>
        /// <param name="vFromdate">From Date</param>
        /// <param name="vTodate">To Date</param>
        /// <returns>DataTable</returns>
        public DataTable GetClientListForCommonLetter(long vFirmnumber, DateTime vFromdate, DateTime vTodate)
        {
            // Declare local variables.
            string lsCError = string.Empty;

            // Create a new transaction object
            RptLetters tran = new RptLetters();

            // Set Database for this Tranaction
            tran.OraConnection = currentDatabase;

            //call the business tier method
            DataTable lCTable = tran.GetClientListForCommonLetter(vFirmnumber, vFromdate, vTodate,
                               (CurrUserObj.IsBranchLogin == "Y"), CurrUserObj.CFINANCIALYEAR,
                               CurrUserObj.LoginName, ref lsCError, false);


            // Strict comparison: a status that begins with OK but carries more text still returns
            // null.
            if (lsCError.Trim() != "OK") return null;
            else return lCTable;

        }

        /// <summary>
        /// Takes the shared dormant, common, debit and DIS parameter object. Unlike the dormant and
        /// DIS fetches, it also passes IncludeFinance, the ledger balance date, the parameter's
        /// FinancialYear and nLedgerBal, and it sends no report output type. The user's
        /// CFINANCIALYEAR is still passed separately.
        /// </summary>
        public DataSet GetDataForCommonLetter(RptDormantCommonDebitDISCloseNoteLetterParamSC vRptDormantAndCommonAndDebitLetterParamSC)
        {
            // Declare local variables.
            string lsCError = "";

            // Create a new transaction object
            RptLetters tran = new RptLetters();

            // Set Database for this Tranaction
            tran.OraConnection = currentDatabase;

            //call the business tier method
            DataSet lDSet = tran.GetDataForCommonLetterData(
                    vRptDormantAndCommonAndDebitLetterParamSC.NFIRMNUMBER,
                    vRptDormantAndCommonAndDebitLetterParamSC.DFROMDATE,
                    vRptDormantAndCommonAndDebitLetterParamSC.DTODATE,
                    vRptDormantAndCommonAndDebitLetterParamSC.IncludeFinance,
                    vRptDormantAndCommonAndDebitLetterParamSC.DLDBALANCEDATE,
                    vRptDormantAndCommonAndDebitLetterParamSC.FinancialYear,
                    vRptDormantAndCommonAndDebitLetterParamSC.nLedgerBal,
                    vRptDormantAndCommonAndDebitLetterParamSC.CFROMCLIENTNAME,
                    vRptDormantAndCommonAndDebitLetterParamSC.CTOCLIENTNAME,
                    vRptDormantAndCommonAndDebitLetterParamSC.ALPHA,
                    vRptDormantAndCommonAndDebitLetterParamSC.CFROMCLIENTID,
                    vRptDormantAndCommonAndDebitLetterParamSC.CTOCLIENTID,
                    vRptDormantAndCommonAndDebitLetterParamSC.CODE,
                    vRptDormantAndCommonAndDebitLetterParamSC.UDSClients,
                    vRptDormantAndCommonAndDebitLetterParamSC.NONE,
                    vRptDormantAndCommonAndDebitLetterParamSC.CBRANCHCODE,
                    vRptDormantAndCommonAndDebitLetterParamSC.CGROUPCODE,
                    vRptDormantAndCommonAndDebitLetterParamSC.CFROMFAMILYCODE,
                    vRptDormantAndCommonAndDebitLetterParamSC.CTOFAMILYCODE,
                    vRptDormantAndCommonAndDebitLetterParamSC.CEXTRAGROUPCODE,
                    vRptDormantAndCommonAndDebitLetterParamSC.NSORTORDER,
                (CurrUserObj.IsBranchLogin == "Y"),
                CurrUserObj.CFINANCIALYEAR,
                CurrUserObj.LoginName,
                ref lsCError, false);

            // Prefix check: both "OK" and "OK: 12 rows" pass. There is no try block, so an empty
            // trimmed status makes Substring throw, and the exception reaches the caller.
            if (lsCError.Trim().Substring(0, 2) != "OK")
                return null;
            else
                return lDSet;

        }
    }
}
