/*
 * Serves the unpledge setup letter with three calls: a client list for a date range, the rows for
 * one serial number, and the letter data set built from an RptPledgeLettersParamSC. Each call goes
 * through RptLetters on the inherited connection and appends the user's branch flag, financial
 * year and login name. The branch flag is true only for "Y". Each call needs the trimmed status to
 * be exactly OK; otherwise, or on an exception, null is returned after exceptions are passed to
 * DALException.SendException.
 */
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Reports;
using TelraVio;
using System;
using System.Data;


namespace DAL.Reports
{
    #region RptUnPledgeSetupLetterBAL

    public sealed class RptUnPledgeSetupLetterDAL : DALBase
    {
        public RptUnPledgeSetupLetterDAL(UserSC vCurrUserObj) : base(vCurrUserObj) { }


        public DataTable GetClientListForUnpledgeSetupLetter(int vFirnumber, DateTime vFromDate, DateTime vToDate)
        {
            string vMessageText = string.Empty;
            try
            {
                var v = new RptLetters { OraConnection = currentDatabase };
                // The firm is an int here, and the date range selects which clients appear in the
                // list.
                var result = v.GetClientListForUnpledgeSetupLetter(vFirnumber, vFromDate, vToDate, CurrUserObj.IsBranchLogin == "Y" ? true : false, CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName, ref vMessageText);
                if (vMessageText.Trim() != "OK")
                    return null;
                else
                    return result;
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;
            }
        }

        public DataTable GetUnPledgesingleSrno(int vFirnumber, DateTime vFromDate, DateTime vToDate, long? vnsrno)
        {
            string vMessageText = string.Empty;
            try
            {
                var v = new RptLetters { OraConnection = currentDatabase };
                // Narrows the same date range to one serial number. The nullable vnsrno is
                // forwarded unchanged.
                var result = v.GetUnPledgesingleSrno(vFirnumber, vFromDate, vToDate, vnsrno, CurrUserObj.IsBranchLogin == "Y" ? true : false, CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName, ref vMessageText);
                if (vMessageText.Trim() != "OK")
                    return null;
                else
                    return result;
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;
            }
        }
        public DataSet GetUnPledgeData(RptPledgeLettersParamSC vRRPtUnPledgeLetSC)
        {
            string vMessageText = string.Empty;
            try
            {

                var v = new RptLetters { OraConnection = currentDatabase };
                // Forwards the client code, name and serial-number ranges, the NONE and UDSClients
                // options, the date range and the output type text in the order the callee
                // expects. Many of these are strings, so a reordering would still compile.
                var result = v.GetUnPledgeRptData(vRRPtUnPledgeLetSC.NFIRMNUMBER, vRRPtUnPledgeLetSC.cSortAplha, vRRPtUnPledgeLetSC.CODE, vRRPtUnPledgeLetSC.CFROMCLIENTID, vRRPtUnPledgeLetSC.CTOCLIENTID, vRRPtUnPledgeLetSC.ALPHA, vRRPtUnPledgeLetSC.CFROMCLIENTNAME, vRRPtUnPledgeLetSC.CTOCLIENTNAME, vRRPtUnPledgeLetSC.NONE, vRRPtUnPledgeLetSC.UDSClients, vRRPtUnPledgeLetSC.cSerialNoFrom,
                    vRRPtUnPledgeLetSC.cSerialNoTo, vRRPtUnPledgeLetSC.DFROMDATE, vRRPtUnPledgeLetSC.DTODATE, CurrUserObj.IsBranchLogin == "Y" ? true : false, CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName, vRRPtUnPledgeLetSC.REPORTOUTPUTTYPE.ToString(), ref vMessageText, false);
                // A status such as "OK 2" is rejected here because the whole trimmed text must
                // equal OK.
                if (vMessageText.Trim() != "OK")
                    return null;
                else
                    return result;
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;
            }
        }
    }
    #endregion
}
