/*
 * Fetches the data for remat rejection letters to registrars: the registrar list for a firm and
 * date range, the RRN rows for one serial number, and the report DataSet. Each call builds a fresh
 * RptLetters, connects it through DALBase, and returns data only when the trimmed status is
 * exactly OK. Any other status returns null without a report. Exceptions go to DALException and
 * also return null. No user context such as branch flag or login name is sent to the helper.
 */
using System;
using Model.Authentication;
using Model.Reports;
using TelraVio;
using System.Data;
using Model;

namespace DAL.Reports
{
    public sealed class RptRTARematRejectionLetterDAL : DALBase
    {
        public RptRTARematRejectionLetterDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {   
        }        

        /// <summary>
        /// Exact match on OK, so a status carrying extra text after OK yields null.
        /// </summary>
        public DataTable GetRTAListForRTARematRejectionLetter(long vFirmnumber,DateTime vFromdate, DateTime vTodate)
        {
            string strMessage = "";
            try
            {
                RptLetters objRptLetters = new RptLetters();
                objRptLetters.OraConnection = currentDatabase;
                DataTable dtblRecords = objRptLetters.GetRTAListForRTARematRejectionLetter(vFirmnumber, vFromdate, vTodate, out strMessage);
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
        /// The nullable vnsrno is passed to the helper as is, and the helper decides how null is
        /// treated.
        /// </summary>
        public DataTable GetRRNForRTARematRejectionLetter(int vFirnumber, DateTime vFromDate, DateTime vToDate, long? vnsrno)
        {
            string strMessage = "";
            try
            {
                RptLetters objRptLetters = new RptLetters();
                objRptLetters.OraConnection = currentDatabase;
                DataTable dtblRecords = objRptLetters.GetRRNForRTARematRejectionLetter(vFirnumber, vFromDate, vToDate, vnsrno, out strMessage);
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
        /// Differs from the demat calls: firm number is cast to int, the range uses CRRNFROM and
        /// CRRNTO, sorting goes through NSORTORDER, no print flag is passed, and the last argument
        /// is false. The positional order must match the helper's signature exactly.
        /// </summary>
        public DataSet GetDataForRTARematRejectionLetter(RptRTARematSetupAndRejectionLetterParamSC vRptRTARematSetupAndRejectionLetterParamSC)
        {
            string strMessage = "";
            try
            {
                RptLetters objRptLetters = new RptLetters();
                objRptLetters.OraConnection = currentDatabase;
                DataSet dtblRecords = objRptLetters.GetDataForRTARematRejectionLetterData((int)vRptRTARematSetupAndRejectionLetterParamSC.NFIRMNUMBER, vRptRTARematSetupAndRejectionLetterParamSC.RTACODE,
                    vRptRTARematSetupAndRejectionLetterParamSC.NFROMRTAID, vRptRTARematSetupAndRejectionLetterParamSC.NTORTAID, vRptRTARematSetupAndRejectionLetterParamSC.RTAALPHA,
                    vRptRTARematSetupAndRejectionLetterParamSC.CFROMRTANAME, vRptRTARematSetupAndRejectionLetterParamSC.CTORTANAME, vRptRTARematSetupAndRejectionLetterParamSC.CRRNFROM,
                    vRptRTARematSetupAndRejectionLetterParamSC.CRRNTO, vRptRTARematSetupAndRejectionLetterParamSC.RTANONE, vRptRTARematSetupAndRejectionLetterParamSC.UDSRTAs,
                    vRptRTARematSetupAndRejectionLetterParamSC.NSORTORDER, vRptRTARematSetupAndRejectionLetterParamSC.CRTAISINADDRESS, vRptRTARematSetupAndRejectionLetterParamSC.IsRTAtList, 
                    vRptRTARematSetupAndRejectionLetterParamSC.DFROMDATE, vRptRTARematSetupAndRejectionLetterParamSC.DTODATE, out strMessage,false);
                // Unlike the demat DataSet methods, this one needs an exact OK rather than a
                // prefix.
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
                // Both a thrown exception and a non-OK status end in null. Only the exception is
                // reported.
                DALException.SendException(ex);
                return null;
            }
        }



    }
}
