/*
 * Loads the data for the remat setup letter report. There are three lookups: a list for a firm and
 * date range, RRN details, and the full letter data as a DataSet. It uses the same parameter type
 * as the remat rejection letter. Every call makes a new TelraVio.RptLetters on the inherited
 * currentDatabase and passes no user context. Results are kept only when the ref status trims to
 * exactly "OK"; otherwise, or when an exception is caught, the method returns null.
 */
using System;
using System.Data;

using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Reports;


namespace DAL.Reports
{
    public sealed class RptRTARematSetupLetterDAL : DALBase
    {
        public RptRTARematSetupLetterDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        { }
        public DataTable GetRTAListForRTARematSetupLetter(long vFirmnumber, DateTime vFromdate, DateTime vTodate)
        {
            string strError = string.Empty;
            try
            {
                var objData = new TelraVio.RptLetters();
                objData.OraConnection = this.currentDatabase;
                // No branch flag, financial year or login name is sent, so the list depends only
                // on the firm and the dates.
                var dt = objData.GetRTAListForRTARematSetupLetter(vFirmnumber, vFromdate, vTodate, ref strError);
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
        /// vnsrno is optional in value: a null is forwarded without change.
        /// </summary>
        public DataTable GetRRNForRTARematSetupLetter(int vFirnumber, DateTime vFromDate, DateTime vToDate,long? vnsrno)
        {
            string strError = string.Empty;
            try
            {

                var objData = new TelraVio.RptLetters();
                objData.OraConnection = this.currentDatabase;

                var dt = objData.GetRRNForRTARematSetupLetter(vFirnumber, vFromDate, vToDate, vnsrno, ref strError);
                // An exact trimmed "OK" is required, so "OK." or "ok" make this return null.
                if (strError.Trim() != "OK") return null;

                return dt;
            }
            catch (Exception Ex)
            {
                DALException.SendException(Ex);
                return null;
            }
        }
        public DataSet GetDataForRTARematSetupLetter(RptRTARematSetupAndRejectionLetterParamSC vRptRTARematSetupAndRejectionLetterParamSC)
        {
            string strError = string.Empty;
           
            try
            {


                var objData = new TelraVio.RptLetters();
                objData.OraConnection = this.currentDatabase;

                // The fields are read in the same positions as in the rejection letter call,
                // ending with the output type text and a fixed false. A null parameter object
                // throws here.
                var ds = objData.GetDataForRTARematSetupLetterdata(vRptRTARematSetupAndRejectionLetterParamSC.NFIRMNUMBER, vRptRTARematSetupAndRejectionLetterParamSC.RTACODE, vRptRTARematSetupAndRejectionLetterParamSC.NFROMRTAID, vRptRTARematSetupAndRejectionLetterParamSC.NTORTAID, vRptRTARematSetupAndRejectionLetterParamSC.RTAALPHA, vRptRTARematSetupAndRejectionLetterParamSC.CFROMRTANAME, vRptRTARematSetupAndRejectionLetterParamSC.CTORTANAME, vRptRTARematSetupAndRejectionLetterParamSC.CRRNFROM, vRptRTARematSetupAndRejectionLetterParamSC.CRRNTO, vRptRTARematSetupAndRejectionLetterParamSC.RTANONE, vRptRTARematSetupAndRejectionLetterParamSC.UDSRTAs, vRptRTARematSetupAndRejectionLetterParamSC.NSORTORDER, vRptRTARematSetupAndRejectionLetterParamSC.CRTAISINADDRESS, vRptRTARematSetupAndRejectionLetterParamSC.IsRTAtList, vRptRTARematSetupAndRejectionLetterParamSC.DFROMDATE, vRptRTARematSetupAndRejectionLetterParamSC.DTODATE, vRptRTARematSetupAndRejectionLetterParamSC.REPORTOUTPUTTYPE.ToString(), ref strError, false);
                if (strError.Trim() != "OK") return null;

                return ds;
            }
            catch (Exception Ex)
            {
                // Errors are sent to DALException.SendException and turned into a null result
                // instead of being rethrown.
                DALException.SendException(Ex);
                return null;
            }
        }       
    }
}
