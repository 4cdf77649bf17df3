/*
 * Supplies the unpledge setup letter screen: the client list for a firm and date range, the rows
 * for one serial number, and the report DataSet. Each method creates its own RptLetters on the
 * DALBase connection and passes the user's branch flag, financial year and login name. It accepts
 * the result only when the trimmed out status is exactly OK. Any other status, or any exception,
 * gives null, and only exceptions are reported through DALException.
 */
using System;
using TelraVio;
using Model.Authentication;
using System.Data;
using Model.Reports;
using Model;

namespace DAL.Reports
{
    public sealed class RptUnPledgeSetupLetterDAL : DALBase
    {
        public RptUnPledgeSetupLetterDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }       

        /// <summary>
        /// The client list here needs an exact OK, while GetClientListForPledgeSetupLetter accepts
        /// any status starting with OK. So "OK: 4 rows" yields data there and null here.
        /// </summary>
        public DataTable  GetClientListForUnpledgeSetupLetter(int vFirnumber,DateTime vFromDate,DateTime vToDate)
        {
            string strMessage = "";
            try
            {
                RptLetters objRptLetters = new RptLetters();
                objRptLetters.OraConnection = currentDatabase;
                // The flag becomes true only for an IsBranchLogin of exactly "Y". Any other value,
                // including lower case or null, sends false.
                DataTable dtblRecords = objRptLetters.GetClientListForUnpledgeSetupLetter(vFirnumber, vFromDate, vToDate, (CurrUserObj.IsBranchLogin == "Y" ? true : false), CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName, out strMessage);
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
                // Reported exceptions and rejected statuses both return null, so the caller cannot
                // tell them apart from the result.
                DALException.SendException(ex);
                return null;
            }
        }

         /// <summary>
         /// Mirrors GetsingleSrno in the pledge class, but with the exact OK rule in both. vnsrno
         /// is nullable and passed on as is.
         /// </summary>
         public DataTable GetUnPledgesingleSrno(int vFirnumber, DateTime vFromDate, DateTime vToDate, long? vnsrno)
        {
            string strMessage = "";
            try
            {
                RptLetters objRptLetters = new RptLetters();
                objRptLetters.OraConnection = currentDatabase;
                DataTable dtblRecords = objRptLetters.GetUnPledgesingleSrno(vFirnumber, vFromDate, vToDate, vnsrno, (CurrUserObj.IsBranchLogin == "Y" ? true : false), CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName, out strMessage);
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
        /// The argument order differs from the pledge DataSet call. cSortAplha comes right after
        /// the firm number, NFIRMNUMBER is passed without a cast, and the last argument is false
        /// where the pledge call passes true. Copying one call's argument list into the other would
        /// misplace these values.
        /// </summary>
        public DataSet GetUnPledgeData(RptPledgeLettersParamSC vRRPtUnPledgeLetSC)
        {
            string strMessage = "";
            try
            {
                RptLetters objRptLetters = new RptLetters();
                objRptLetters.OraConnection = currentDatabase;
                DataSet dtsetRecords = objRptLetters.GetUnPledgeRptData(vRRPtUnPledgeLetSC.NFIRMNUMBER, vRRPtUnPledgeLetSC.cSortAplha,
                                                                        vRRPtUnPledgeLetSC.CODE, vRRPtUnPledgeLetSC.CFROMCLIENTID,
                                                                        vRRPtUnPledgeLetSC.CTOCLIENTID, vRRPtUnPledgeLetSC.ALPHA, 
                                                                        vRRPtUnPledgeLetSC.CFROMCLIENTNAME, vRRPtUnPledgeLetSC.CTOCLIENTNAME,
                                                                        vRRPtUnPledgeLetSC.NONE, vRRPtUnPledgeLetSC.UDSClients, 
                                                                        vRRPtUnPledgeLetSC.cSerialNoFrom, vRRPtUnPledgeLetSC.cSerialNoTo,
                                                                        vRRPtUnPledgeLetSC.DFROMDATE, vRRPtUnPledgeLetSC.DTODATE, (CurrUserObj.IsBranchLogin == "Y" ? true : false),
                                                                        CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName, out strMessage,false);
                // Exact OK required. Extra text after OK yields null.
                if (strMessage.Trim() != "OK")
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
