/*
 * Loads the data for the remat rejection letter report. There are three lookups: a list for a firm
 * and date range, RRN details, and the full letter data as a DataSet. Each method creates its own
 * TelraVio.RptLetters, binds it to the inherited currentDatabase, and sends no branch,
 * financial-year or login values. A result is returned only when the ref status trims to exactly
 * "OK". Other statuses and caught exceptions give null.
 */
using System;
using System.Data;

using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Reports;

namespace DAL.Reports
{
    public sealed class RptRTARematRejectionLetterDAL : DALBase
    {
        public RptRTARematRejectionLetterDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        { }
        public DataTable GetRTAListForRTARematRejectionLetter(long vFirmnumber, DateTime vFromdate, DateTime vTodate)
        {

            string strError = string.Empty;

            try
            {

                var objData = new TelraVio.RptLetters();
                objData.OraConnection = this.currentDatabase;


                // Only the firm and the dates go to RptLetters. The current user does not filter
                // this list.
                var dt = objData.GetRTAListForRTARematRejectionLetter(vFirmnumber, vFromdate, vTodate, ref strError);
                if (strError.Trim() != "OK") return null;

                return dt;
            }
            catch (Exception Ex)
            {

                DALException.SendException(Ex);
                return null;
            }
        }
        /// <summary>
        /// vnsrno is nullable and passed on as is, so null is left for RptLetters to handle.
        /// </summary>
        public DataTable GetRRNForRTARematRejectionLetter(int vFirnumber, DateTime vFromDate, DateTime vToDate, long? vnsrno)
        {

            string strError = string.Empty;

            try
            {
                var objData = new TelraVio.RptLetters();
                objData.OraConnection = this.currentDatabase;

                var dt = objData.GetRRNForRTARematRejectionLetter(vFirnumber, vFromDate, vToDate, vnsrno, ref strError);
                // The status must equal "OK" after trimming, or null replaces the table.
                if (strError.Trim() != "OK") return null;


                return dt;
            }
            catch (Exception Ex)
            {
                DALException.SendException(Ex);
                return null;
            }
        }
        public DataSet GetDataForRTARematRejectionLetter(RptRTARematSetupAndRejectionLetterParamSC vRptRTARematSetupAndRejectionLetterParamSC)
        {

            string strError = string.Empty;

            try
            {
                var objData = new TelraVio.RptLetters();
                objData.OraConnection = this.currentDatabase;

                // The RRN range, sort order, ISIN-address flag and IsRTAtList come from the
                // parameter object, and the final argument is false. A null parameter object
                // throws here and ends in the catch.
                var ds = objData.GetDataForRTARematRejectionLetterData(vRptRTARematSetupAndRejectionLetterParamSC.NFIRMNUMBER, vRptRTARematSetupAndRejectionLetterParamSC.RTACODE, vRptRTARematSetupAndRejectionLetterParamSC.NFROMRTAID, vRptRTARematSetupAndRejectionLetterParamSC.NTORTAID, vRptRTARematSetupAndRejectionLetterParamSC.RTAALPHA, vRptRTARematSetupAndRejectionLetterParamSC.CFROMRTANAME, vRptRTARematSetupAndRejectionLetterParamSC.CTORTANAME, vRptRTARematSetupAndRejectionLetterParamSC.CRRNFROM, vRptRTARematSetupAndRejectionLetterParamSC.CRRNTO, vRptRTARematSetupAndRejectionLetterParamSC.RTANONE, vRptRTARematSetupAndRejectionLetterParamSC.UDSRTAs, vRptRTARematSetupAndRejectionLetterParamSC.NSORTORDER, vRptRTARematSetupAndRejectionLetterParamSC.CRTAISINADDRESS, vRptRTARematSetupAndRejectionLetterParamSC.IsRTAtList, vRptRTARematSetupAndRejectionLetterParamSC.DFROMDATE, vRptRTARematSetupAndRejectionLetterParamSC.DTODATE, vRptRTARematSetupAndRejectionLetterParamSC.REPORTOUTPUTTYPE.ToString(), ref strError, false);
                if (strError.Trim() != "OK") return null;
        

                return ds;
            }
            catch (Exception Ex)
            {
                // The exception goes to DALException.SendException and is swallowed, so null
                // covers both errors and non-OK statuses.
                DALException.SendException(Ex);
                return null;
            }
        }              
    }
}
