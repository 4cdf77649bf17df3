/*
 * Fetches the client list and the report data for dormant account letters, creating a new
 * RptLetters proxy on the inherited currentDatabase connection for each call. Both methods pass
 * the signed-in user's branch-login flag, financial year and login name along with the filters.
 * Any failure is logged or ignored and returned as null, so callers must check for null before
 * binding.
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
    public sealed class RptDormentLetterDAL : DALBase
    {
        public RptDormentLetterDAL(Model.Authentication.UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }
        //----------View ---------------
          public DataTable GetClientListForDormentLetter(long vFirmnumber, DateTime vFromdate, DateTime vTodate)
        {
            string sErrormsg = "";
            try
            {
                RptLetters oRptProxy = new RptLetters();
                oRptProxy.OraConnection = currentDatabase;
                // The branch-login flag is true only when IsBranchLogin is exactly "Y", which is a
                // case-sensitive comparison.
                DataTable dt = oRptProxy.GetClientListForDormentLetter(vFirmnumber, vFromdate, vTodate, CurrUserObj.IsBranchLogin == "Y", CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName, ref sErrormsg);
                // Only an exact OK, once spaces are trimmed, returns the table; any other status
                // returns null.
                if (sErrormsg.Trim() != "OK")
                {
                    return null;
                }
                return dt;
            }
            catch (Exception exc)
            {
                // Sent to DALException and then swallowed, so the caller sees null just as it
                // would for a failed status.
                DALException.SendException(exc);
                return null;
            }
        }

          public DataSet GetDataForRptDormentLetter(RptDormantCommonDebitDISCloseNoteLetterParamSC vRptDormantAndCommonAndDebitLetterParamSC)
          {
              string sErrormsg = "";
              try
              {
                  RptLetters oRptProxy = new RptLetters();
                  oRptProxy.OraConnection = currentDatabase;

                  // The positional list is the same as the DIS-letter call without CEXTRAGROUPCODE
                  // and IsUnusedSlip, so NSORTORDER comes directly after NONE; reordering the list
                  // would shift every later argument.
                  DataSet ds = oRptProxy.GetDataForRptDormentLetterData(vRptDormantAndCommonAndDebitLetterParamSC.NFIRMNUMBER, vRptDormantAndCommonAndDebitLetterParamSC.DFROMDATE
                     , vRptDormantAndCommonAndDebitLetterParamSC.DTODATE, vRptDormantAndCommonAndDebitLetterParamSC.CBRANCHCODE, vRptDormantAndCommonAndDebitLetterParamSC.CGROUPCODE
                     , vRptDormantAndCommonAndDebitLetterParamSC.CFROMFAMILYCODE, vRptDormantAndCommonAndDebitLetterParamSC.CTOFAMILYCODE, vRptDormantAndCommonAndDebitLetterParamSC.CFROMCLIENTNAME
                     , vRptDormantAndCommonAndDebitLetterParamSC.CTOCLIENTNAME, vRptDormantAndCommonAndDebitLetterParamSC.ALPHA, vRptDormantAndCommonAndDebitLetterParamSC.CFROMCLIENTID
                     , vRptDormantAndCommonAndDebitLetterParamSC.CTOCLIENTID, vRptDormantAndCommonAndDebitLetterParamSC.CODE, vRptDormantAndCommonAndDebitLetterParamSC.UDSClients, vRptDormantAndCommonAndDebitLetterParamSC.NONE
                     , vRptDormantAndCommonAndDebitLetterParamSC.NSORTORDER, CurrUserObj.IsBranchLogin == "Y", CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName, ref sErrormsg);

                  // This checks a prefix: "OK" plus any text passes. A trimmed status of fewer
                  // than two characters makes Substring throw, which the catch converts to null.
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
