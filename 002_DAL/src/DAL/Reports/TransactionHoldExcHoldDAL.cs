/*
 * Fetches client transaction and holding statements, exceptional-holding data and the
 * transaction/holding list by passing fields of a TransactionHoldExcHoldParamSC to the matching
 * MainReport routine. Every method runs in the same order. It creates a new MainReport, sets its
 * OraConnection to the currentDatabase inherited from DALBase, and makes the call with an empty
 * status string passed by ref. It returns the result only when that status starts with "OK". A
 * status that fails this check gives null, and so does any exception after it goes to
 * DALException.SendException, so a null return alone does not say which of the two happened.
 */
using System;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Model;
using Model.Reports;
using TelraVio;

namespace DAL.Reports
{
    /// <summary>
    /// Holds no state of its own: the user object goes to the DALBase constructor, and each call
    /// uses the currentDatabase that the base provides.
    /// </summary>
    public sealed class TransactionHoldExcHoldDAL : DALBase
    {
        public TransactionHoldExcHoldDAL(Model.Authentication.UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {

        }
        
        /// <summary>
        /// The value of cOption picks one of two call shapes, which differ only in the
        /// client-status and option arguments. The DataSet comes straight from MainReport when the
        /// status check passes.
        /// </summary>
        public DataSet GetDataForClientTranStReport(TransactionHoldExcHoldParamSC vTransactionHoldParamSC)
        {
            // Starts empty and is filled by the called routine through the ref argument. The check
            // after the call reads it, so it must be non-null and at least two characters long
            // after trimming, or the check throws and the catch returns null.
            string lstrOutStatus = "";
            try
            {
                DataSet lDataSet = null;
                // A new MainReport is made per call, so calls on this object share no report
                // state. OraConnection must be set before the routine is invoked.
                MainReport dbobject = new MainReport();
                dbobject.OraConnection = currentDatabase;
                // For "Hold" and "Trans" the caller's CCLIENTSTATUS and cOption are not passed on.
                // A single space goes in the client-status slot and the fixed name
                // "PanWiseTranHolding" goes in the option slot, so both options reach the routine
                // as the same call.
                if (vTransactionHoldParamSC.cOption == "Hold" || vTransactionHoldParamSC.cOption == "Trans")
                {
                    lDataSet = dbobject.GetDataForClientTranStReport(vTransactionHoldParamSC.NFIRMNUMBER,
                      vTransactionHoldParamSC.REPORTOUTPUTTYPE.ToString(),
                      vTransactionHoldParamSC.DTRANSFROMDATE,
                      vTransactionHoldParamSC.DTRANSTODATE,
                      vTransactionHoldParamSC.CBRANCHCODE,
                      vTransactionHoldParamSC.CGROUPCODE,
                      vTransactionHoldParamSC.CFROMFAMILYCODE,
                      vTransactionHoldParamSC.CTOFAMILYCODE,
                      vTransactionHoldParamSC.ALPHA,
                      vTransactionHoldParamSC.CFROMCLIENTNAME,
                      vTransactionHoldParamSC.CTOCLIENTNAME,
                      vTransactionHoldParamSC.CODE,
                      vTransactionHoldParamSC.CFROMCLIENTID,
                      vTransactionHoldParamSC.CTOCLIENTID,
                      vTransactionHoldParamSC.NONE,
                      vTransactionHoldParamSC.UDSClients,
                      vTransactionHoldParamSC.dHoldDate,
                      vTransactionHoldParamSC.SHOWVALUATION,
                      vTransactionHoldParamSC.DMARKETDATE,
                      vTransactionHoldParamSC.NEXCHANGEID,
                      vTransactionHoldParamSC.IsLedger,
                      vTransactionHoldParamSC.dLedgerDate,
                      vTransactionHoldParamSC.NSORTORDER,
                      vTransactionHoldParamSC.IsClientList,
                      vTransactionHoldParamSC.IsIncludeEasiestClient,
                      vTransactionHoldParamSC.Ispermenentaddr,
                      vTransactionHoldParamSC.IsNoHolding,
                      vTransactionHoldParamSC.IsNoHoldTran,
                      vTransactionHoldParamSC.IsExcludeDigital,
                      vTransactionHoldParamSC.IsDigital,
                      vTransactionHoldParamSC.FinancialYear,
                      vTransactionHoldParamSC.dAcCloseFromDate,
                      vTransactionHoldParamSC.dAcCloseToDate,
                      vTransactionHoldParamSC.CPANNUMBER,
                      vTransactionHoldParamSC.IsPanHold,
                      " ",
                      "PanWiseTranHolding",vTransactionHoldParamSC.IsBranchLogin,vTransactionHoldParamSC.UserName, ref lstrOutStatus, true);

                }
                else
                {
                    // Any other option, including a null one, passes CCLIENTSTATUS and cOption
                    // through unchanged. The other arguments match the branch above in value and
                    // order, and the routine's positional parameters depend on that order.
                    lDataSet = dbobject.GetDataForClientTranStReport(vTransactionHoldParamSC.NFIRMNUMBER,
                                                                    vTransactionHoldParamSC.REPORTOUTPUTTYPE.ToString(),
                                                                    vTransactionHoldParamSC.DTRANSFROMDATE,
                                                                    vTransactionHoldParamSC.DTRANSTODATE,
                                                                    vTransactionHoldParamSC.CBRANCHCODE,
                                                                    vTransactionHoldParamSC.CGROUPCODE,
                                                                    vTransactionHoldParamSC.CFROMFAMILYCODE,
                                                                    vTransactionHoldParamSC.CTOFAMILYCODE,
                                                                    vTransactionHoldParamSC.ALPHA,
                                                                    vTransactionHoldParamSC.CFROMCLIENTNAME,
                                                                    vTransactionHoldParamSC.CTOCLIENTNAME,
                                                                    vTransactionHoldParamSC.CODE,
                                                                    vTransactionHoldParamSC.CFROMCLIENTID,
                                                                    vTransactionHoldParamSC.CTOCLIENTID,
                                                                    vTransactionHoldParamSC.NONE,
                                                                    vTransactionHoldParamSC.UDSClients,
                                                                    vTransactionHoldParamSC.dHoldDate,
                                                                    vTransactionHoldParamSC.SHOWVALUATION,
                                                                    vTransactionHoldParamSC.DMARKETDATE,
                                                                    vTransactionHoldParamSC.NEXCHANGEID,
                                                                    vTransactionHoldParamSC.IsLedger,
                                                                    vTransactionHoldParamSC.dLedgerDate,
                                                                    vTransactionHoldParamSC.NSORTORDER,
                                                                    vTransactionHoldParamSC.IsClientList,
                                                                    vTransactionHoldParamSC.IsIncludeEasiestClient,
                                                                    vTransactionHoldParamSC.Ispermenentaddr,
                                                                    vTransactionHoldParamSC.IsNoHolding,
                                                                    vTransactionHoldParamSC.IsNoHoldTran,
                                                                    vTransactionHoldParamSC.IsExcludeDigital,
                                                                    vTransactionHoldParamSC.IsDigital,
                                                                    vTransactionHoldParamSC.FinancialYear,
                                                                    vTransactionHoldParamSC.dAcCloseFromDate,
                                                                    vTransactionHoldParamSC.dAcCloseToDate,
                                                                    vTransactionHoldParamSC.CPANNUMBER,
                                                                    vTransactionHoldParamSC.IsPanHold,
                                                                    vTransactionHoldParamSC.CCLIENTSTATUS,
                                                                    vTransactionHoldParamSC.cOption,vTransactionHoldParamSC.IsBranchLogin,vTransactionHoldParamSC.UserName, ref lstrOutStatus, true);

                }

                // Trims the status and compares its first two characters with "OK",
                // case-sensitively. "OK" or "OK" followed by more text passes, while "ok" or any
                // error text yields null without reporting anything. A status shorter than two
                // characters makes Substring throw, which the catch below reports.
                if ((lstrOutStatus.Trim()).Substring(0, 2) != "OK")
                {
                    return null;
                }

                // Returned as MainReport produced it; this layer does not check its tables or
                // rows.
                return lDataSet;
            }
            catch (Exception lexp)
            {
                // Reports the exception and then swallows it, so callers see only a null result.
                DALException.SendException(lexp);
                // This null is the same as the null from a failed status, so callers handle both
                // cases alike.
                return null;
            }

        }

        /// <summary>
        /// Uses one call shape for every option, with cOption third and cFormName near the end.
        /// Unlike the client statement, it sends the pledgee, easy-client and account-opening date
        /// filters instead of the account-closing range and PAN fields.
        /// </summary>
        public DataSet GetDataForExceptionalHoldReport(TransactionHoldExcHoldParamSC vExcHoldSC)
        {
            string lstrOutStatus = "";
            try
            {
                MainReport dbobject = new MainReport();
                dbobject.OraConnection = currentDatabase;
                DataSet lDataSet = dbobject.GetDataForExceptionalHoldReport(vExcHoldSC.NFIRMNUMBER,
                                                                vExcHoldSC.REPORTOUTPUTTYPE.ToString(),
                                                                 vExcHoldSC.cOption,
                                                                 vExcHoldSC.DTRANSFROMDATE,
                                                                 vExcHoldSC.DTRANSTODATE,
                                                                 vExcHoldSC.CBRANCHCODE,
                                                                 vExcHoldSC.CGROUPCODE,
                                                                 vExcHoldSC.CFROMFAMILYCODE,
                                                                 vExcHoldSC.CTOFAMILYCODE,
                                                                 vExcHoldSC.ALPHA,
                                                                 vExcHoldSC.CFROMCLIENTNAME,
                                                                 vExcHoldSC.CTOCLIENTNAME,
                                                                 vExcHoldSC.CODE,
                                                                 vExcHoldSC.CFROMCLIENTID,
                                                                 vExcHoldSC.CTOCLIENTID,
                                                                 vExcHoldSC.NONE,
                                                                 vExcHoldSC.UDSClients,
                                                                 vExcHoldSC.dHoldDate,
                                                                 vExcHoldSC.SHOWVALUATION,
                                                                 vExcHoldSC.DMARKETDATE,
                                                                 vExcHoldSC.NEXCHANGEID,
                                                                 vExcHoldSC.IsLedger,
                                                                 vExcHoldSC.dLedgerDate,
                                                                 vExcHoldSC.NSORTORDER,
                                                                 vExcHoldSC.IsClientList,
                                                                 vExcHoldSC.IsShowPledgee,
                                                                 vExcHoldSC.Ispermenentaddr,
                                                                 vExcHoldSC.IsEasyClient,
                                                                 vExcHoldSC.IsExcludeEasyClient,
                                                                 vExcHoldSC.IsExcludeDigital,
                                                                 vExcHoldSC.IsDigital,
                                                                 vExcHoldSC.dAcOpenFromDate,
                                                                 vExcHoldSC.dAcOpenToDate,
                                                                 vExcHoldSC.CCLIENTSTATUS,
                                                                 vExcHoldSC.FinancialYear,
                                                                 vExcHoldSC.cFormName,vExcHoldSC.IsBranchLogin,vExcHoldSC.UserName,
                                                                 ref lstrOutStatus, true);


                // Same status rule as the client statement: the DataSet gets through only when the
                // trimmed status starts with "OK".
                if ((lstrOutStatus.Trim()).Substring(0, 2) != "OK")
                {
                    return null;
                }

                return lDataSet;
            }
            catch (Exception lexp)
            {
                DALException.SendException(lexp);
                return null;
            }
        }

        /// <summary>
        /// Returns a single DataTable rather than a DataSet. It reads DFROMDATE, DTODATE and
        /// CFINANCIALYEAR instead of the transaction dates and FinancialYear used by the two
        /// methods above.
        /// </summary>
        public DataTable GetListForTranHoldReport(TransactionHoldExcHoldParamSC vTransactionHoldExcHoldParamSC)
        {
            string lstrOutStatus = "";
            // Declared before the try so that both branches assign the same variable, which is
            // returned only after the status check.
            DataTable lDataTable = null;
            try
            {
                MainReport dbobject = new MainReport();
                dbobject.OraConnection = currentDatabase;
                // Only the exact option "AccountClosedTranHolding" sends the account-closing date
                // range. Every other option sends the account-opening range in the same two
                // argument positions.
                if (vTransactionHoldExcHoldParamSC.cOption == "AccountClosedTranHolding")
                {
                    lDataTable = dbobject.GetListForTranHoldReport(vTransactionHoldExcHoldParamSC.NFIRMNUMBER,
                                                                        vTransactionHoldExcHoldParamSC.REPORTOUTPUTTYPE.ToString(),
                                                                        vTransactionHoldExcHoldParamSC.CCLIENTSTATUS,
                                                                        vTransactionHoldExcHoldParamSC.cOption,
                                                                        vTransactionHoldExcHoldParamSC.DFROMDATE,
                                                                        vTransactionHoldExcHoldParamSC.DTODATE,
                                                                        vTransactionHoldExcHoldParamSC.dHoldDate,
                                                                        vTransactionHoldExcHoldParamSC.dAcCloseFromDate,
                                                                        vTransactionHoldExcHoldParamSC.dAcCloseToDate,
                                                                        vTransactionHoldExcHoldParamSC.CFROMCLIENTID,
                                                                        vTransactionHoldExcHoldParamSC.IsBranchLogin,
                                                                        vTransactionHoldExcHoldParamSC.CFINANCIALYEAR,
                                                                        vTransactionHoldExcHoldParamSC.UserName,
                                                                        ref lstrOutStatus,
                                                                        true);
                }
                else
                {
                    lDataTable = dbobject.GetListForTranHoldReport(vTransactionHoldExcHoldParamSC.NFIRMNUMBER,
                                                                        vTransactionHoldExcHoldParamSC.REPORTOUTPUTTYPE.ToString(),
                                                                        vTransactionHoldExcHoldParamSC.CCLIENTSTATUS,
                                                                        vTransactionHoldExcHoldParamSC.cOption,
                                                                        vTransactionHoldExcHoldParamSC.DFROMDATE,
                                                                        vTransactionHoldExcHoldParamSC.DTODATE,
                                                                        vTransactionHoldExcHoldParamSC.dHoldDate,
                                                                        vTransactionHoldExcHoldParamSC.dAcOpenFromDate,
                                                                        vTransactionHoldExcHoldParamSC.dAcOpenToDate,
                                                                        vTransactionHoldExcHoldParamSC.CFROMCLIENTID,
                                                                        vTransactionHoldExcHoldParamSC.IsBranchLogin,
                                                                        vTransactionHoldExcHoldParamSC.CFINANCIALYEAR,
                                                                        vTransactionHoldExcHoldParamSC.UserName,
                                                                        ref lstrOutStatus,
                                                                        true);
                }

                // A non-OK status discards whichever table was returned.
                if ((lstrOutStatus.Trim()).Substring(0, 2) != "OK")
                {
                    return null;
                }

                return lDataTable;
            }
            catch (Exception lexp)
            {
                // Failures from either call or from the status check all end here.
                DALException.SendException(lexp);
                return null;
            }

        }
    }
}
