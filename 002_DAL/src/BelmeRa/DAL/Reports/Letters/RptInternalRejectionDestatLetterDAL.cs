/*
 * Fetches the client lists and letter data for internal rejection destatement letters from the
 * report library's RptLetters class over the connection inherited from DALBase. Every call also
 * passes three values from the signed-in user held in CurrUserObj: a branch flag, the financial
 * year and the login name. The same filters can therefore return different rows for different
 * users. A trimmed status other than "OK" yields null. Any exception is handed to
 * DALException.SendException and also yields null, so callers see one null for both kinds of
 * failure and must check for it.
 */
using System;
using System.Data;
using DAL;
using Model.Authentication;
using Model.Reports;
using System.Data.SqlClient;
using BelmeRa.DAL.Reports;
using BelmeRa.DAL.Reports.Letters;

namespace BelmeRa.DAL.Reports.Letters
{
    public sealed class RptInternalRejectionDestatLetterDAL : DALBase
    {
        public RptInternalRejectionDestatLetterDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        { }

        #region GetClientListForInternalRejectionDestatLetter
        public DataTable GetClientListForInternalRejectionDestatLetter(long vFirmnumber, DateTime vFromdate, DateTime vTodate)
        {
            string retResult = "";
            try
            {
                TelraVio.RptLetters objLetter = new TelraVio.RptLetters { OraConnection = currentDatabase };
                DataTable Dt;
                // The branch flag is true only when IsBranchLogin is exactly "Y"; "y", "N" or " Y"
                // all send false.
                Dt = objLetter.GetClientListForInternalRejectionDestatLetter(vFirmnumber, vFromdate, vTodate, CurrUserObj.IsBranchLogin == "Y" ? true : false, CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName, ref retResult);
                if (retResult.Trim() != "OK")
                {
                    return null;
                }
                return Dt;
            }
            catch (Exception objEx)
            {
                // The exception is passed to DALException.SendException before null is returned,
                // so the caller never sees it thrown.
                DALException.SendException(objEx);
                return null;
            }
        }
        #endregion

        #region GetSingleDrfDetailsData
        /// <summary>
        /// Gets its rows through the library's DRF-details call, passing the firm number, the dates,
        /// the DRF number and the current user's branch flag, financial year and login name.
        /// </summary>
        public DataTable GetDRFDetailsForInternalRejectionDstatLetter(int vFirmNumber, DateTime vFromdate, DateTime vTodate, string vCDRFNO = null)
        {
            string retResult = "";
            try
            {
                TelraVio.RptLetters objLetter = new TelraVio.RptLetters { OraConnection = currentDatabase };
                DataTable Dt;
                Dt = objLetter.GetDRFDetailsForInternalRejectionDestatLetter(vFirmNumber, vFromdate, vTodate, vCDRFNO, CurrUserObj.IsBranchLogin == "Y" ? true : false, CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName, ref retResult);
                if (retResult.Trim() != "OK")
                {
                    return null;
                }
                return Dt;
            }
            catch (Exception objEx)
            {
                DALException.SendException(objEx);
                return null;
            }
        }
        #endregion

        #region GetDataForInternalRejectionDestatLetter
        /// <summary>
        /// Builds the full letter data set from the shared parameter object plus the user values. A
        /// null parameter object throws inside the try, so it also ends in null.
        /// </summary>
        public DataSet GetDataForInternalRejectionDestatLetter(RptInternalRejectionAndClientModifyLetterParamSC vRptInternalRejectionLetterParamSC)
        {
            string retResult = "";
            try
            {
                TelraVio.RptLetters objLetter = new TelraVio.RptLetters { OraConnection = currentDatabase };
                DataSet Ds;
                // Arguments are positional: sort order follows the firm number, SelectionFrom and
                // SelectionTo come after UDSClients, and nInstId precedes the user values. They
                // must keep the library's order.
                Ds = objLetter.GetDataForInternalRejectionDestatLetterData(vRptInternalRejectionLetterParamSC.NFIRMNUMBER, vRptInternalRejectionLetterParamSC.NSORTORDER,
                                                                        vRptInternalRejectionLetterParamSC.CODE, vRptInternalRejectionLetterParamSC.CFROMCLIENTID,
                                                                        vRptInternalRejectionLetterParamSC.CTOCLIENTID, vRptInternalRejectionLetterParamSC.ALPHA,
                                                                        vRptInternalRejectionLetterParamSC.CFROMCLIENTNAME, vRptInternalRejectionLetterParamSC.CTOCLIENTNAME,
                                                                        vRptInternalRejectionLetterParamSC.NONE, vRptInternalRejectionLetterParamSC.UDSClients,
                                                                        vRptInternalRejectionLetterParamSC.SelectionFrom, vRptInternalRejectionLetterParamSC.SelectionTo,
                                                                        vRptInternalRejectionLetterParamSC.DFROMDATE, vRptInternalRejectionLetterParamSC.DTODATE,
                                                                        vRptInternalRejectionLetterParamSC.nInstId, CurrUserObj.IsBranchLogin == "Y" ? true : false,
                                                                        CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName, ref retResult, false);
                // The set is returned only when the trimmed status is exactly "OK"; text after
                // "OK" gives null.
                if (retResult.Trim() != "OK")
                {
                    return null;
                }
                return Ds;
            }
            catch (Exception objEx)
            {
                DALException.SendException(objEx);
                return null;
            }
        }
        #endregion
    }
}
