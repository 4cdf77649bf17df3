/*
 * Fetches data for RTA demat rejection letters and their follow-up letters from RptLetters. Each
 * of the six methods creates an RptLetters, points it at the inherited currentDatabase and runs
 * one query. It returns the table or dataset only when the status message written back signals OK.
 * An exception is passed to DALException.SendException and null is returned. None of these calls
 * pass the user's branch flag, financial year or login name.
 */
using Oracle.ManagedDataAccess.Client;
using System.Data;
using BelmeRa.Model;
using System;
using TelraVio;

using BelmeRa.Model.Authentication;
using BelmeRa.Model.Reports;

namespace DAL.Reports.Letters
{
    public sealed class RptRTADematRejLetDAL : DALBase
    {
        public RptRTADematRejLetDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        /// <summary>
        /// Returns single-letter data for a firm and date range. The status check below accepts any
        /// trimmed message starting with "OK".
        /// </summary>
        public DataTable GetRTADematRejectionListSingleData(long vFirmnumber, DateTime vFromdate, DateTime vTodate)
        {
            string sMessage = string.Empty;
            try
            {
                RptLetters oRptLetters = new RptLetters();
                oRptLetters.OraConnection = currentDatabase;
                DataTable odatatable = oRptLetters.GetRTADematRejectionListSingleData(vFirmnumber, vFromdate, vTodate, ref sMessage);
                // A trimmed status shorter than two characters makes Substring throw, and the
                // catch below turns that into a null result.
                if (sMessage.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                return odatatable;
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;
            }

        }

        /// <summary>
        /// Returns DRN-level data for a firm and date range, optionally narrowed by the nullable
        /// serial number, which is passed through unchanged.
        /// </summary>
        public DataTable GetRTADematRejectionListSingleDrnData(int vFirnumber, DateTime vFromDate, DateTime vToDate, long? vnsrno)
        {
            string sMessage = string.Empty;
            try
            {
                RptLetters oRptLetters = new RptLetters();
                oRptLetters.OraConnection = currentDatabase;
                DataTable odatatable = oRptLetters.GetRTADematRejectionListSingleDrnData(vFirnumber, vFromDate, vToDate, vnsrno, ref sMessage);
                // Here the trimmed status must equal "OK" exactly. This is stricter than the
                // prefix test in the firm-and-date-range methods, so "OK" with trailing text
                // yields null.
                if (sMessage.Trim() != "OK")
                {
                    return null;
                }
                return odatatable;
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;
            }
        }

        /// <summary>
        /// Builds the rejection letter dataset from the criteria object. It passes the RTA, name
        /// and DRN ranges, the selection and printing options, the dates and the output type name
        /// in the order RptLetters expects.
        /// </summary>
        public DataSet GetRTADematRejectionData(RRptRTADematLetterSC vRRptRTADematRejLetSC)
        {
            string sMessage = string.Empty;
            try
            {
                RptLetters oRptLetters = new RptLetters();
                oRptLetters.OraConnection = currentDatabase;
                DataSet odataset = oRptLetters.GetRTADematRejectionDataset(vRRptRTADematRejLetSC.NFIRMNUMBER, vRRptRTADematRejLetSC.RTACODE, vRRptRTADematRejLetSC.NFROMRTAID, vRRptRTADematRejLetSC.NTORTAID, vRRptRTADematRejLetSC.RTAALPHA, vRRptRTADematRejLetSC.CFROMRTANAME, vRRptRTADematRejLetSC.CTORTANAME,
                                        vRRptRTADematRejLetSC.cDrnNoFrom, vRRptRTADematRejLetSC.cDrnNoTo, vRRptRTADematRejLetSC.RTANONE, vRRptRTADematRejLetSC.UDSRTAs, vRRptRTADematRejLetSC.cSortAplha, vRRptRTADematRejLetSC.CRTAISINADDRESS, vRRptRTADematRejLetSC.IsRTALIST, vRRptRTADematRejLetSC.cPrintPhyshareTranno, vRRptRTADematRejLetSC.DFROMDATE, vRRptRTADematRejLetSC.DTODATE, vRRptRTADematRejLetSC.REPORTOUTPUTTYPE.ToString(), ref sMessage, false);
                if (sMessage.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                return odataset;
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;
            }

        }

        /// <summary>
        /// Follow-up counterpart of GetRTADematRejectionData. It takes the same criteria object and
        /// forwards the same fields in the same order, differing only in which RptLetters method it
        /// calls.
        /// </summary>
        public DataSet GetRTADematRejectionFollowDataset(RRptRTADematLetterSC vRRptRTADematRejLetSC)
        {
            string sMessage = string.Empty;
            try
            {
                RptLetters oRptLetters = new RptLetters();
                oRptLetters.OraConnection = currentDatabase;
                DataSet odataset = oRptLetters.GetRTADematRejectionFollowDataset(vRRptRTADematRejLetSC.NFIRMNUMBER, vRRptRTADematRejLetSC.RTACODE, vRRptRTADematRejLetSC.NFROMRTAID, vRRptRTADematRejLetSC.NTORTAID, vRRptRTADematRejLetSC.RTAALPHA, vRRptRTADematRejLetSC.CFROMRTANAME, vRRptRTADematRejLetSC.CTORTANAME,
                                        vRRptRTADematRejLetSC.cDrnNoFrom, vRRptRTADematRejLetSC.cDrnNoTo, vRRptRTADematRejLetSC.RTANONE, vRRptRTADematRejLetSC.UDSRTAs, vRRptRTADematRejLetSC.cSortAplha, vRRptRTADematRejLetSC.CRTAISINADDRESS, vRRptRTADematRejLetSC.IsRTALIST, vRRptRTADematRejLetSC.cPrintPhyshareTranno, vRRptRTADematRejLetSC.DFROMDATE, vRRptRTADematRejLetSC.DTODATE, vRRptRTADematRejLetSC.REPORTOUTPUTTYPE.ToString(), ref sMessage, false);
                if (sMessage.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                return odataset;
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;
            }

        }

        /// <summary>
        /// Follow-up version of the DRN-level query. Like GetRTADematRejectionListSingleDrnData, it
        /// requires an exact "OK" status.
        /// </summary>
        public DataTable GetRTADematRejectionFollowListSingleDrnData(int vFirnumber, DateTime vFromDate, DateTime vToDate, long? vnsrno)
        {
            string sMessage = string.Empty;
            try
            {
                RptLetters oRptLetters = new RptLetters();
                oRptLetters.OraConnection = currentDatabase;
                DataTable odatatable = oRptLetters.GetRTADematRejectionFollowListSingleDrnData(vFirnumber, vFromDate, vToDate, vnsrno, ref sMessage);
                if (sMessage.Trim() != "OK")
                {
                    return null;
                }
                return odatatable;
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;
            }
        }

        /// <summary>
        /// Follow-up version of the single-letter query. Like GetRTADematRejectionListSingleData,
        /// it accepts any status starting with "OK".
        /// </summary>
        public DataTable GetRTADematRejectionFollowListSingleData(long vFirmnumber, DateTime vFromdate, DateTime vTodate)
        {
            string sMessage = string.Empty;
            try
            {
                RptLetters oRptLetters = new RptLetters();
                oRptLetters.OraConnection = currentDatabase;
                DataTable odatatable = oRptLetters.GetRTADematRejectionFollowListSingleData(vFirmnumber, vFromdate, vTodate, ref sMessage);
                if (sMessage.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                return odatatable;
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;
            }

        }


    }

}
