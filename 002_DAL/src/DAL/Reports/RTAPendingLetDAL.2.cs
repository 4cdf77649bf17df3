/*
 * Fetches RTA pending letter data for demat and destat requests. The two report methods unpack an
 * RRptRTADematLetterSC, passing its RTA code, id and name ranges, DRN range, sort, address,
 * setup-date and pending-period filters, plus the output type as text, and get a DataSet back. The
 * four list methods return one DataTable, either for a whole firm or for a firm and serial number.
 * Each method uses a fresh RptLetters on the inherited connection and returns null on a non-OK
 * status or on an exception. None of them pass the logged-in user's branch flag, financial year or
 * login name.
 */
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Reports;
using TelraVio;
using System;
using System.Data;
namespace DAL.Reports
{

    #region RTAPendingLetDAL
    public sealed class RTAPendingLetDAL : DALBase
    {
        public RTAPendingLetDAL(UserSC vCurrUserObj) : base(vCurrUserObj) { }
        public DataSet GetReportRTAPending(RRptRTADematLetterSC vRRptRTADematLetterSC)
        {
            string vMessageText = string.Empty;
            try
            {

                var v = new RptLetters { OraConnection = currentDatabase };
                // The argument order must match the callee exactly, since many neighbouring
                // filters share a type and would still compile if swapped. REPORTOUTPUTTYPE is
                // sent as its ToString() text.
                var result = v.GetReportRTAPendingdataset(vRRptRTADematLetterSC.NFIRMNUMBER, vRRptRTADematLetterSC.RTACODE, vRRptRTADematLetterSC.NFROMRTAID, vRRptRTADematLetterSC.NTORTAID, vRRptRTADematLetterSC.RTAALPHA, vRRptRTADematLetterSC.CFROMRTANAME, vRRptRTADematLetterSC.CTORTANAME
                    , vRRptRTADematLetterSC.UDSRTAs, vRRptRTADematLetterSC.RTANONE, vRRptRTADematLetterSC.cDrnNoFrom, vRRptRTADematLetterSC.cDrnNoTo, vRRptRTADematLetterSC.cSortAplha, vRRptRTADematLetterSC.CRTAISINADDRESS, vRRptRTADematLetterSC.IsPeriaod, vRRptRTADematLetterSC.IsSetupdate, vRRptRTADematLetterSC.dSetupdateFrom, vRRptRTADematLetterSC.dSetupdateTo, vRRptRTADematLetterSC.dSetupdatePeriod, vRRptRTADematLetterSC.nPendingPeriod, vRRptRTADematLetterSC.REPORTOUTPUTTYPE.ToString(), ref vMessageText, true);
                // Accepts any status whose first two trimmed characters are OK, such as "OK 5". A
                // shorter status throws in Substring and ends in the catch, giving null.
                if (vMessageText.Trim().Substring(0, 2) != "OK")
                    return null;
                else
                    return result;
            }
            catch (Exception ex)
            {

                DALException.SendException(ex);
                return null;
            }

        }

        public DataTable GetRTADematPendingListSingleData(long vFirmnumber)
        {
            string vMessageText = string.Empty;
            try
            {
                var v = new RptLetters { OraConnection = currentDatabase };
                // This firm-wide demat list needs the trimmed status to be exactly OK, unlike the
                // report methods.
                var result = v.GetRTADematPendingListSingleData(vFirmnumber,ref vMessageText);
                if (vMessageText.Trim() != "OK")
                    return null;
                else
                    return result;
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;
            }
        }

        

        /// <summary>
        /// Takes the firm as an int, unlike the long used by the firm-wide lists. The nullable
        /// serial number is forwarded unchanged.
        /// </summary>
        public DataTable GetRTADematPendListSingleDrnData(int vFirnumber, long? vnsrno)
        {
            string vMessageText = string.Empty;
            try
            {
                var v = new RptLetters { OraConnection = currentDatabase };
                var result = v.GetRTADematPendListSingleDrnData(vFirnumber, vnsrno, ref vMessageText);
                if (vMessageText.Trim() != "OK")
                    return null;
                else
                    return result;
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;
            }
        }

        /// <summary>
        /// Destat counterpart of the single-DRN demat lookup, with the same arguments and the same
        /// exact-OK rule.
        /// </summary>
        public DataTable GetRTADestatPendListSingleDrnData(int vFirnumber, long? vnsrno)
        {
            string vMessageText = string.Empty;
            try
            {
                var v = new RptLetters { OraConnection = currentDatabase };
                var result = v.GetRTADestatPendListSingleDrnData(vFirnumber, vnsrno, ref vMessageText);
                if (vMessageText.Trim() != "OK")
                    return null;
                else
                    return result;
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;
            }
        }

        /// <summary>
        /// Destat counterpart of the firm-wide demat list.
        /// </summary>
        public DataTable GetRTADestatPendingListSingleData(long vFirmnumber)
        {
            string vMessageText = string.Empty;
            try
            {
                var v = new RptLetters { OraConnection = currentDatabase };
                var result = v.GetRTADestatPendingListSingleData(vFirmnumber, ref vMessageText);
                if (vMessageText.Trim() != "OK")
                    return null;
                else
                    return result;
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;
            }
        }
        public DataSet GetReportDestatPending(RRptRTADematLetterSC vRRptRTADematLetterSC)
        {
            string vMessageText = string.Empty;
            try
            {

                var v = new RptLetters { OraConnection = currentDatabase };
                // Same argument list as the demat pending report, sent to the destat report call
                // instead, with the same two-character OK test.
                var result = v.GetReportDestatRTAPendingdataset(vRRptRTADematLetterSC.NFIRMNUMBER, vRRptRTADematLetterSC.RTACODE, vRRptRTADematLetterSC.NFROMRTAID, vRRptRTADematLetterSC.NTORTAID, vRRptRTADematLetterSC.RTAALPHA, vRRptRTADematLetterSC.CFROMRTANAME, vRRptRTADematLetterSC.CTORTANAME
                    , vRRptRTADematLetterSC.UDSRTAs, vRRptRTADematLetterSC.RTANONE, vRRptRTADematLetterSC.cDrnNoFrom, vRRptRTADematLetterSC.cDrnNoTo, vRRptRTADematLetterSC.cSortAplha, vRRptRTADematLetterSC.CRTAISINADDRESS, vRRptRTADematLetterSC.IsPeriaod, vRRptRTADematLetterSC.IsSetupdate, vRRptRTADematLetterSC.dSetupdateFrom, vRRptRTADematLetterSC.dSetupdateTo, vRRptRTADematLetterSC.dSetupdatePeriod, vRRptRTADematLetterSC.nPendingPeriod, vRRptRTADematLetterSC.REPORTOUTPUTTYPE.ToString(), ref vMessageText, true);
                if (vMessageText.Trim().Substring(0, 2) != "OK")
                    return null;
                else
                    return result;
            }
            catch (Exception ex)
            {

                DALException.SendException(ex);
                return null;
            }

        }
    }
    #endregion
}
