/*
 * Fetches SMS and e-mail delivery status data through MISReports. It returns a DataSet of lookup
 * lists for a firm, three status tables (SMS, e-mail transaction and e-mail), and client lists for
 * SMS and e-mail letters. Each call gets a fresh MISReports object bound to the inherited
 * connection and a ref status string. The status and letter methods also pass the current user's
 * branch-login flag, financial year and login name from CurrUserObj. The lookup list returns null
 * on a bad status, while the other methods return an empty DataTable instead; every method returns
 * null after an exception, which is forwarded to DALException.SendException.
 */
using TelraVio;
using Model.Authentication;
using Model.MISReports;
using System;
using System.Data;
using System.Data.Common;

namespace DAL.MISReport
{
    public sealed class ReportSMSEmailStatusDAL : DALBase
    {
        public ReportSMSEmailStatusDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }


        /// <summary>
        /// Calls GetListForDPSMSEmailSTATUS with only the firm number. Unlike the other methods
        /// here, it returns null rather than an empty table when the status is not exactly "OK".
        /// </summary>
        public DataSet GetListForDPSMSSTATUS(int vFirmNumber)
        {
            string sSTATE = "";
            try
            {
                MISReports obj_MISReports = new MISReports();
                obj_MISReports.OraConnection = currentDatabase;
                DataSet data = obj_MISReports.GetListForDPSMSEmailSTATUS(vFirmNumber, ref sSTATE,false);
                if (sSTATE.Trim() != "OK")
                    return null;
                return data;
            }
            catch (Exception objException) { DALException.SendException(objException); return null; }
        }

        /// <summary>
        /// Builds the SMS status table from branch, family-code, client-ID and client-name ranges,
        /// the date range and the output type, with the current user's context appended at the end.
        /// </summary>
        public DataTable GetDataForSMSSTATUS(ReportSMSEmailStatusParamSC vReportSMSStatusParamSC)
        {
            string sSTATE = "";
            try
            {
                MISReports obj_MISReports = new MISReports();
                obj_MISReports.OraConnection = currentDatabase;
                 
                // A client status of "0" is sent as a single space and any other value is sent as
                // is; for example "0" becomes " " and "A" stays "A". The branch flag is true only
                // for the exact string "Y", so "y" or null gives false.
                DataTable data = obj_MISReports.GetDataForSMSSTATUS(vReportSMSStatusParamSC.NFIRMNUMBER,
                                                                     vReportSMSStatusParamSC.CBRANCHCODE, 
                                                                     vReportSMSStatusParamSC.CFROMFAMILYCODE,
                                                                     vReportSMSStatusParamSC.CTOFAMILYCODE, 
                                                                     vReportSMSStatusParamSC.CODE, 
                                                                     vReportSMSStatusParamSC.CFROMCLIENTID, 
                                                                     vReportSMSStatusParamSC.CTOCLIENTID, 
                                                                     vReportSMSStatusParamSC.ALPHA, 
                                                                     vReportSMSStatusParamSC.CFROMCLIENTNAME, 
                                                                     vReportSMSStatusParamSC.CTOCLIENTNAME, 
                                                                     vReportSMSStatusParamSC.NONE, 
                                                                      vReportSMSStatusParamSC.UDSClients, 
                                                                     vReportSMSStatusParamSC.DFROMDATE,
                                                                     vReportSMSStatusParamSC.DTODATE, 
                                                                     vReportSMSStatusParamSC.CCLIENTSTATUS=="0"?" ":vReportSMSStatusParamSC.CCLIENTSTATUS, 
                                                                     vReportSMSStatusParamSC.nsmsoutputtype,
                                                                     CurrUserObj.IsBranchLogin == "Y" ? true : false, 
                                                                     CurrUserObj.CFINANCIALYEAR, 
                                                                     CurrUserObj.LoginName, ref sSTATE,false);
                                                            

                // A status starting with "OK" returns the table. Anything else returns a new empty
                // DataTable with no columns. A status shorter than two characters throws in
                // Substring and lands in the catch, which returns null.
                if (sSTATE.Trim().Substring(0, 2) != "OK")
                    return data = new DataTable();
                return data;
            }
            catch (Exception objException) { DALException.SendException(objException); return null; }
        }

