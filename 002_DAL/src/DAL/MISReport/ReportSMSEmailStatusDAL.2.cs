/*
 * Fetches data for the SMS and email status reports by handing each request to a
 * TelraVio.MISReports object bound to the inherited currentDatabase connection. Every method
 * creates a fresh MISReports and passes the report filters, from a parameter object or from plain
 * arguments. Most methods also pass the current user's branch flag, financial year and login name.
 * Each call reads a status string back through a ref errMsg argument. A status that is not OK
 * becomes null or an empty DataTable, depending on the method, and any exception goes to
 * DALException.SendException and yields null. No state is kept between calls, so the methods can
 * be called in any order.
 */
using System;
using System.Data;
using System.Data.Common;


using BelmeRa.Model.MISReports;
using BelmeRa.Model.Reports;
using BelmeRa.Model.Authentication;
using TelraVio;




namespace DAL.MISReport
{
    /// <summary>
    /// Sealed data access class. The constructor only forwards the user object to DALBase, and
    /// CurrUserObj and currentDatabase used below come from that base class.
    /// </summary>
    public sealed class ReportSMSEmailStatusDAL : DALBase
    {
        #region Constructors

        /// <summary>
        /// Parametrised Constructor
        /// </summary>
        /// <param name="vCurrUserObj">CurrUser Object</param>
        public ReportSMSEmailStatusDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }


        #endregion

        /// <summary>
        /// Returns a DataSet for one firm from GetListForDPSMSEmailSTATUS. Unlike the DataTable
        /// methods below, a failed status gives null here, not an empty result, so callers must
        /// test for null on both the failure path and the exception path.
        /// </summary>
        public DataSet GetListForDPSMSSTATUS(int vFirmNumber)
        {
            // Starts empty and is filled by the callee through ref. It carries the status text
            // that is checked after the call.
            string errMsg = string.Empty;

            try
            {
                // Create base object 
                TelraVio.MISReports baseMISReports = new TelraVio.MISReports();
                // Binds the new object to this DAL's connection before the query. Each method
                // creates its own MISReports, so this assignment is repeated in every method.
                baseMISReports.OraConnection = currentDatabase;
                // Call and return method 
                DataSet dsReturn = baseMISReports.GetListForDPSMSEmailSTATUS(vFirmNumber, ref errMsg);

                // Exact match after trimming: "OK " passes, but "OK, 3 rows" does not, and that
                // case returns null.
                if (errMsg.Trim() != "OK")
                {
                    return null;
                }

                return dsReturn;
            }
            catch (Exception e)
            {
                // The exception is reported and swallowed, so the caller only sees null.
                DALException.SendException(e);
                return null;
            }
        }
        /// <summary>
        /// Passes the whole filter set as positional arguments, so adding or moving a filter means
        /// changing both sides together. nsmsoutputtype fills the sixteenth slot, the slot where
        /// GetDataForEMAILSTATUS sends NSORTORDER.
        /// </summary>
        public DataTable GetDataForSMSSTATUS(ReportSMSEmailStatusParamSC vReportSMSStatusParamSC)
        {
            string errMsg = string.Empty;

            // Inside the call, a client status of "0" is sent as a single space. IsBranchLogin
            // becomes true only for the exact string "Y", so "y", "N" or null all become false.
            try
            {
                // Create base object 
                TelraVio.MISReports baseMISReports = new TelraVio.MISReports();
                baseMISReports.OraConnection = currentDatabase;
                // Call and return method 
                DataTable dtReturn = baseMISReports.GetDataForSMSSTATUS(vReportSMSStatusParamSC.NFIRMNUMBER,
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
                                                                                         this.CurrUserObj.IsBranchLogin == "Y",
                                                                                         this.CurrUserObj.CFINANCIALYEAR,
                                                                                         this.CurrUserObj.LoginName,
                                                                                         ref errMsg);






                // Only the first two characters are checked, so a status such as "OK - 120
                // records" is accepted. If the trimmed status is shorter than two characters, for
                // example empty, Substring throws ArgumentOutOfRangeException, and the catch below
                // turns that into null rather than an empty table.
                if (errMsg.Trim().Substring(0, 2) != "OK")
                {
                    // A failed status gives an empty DataTable with no columns, not null. This
                    // lets callers tell a reported failure (empty table) from a caught exception
                    // (null).
                    return dtReturn = new DataTable();
                }

                return dtReturn;
            }
            catch (Exception e)
            {
                // Reports the exception. The null return is what sets this path apart from the
                // empty-table failure above.
                DALException.SendException(e);
                return null;
            }

        }


