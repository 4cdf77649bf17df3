/*
 * Fetches the rows behind registrar letters for restatement rejections through the report
 * library's RptLetters class over the connection inherited from DALBase. Each method creates an
 * RptLetters, reads a status string by reference and returns null on failure. Every exception is
 * handed to DALException.SendException before null is returned. The firm-level and single-DRN
 * lookups require the trimmed status to equal "OK", while the full letter query accepts any status
 * that starts with "OK".
 */
using System;
using System.Data;
using DAL;
using Model.Authentication;
using System.Data.SqlClient;
using BelmeRa.DAL.Reports;
using Model.Reports.Letters;
using BelmeRa.DAL.Reports.Letters;

namespace BelmeRa.DAL.Reports.Letters
{
    public sealed class RptRestatRTARejLetDAL : DALBase
    {
        public RptRestatRTARejLetDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        { }

        #region GetRTARestatRejectListSingleData
        /// <summary>
        /// Returns firm-level rows for the date range; "OK" after trimming is the only status that
        /// passes.
        /// </summary>
        public DataTable GetRTARestatRejectListSingleData(long vFirmnumber, DateTime vFromdate, DateTime vTodate)
        {
            string retResult = "";
            try
            {
                TelraVio.RptLetters objLetter = new TelraVio.RptLetters { OraConnection = currentDatabase };
                DataTable Dt = objLetter.GetRTARestatRejectListSingleData(vFirmnumber, vFromdate, vTodate, ref retResult);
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
        /// vNDRNNO may be null and is passed through to the library unchanged.
        /// </summary>
        public DataTable GetDrnSingleRTARestateRejectLetter(int vFirmnumber, DateTime vFromdate, DateTime vTodate, long? vNDRNNO)
        {
            string retResult = "";
            try
            {
                TelraVio.RptLetters objLetter = new TelraVio.RptLetters { OraConnection = currentDatabase };
                DataTable Dt = objLetter.GetDrnSingleRTARestateRejectLetter(vFirmnumber, vFromdate, vTodate, vNDRNNO, ref retResult);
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
        public DataTable GetDataRTARestateRejectLetter(RptRTARestatLettersParamSC vRptRTARestatLettersParamSC)
        {
            string retResult = "";
            try
            {
                TelraVio.RptLetters objLetter = new TelraVio.RptLetters { OraConnection = currentDatabase };
                // Maps the RTA parameter object positionally, from RTACODE and the RTA ID range
                // through the DRN range, CRTAISINADDRESS, cPrintPhyshareTranno and IsRTALIST to
                // the dates. It then passes true as the last argument.
                var Dt = objLetter.GetDataRTARestateRejectLetter(vRptRTARestatLettersParamSC.NFIRMNUMBER, vRptRTARestatLettersParamSC.RTACODE,
                                                    vRptRTARestatLettersParamSC.NFROMRTAID, vRptRTARestatLettersParamSC.NTORTAID, vRptRTARestatLettersParamSC.RTAALPHA,
                                                    vRptRTARestatLettersParamSC.CFROMRTANAME, vRptRTARestatLettersParamSC.CTORTANAME, vRptRTARestatLettersParamSC.cDrnNoFrom,
                                                    vRptRTARestatLettersParamSC.cDrnNoTo, vRptRTARestatLettersParamSC.RTANONE, vRptRTARestatLettersParamSC.UDSRTAs,
                                                    vRptRTARestatLettersParamSC.NSORTORDER, vRptRTARestatLettersParamSC.CRTAISINADDRESS, vRptRTARestatLettersParamSC.cPrintPhyshareTranno,
                                                    vRptRTARestatLettersParamSC.IsRTALIST, vRptRTARestatLettersParamSC.DFROMDATE, vRptRTARestatLettersParamSC.DTODATE,
                                                    ref retResult, true);
                // Only the first two characters are compared: "OK" or "OK 25" pass and "ERR"
                // fails. A status shorter than two characters makes Substring throw, which the
                // catch below turns into null.
                if (retResult.Trim().Substring(0, 2) != "OK")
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
    }
}
