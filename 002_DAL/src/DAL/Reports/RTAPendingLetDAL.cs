/*
 * Fetches the data for registrar pending letters: the report DataSet from a RRptRTADematLetterSC,
 * a pending list for a firm, and the rows for one serial number. Each method builds a new
 * RptLetters, gives it the DALBase connection, and returns data or null depending on the helper's
 * trimmed out status. Unlike the other letter classes, the list and single-row methods take no
 * date range, only the firm number and, for the single row, the serial number.
 */
using System;
using Model.Authentication;
using Model.Reports;
using TelraVio;
using System.Data;
using Model;

namespace DAL.Reports
{
    public sealed class RTAPendingLetDAL : DALBase
    {
        public RTAPendingLetDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        /// <summary>
        /// Firm number is cast to Int64. UDSRTAs is passed before RTANONE here, the reverse of the
        /// demat DataSet calls. It is followed by the setup-date fields, the two period values and
        /// a trailing true. Each value must land in its matching position of the helper's
        /// signature.
        /// </summary>
        public DataSet GetReportRTAPending(RRptRTADematLetterSC vRRptRTADematLetterSC)
        {
            string strMessage = "";
            try
            {
                RptLetters objRptLetters = new RptLetters();
                objRptLetters.OraConnection = currentDatabase;
                DataSet dtsetRecords = objRptLetters.GetReportRTAPendingdataset((Int64)vRRptRTADematLetterSC.NFIRMNUMBER, vRRptRTADematLetterSC.RTACODE,
                                                                                vRRptRTADematLetterSC.NFROMRTAID, vRRptRTADematLetterSC.NTORTAID,
                                                                                vRRptRTADematLetterSC.RTAALPHA, vRRptRTADematLetterSC.CFROMRTANAME, vRRptRTADematLetterSC.CTORTANAME,
                                                                                vRRptRTADematLetterSC.UDSRTAs, vRRptRTADematLetterSC.RTANONE, vRRptRTADematLetterSC.cDrnNoFrom, 
                                                                                 vRRptRTADematLetterSC.cDrnNoTo, vRRptRTADematLetterSC.cSortAplha, vRRptRTADematLetterSC.CRTAISINADDRESS,
                                                                                 vRRptRTADematLetterSC.IsPeriaod, vRRptRTADematLetterSC.IsSetupdate, vRRptRTADematLetterSC.dSetupdateFrom, 
                                                                                 vRRptRTADematLetterSC.dSetupdateTo, vRRptRTADematLetterSC.dSetupdatePeriod, vRRptRTADematLetterSC.nPendingPeriod, out strMessage,true);
                
                // Accepts any status starting with OK. A trimmed status shorter than two
                // characters makes Substring throw, which the catch reports before returning null.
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
                // Only exceptions are reported here. A rejected status comes back as null with no
                // report.
                DALException.SendException(ex);
                return null;
            }
        }

        /// <summary>
        /// Looks up by firm number alone and needs the trimmed status to equal OK exactly, stricter
        /// than the DataSet method above.
        /// </summary>
        public DataTable GetRTADematPendingListSingleData(long vFirmnumber)
        {
            string strMessage = "";
            try
            {
                RptLetters objRptLetters = new RptLetters();
                objRptLetters.OraConnection = currentDatabase;
                DataTable dtblRecords = objRptLetters.GetRTADematPendingListSingleData(vFirmnumber, out strMessage);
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
        /// Takes the firm as int and a nullable serial number, and forwards both unchanged. Exact
        /// OK is required, the same as the list method.
        /// </summary>
        public DataTable GetRTADematPendListSingleDrnData(int vFirnumber,long? vnsrno)
        {
            string strMessage = "";
            try
            {
                RptLetters objRptLetters = new RptLetters();
                objRptLetters.OraConnection = currentDatabase;
                DataTable dtblRecords = objRptLetters.GetRTADematPendListSingleDrnData(vFirnumber, vnsrno, out strMessage);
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

        
    }
}
