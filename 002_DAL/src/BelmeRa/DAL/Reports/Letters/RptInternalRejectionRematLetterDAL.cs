/*
 * Fetches the client lists and letter data for internal rejection rematerialisation letters
 * through the report library's RptLetters class on the connection inherited from DALBase. Each
 * call adds the signed-in user's branch flag, financial year and login name from CurrUserObj to
 * the caller's filters, so results are scoped by who is logged in. Success requires the trimmed
 * status to equal "OK". A different status returns null, and so does an exception once it is
 * passed to DALException.SendException, so callers must handle null. The three methods share no
 * state and can run in any order.
 */
using System;
using System.Data;
using DAL;
using Model.Authentication;
using Model.Reports;
using System.Data.SqlClient;
using BelmeRa.DAL.Reports;

namespace BelmeRa.DAL.Reports.Letters
{
    public sealed class RptInternalRejectionRematLetterDAL : DALBase
    {
        public RptInternalRejectionRematLetterDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        { }

        #region GetClientListForInternalRejectionRematLetter
        public DataTable GetClientListForInternalRejectionRematLetter(long vFirmnumber, DateTime vFromdate, DateTime vTodate)
        {
            string retResult = "";
            try
            {
                TelraVio.RptLetters objLetter = new TelraVio.RptLetters { OraConnection = currentDatabase };
                DataTable Dt;
                // IsBranchLogin must be exactly "Y" for the flag to be true; any other value,
                // including null, sends false.
                Dt = objLetter.GetClientListForInternalRejectionRematLetter(vFirmnumber, vFromdate, vTodate, CurrUserObj.IsBranchLogin == "Y" ? true : false, CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName, ref retResult);
                if (retResult.Trim() != "OK")
                {
                    return null;
                }
                return Dt;
            }
            catch (Exception objEx)
            {
                // Catching every exception type means library, connection and argument errors all
                // reach the caller as null after being handed to DALException.SendException.
                DALException.SendException(objEx);
                return null;
            }
        }
        #endregion

        #region GetSingleDrfDetailsData
        /// <summary>
        /// Reads its rows through the library's DRF-details call, passing the firm number, the
        /// dates, the DRF number and the user's branch flag, financial year and login name.
        /// </summary>
        public DataTable GetDRFDetailsForInternalRejectionRematLetter(int vFirmNumber, DateTime vFromdate, DateTime vTodate, string vCDRFNO = null)
        {
            string retResult = "";
            try
            {
                TelraVio.RptLetters objLetter = new TelraVio.RptLetters { OraConnection = currentDatabase };
                DataTable Dt;
                Dt = objLetter.GetDRFDetailsForInternalRejectionRematLetter(vFirmNumber, vFromdate, vTodate, vCDRFNO, CurrUserObj.IsBranchLogin == "Y" ? true : false, CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName, ref retResult);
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

        #region GetDataForInternalRejectionRematLetter
        public DataSet GetDataForInternalRejectionRematLetter(RptInternalRejectionAndClientModifyLetterParamSC vRptInternalRejectionLetterParamSC)
        {
            string retResult = "";
            try
            {
                TelraVio.RptLetters objLetter = new TelraVio.RptLetters { OraConnection = currentDatabase };
                DataSet Ds;
                // The parameter object's fields are mapped by position, with NSORTORDER second and
                // nInstId just before the branch flag; any field left unset in the object is
                // passed as it is.
                Ds = objLetter.GetDataForInternalRejectionRematLetterData(vRptInternalRejectionLetterParamSC.NFIRMNUMBER, vRptInternalRejectionLetterParamSC.NSORTORDER,
                                                                        vRptInternalRejectionLetterParamSC.CODE, vRptInternalRejectionLetterParamSC.CFROMCLIENTID,
                                                                        vRptInternalRejectionLetterParamSC.CTOCLIENTID, vRptInternalRejectionLetterParamSC.ALPHA,
                                                                        vRptInternalRejectionLetterParamSC.CFROMCLIENTNAME, vRptInternalRejectionLetterParamSC.CTOCLIENTNAME,
                                                                        vRptInternalRejectionLetterParamSC.NONE, vRptInternalRejectionLetterParamSC.UDSClients,
                                                                        vRptInternalRejectionLetterParamSC.SelectionFrom, vRptInternalRejectionLetterParamSC.SelectionTo,
                                                                        vRptInternalRejectionLetterParamSC.DFROMDATE, vRptInternalRejectionLetterParamSC.DTODATE,
                                                                        vRptInternalRejectionLetterParamSC.nInstId, CurrUserObj.IsBranchLogin == "Y" ? true : false,
                                                                        CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName, ref retResult, false);
                // The set is returned only if the trimmed status equals "OK"; " OK " passes, "OK."
                // does not.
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
