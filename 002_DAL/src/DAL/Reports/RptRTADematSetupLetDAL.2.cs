/*
 * Loads the data for the demat setup letter report. There are three lookups: a list for a firm and
 * date range, DRN details, and the full letter data as a DataSet. Each call creates a
 * TelraVio.RptLetters on the inherited currentDatabase. Only request values are sent: no branch
 * flag, financial year or login name is passed. The two lists need a trimmed status of exactly
 * "OK", while the letter data only checks that it starts with "OK". Any failure or exception
 * returns null.
 */
using System;
using System.Data;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Reports;

namespace DAL.Reports
{
    public sealed class RptRTADematSetupLetDAL : DALBase
    {
        public RptRTADematSetupLetDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        { }
        public DataTable GetRTADematSetupListSingleData(long vFirmnumber, DateTime vFromdate, DateTime vTodate)
        {

            string strError = string.Empty;
            try
            {

                var objData = new TelraVio.RptLetters();
                objData.OraConnection = this.currentDatabase;

                // Only the firm and the dates are sent, so this list is not narrowed by the
                // current user.
                var dt = objData.GetRTADematSetupListSingleData(vFirmnumber, vFromdate, vTodate, ref strError);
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
        /// vnsrno may be null and is forwarded unchanged.
        /// </summary>
        public DataTable GetRTADematSetupListSingleDrnData(int vFirnumber, DateTime vFromDate, DateTime vToDate, long? vnsrno)
        {

            string strError = string.Empty;

            try
            {
                var objData = new TelraVio.RptLetters();
                objData.OraConnection = this.currentDatabase;
                var dt = objData.GetRTADematSetupListSingleDrnData(vFirnumber, vFromDate, vToDate, vnsrno, ref strError);
                // Anything but an exact trimmed "OK" discards the table.
                if (strError.Trim() != "OK") return null;


                return dt;
            }
            catch (Exception Ex)
            {
                DALException.SendException(Ex);
                return null;
            }
        }
        public DataSet GetRTADematSetupData(RRptRTADematLetterSC vRRptRTADematLetterSC)
        {

            string strError = string.Empty;

            try
            {
                var objData = new TelraVio.RptLetters();
                objData.OraConnection = this.currentDatabase;

                // The DRN range, the ISIN-address flag, IsRTALIST and cPrintPhyshareTranno come
                // from the parameter object. They are followed by the output type as text and a
                // fixed true.
                var ds = objData.GetRTADematSetupDataset(vRRptRTADematLetterSC.NFIRMNUMBER, vRRptRTADematLetterSC.RTACODE, vRRptRTADematLetterSC.NFROMRTAID, vRRptRTADematLetterSC.NTORTAID, vRRptRTADematLetterSC.RTAALPHA, vRRptRTADematLetterSC.CFROMRTANAME, vRRptRTADematLetterSC.CTORTANAME, vRRptRTADematLetterSC.cDrnNoFrom, vRRptRTADematLetterSC.cDrnNoTo, vRRptRTADematLetterSC.RTANONE, vRRptRTADematLetterSC.UDSRTAs, vRRptRTADematLetterSC.cSortAplha, vRRptRTADematLetterSC.CRTAISINADDRESS, vRRptRTADematLetterSC.IsRTALIST, vRRptRTADematLetterSC.cPrintPhyshareTranno, vRRptRTADematLetterSC.DFROMDATE, vRRptRTADematLetterSC.DTODATE, vRRptRTADematLetterSC.REPORTOUTPUTTYPE.ToString(), ref strError, true);
                // This is a prefix test. " OK done " trims to "OK done" and passes, while a
                // one-character status makes Substring throw and the catch return null.
                if (strError.Trim().Substring(0, 2) != "OK") return null;


                return ds;
            }
            catch (Exception Ex)
            {
                DALException.SendException(Ex);
                return null;
            }
        }               
    }
}
