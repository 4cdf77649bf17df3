/*
 * Fetches the data for remat setup letters to registrars: the registrar list for a firm and date
 * range, the RRN rows for one serial number, and the report DataSet. It follows the same pattern
 * as the remat rejection class, with a new RptLetters per call, the DALBase connection, and an
 * exact OK test on the trimmed out status. A failed test returns null quietly. An exception is
 * reported through DALException and also returns null.
 */
using System;
using Model.Authentication;
using Model.Reports;
using TelraVio;
using System.Data;
using Model;

namespace DAL.Reports
{
    public sealed class RptRTARematSetupLetterDAL : DALBase
    {
        public RptRTARematSetupLetterDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        } 

        /// <summary>
        /// The trimmed status must equal OK exactly, so an empty status, or one with text after OK,
        /// gives null.
        /// </summary>
        public DataTable GetRTAListForRTARematSetupLetter(long vFirmnumber,DateTime vFromdate, DateTime vTodate)
        {
            string strMessage = "";
            try
            {
                RptLetters objRptLetters = new RptLetters();
                objRptLetters.OraConnection = currentDatabase;
                DataTable dtblRecords = objRptLetters.GetRTAListForRTARematSetupLetter(vFirmnumber, vFromdate, vTodate, out strMessage);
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
        /// vnsrno is nullable and forwarded unchanged to the helper.
        /// </summary>
        public DataTable GetRRNForRTARematSetupLetter(int vFirnumber, DateTime vFromDate, DateTime vToDate, long? vnsrno)
        {
            string strMessage = "";
            try
            {
                RptLetters objRptLetters = new RptLetters();
                objRptLetters.OraConnection = currentDatabase;
                DataTable dtblRecords = objRptLetters.GetRRNForRTARematSetupLetter(vFirnumber, vFromDate, vToDate, vnsrno, out strMessage);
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
                // Only exceptions reach DALException. Non-OK statuses are silent nulls.
                DALException.SendException(ex);
                return null;
            }
        }

        /// <summary>
        /// Uses the same argument list as the remat rejection call, including the cast of firm
        /// number to int and the trailing false. Unlike the demat setup and rejection pair, both
        /// remat calls pass the same value in that last slot.
        /// </summary>
        public DataSet GetDataForRTARematSetupLetter(RptRTARematSetupAndRejectionLetterParamSC vRptRTARematSetupAndRejectionLetterParamSC)
        {
            string strMessage = "";
            try
            {
                RptLetters objRptLetters = new RptLetters();
                objRptLetters.OraConnection = currentDatabase;
                DataSet dstRecords = objRptLetters.GetDataForRTARematSetupLetterdata((int)vRptRTARematSetupAndRejectionLetterParamSC.NFIRMNUMBER, vRptRTARematSetupAndRejectionLetterParamSC.RTACODE,
                    vRptRTARematSetupAndRejectionLetterParamSC.NFROMRTAID, vRptRTARematSetupAndRejectionLetterParamSC.NTORTAID, vRptRTARematSetupAndRejectionLetterParamSC.RTAALPHA,
                    vRptRTARematSetupAndRejectionLetterParamSC.CFROMRTANAME, vRptRTARematSetupAndRejectionLetterParamSC.CTORTANAME, vRptRTARematSetupAndRejectionLetterParamSC.CRRNFROM,
                    vRptRTARematSetupAndRejectionLetterParamSC.CRRNTO, vRptRTARematSetupAndRejectionLetterParamSC.RTANONE, vRptRTARematSetupAndRejectionLetterParamSC.UDSRTAs,
                    vRptRTARematSetupAndRejectionLetterParamSC.NSORTORDER, vRptRTARematSetupAndRejectionLetterParamSC.CRTAISINADDRESS, vRptRTARematSetupAndRejectionLetterParamSC.IsRTAtList,
                    vRptRTARematSetupAndRejectionLetterParamSC.DFROMDATE, vRptRTARematSetupAndRejectionLetterParamSC.DTODATE, out strMessage,false);
                // Exact OK is required here too, so the list, single-row and DataSet methods all
                // accept the same statuses.
                if (strMessage.Trim() != "OK")
                {
                    return null;
                }
                else
                {
                    return dstRecords;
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
