/*
 * Loads the data for the pledge setup letter report. There are three lookups: a client list, a
 * single serial-number lookup, and the full letter data as a DataSet. Each method binds a new
 * TelraVio.RptLetters to the inherited currentDatabase and sends the user's branch flag, financial
 * year and login name. The client list and the letter data accept any status that starts with "OK"
 * after trimming. The serial-number lookup needs exactly "OK". Failures and exceptions return
 * null.
 */
using System;
using System.Data;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Reports;

namespace DAL.Reports
{
    public sealed class RptPledgeSetupLetterDAL : DALBase
    {
        public RptPledgeSetupLetterDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        { }
        /// <summary>
        /// Only the firm number and the date range are read from the parameter object.
        /// </summary>
        public DataTable GetClientListForPledgeSetupLetter(RptPledgeLettersParamSC vRptPledgeSetupLetterParamSC)
        {

            string strError = string.Empty;

            try
            {
                var objData = new TelraVio.RptLetters();
                objData.OraConnection = this.currentDatabase;


                var dt = objData.GetClientListForPledgeSetupLetter(vRptPledgeSetupLetterParamSC.NFIRMNUMBER, vRptPledgeSetupLetterParamSC.DFROMDATE, vRptPledgeSetupLetterParamSC.DTODATE, (CurrUserObj.IsBranchLogin == "Y" ? true : false), CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName, ref strError);
                // Only the first two characters are compared. For example, "OK 12" passes because
                // Substring(0, 2) gives "OK". A status shorter than two characters throws
                // ArgumentOutOfRangeException, which the catch turns into null.
                if (strError.Trim().Substring(0, 2) != "OK") return null;


                return dt;
            }
            catch (Exception Ex)
            {
                DALException.SendException(Ex);
                return null;
            }
        }
        /// <summary>
        /// vnsrno is nullable and forwarded as is.
        /// </summary>
        public DataTable GetsingleSrno(int vFirnumber, DateTime vFromDate, DateTime vToDate, Int64? vnsrno)
        {
            string strError = string.Empty;

            try
            {
                var objData = new TelraVio.RptLetters();
                objData.OraConnection = this.currentDatabase;

                var dt = objData.GetPledgeSingleSrNo(vFirnumber, vFromDate, vToDate, vnsrno, (CurrUserObj.IsBranchLogin == "Y" ? true : false), CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName, ref strError);
                // This lookup needs the whole trimmed status to equal "OK", which is stricter than
                // the prefix test in the other two methods.
                if (strError.Trim() != "OK") return null;


                return dt;
            }
            catch (Exception Ex)
            {
                DALException.SendException(Ex);
                return null;
            }
        }
        public DataSet GetData(RptPledgeLettersParamSC vRptPledgeSetupLetterParamSC)
        {
            string strError = string.Empty;
            try
            {
                var objData = new TelraVio.RptLetters();
                objData.OraConnection = this.currentDatabase;


                // The serial-number range and cSortAplha come from the parameter object. The
                // trailing argument is true, and REPORTOUTPUTTYPE goes as text.
                var ds = objData.GetPledgeSetupRptData(vRptPledgeSetupLetterParamSC.NFIRMNUMBER, vRptPledgeSetupLetterParamSC.CODE, vRptPledgeSetupLetterParamSC.CFROMCLIENTID, vRptPledgeSetupLetterParamSC.CTOCLIENTID, vRptPledgeSetupLetterParamSC.ALPHA, vRptPledgeSetupLetterParamSC.CFROMCLIENTNAME, vRptPledgeSetupLetterParamSC.CTOCLIENTNAME, vRptPledgeSetupLetterParamSC.NONE, vRptPledgeSetupLetterParamSC.UDSClients, vRptPledgeSetupLetterParamSC.cSerialNoFrom, vRptPledgeSetupLetterParamSC.cSerialNoTo, vRptPledgeSetupLetterParamSC.cSortAplha, vRptPledgeSetupLetterParamSC.DFROMDATE, vRptPledgeSetupLetterParamSC.DTODATE, (CurrUserObj.IsBranchLogin == "Y" ? true : false), CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName, vRptPledgeSetupLetterParamSC.REPORTOUTPUTTYPE.ToString(), ref strError, true);
                if (strError.Trim().Substring(0, 2) != "OK") return null;

                return ds;
            }
            catch (Exception Ex)
            {
                // Exceptions, including a null parameter object, are handed to
                // DALException.SendException and end in null.
                DALException.SendException(Ex);
                return null;
            }
        }                  
    }
}
