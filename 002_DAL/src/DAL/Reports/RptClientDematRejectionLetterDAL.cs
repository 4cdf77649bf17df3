/*
 * Fetches demat rejection letter data through RptLetters: single client records in a date range,
 * DRN details optionally for one DRN, and the letter DataSet. Each call converts the user's
 * IsBranchLogin to a bool and returns null on a failed status. None of these methods catch
 * exceptions, so library failures reach the caller instead of going through DALException.
 */
using System;
using System.Data;
using TelraVio;
using Model.Reports;
using Model.Authentication;

namespace DAL.Reports
{
    public sealed class RptClientDematRejectionLetterDAL : DALBase
    {
        public RptClientDematRejectionLetterDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        { }



        public DataTable GetBoSingleForDematClientRejection(int vFirmnumber, DateTime vFromdate, DateTime vTodate)
        {
            string lErrorMessage = "";
            RptLetters objRptLetters = new RptLetters() { OraConnection = currentDatabase };
            // true only for an exact "Y". The financial year is passed before the login name.
            DataTable dtGetBoSingleForDematClientRejection = objRptLetters.GetBoSingleForDematClientRejection(vFirmnumber, vFromdate, vTodate,
                CurrUserObj.IsBranchLogin == "Y"? true : false, CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName, out lErrorMessage);
                 // A status other than a trimmed "OK" returns null.
                 if (lErrorMessage.Trim() != "OK")
                    {
                        return null;
                    }
                return dtGetBoSingleForDematClientRejection;          
        }

        /// <summary>
        /// vNDRNNO defaults to null when omitted and is passed to the library unchanged.
        /// </summary>
        public DataTable GetDRNDetailsForDematClientRejection(int vFirmNumber, DateTime vFromdate, DateTime vTodate, long? vNDRNNO = null)
        {
            string lErrorMessage = "";
            RptLetters objRptLetters = new RptLetters() { OraConnection = currentDatabase };
            DataTable dtGetBoSingleForDematClientRejection = objRptLetters.GetDRNDetailsForDematClientRejection(vFirmNumber, vFromdate, vTodate,vNDRNNO,
                CurrUserObj.IsBranchLogin == "Y" ? true : false, CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName, out lErrorMessage);
            if (lErrorMessage.Trim() != "OK")
            {
                return null;
            }
            return dtGetBoSingleForDematClientRejection;
        }

        public DataSet GetDematClientRejection(RptClientDematLetterParamSC vRptClientDematLetterParamSC)
        {
            string lErrorMessage = "";
            RptLetters objRptLetters = new RptLetters() { OraConnection = currentDatabase };
            // Forwards the name, client-id, NONE and UDS filters, the date range, the DRN from/to
            // pair, the sort order, CDRFSTRINGLIST and the IsRejection and IsRejectByCDSL flags,
            // in that order.
            DataSet dsGetDematClientRejection = objRptLetters.GetDematClientRejectionData(vRptClientDematLetterParamSC.NFIRMNUMBER,
                vRptClientDematLetterParamSC.ALPHA,vRptClientDematLetterParamSC.CFROMCLIENTNAME, vRptClientDematLetterParamSC.CTOCLIENTNAME, 
                vRptClientDematLetterParamSC.CODE, vRptClientDematLetterParamSC.CFROMCLIENTID, vRptClientDematLetterParamSC.CTOCLIENTID,
                vRptClientDematLetterParamSC.NONE, vRptClientDematLetterParamSC.UDSClients,
                vRptClientDematLetterParamSC.DFROMDATE, vRptClientDematLetterParamSC.DTODATE,
                vRptClientDematLetterParamSC.cDrnNoFrom, vRptClientDematLetterParamSC.cDrnNoTo, vRptClientDematLetterParamSC.NSORTORDER,
                vRptClientDematLetterParamSC.CDRFSTRINGLIST,
                vRptClientDematLetterParamSC.IsRejection, vRptClientDematLetterParamSC.IsRejectByCDSL,
                CurrUserObj.IsBranchLogin == "Y" ? true : false, CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName, out lErrorMessage);
                // Prefix test. With no catch here, a status shorter than two characters raises
                // ArgumentOutOfRangeException to the caller.
                if (lErrorMessage.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                return dsGetDematClientRejection;          
        }
    }
}
