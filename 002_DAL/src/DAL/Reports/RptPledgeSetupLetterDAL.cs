/*
 * Supplies the pledge setup letter screen with three result sets from the RptLetters helper: a
 * client list for a firm and date range, the rows for one serial number, and the full report
 * DataSet. Each method builds its own RptLetters and hands it the connection held by DALBase. It
 * also passes the logged-in user's branch flag, financial year and login name, then reads the
 * helper's out status message to decide between returning the data and returning null. No state is
 * kept between calls, so the methods can be called in any order.
 */
using System;
using Model.Reports;
using System.Data;
using TelraVio;
using Model.Authentication;
using Model;

namespace DAL.Reports
{
    /// <summary>
    /// Sealed data-access class. The connection and current user it relies on reach it only through
    /// the base class, which is built from the UserSC given to the constructor.
    /// </summary>
    public sealed class RptPledgeSetupLetterDAL : DALBase
    {
        public RptPledgeSetupLetterDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        /// <summary>
        /// Returns the client list when the trimmed status begins with OK, so "OK: 5 rows" passes
        /// and "ERR" gives null. A trimmed status shorter than two characters, such as an empty
        /// one, makes Substring throw, and the catch below reports that and returns null.
        /// </summary>
        public DataTable GetClientListForPledgeSetupLetter(RptPledgeLettersParamSC vRptPledgeSetupLetterParamSC)
        {
            string strMessage = "";
            try
            {
                RptLetters objRptLetters = new RptLetters();
                // The connection has to be assigned before the fetch call. Each method creates a
                // new helper, so nothing set here carries over to another call.
                objRptLetters.OraConnection = currentDatabase;
                // The branch flag is true only when IsBranchLogin is exactly "Y", so "y", "N" or
                // null all give false. The helper reports its outcome through strMessage rather
                // than by throwing.
                DataTable dtblRecords = objRptLetters.GetClientListForPledgeSetupLetter((int)vRptPledgeSetupLetterParamSC.NFIRMNUMBER, vRptPledgeSetupLetterParamSC.DFROMDATE, vRptPledgeSetupLetterParamSC.DTODATE, (CurrUserObj.IsBranchLogin == "Y" ? true : false), CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName, out strMessage);
                if (strMessage.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                else
                {
                    return dtblRecords;
                }
            }
            catch (Exception ex)
            {
                // Only exceptions are sent to DALException. A non-OK status returns null without
                // being reported, so the caller gets the same null for both.
                DALException.SendException(ex);
                return null;
            }
        }

        /// <summary>
        /// Unlike the client list, this method needs the trimmed status to equal OK exactly, so
        /// "OK: 1 row" gives null here. The nullable vnsrno is passed to the helper unchanged, and
        /// the helper decides what null selects.
        /// </summary>
        public DataTable GetsingleSrno(int vFirnumber, DateTime vFromDate, DateTime vToDate, long? vnsrno)
        {
            string strMessage = "";
            try
            {
                RptLetters objRptLetters = new RptLetters();
                objRptLetters.OraConnection = currentDatabase;
                DataTable dtblRecords = objRptLetters.GetPledgeSingleSrNo(vFirnumber, vFromDate, vToDate, vnsrno, (CurrUserObj.IsBranchLogin == "Y" ? true : false), CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName, out strMessage);
                if (strMessage.Trim() != "OK")
                {
                    return null;
                }
                else
                {
                     return dtblRecords;
                }
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;
            }
        }

        /// <summary>
        /// Passes every selection field by position: firm, code, client ID range, alpha, name
        /// range, none, UDSClients, serial range, sort, dates, then the user context and a trailing
        /// true. Several of these may share a type, so reordering them can move values into the
        /// wrong parameters without a compile error.
        /// </summary>
        public DataSet GetData(RptPledgeLettersParamSC vRptPledgeSetupLetterParamSC)
        {
            string strMessage="";
            try
            {
                RptLetters objRptLetters = new RptLetters();
                objRptLetters.OraConnection = currentDatabase;
                DataSet dtsetRecords = objRptLetters.GetPledgeSetupRptData((int)vRptPledgeSetupLetterParamSC.NFIRMNUMBER, 
                                                                           vRptPledgeSetupLetterParamSC.CODE, vRptPledgeSetupLetterParamSC.CFROMCLIENTID,
                                                                           vRptPledgeSetupLetterParamSC.CTOCLIENTID, vRptPledgeSetupLetterParamSC.ALPHA, 
                                                                           vRptPledgeSetupLetterParamSC.CFROMCLIENTNAME, vRptPledgeSetupLetterParamSC.CTOCLIENTNAME, 
                                                                           vRptPledgeSetupLetterParamSC.NONE, vRptPledgeSetupLetterParamSC.UDSClients, 
                                                                           vRptPledgeSetupLetterParamSC.cSerialNoFrom, vRptPledgeSetupLetterParamSC.cSerialNoTo, 
                                                                           vRptPledgeSetupLetterParamSC.cSortAplha, vRptPledgeSetupLetterParamSC.DFROMDATE, 
                                                                           vRptPledgeSetupLetterParamSC.DTODATE, (CurrUserObj.IsBranchLogin == "Y" ? true : false),
                                                                           CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName, out strMessage,true);
                // Same prefix test as the client list, so any status starting with OK accepts the
                // DataSet.
                if (strMessage.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                else
                {
                    return dtsetRecords;
                }
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;
            }
        }
    }
}