        /// <summary>
        /// Takes the same inputs as the SMS status call, including nsmsoutputtype, but asks
        /// MISReports for e-mail transaction status.
        /// </summary>
        public DataTable GetDataForEmailTranSTATUS(ReportSMSEmailStatusParamSC vReportSMSStatusParamSC)
        {
            string sSTATE = "";
            try
            {
                MISReports obj_MISReports = new MISReports();
                obj_MISReports.OraConnection = currentDatabase;

                // The client status and branch flag are mapped exactly as in the SMS status call.
                // A change to either mapping has to be made in all three status methods to keep
                // them consistent.
                DataTable data = obj_MISReports.GetDataForEmailTranSTATUS(vReportSMSStatusParamSC.NFIRMNUMBER,
                                                                     vReportSMSStatusParamSC.CBRANCHCODE,
                                                                     vReportSMSStatusParamSC.CFROMFAMILYCODE,
                                                                     vReportSMSStatusParamSC.CTOFAMILYCODE,
                                                                     vReportSMSStatusParamSC.CODE,
                                                                     vReportSMSStatusParamSC.CFROMCLIENTID,
                                                                     vReportSMSStatusParamSC.CTOCLIENTID,
                                                                     vReportSMSStatusParamSC.ALPHA,
                                                                     vReportSMSStatusParamSC.CFROMCLIENTNAME,
                                                                     vReportSMSStatusParamSC.CTOCLIENTNAME,
                                                                     vReportSMSStatusParamSC.NONE,
                                                                      vReportSMSStatusParamSC.UDSClients,
                                                                     vReportSMSStatusParamSC.DFROMDATE,
                                                                     vReportSMSStatusParamSC.DTODATE,
                                                                     vReportSMSStatusParamSC.CCLIENTSTATUS == "0" ? " " : vReportSMSStatusParamSC.CCLIENTSTATUS,
                                                                     vReportSMSStatusParamSC.nsmsoutputtype,
                                                                     CurrUserObj.IsBranchLogin == "Y" ? true : false,
                                                                     CurrUserObj.CFINANCIALYEAR,
                                                                     CurrUserObj.LoginName, ref sSTATE,false);


                // This uses the same prefix check as the SMS status call. A non-OK status gives an
                // empty table, while an exception or a too-short status gives null.
                if (sSTATE.Trim().Substring(0, 2) != "OK")
                    return data = new DataTable();
                return data;
            }
            catch (Exception objException) { DALException.SendException(objException); return null; }
        }


