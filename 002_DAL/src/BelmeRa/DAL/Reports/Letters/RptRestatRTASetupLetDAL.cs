/*
 * Fetches the rows behind registrar letters for restatement setups through the report library's
 * RptLetters class, using the connection inherited from DALBase, in the same three steps as the
 * rejection version. Each call builds its own RptLetters, gathers a status string by reference and
 * returns the library's table only if the trimmed status is exactly "OK". A non-OK status returns
 * null. Any exception is passed to DALException.SendException and also returns null, so callers
 * must test for null.
 */
using System;
using System.Data;
using DAL;
using Model.Authentication;
using System.Data.SqlClient;
using Model.Reports.Letters;
using BelmeRa.DAL.Reports.Letters;
using BelmeRa.DAL.Reports;

namespace BelmeRa.DAL.Reports.Letters
{
    public sealed class RptRestatRTASetupLetDAL : DALBase
    {
        public RptRestatRTASetupLetDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        { }

        #region GetRTARestatSetupListSingleData
        /// <summary>
        /// A status such as " OK " passes after trimming; "OK 25" does not.
        /// </summary>
        public DataTable GetRTARestatSetupListSingleData(long vFirmnumber, DateTime vFromdate, DateTime vTodate)
        {
            string retResult = "";
            try
            {
                TelraVio.RptLetters objLetter = new TelraVio.RptLetters { OraConnection = currentDatabase };
                DataTable Dt = objLetter.GetRTARestatSetupListSingleData(vFirmnumber, vFromdate, vTodate, ref retResult);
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

        #region GetSingleDrnLetterData
        /// <summary>
        /// Passes vNDRNNO, which may be null, to the library unchanged alongside the firm and
        /// dates.
        /// </summary>
        public DataTable GetDrnSingleRTARestateSetupLetter(int vFirmnumber, DateTime vFromdate, DateTime vTodate, long? vNDRNNO)
        {
            string retResult = "";
            try
            {
                TelraVio.RptLetters objLetter = new TelraVio.RptLetters { OraConnection = currentDatabase };
                DataTable Dt = objLetter.GetDrnSingleRTARestateSetupLetter(vFirmnumber, vFromdate, vTodate, vNDRNNO, ref retResult);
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

        #region GetDataRptBy
        public DataTable GetDataRTARestateSetupLetter(RptRTARestatLettersParamSC vRptRTARestatLettersParamSC)
        {
            string retResult = "";
            try
            {
                TelraVio.RptLetters objLetter = new TelraVio.RptLetters { OraConnection = currentDatabase };
                // Sends the same positional fields as the rejection query but ends at the status,
                // with no extra flag after it.
                var Dt = objLetter.GetDataRTARestateSetupLetter(vRptRTARestatLettersParamSC.NFIRMNUMBER, vRptRTARestatLettersParamSC.RTACODE,
                                                    vRptRTARestatLettersParamSC.NFROMRTAID, vRptRTARestatLettersParamSC.NTORTAID, vRptRTARestatLettersParamSC.RTAALPHA,
                                                    vRptRTARestatLettersParamSC.CFROMRTANAME, vRptRTARestatLettersParamSC.CTORTANAME, vRptRTARestatLettersParamSC.cDrnNoFrom,
                                                    vRptRTARestatLettersParamSC.cDrnNoTo, vRptRTARestatLettersParamSC.RTANONE, vRptRTARestatLettersParamSC.UDSRTAs,
                                                    vRptRTARestatLettersParamSC.NSORTORDER, vRptRTARestatLettersParamSC.CRTAISINADDRESS, vRptRTARestatLettersParamSC.cPrintPhyshareTranno,
                                                    vRptRTARestatLettersParamSC.IsRTALIST, vRptRTARestatLettersParamSC.DFROMDATE, vRptRTARestatLettersParamSC.DTODATE,
                                                    ref retResult);
                // Here the whole trimmed status must equal "OK", unlike the rejection letter's
                // full query, so a status with text after "OK" returns null.
                if (retResult.Trim() != "OK")
                {
                    return null;
                }
                return Dt;
            }
            catch (Exception objEx)
            {
                // A null parameter object also ends here, because it fails while its fields are
                // read inside the try.
                DALException.SendException(objEx);
                return null;
            }
        }
        #endregion

    }
}
