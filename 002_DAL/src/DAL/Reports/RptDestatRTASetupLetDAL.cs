/*
 * Fetches rows for registrar setup letters on dematerialisation requests by passing each query to
 * a new RptLetters proxy bound to the inherited currentDatabase connection. The list and
 * single-request methods return a DataTable filtered by firm and date range, and
 * GetDataRTADestateSetupLetter expands a parameter object into the proxy call that returns a
 * DataSet. No method depends on another having run first, and each one returns null on a non-OK
 * status or on any exception.
 */
using System;
using Model;
using Callero.DAO;
using System.Data.Common;
using Callero.DAO.Data;
using System.Data;
using Model.Reports;
using Model.Authentication;
using TelraVio;

namespace DAL.Reports
{
    public sealed class RptDestatRTASetupLetDAL : DALBase
    {
        public RptDestatRTASetupLetDAL(Model.Authentication.UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }
        //----------View ---------------
        public DataTable GetRTADestatSetupListSingleData(long vFirmnumber, DateTime vFromdate, DateTime vTodate)
        {
            string sErrormsg = "";
            try
            {
                RptLetters oRptProxy = new RptLetters();
                // Every proxy must be given the connection before it is used; this DAL reuses the
                // one held by DALBase rather than opening its own.
                oRptProxy.OraConnection = currentDatabase;
                DataTable dt = oRptProxy.GetRTADestatSetupListSingleData(vFirmnumber, vFromdate, vTodate, ref sErrormsg);
                // The comparison is exact after trimming, so any extra text after OK is treated as
                // failure and the table is discarded.
                if (sErrormsg.Trim() != "OK")
                {
                    return null;
                }
                return dt;
            }
            catch (Exception exc)
            {
                // Reported centrally and then swallowed, so a thrown error and a failed status
                // look the same to the caller: both return null.
                DALException.SendException(exc);
                return null;
            }
        }

        public DataTable GetDrnSingleRTADestateSetupLetter(int vFirmnumber, DateTime vFromdate, DateTime vTodate, long? vNDRNNO)
        {
            string sErrormsg = "";
            try
            {
                RptLetters oRptProxy = new RptLetters();
                oRptProxy.OraConnection = currentDatabase;
                // A null vNDRNNO is passed straight through to the proxy along with the firm and
                // date range.
                DataTable dt = oRptProxy.GetDrnSingleRTADestateSetupLetter(vFirmnumber, vFromdate, vTodate, vNDRNNO, ref sErrormsg);
                if (sErrormsg.Trim() != "OK")
                {
                    return null;
                }
                return dt;
            }
            catch (Exception exc)
            {
                DALException.SendException(exc);
                return null;
            }
        }
        public DataSet GetDataRTADestateSetupLetter(RptRTADestatLettersParamSC vRptRTADestatLettersParamSC)
        {
            string sErrormsg = "";
            try
            {
                RptLetters oRptProxy = new RptLetters();
                oRptProxy.OraConnection = currentDatabase;

                // The positional list must match the proxy signature; it carries the same
                // parameter-object fields in the same order as the rejection-letter DAL and ends
                // with false where that call passes true.
                DataSet ds = oRptProxy.GetDataRTADestateSetupLetterdata(vRptRTADestatLettersParamSC.NFIRMNUMBER, vRptRTADestatLettersParamSC.RTACODE
                   , vRptRTADestatLettersParamSC.NFROMRTAID, vRptRTADestatLettersParamSC.NTORTAID, vRptRTADestatLettersParamSC.RTAALPHA
                   , vRptRTADestatLettersParamSC.CFROMRTANAME, vRptRTADestatLettersParamSC.CTORTANAME, vRptRTADestatLettersParamSC.cDrnNoFrom, vRptRTADestatLettersParamSC.cDrnNoTo
                   , vRptRTADestatLettersParamSC.RTANONE, vRptRTADestatLettersParamSC.UDSRTAs, vRptRTADestatLettersParamSC.NSORTORDER, vRptRTADestatLettersParamSC.CRTAISINADDRESS
                    , vRptRTADestatLettersParamSC.cPrintPhyshareTranno, vRptRTADestatLettersParamSC.IsRTALIST, vRptRTADestatLettersParamSC.DFROMDATE, vRptRTADestatLettersParamSC.DTODATE, ref sErrormsg, false);


                // This is a prefix test: "OK" or "OK:5" succeeds. If the trimmed status is shorter
                // than two characters, Substring throws, and the catch returns null.
                if (sErrormsg.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                return ds;
            }
            catch (Exception exc)
            {
                DALException.SendException(exc);
                return null;
            }
        }

       
    }
}
