/*
 * Fetches the data for demat setup letters to registrars: a registrar list for a firm and date
 * range, the rows for one serial number, and the report DataSet built from a RRptRTADematLetterSC.
 * Every method wires a new RptLetters to the DALBase connection and reads the helper's out status.
 * The result is the data when the status is accepted and null otherwise. Thrown exceptions are
 * also turned into null, after DALException reports them.
 */
using System;
using Model.Authentication;
using Model.Reports;
using TelraVio;
using System.Data;
using Model;

namespace DAL.Reports
{
    public sealed class RptRTADematSetupLetDAL : DALBase
    {
        public RptRTADematSetupLetDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        } 

        /// <summary>
        /// The list status must equal OK exactly after trimming, whereas
        /// GetRTADematRejectionListSingleData accepts any status beginning with OK. So "OK 3"
        /// passes there and gives null here.
        /// </summary>
        public DataTable GetRTADematSetupListSingleData(long vFirmnumber, DateTime vFromdate, DateTime vTodate)
        {
            string strMessage = "";
            try
            {
                RptLetters objRptLetters = new RptLetters();
                objRptLetters.OraConnection = currentDatabase;
                DataTable dtblRecords = objRptLetters.GetRTADematSetupListSingleData(vFirmnumber, vFromdate, vTodate, out strMessage);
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
                // Only exceptions are reported. A rejected status just returns null.
                DALException.SendException(ex);
                return null;
            }
        }

        /// <summary>
        /// Same exact-OK rule as the list. vnsrno is nullable and forwarded untouched.
        /// </summary>
        public DataTable GetRTADematSetupListSingleDrnData(int vFirnumber, DateTime vFromDate, DateTime vToDate, long? vnsrno)
        {
            string strMessage = "";
            try
            {
                RptLetters objRptLetters = new RptLetters();
                objRptLetters.OraConnection = currentDatabase;
                DataTable dtblRecords = objRptLetters.GetRTADematSetupListSingleDrnData(vFirnumber, vFromDate, vToDate, vnsrno, out strMessage);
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
        /// Same argument order as GetRTADematRejectionData, but this call passes true in the final
        /// slot where the rejection call passes false.
        /// </summary>
        public DataSet GetRTADematSetupData(RRptRTADematLetterSC vRRptRTADematLetterSC)
        {
            string strMessage = "";
            try
            {
                RptLetters objRptLetters = new RptLetters();
                objRptLetters.OraConnection = currentDatabase;
                DataSet dtsetRecords = objRptLetters.GetRTADematSetupDataset(vRRptRTADematLetterSC.NFIRMNUMBER, vRRptRTADematLetterSC.RTACODE, 
                    vRRptRTADematLetterSC.NFROMRTAID, vRRptRTADematLetterSC.NTORTAID, vRRptRTADematLetterSC.RTAALPHA, vRRptRTADematLetterSC.CFROMRTANAME, 
                    vRRptRTADematLetterSC.CTORTANAME, vRRptRTADematLetterSC.cDrnNoFrom, vRRptRTADematLetterSC.cDrnNoTo, vRRptRTADematLetterSC.RTANONE, 
                    vRRptRTADematLetterSC.UDSRTAs, vRRptRTADematLetterSC.cSortAplha, vRRptRTADematLetterSC.CRTAISINADDRESS, vRRptRTADematLetterSC.IsRTALIST, 
                    vRRptRTADematLetterSC.cPrintPhyshareTranno,vRRptRTADematLetterSC.DFROMDATE, vRRptRTADematLetterSC.DTODATE, out strMessage,true);
                // A prefix test on OK is used here. The DataSet is therefore accepted on a status
                // like "OK..." that the exact checks above would turn into null.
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
