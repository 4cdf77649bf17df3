/*
 * Fetches the rows behind client restatement setup letters through the report library's RptLetters
 * class over the connection inherited from DALBase, mirroring the rejection letter class method
 * for method. Each call creates a new RptLetters and collects a status string by reference. It
 * returns the library's result only when the trimmed status equals "OK", and null otherwise.
 * Exceptions are not caught here and reach the caller.
 */
using System;
using System.Data;
using DAL;
using Model.Authentication;
using Model.Reports.Letters;
using System.Data.SqlClient;
using BelmeRa.DAL.Reports.Letters;

namespace BelmeRa.DAL.Reports.Letters
{
    public sealed class RptClientRestatSetupLetterDAL : DALBase
    {
        public RptClientRestatSetupLetterDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj) { }

        #region GetBotypeRptData
        /// <summary>
        /// Returns firm-level rows for the date range; on a status such as "ERROR" the caller
        /// receives null rather than an empty table.
        /// </summary>
        public DataTable GetBoSingleClientRestatSetup(long vFirmnumber, DateTime vFromdate, DateTime vTodate)
        {
            string retResult = "";
            TelraVio.RptLetters objLetter = new TelraVio.RptLetters { OraConnection = currentDatabase };
            DataTable Dt = objLetter.GetBoSingleClientRestatSetup(vFirmnumber, vFromdate, vTodate, ref retResult);
            if (retResult.Trim() != "OK")
            {
                return null;
            }
            return Dt;
        }
        #endregion

        #region GetSingleDrnLetterData
        /// <summary>
        /// Narrows the same lookup by vnsrno, which may be null and is handed to the library
        /// unchanged.
        /// </summary>
        public DataTable GetSingleDrnClientRestatSetup(int vFirmnumber, DateTime vFromDate, DateTime vToDate, long? vnsrno)
        {
            string retResult = "";
            TelraVio.RptLetters objLetter = new TelraVio.RptLetters { OraConnection = currentDatabase };
            DataTable Dt = objLetter.GetSingleDrnClientRestatSetup(vFirmnumber, vFromDate, vToDate, vnsrno, ref retResult);
            if (retResult.Trim() != "OK")
            {
                return null;
            }
            return Dt;
        }
        #endregion

        #region GetDataRptBy
        /// <summary>
        /// Passes the parameter object's fields positionally and stops at DTODATE, without the DRF
        /// string list and rejection flag that the rejection letter query sends.
        /// </summary>
        public DataSet GetDataClientRestatSetup(RptClientRestatLettersParamSC vRptClientRestatLettersParamSC)
        {
            string retResult = "";
            TelraVio.RptLetters objLetter = new TelraVio.RptLetters { OraConnection = currentDatabase };
            var RptDS = objLetter.GetDataClientRestatSetupData(vRptClientRestatLettersParamSC.NFIRMNUMBER, vRptClientRestatLettersParamSC.CODE,
													 vRptClientRestatLettersParamSC.CFROMCLIENTID, vRptClientRestatLettersParamSC.CTOCLIENTID, vRptClientRestatLettersParamSC.ALPHA,
                                                      vRptClientRestatLettersParamSC.CFROMCLIENTNAME, vRptClientRestatLettersParamSC.CTOCLIENTNAME, vRptClientRestatLettersParamSC.NONE,
                                                      vRptClientRestatLettersParamSC.UDSClients, vRptClientRestatLettersParamSC.cDrnNoFrom, vRptClientRestatLettersParamSC.cDrnNoTo,
                                                      vRptClientRestatLettersParamSC.NSORTORDER, vRptClientRestatLettersParamSC.DFROMDATE, vRptClientRestatLettersParamSC.DTODATE,
                                                     ref retResult, false);
            // Only a status that is exactly "OK" after trimming lets the set through; " OK "
            // passes, "OK." does not.
            if (retResult.Trim() != "OK")
            {
                return null;
            }
            return RptDS;
        }
        #endregion

    }
}
