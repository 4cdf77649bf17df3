/*
 * Fetches the data behind demat rejection letters to registrars: a registrar list for a firm and
 * date range, the rows for one serial number, and the DataSet built from the full selection
 * object. Each method creates its own RptLetters, points it at the DALBase connection, and turns
 * the helper's out status into either the data or null. Unlike the pledge and welcome classes,
 * these calls never pass the user's branch flag, financial year or login name.
 */
using System;
using TelraVio;
using System.Data;
using Model.Authentication;
using Model.Reports;
using Model;

namespace DAL.Reports.Letters
{
    public sealed class RptRTADematRejLetDAL : DALBase
    {
        public RptRTADematRejLetDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        } 

        /// <summary>
        /// Accepts any trimmed status that starts with OK. An empty or one-character status makes
        /// Substring throw, which the catch turns into a reported exception and a null result.
        /// </summary>
        public DataTable GetRTADematRejectionListSingleData(long vFirmnumber, DateTime vFromdate, DateTime vTodate)
        {
            string strMessage = "";
            try
            {
                RptLetters objRptLetters = new RptLetters();
                objRptLetters.OraConnection = currentDatabase;
                DataTable dtblRecords = objRptLetters.GetRTADematRejectionListSingleData(vFirmnumber, vFromdate, vTodate, out strMessage);
                if (strMessage.Trim().Substring(0, 2) != "OK")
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
                // Exceptions are reported here. A non-OK status reaches the caller as null without
                // a report.
                DALException.SendException(ex);
                return null;
            }
        }

        /// <summary>
        /// Needs the trimmed status to equal OK exactly, which is stricter than the list method
        /// above, so "OK - done" returns null here. vnsrno may be null and is passed on as is.
        /// </summary>
        public DataTable GetRTADematRejectionListSingleDrnData(int vFirnumber, DateTime vFromDate, DateTime vToDate, long? vnsrno)
        {
            string strMessage = "";
            try
            {
                RptLetters objRptLetters = new RptLetters();
                objRptLetters.OraConnection = currentDatabase;
                DataTable dtblRecords = objRptLetters.GetRTADematRejectionListSingleDrnData(vFirnumber, vFromDate, vToDate, vnsrno, out strMessage);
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
        /// Passes the selection fields in the helper's positional order, with the dates after
        /// cPrintPhyshareTranno and a trailing false. The setup counterpart, GetRTADematSetupData,
        /// passes true in that last slot, so check that argument before copying one call into the
        /// other.
        /// </summary>
        public DataSet GetRTADematRejectionData(RRptRTADematLetterSC vRRptRTADematRejLetSC)
        {
            string strMessage = "";
            try
            {
                RptLetters objRptLetters = new RptLetters();
                objRptLetters.OraConnection = currentDatabase;
                DataSet dtsetRecords = objRptLetters.GetRTADematRejectionDataset(vRRptRTADematRejLetSC.NFIRMNUMBER, vRRptRTADematRejLetSC.RTACODE, 
                    vRRptRTADematRejLetSC.NFROMRTAID, vRRptRTADematRejLetSC.NTORTAID, vRRptRTADematRejLetSC.RTAALPHA, vRRptRTADematRejLetSC.CFROMRTANAME, 
                    vRRptRTADematRejLetSC.CTORTANAME, vRRptRTADematRejLetSC.cDrnNoFrom, vRRptRTADematRejLetSC.cDrnNoTo, vRRptRTADematRejLetSC.RTANONE, 
                    vRRptRTADematRejLetSC.UDSRTAs, vRRptRTADematRejLetSC.cSortAplha, vRRptRTADematRejLetSC.CRTAISINADDRESS, 
                    vRRptRTADematRejLetSC.IsRTALIST, vRRptRTADematRejLetSC.cPrintPhyshareTranno,vRRptRTADematRejLetSC.DFROMDATE, vRRptRTADematRejLetSC.DTODATE, out strMessage,false);
                // Prefix test on OK, the same as the list method.
                if (strMessage.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                else
                {
                    return dtsetRecords;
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
