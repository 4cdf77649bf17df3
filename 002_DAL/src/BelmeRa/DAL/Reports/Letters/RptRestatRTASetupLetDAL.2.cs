/*
 * Supplies data for RTA restatement setup letters in three steps: a list for a date range, one
 * DRN's letter, and the full letter table built from a parameter object. Each method creates a new
 * RptLetters bound to currentDatabase from DALBase, calls the matching query with a ref status
 * string, and returns the result only when that status trims to exactly "OK". A non-OK status or
 * any exception gives null, and exceptions are first passed to DALException.SendException. No user
 * context from CurrUserObj is forwarded.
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
    public sealed class RptRestatRTASetupLetDAL : global::DAL.DALBase
    {
        public RptRestatRTASetupLetDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        public DataTable GetRTARestatSetupListSingleData(long vFirmnumber, DateTime vFromdate, DateTime vTodate)
        {
            string sException = string.Empty;
            try
            {
                RptLetters lReport = new RptLetters();
                lReport.OraConnection = currentDatabase;
                // The period bounds go through unchanged. The returned table is whatever
                // RptLetters produced, even when empty, as long as the status is "OK".
                DataTable dt = (lReport.GetRTARestatSetupListSingleData(vFirmnumber, vFromdate, vTodate, ref sException));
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
        /// vNDRNNO is nullable and forwarded as is, so a null DRN number reaches RptLetters
        /// untouched.
        /// </summary>
        public DataTable GetDrnSingleRTARestateSetupLetter(int vFirmnumber, DateTime vFromdate, DateTime vTodate, long? vNDRNNO)
        {
            string sException = string.Empty;
            try
            {
                RptLetters lReport = new RptLetters();
                lReport.OraConnection = currentDatabase;
                DataTable dt = (lReport.GetDrnSingleRTARestateSetupLetter(vFirmnumber, vFromdate, vTodate, vNDRNNO, ref sException));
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

        public DataTable GetDataRTARestateSetupLetter(RptRTARestatLettersParamSC vRptRTARestatLettersParamSC)
        {
            string sException = string.Empty;
            try
            {
                RptLetters lReport = new RptLetters();
                lReport.OraConnection = currentDatabase;
                // The argument list matches the reject-letter query but has no trailing flag after
                // the ref status.
                DataTable dt = (lReport.GetDataRTARestateSetupLetter(vRptRTARestatLettersParamSC.NFIRMNUMBER, vRptRTARestatLettersParamSC.RTACODE, vRptRTARestatLettersParamSC.NFROMRTAID, vRptRTARestatLettersParamSC.NTORTAID,
                    vRptRTARestatLettersParamSC.RTAALPHA, vRptRTARestatLettersParamSC.CFROMRTANAME, vRptRTARestatLettersParamSC.CTORTANAME, vRptRTARestatLettersParamSC.cDrnNoFrom, vRptRTARestatLettersParamSC.cDrnNoTo, vRptRTARestatLettersParamSC.RTANONE,
                    vRptRTARestatLettersParamSC.UDSRTAs, vRptRTARestatLettersParamSC.NSORTORDER, vRptRTARestatLettersParamSC.CRTAISINADDRESS, vRptRTARestatLettersParamSC.cPrintPhyshareTranno, vRptRTARestatLettersParamSC.IsRTALIST, vRptRTARestatLettersParamSC.DFROMDATE, vRptRTARestatLettersParamSC.DTODATE, ref sException));
                // The check here is exact, not prefix-based. A status like "OK-5", which the
                // reject-letter class accepts, returns null here.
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
    }
}
