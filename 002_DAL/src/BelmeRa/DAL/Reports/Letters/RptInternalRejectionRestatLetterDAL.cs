/*
 * Fetches the client lists and letter data for internal rejection restatement letters from the
 * report library's RptLetters class, using the connection inherited from DALBase. Alongside the
 * caller's filters, each call sends the current user's branch flag, CFINANCIALYEAR and LoginName
 * taken from CurrUserObj. A method returns the library's result only when the trimmed status is
 * "OK". A failing status returns null, and so does any exception after it is passed to
 * DALException.SendException. No state is kept between calls.
 */
using System;
using System.Data;
using DAL;
using Model.Authentication;
using Model.Reports;
using System.Data.SqlClient;
using BelmeRa.DAL.Reports.Letters;
using BelmeRa.DAL.Reports;

namespace BelmeRa.DAL.Reports.Letters
{
    public sealed class RptInternalRejectionRestatLetterDAL : DALBase
    {
        public RptInternalRejectionRestatLetterDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        { }

        #region GetClientListForInternalRejectionRestatLetter
        public DataTable GetClientListForInternalRejectionRestatLetter(long vFirmnumber, DateTime vFromdate, DateTime vTodate)
        {
            string retResult = "";
            try
            {
                TelraVio.RptLetters objLetter = new TelraVio.RptLetters { OraConnection = currentDatabase };
                DataTable Dt;
                // The ternary maps an IsBranchLogin of "Y" to true and every other value to false
                // before the call.
                Dt = objLetter.GetClientListForInternalRejectionRestatLetter(vFirmnumber, vFromdate, vTodate, CurrUserObj.IsBranchLogin == "Y" ? true : false, CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName, ref retResult);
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

        #region GetDRFDetailsForInternalRejectionRestatLetter
        /// <summary>
        /// Takes vFirmNumber as an int and feeds it, with the dates, the DRF number and the user's
        /// branch flag, financial year and login name, to the library's DRF-details call.
        /// </summary>
        public DataTable GetDRFDetailsForInternalRejectionRestatLetter(int vFirmNumber, DateTime vFromdate, DateTime vTodate, string vCDRFNO = null)
        {
            string retResult = "";
            try
            {
                TelraVio.RptLetters objLetter = new TelraVio.RptLetters { OraConnection = currentDatabase };
                DataTable Dt;
                Dt = objLetter.GetDRFDetailsForInternalRejectionRestatLetter(vFirmNumber, vFromdate, vTodate, vCDRFNO, CurrUserObj.IsBranchLogin == "Y" ? true : false, CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName, ref retResult);
                if (retResult.Trim() != "OK")
                {
                    return null;
                }
                return Dt;
            }
            catch (Exception objEx)
            {
                // Null here covers both a thrown error and a non-OK status, since both paths end
                // the same way for the caller.
                DALException.SendException(objEx);
                return null;
            }
        }
        #endregion

        #region GetDataForInternalRejectionRestatLetter
        /// <summary>
        /// Gathers the full restatement letter set. A null parameter object raises inside the try
        /// and is reported and turned into null like any library error.
        /// </summary>
        public DataSet GetDataForInternalRejectionRestatLetter(RptInternalRejectionAndClientModifyLetterParamSC vRptInternalRejectionLetterParamSC)
        {
            string retResult = "";
            try
            {
                TelraVio.RptLetters objLetter = new TelraVio.RptLetters { OraConnection = currentDatabase };
                DataSet Ds;
                // The argument order mirrors the library's positional parameters: firm, sort
                // order, code, client ID range, ALPHA and name range, then NONE, UDSClients, the
                // selection range, the dates, nInstId and the user values.
                Ds = objLetter.GetDataForInternalRejectionRestatLetterData(vRptInternalRejectionLetterParamSC.NFIRMNUMBER, vRptInternalRejectionLetterParamSC.NSORTORDER,
                                                                        vRptInternalRejectionLetterParamSC.CODE, vRptInternalRejectionLetterParamSC.CFROMCLIENTID,
                                                                        vRptInternalRejectionLetterParamSC.CTOCLIENTID, vRptInternalRejectionLetterParamSC.ALPHA,
                                                                        vRptInternalRejectionLetterParamSC.CFROMCLIENTNAME, vRptInternalRejectionLetterParamSC.CTOCLIENTNAME,
                                                                        vRptInternalRejectionLetterParamSC.NONE, vRptInternalRejectionLetterParamSC.UDSClients,
                                                                        vRptInternalRejectionLetterParamSC.SelectionFrom, vRptInternalRejectionLetterParamSC.SelectionTo,
                                                                        vRptInternalRejectionLetterParamSC.DFROMDATE, vRptInternalRejectionLetterParamSC.DTODATE,
                                                                        vRptInternalRejectionLetterParamSC.nInstId, CurrUserObj.IsBranchLogin == "Y" ? true : false,
                                                                        CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName, ref retResult, false);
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