        /// <summary>
        /// Differs from the e-mail transaction call by passing NSORTORDER where the other two
        /// status calls pass nsmsoutputtype.
        /// </summary>
        public DataTable GetDataForEMAILSTATUS(ReportSMSEmailStatusParamSC vReportSMSEmailStatusParamSC)
        {
            string sSTATE = "";
            try
            {
                MISReports obj_MISReports = new MISReports();
                obj_MISReports.OraConnection = currentDatabase;
                // The arguments follow the same order as the other status calls, with the sort
                // order in the output-type position, then the user context from CurrUserObj.
                DataTable data = obj_MISReports.GetDataForEMAILSTATUS(vReportSMSEmailStatusParamSC.NFIRMNUMBER,
                                                                     vReportSMSEmailStatusParamSC.CBRANCHCODE,
                                                                     vReportSMSEmailStatusParamSC.CFROMFAMILYCODE,
                                                                     vReportSMSEmailStatusParamSC.CTOFAMILYCODE,
                                                                     vReportSMSEmailStatusParamSC.CODE,
                                                                     vReportSMSEmailStatusParamSC.CFROMCLIENTID,
                                                                     vReportSMSEmailStatusParamSC.CTOCLIENTID,
                                                                     vReportSMSEmailStatusParamSC.ALPHA,
                                                                     vReportSMSEmailStatusParamSC.CFROMCLIENTNAME,
                                                                     vReportSMSEmailStatusParamSC.CTOCLIENTNAME,
                                                                     vReportSMSEmailStatusParamSC.NONE,
                                                                      vReportSMSEmailStatusParamSC.UDSClients,
                                                                     vReportSMSEmailStatusParamSC.DFROMDATE,
                                                                     vReportSMSEmailStatusParamSC.DTODATE,
                                                                     vReportSMSEmailStatusParamSC.CCLIENTSTATUS == "0" ? " " : vReportSMSEmailStatusParamSC.CCLIENTSTATUS,
                                                                     vReportSMSEmailStatusParamSC.NSORTORDER,
                                                                    CurrUserObj.IsBranchLogin == "Y" ? true : false,
                                                                    CurrUserObj.CFINANCIALYEAR,
                                                                    CurrUserObj.LoginName, ref sSTATE,false);
                
                // Unlike the two status calls above, the status must equal "OK" exactly after
                // trimming. Any suffix turns the result into an empty table.
                if (sSTATE.Trim() != "OK")
                    return data = new DataTable();
                return data;
            }
            catch (Exception objException) { DALException.SendException(objException); return null; }
        }

        /// <summary>
        /// Returns the client list for the SMS letter over a date range for one client BO ID. The
        /// firm number and dates are plain arguments rather than a parameter object.
        /// </summary>
        public DataTable GetClientListForSMSLetter(int lnFirmNumber,DateTime vDFromDate, DateTime vDToDate, string vClientBOID)
        {
            string sSTATE = "";
            try
            {
                MISReports obj_MISReports = new MISReports();
                obj_MISReports.OraConnection = currentDatabase;
                // The branch flag, financial year and login name come from CurrUserObj, not from
                // the arguments, so the logged-in user's context always applies. This MISReports
                // call takes no trailing bool argument.
                DataTable data = obj_MISReports.GetClientListForSMSLetter(lnFirmNumber, vDFromDate, vDToDate ,vClientBOID,CurrUserObj.IsBranchLogin == "Y" ? true : false,
                                                                            CurrUserObj.CFINANCIALYEAR,
                                                                            CurrUserObj.LoginName, ref sSTATE);

                // An exact "OK" is required. Otherwise the method returns an empty table, and it
                // returns null only after an exception.
                if (sSTATE.Trim() != "OK")
                    return data = new DataTable();
                return data;
            }
            catch (Exception objException) { DALException.SendException(objException); return null; }
        }

        /// <summary>
        /// Works like the SMS letter list but adds a client status, which is passed unchanged. No
        /// "0"-to-space mapping is applied here, so a "0" reaches MISReports as "0".
        /// </summary>
        public DataTable GetClientListForEmailLetter(int lnFirmNumber, DateTime vDFromDate, DateTime vDToDate,string vCLIENTSTATUS, string vClientBOID)
        {
            string sSTATE = "";
            try
            {
                MISReports obj_MISReports = new MISReports();
                obj_MISReports.OraConnection = currentDatabase;
                // The user context is appended from CurrUserObj the same way as for the SMS letter
                // list, with the branch flag true only for "Y".
                DataTable data = obj_MISReports.GetClientListForEmailLetter(lnFirmNumber, vDFromDate, vDToDate, vCLIENTSTATUS, vClientBOID, CurrUserObj.IsBranchLogin == "Y" ? true : false,
                                                                            CurrUserObj.CFINANCIALYEAR,
                                                                            CurrUserObj.LoginName, ref sSTATE);

                // This is the same exact "OK" check as the SMS letter list: any other status gives
                // an empty table.
                if (sSTATE.Trim() != "OK")
                    return data = new DataTable();
                return data;
            }
            catch (Exception objException) { DALException.SendException(objException); return null; }
        }
    }
}