        /// <summary>
        /// Takes the same filters and user context as GetDataForSMSSTATUS, including the
        /// "0"-to-space client status mapping and nsmsoutputtype in the sixteenth slot, but sends
        /// them to GetDataForEmailTranSTATUS.
        /// </summary>
        public DataTable GetDataForEmailTranSTATUS(ReportSMSEmailStatusParamSC vReportSMSStatusParamSC)
        {
            string errMsg = string.Empty;

            try
            {
                // Create base object 
                TelraVio.MISReports baseMISReports = new TelraVio.MISReports();
                baseMISReports.OraConnection = currentDatabase;
                // Call and return method 
                DataTable dtReturn = baseMISReports.GetDataForEmailTranSTATUS(vReportSMSStatusParamSC.NFIRMNUMBER,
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
                                                                                         this.CurrUserObj.IsBranchLogin == "Y",
                                                                                         this.CurrUserObj.CFINANCIALYEAR,
                                                                                         this.CurrUserObj.LoginName,
                                                                                         ref errMsg);






                // Prefix test again: any status that starts with OK passes, and a status under two
                // characters throws inside the try and ends in null.
                if (errMsg.Trim().Substring(0, 2) != "OK")
                {
                    // A failed status gives an empty table, which keeps the same null-versus-empty
                    // rule as the SMS method.
                    return dtReturn = new DataTable();
                }

                return dtReturn;
            }
            catch (Exception e)
            {
                DALException.SendException(e);
                return null;
            }

        }

        /// <summary>
        /// Email status report with the same filter list as the SMS methods, except that NSORTORDER
        /// takes the slot those methods use for nsmsoutputtype.
        /// </summary>
        public DataTable GetDataForEMAILSTATUS(ReportSMSEmailStatusParamSC vReportSMSEmailStatusParamSC)
        {
            string errMsg = string.Empty;

            try
            {
                // Create base object 
                TelraVio.MISReports baseMISReports = new TelraVio.MISReports();
                baseMISReports.OraConnection = currentDatabase;
                // Call and return method 
                DataTable dtReturn = baseMISReports.GetDataForEMAILSTATUS(vReportSMSEmailStatusParamSC.NFIRMNUMBER,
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
                                                                                         this.CurrUserObj.IsBranchLogin == "Y",
                                                                                         this.CurrUserObj.CFINANCIALYEAR,
                                                                                         this.CurrUserObj.LoginName,
                                                                                         ref errMsg);




                // Unlike the two methods above, this is an exact comparison after trimming. A
                // status such as "OK - 5 rows" counts as a failure and returns an empty table, and
                // a short status does not throw here.
                if (errMsg.Trim() != "OK")
                {
                    return dtReturn = new DataTable();
                }

                return dtReturn;
            }
            catch (Exception e)
            {
                // A caught exception returns null, while a reported failure returns the empty
                // table above.
                DALException.SendException(e);
                return null;
            }

        }

        /// <summary>
        /// Client list for SMS letters over a date range for one client BOID. There is no parameter
        /// object, so the filters are just these arguments plus the current user's branch flag,
        /// financial year and login name.
        /// </summary>
        public DataTable GetClientListForSMSLetter(int lnFirmNumber, DateTime vDFromDate, DateTime vDToDate, string vClientBOID)
        {
            string errMsg = string.Empty;


            try
            {
                // Create base object 
                TelraVio.MISReports baseMISReports = new TelraVio.MISReports();
                baseMISReports.OraConnection = currentDatabase;
                // Call and return method 
                DataTable dtReturn = baseMISReports.GetClientListForSMSLetter(lnFirmNumber,
                                                                               vDFromDate,
                                                                vDToDate,
                                                                vClientBOID,
                                                                this.CurrUserObj.IsBranchLogin == "Y",
                                                                this.CurrUserObj.CFINANCIALYEAR,
                                                                this.CurrUserObj.LoginName,
                                                                ref errMsg);
                // Exact OK match. Any other status gives an empty DataTable, and an exception
                // gives null.
                if (errMsg.Trim() != "OK")
                {
                    return dtReturn = new DataTable();
                }

                return dtReturn;
            }
            catch (Exception e)
            {
                DALException.SendException(e);
                return null;
            }
        }


        /// <summary>
        /// Email counterpart of GetClientListForSMSLetter, with an extra client status argument
        /// placed before the BOID. vCLIENTSTATUS is passed as given, without the "0"-to-space
        /// mapping that the report methods apply.
        /// </summary>
        public DataTable GetClientListForEmailLetter(int lnFirmNumber, DateTime vDFromDate, DateTime vDToDate, string vCLIENTSTATUS, string vClientBOID)
        {
            string errMsg = string.Empty;


            try
            {
                // Create base object 
                TelraVio.MISReports baseMISReports = new TelraVio.MISReports();
                baseMISReports.OraConnection = currentDatabase;
                // Call and return method 
                DataTable dtReturn = baseMISReports.GetClientListForEmailLetter(lnFirmNumber,
                                                                               vDFromDate,
                                                                vDToDate,
                                                                vCLIENTSTATUS,
                                                                vClientBOID,
                                                                this.CurrUserObj.IsBranchLogin == "Y",
                                                                this.CurrUserObj.CFINANCIALYEAR,
                                                                this.CurrUserObj.LoginName,
                                                                ref errMsg);

                // Exact match after trimming, so a status with text after OK gives an empty table.
                if (errMsg.Trim() != "OK")
                {
                    return dtReturn = new DataTable();
                }

                return dtReturn;
            }
            catch (Exception e)
            {
                DALException.SendException(e);
                return null;
            }
        }
    }
}
