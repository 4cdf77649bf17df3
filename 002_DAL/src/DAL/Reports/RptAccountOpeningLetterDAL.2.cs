/*
 * Fetches the data behind account opening letters. Report filters and the logged-in user's branch
 * flag, login name and financial year go to an RptLetters object that is bound to the database
 * connection inherited from DALBase. Each public method builds its own RptLetters and passes it a
 * status string by reference. The result is returned only when that status reads OK; otherwise the
 * method returns null. Exceptions from the query go to DALException.SendException and also produce
 * null. A private helper appends timestamped lines to a daily log file.
 */
using System;
using System.Data;

using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Reports;

using TelraVio;

namespace DAL.Reports
{
    /// <summary>
    /// The constructor hands the user to DALBase, which supplies the currentDatabase connection and
    /// the CurrUserObj used to scope every query below.
    /// </summary>
    public sealed class RptAccountOpeningLetterDAL : DALBase
    {
        /// <summary>
        /// Constructor for RptAccountOpeningLetterDAL
        /// </summary>
        /// <param name="vCurrUserObj"></param>
        public RptAccountOpeningLetterDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        { }

        /// <summary>
        /// Returns the Data for Account Opening Letters
        /// </summary>
        /// <param name="vRReportACOpenSC"></param>
        /// <returns>DataSet</returns>
        public DataSet GetReportDataForAccountOpeningLetter(RptAccountOpeningAndWelComeLetterParamSC vRReportACOpenSC)
        {
            // UDS filtering needs a client list. When the UDS flag is set and UDSClients is null,
            // empty or whitespace, the user is asked through DALException.SendMessage to select
            // UDS clients. This check comes before any database object is created.
            if (vRReportACOpenSC.UDS && string.IsNullOrWhiteSpace(vRReportACOpenSC.UDSClients))
                DALException.SendMessage("Please select uds client list");

            // Starts empty and is overwritten by RptLetters through the ref parameter, so it
            // carries the outcome of the query.
            string returnMsg = "";
            try
            {
                RptLetters rptLetters = new RptLetters();
                // Binds the report object to this instance's connection so the query runs on the
                // same database session that DALBase holds.
                rptLetters.OraConnection = this.currentDatabase;

                // IsIIHoldPoa is a boolean here and is sent as "Y" or "N". IsBranchLogin is sent
                // as the user's raw value, while the sibling letter classes send the result of
                // comparing it to "Y". IsModifyDate is forwarded unchanged.
                DataSet DsReturn = rptLetters.GetReportDataForAccountOpeningLetter(vRReportACOpenSC.NFIRMNUMBER,
                                                                                   vRReportACOpenSC.DFROMDATE,
                                                                                   vRReportACOpenSC.DTODATE,
                                                                                   vRReportACOpenSC.CBRANCHCODE,
                                                                                   vRReportACOpenSC.CGROUPCODE,
                                                                                   vRReportACOpenSC.CFROMFAMILYCODE,
                                                                                   vRReportACOpenSC.CTOFAMILYCODE,
                                                                                   vRReportACOpenSC.CFROMCLIENTNAME,
                                                                                   vRReportACOpenSC.CTOCLIENTNAME,
                                                                                   vRReportACOpenSC.ALPHA,
                                                                                   vRReportACOpenSC.CFROMCLIENTID,
                                                                                   vRReportACOpenSC.CTOCLIENTID,
                                                                                   vRReportACOpenSC.CODE,
                                                                                   vRReportACOpenSC.UDSClients,
                                                                                   vRReportACOpenSC.NONE,
                                                                                   vRReportACOpenSC.CDPSTATUS,
                                                                                   vRReportACOpenSC.IsIIHoldPoa ? "Y" : "N",
                                                                                   CurrUserObj.IsBranchLogin,
                                                                                   CurrUserObj.LoginName,
                                                                                   CurrUserObj.CFINANCIALYEAR,
                                                                                   vRReportACOpenSC.IsModifyDate,
																				   ref returnMsg);
                // Only the first two characters of the trimmed status are compared. A status of
                // "OK" or "OK - 12 records" therefore counts as success, and any other status
                // discards the data set and returns null.
                if (returnMsg.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                return DsReturn;
            }
            catch (Exception ex)
            {
                // The exception is reported through DALException.SendException, and then null is
                // returned, so the caller sees the same result as for a non-OK status.
                DALException.SendException(ex);
                return null;
            }
        }

        /// <summary>
        /// Lists clients for account opening letters within a date window and with a given client
        /// status, scoped by the user's financial year, branch flag and login. The status must
        /// equal "OK" exactly after trimming, so "OK - 3" returns null here even though the data
        /// method above would accept it.
        /// </summary>
        public DataTable GetClientListForAccountOpeningLetter(long vFirmnumber, DateTime vFromdate, DateTime vTodate, string vClientstatus)
        {
            string returnMsg = "";

            try
            {
                RptLetters rptLetters = new RptLetters();
                rptLetters.OraConnection = this.currentDatabase;

                var DtReport = rptLetters.GetClientListForAccountOpeningLetter(vFirmnumber,
                                                                               vFromdate,
                                                                               vTodate,
                                                                               vClientstatus,                                                                              
                                                                               CurrUserObj.CFINANCIALYEAR,
                                                                               CurrUserObj.IsBranchLogin,
                                                                               CurrUserObj.LoginName,
                                                                               ref returnMsg);

                if (returnMsg.Trim() != "OK")
                {
                    return null;
                }
                return DtReport;
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;
            }
        }
        /// <summary>
        /// Builds one line made of the exchange prefix, "Date : " with today as dd/MM/yyyy, " Time
        /// : " with the clock as 12-hour hh:mm:ss, and then " Message : " and the text. It appends
        /// the line to c:\temp\MobileHoldingMessageLog followed by the file code, today's date as
        /// ddMMyyyy and ".log", so each file code gets a separate file per day.
        /// </summary>
        private void WriteMessageLog(string lcExchange, string lcFileCode, string lcMessage)
        {
            string lcMessageString;

            lcMessageString = lcExchange + "Date : " + Convert.ToDateTime(DateTime.Today.ToString()).ToString("dd/MM/yyyy") +
                          " Time : " + Convert.ToDateTime(DateTime.Now.ToString()).ToString("hh:mm:ss") + " Message : " + lcMessage;

            string sFile = "c:\\temp\\MobileHoldingMessageLog" + lcFileCode + Convert.ToDateTime(DateTime.Today.ToString()).ToString("ddMMyyyy") + ".log";

            // FileMode.Append creates the file if it is absent and writes at its end.
            // FileShare.ReadWrite lets other handles read or write the same file while this one is
            // open.
            System.IO.FileStream f = System.IO.File.Open(sFile, System.IO.FileMode.Append,
                                                         System.IO.FileAccess.Write, System.IO.FileShare.ReadWrite);

            // Disposing the StreamWriter also closes the FileStream it wraps, so the file handle
            // is released when this block ends.
            using (System.IO.StreamWriter file = new System.IO.StreamWriter(f))
            {
                file.WriteLine(lcMessageString);
                file.Close();
            }
        }
    }
}
