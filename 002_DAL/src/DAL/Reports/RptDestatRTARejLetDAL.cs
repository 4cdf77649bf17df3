/*
 * Fetches rows for registrar rejection letters on dematerialisation requests by handing each query
 * to a new RptLetters proxy bound to the inherited currentDatabase connection. The two table
 * methods return a single DataTable; GetDataRTADestateRejectLetter unpacks a parameter object into
 * one long positional call and returns a DataSet. Calls share no state beyond the connection, so
 * they can run in any order, and every failure, whether reported or thrown, reaches the caller as
 * null.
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
    public sealed class RptDestatRTARejLetDAL : DALBase
    {
        public RptDestatRTARejLetDAL(Model.Authentication.UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }
        //----------View ---------------
        public DataTable GetRTADestatRejectListSingleData(long vFirmnumber, DateTime vFromdate, DateTime vTodate)
        {
            string sErrormsg = "";
            try
            {
                RptLetters oRptProxy = new RptLetters();
                // Binds the proxy to the connection inherited from DALBase, so the query runs
                // against the same database as the rest of this DAL.
                oRptProxy.OraConnection = currentDatabase;
                // The proxy reports its outcome through sErrormsg rather than by throwing, so the
                // returned table is only trusted after the check below.
                DataTable dt = oRptProxy.GetRTADestatRejectListSingleData(vFirmnumber, vFromdate, vTodate, ref sErrormsg);
                // Only the exact status OK counts as success once spaces are trimmed: " OK "
                // passes, but "OK - 3 rows" or "ok" returns null.
                if (sErrormsg.Trim() != "OK")
                {
                    return null;
                }
                return dt;
            }
            catch (Exception exc)
            {
                // The exception goes to DALException and is then swallowed, so the caller gets the
                // same null as for a bad status.
                DALException.SendException(exc);
                return null;
            }
        }
        public DataTable GetDrnSingleRTADestateRejectLetter(int vFirmnumber, DateTime vFromdate, DateTime vTodate, long? vNDRNNO)
        {
            string sErrormsg = "";
            try
            {
                RptLetters oRptProxy = new RptLetters();
                oRptProxy.OraConnection = currentDatabase;
                // vNDRNNO is nullable and is forwarded unchanged, together with the same firm and
                // date window used by the list query.
                DataTable dt = oRptProxy.GetDrnSingleRTADestateRejectLetter(vFirmnumber, vFromdate, vTodate, vNDRNNO, ref sErrormsg);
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
        public DataSet GetDataRTADestateRejectLetter(RptRTADestatLettersParamSC vRptRTADestatLettersParamSC)
        {
            string sErrormsg = "";
            try
            {
                RptLetters oRptProxy = new RptLetters();
                oRptProxy.OraConnection = currentDatabase;

                // The arguments are positional and must follow the proxy signature exactly; apart
                // from the name of the method called, this argument list matches the setup-letter
                // call except for the trailing true.
                DataSet ds = oRptProxy.GetDataRTADestateRejectLetterdata(vRptRTADestatLettersParamSC.NFIRMNUMBER, vRptRTADestatLettersParamSC.RTACODE
                   , vRptRTADestatLettersParamSC.NFROMRTAID, vRptRTADestatLettersParamSC.NTORTAID, vRptRTADestatLettersParamSC.RTAALPHA
                   , vRptRTADestatLettersParamSC.CFROMRTANAME, vRptRTADestatLettersParamSC.CTORTANAME, vRptRTADestatLettersParamSC.cDrnNoFrom, vRptRTADestatLettersParamSC.cDrnNoTo
                   , vRptRTADestatLettersParamSC.RTANONE, vRptRTADestatLettersParamSC.UDSRTAs, vRptRTADestatLettersParamSC.NSORTORDER, vRptRTADestatLettersParamSC.CRTAISINADDRESS
                    , vRptRTADestatLettersParamSC.cPrintPhyshareTranno, vRptRTADestatLettersParamSC.IsRTALIST, vRptRTADestatLettersParamSC.DFROMDATE, vRptRTADestatLettersParamSC.DTODATE, ref sErrormsg, true);


                // Only the first two characters are compared here, so "OK" followed by any text
                // succeeds. A status that trims to fewer than two characters makes Substring
                // throw, which the catch turns into null.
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
