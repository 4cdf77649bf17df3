/*
 * Fetches the rows behind client restatement rejection letters through the report library's
 * RptLetters class, which is bound to the Oracle connection inherited from DALBase. Each method
 * builds its own RptLetters and passes a status string by reference. It returns the table or set
 * only when that status, trimmed, is exactly "OK", and null for any other status. No method here
 * catches exceptions, so an error thrown by the library reaches the caller instead of becoming
 * null. The methods share no state and may be called in any order.
 */
using System;
using System.Data;
using DAL;
using Model.Authentication;
using Model.Reports.Letters;
using System.Data.SqlClient;
using BelmeRa.DAL.Reports;

namespace BelmeRa.DAL.Reports.Letters
{
    public sealed class RptClientRestatRejectionLetterDAL : DALBase
    {
        public RptClientRestatRejectionLetterDAL(UserSC vCurrUserObj):
			base(vCurrUserObj){}

        #region GetBotypeRptData
        /// <summary>
        /// Asks the library for the firm-level rows over the given dates; the dates are passed
        /// through unchanged.
        /// </summary>
        public DataTable GetBoSingleClientRestatRejection(long vFirmnumber, DateTime vFromdate, DateTime vTodate)
        {
            string retResult = "";
            TelraVio.RptLetters objLetter = new TelraVio.RptLetters { OraConnection = currentDatabase };
            DataTable Dt = objLetter.GetBoSingleClientRestatRejection(vFirmnumber, vFromdate, vTodate, ref retResult);
            // Trim lets "OK " or " OK" pass, while "ok" or "OK-1" give null.
            if (retResult.Trim() != "OK")
            {
                return null;
            }
            return Dt;
        }
        #endregion

        #region GetSingleDrnLetterData
        /// <summary>
        /// Runs the same lookup narrowed by vnsrno, which may be null and is handed to the library
        /// as it is.
        /// </summary>
        public DataTable GetSingleDrnClientRestatRejection(int vFirmnumber, DateTime vFromDate, DateTime vToDate, long? vnsrno)
        {
            string retResult = "";
            TelraVio.RptLetters objLetter = new TelraVio.RptLetters { OraConnection = currentDatabase };
            DataTable Dt = objLetter.GetSingleDrnClientRestatRejection(vFirmnumber, vFromDate, vToDate, vnsrno, ref retResult);
            if (retResult.Trim() != "OK")
            {
                return null;
            }
            return Dt;
        }
        #endregion

        #region GetDataRptBy
        /// <summary>
        /// Unpacks the parameter object into positional arguments, so their order must match the
        /// library's. Unlike the setup letter query, CDRFSTRINGLIST and IsRejection are also
        /// passed.
        /// </summary>
        public DataSet GetDataClientRestatRejection(RptClientRestatLettersParamSC vRptClientRestatLettersParamSC)
        {
            string retResult = "";
            TelraVio.RptLetters objLetter = new TelraVio.RptLetters { OraConnection = currentDatabase };
            var RptDS = objLetter.GetDataClientRestatRejectionData(vRptClientRestatLettersParamSC.NFIRMNUMBER, vRptClientRestatLettersParamSC.CODE,
													 vRptClientRestatLettersParamSC.CFROMCLIENTID, vRptClientRestatLettersParamSC.CTOCLIENTID, vRptClientRestatLettersParamSC.ALPHA,
                                                      vRptClientRestatLettersParamSC.CFROMCLIENTNAME, vRptClientRestatLettersParamSC.CTOCLIENTNAME, vRptClientRestatLettersParamSC.NONE,
                                                      vRptClientRestatLettersParamSC.UDSClients, vRptClientRestatLettersParamSC.cDrnNoFrom, vRptClientRestatLettersParamSC.cDrnNoTo,
                                                      vRptClientRestatLettersParamSC.NSORTORDER, vRptClientRestatLettersParamSC.DFROMDATE, vRptClientRestatLettersParamSC.DTODATE,
                                                      vRptClientRestatLettersParamSC.CDRFSTRINGLIST, vRptClientRestatLettersParamSC.IsRejection,
                                                     ref retResult, false);
            // The set the library built is dropped whenever the status check fails.
            if (retResult.Trim() != "OK")
            {
                return null;
            }
            return RptDS;
        }
        #endregion

    }
}
