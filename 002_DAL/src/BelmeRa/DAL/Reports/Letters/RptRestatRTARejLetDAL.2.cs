/*
 * Supplies data for RTA restatement rejection letters: a list for a date range, the letter for one
 * DRN, and the full letter table built from a parameter object. Each method creates its own
 * RptLetters on the inherited currentDatabase connection and reads success from a ref status
 * string. The two list methods require the trimmed status to equal "OK", while the full-letter
 * method checks only its first two characters. Failures and exceptions both end in null, with
 * exceptions sent to DALException.SendException first. Unlike the internal rejection classes, no
 * user context is passed.
 */
using System;
using TelraVio;
using System.Data;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Reports.Letters;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Oracle.ManagedDataAccess.Client;
using Oracle.ManagedDataAccess;

namespace BelmeRa.DAL.Reports.Letters
{
    public sealed class RptRestatRTARejLetDAL : global::DAL.DALBase
    {
        public RptRestatRTARejLetDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        public DataTable GetRTARestatRejectListSingleData(long vFirmnumber,DateTime vFromdate, DateTime vTodate)
        {
            string sException = string.Empty;
            try
            {
                RptLetters lReport = new RptLetters();
                lReport.OraConnection = currentDatabase;
                // The status must be exactly "OK" after trimming, or the method returns null.
                DataTable dt = (lReport.GetRTARestatRejectListSingleData(vFirmnumber,  vFromdate, vTodate,  ref sException));
                if (sException.Trim() != "OK")
                {
                    return null;
                }
                return dt;
            }
            catch (Exception ex)
            {
                global::DAL.DALException.SendException(ex);
                return null;
            }
        }


        /// <summary>
        /// vNDRNNO is nullable and forwarded as is. vFirmnumber is an int here, while the list
        /// method takes a long.
        /// </summary>
        public DataTable GetDrnSingleRTARestateRejectLetter(int vFirmnumber, DateTime vFromdate, DateTime vTodate, long? vNDRNNO)
        {
            string sException = string.Empty;
            try
            {
                RptLetters lReport = new RptLetters();
                lReport.OraConnection = currentDatabase;
                DataTable dt = (lReport.GetDrnSingleRTARestateRejectLetter(vFirmnumber, vFromdate, vTodate , vNDRNNO, ref sException));
                if (sException.Trim() != "OK")
                {
                    return null;
                }
                return dt;
            }
            catch (Exception ex)
            {
                global::DAL.DALException.SendException(ex);
                return null;
            }
        }

        public DataTable GetDataRTARestateRejectLetter(RptRTARestatLettersParamSC vRptRTARestatLettersParamSC)
        {
            string sException = string.Empty;
            try
            {
                RptLetters lReport = new RptLetters();
                lReport.OraConnection = currentDatabase;
                // This call returns a DataTable rather than a DataSet, and it ends with the
                // literal true after the ref status.
                DataTable dt = (lReport.GetDataRTARestateRejectLetter(vRptRTARestatLettersParamSC.NFIRMNUMBER, vRptRTARestatLettersParamSC.RTACODE, vRptRTARestatLettersParamSC.NFROMRTAID, vRptRTARestatLettersParamSC.NTORTAID,
                    vRptRTARestatLettersParamSC.RTAALPHA, vRptRTARestatLettersParamSC.CFROMRTANAME, vRptRTARestatLettersParamSC.CTORTANAME, vRptRTARestatLettersParamSC.cDrnNoFrom, vRptRTARestatLettersParamSC.cDrnNoTo, vRptRTARestatLettersParamSC.RTANONE,
                    vRptRTARestatLettersParamSC.UDSRTAs, vRptRTARestatLettersParamSC.NSORTORDER, vRptRTARestatLettersParamSC.CRTAISINADDRESS, vRptRTARestatLettersParamSC.cPrintPhyshareTranno, vRptRTARestatLettersParamSC.IsRTALIST, vRptRTARestatLettersParamSC.DFROMDATE, vRptRTARestatLettersParamSC.DTODATE, ref sException, true));
                // Only the prefix is compared. " OK-5 " trims to "OK-5", whose first two
                // characters are "OK", so it passes. A trimmed status shorter than two characters,
                // such as an empty one, makes Substring throw ArgumentOutOfRangeException, which
                // the catch reports before returning null.
                if (sException.Trim().Substring(0,2) != "OK")
                {
                    return null;
                }
                return dt;
            }
            catch (Exception ex)
            {
                // Every exception, including one raised by the status check above, ends here and
                // produces null.
                global::DAL.DALException.SendException(ex);
                return null;
            }
        }
    }
}
