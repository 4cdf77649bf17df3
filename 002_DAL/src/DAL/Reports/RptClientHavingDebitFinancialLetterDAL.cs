/*
 * Gets the client list and letter data for clients with a debit finance balance, each through a
 * new TelraVio.RptLetters on the DALBase connection. Both methods wrap the call in try/catch,
 * hand any exception to DALException.SendException and return null. Callers therefore see null
 * both for a status that is not OK and for a thrown error. Success means the first two characters
 * of the trimmed status are OK, so trailing text after OK is accepted.
 */
#region using
using System;
using System.Data;
using Model.Authentication;
using Model.Exceptions;
using Model.Reports;
using TelraVio;

#endregion

namespace DAL.Reports
{
    public sealed class RptClientHavingDebitFinancialLetterDAL : DALBase
    {
        public RptClientHavingDebitFinancialLetterDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        /// <summary>
        /// Only the firm number filters this list, with no date range. The user's branch flag,
        /// financial year and login name are added.
        /// </summary>
        public DataTable GetClientListforClientHavingDebitFinancialLetter(long vFirmnumber)
        {
            string strErr = "";
            try
            {
                TelraVio.RptLetters objRptLetters = new TelraVio.RptLetters { OraConnection = currentDatabase };
                DataTable dtRptClientList = objRptLetters.GetClientListforClientHavingDebitFinancialLetter(vFirmnumber, CurrUserObj.IsBranchLogin == "Y", CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName, out strErr, false);
                // This is a prefix check, so "OK 15 records" passes. A status shorter than two
                // characters makes Substring throw ArgumentOutOfRangeException, which the catch
                // below turns into a reported null.
                if (strErr.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                return dtRptClientList;
            }
            catch (Exception exc)
            {
                // Reports the exception and swallows it; nothing is rethrown.
                DALException.SendException(exc);
                return null;
            }
        }

        public DataSet GetDataForRptClientHavingDebitFinancialLetter(RptDormantCommonDebitDISCloseNoteLetterParamSC vRptDormantAndCommonAndDebitAndCloseNoteLetterParamSC)
        {
            string strErr = "";
            try
            {
                TelraVio.RptLetters objRptLetters = new TelraVio.RptLetters { OraConnection = currentDatabase };
                // The financial year comes from the parameter object and
                // CurrUserObj.CFINANCIALYEAR is not passed at all. REPORTOUTPUTTYPE is sent as its
                // ToString text. The branch, group, family-code, client and ledger-balance filters
                // all come before sort order.
                DataSet dtRptClientList = objRptLetters.GetDataForRptClientHavingDebitFinancialLetter
                (vRptDormantAndCommonAndDebitAndCloseNoteLetterParamSC.NFIRMNUMBER,
                vRptDormantAndCommonAndDebitAndCloseNoteLetterParamSC.DFROMDATE,
                vRptDormantAndCommonAndDebitAndCloseNoteLetterParamSC.DTODATE,
                vRptDormantAndCommonAndDebitAndCloseNoteLetterParamSC.CBRANCHCODE,
                vRptDormantAndCommonAndDebitAndCloseNoteLetterParamSC.CGROUPCODE,
                vRptDormantAndCommonAndDebitAndCloseNoteLetterParamSC.CFROMFAMILYCODE,
                vRptDormantAndCommonAndDebitAndCloseNoteLetterParamSC.CTOFAMILYCODE,
                vRptDormantAndCommonAndDebitAndCloseNoteLetterParamSC.CFROMCLIENTNAME,
                vRptDormantAndCommonAndDebitAndCloseNoteLetterParamSC.CTOCLIENTNAME,
                vRptDormantAndCommonAndDebitAndCloseNoteLetterParamSC.ALPHA,
                vRptDormantAndCommonAndDebitAndCloseNoteLetterParamSC.CFROMCLIENTID,
                vRptDormantAndCommonAndDebitAndCloseNoteLetterParamSC.CTOCLIENTID,
                vRptDormantAndCommonAndDebitAndCloseNoteLetterParamSC.CODE,
                vRptDormantAndCommonAndDebitAndCloseNoteLetterParamSC.UDSClients,
                vRptDormantAndCommonAndDebitAndCloseNoteLetterParamSC.NONE,
               vRptDormantAndCommonAndDebitAndCloseNoteLetterParamSC.FinancialYear, vRptDormantAndCommonAndDebitAndCloseNoteLetterParamSC.IncludeFinance,vRptDormantAndCommonAndDebitAndCloseNoteLetterParamSC.nLedgerBal,               
                    
                    vRptDormantAndCommonAndDebitAndCloseNoteLetterParamSC.NSORTORDER, vRptDormantAndCommonAndDebitAndCloseNoteLetterParamSC.REPORTOUTPUTTYPE.ToString(), CurrUserObj.IsBranchLogin == "Y", CurrUserObj.LoginName, out strErr, false);

                if (strErr.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                return dtRptClientList;
            }
            catch (Exception exc)
            {
                DALException.SendException(exc);
                return null;
            }
        }

    }
}
