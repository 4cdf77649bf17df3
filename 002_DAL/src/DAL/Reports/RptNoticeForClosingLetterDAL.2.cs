/*
 * Drives the notice-for-closing letter through TelraVio.RptLetters instead of MainReport. The
 * first method lists clients for a firm and date range. The second returns the letter data as a
 * DataSet built from a RptDormantCommonDebitDISCloseNoteLetterParamSC. Both bind the component to
 * the inherited connection and convert the user's branch-login flag to a bool. They return null on
 * a non-OK message or after reporting an exception through DALException.SendException.
 */
using System;
using BelmeRa.Model.Reports;
using System.Data;
using BelmeRa.Model.Authentication;

namespace DAL.Reports
{
    public sealed class RptNoticeForClosingLetterDAL : DALBase
    {
        public RptNoticeForClosingLetterDAL(UserSC vCurrUserObj)
                : base(vCurrUserObj) { }
        
        /// <summary>
        /// Returns the client list. Success needs the trimmed message to equal "OK" exactly, and
        /// the flag conversion yields true only for the exact string "Y", so "y" or null gives
        /// false.
        /// </summary>
        public DataTable GetClientListForNoticeForCLoseLetter(int vFirmnumber, DateTime vFromdate, DateTime vTodate)
        {
            string vErrorMessage = "";
            try
            {
                TelraVio.RptLetters vRptLetter = new TelraVio.RptLetters();
                vRptLetter.OraConnection = currentDatabase;
                DataTable vdtbl_ReturnValue = vRptLetter.GetClientListForNoticeForCLoseLetter(vFirmnumber, vFromdate, vTodate,(CurrUserObj.IsBranchLogin=="Y"), CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName, ref vErrorMessage, false);
                if (vErrorMessage.Trim() != "OK")
                {
                    return null;
                }
                return vdtbl_ReturnValue;
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;
            }
        }

        /// <summary>
        /// Returns the letter data. The financial year comes from the parameter object's
        /// FinancialYear, not from the current user, and the output type is passed as the string
        /// form of REPORTOUTPUTTYPE.
        /// </summary>
        public DataSet GetDataForRptNoticeForCLoseLetter(RptDormantCommonDebitDISCloseNoteLetterParamSC vRptDormantAndCommonAndDebitLetterParamSC)
        {
            string vErrorMessage = "";
            try
            {
                TelraVio.RptLetters vRptLetter = new TelraVio.RptLetters();
                vRptLetter.OraConnection = currentDatabase;
                // Passes true as the final argument, unlike the client list call, and then accepts
                // any trimmed message starting with "OK".
                DataSet vdos_ReturnValue = vRptLetter.GetDataForRptNoticeForCLoseLetterData(vRptDormantAndCommonAndDebitLetterParamSC.NFIRMNUMBER, vRptDormantAndCommonAndDebitLetterParamSC.DLDBALANCEDATE, vRptDormantAndCommonAndDebitLetterParamSC.DFROMDATE, vRptDormantAndCommonAndDebitLetterParamSC.DTODATE, vRptDormantAndCommonAndDebitLetterParamSC.CFROMCLIENTNAME, vRptDormantAndCommonAndDebitLetterParamSC.CTOCLIENTNAME, vRptDormantAndCommonAndDebitLetterParamSC.ALPHA, vRptDormantAndCommonAndDebitLetterParamSC.CFROMCLIENTID, vRptDormantAndCommonAndDebitLetterParamSC.CTOCLIENTID, vRptDormantAndCommonAndDebitLetterParamSC.CODE, vRptDormantAndCommonAndDebitLetterParamSC.UDSClients, vRptDormantAndCommonAndDebitLetterParamSC.NONE, vRptDormantAndCommonAndDebitLetterParamSC.IncludeFinance, vRptDormantAndCommonAndDebitLetterParamSC.CBRANCHCODE, vRptDormantAndCommonAndDebitLetterParamSC.CGROUPCODE, vRptDormantAndCommonAndDebitLetterParamSC.CFROMFAMILYCODE, vRptDormantAndCommonAndDebitLetterParamSC.CTOFAMILYCODE, vRptDormantAndCommonAndDebitLetterParamSC.CEXTRAGROUPCODE, vRptDormantAndCommonAndDebitLetterParamSC.NSORTORDER, vRptDormantAndCommonAndDebitLetterParamSC.FinancialYear, (CurrUserObj.IsBranchLogin=="Y"), CurrUserObj.LoginName, vRptDormantAndCommonAndDebitLetterParamSC.REPORTOUTPUTTYPE.ToString(), ref vErrorMessage, true );
                if (vErrorMessage.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                return vdos_ReturnValue;
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;
            }
        }
    }
}
