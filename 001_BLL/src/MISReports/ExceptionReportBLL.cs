/*
 * Produces two exception reports, each from one DAL query per call. GetDataForExceptionalreport
 * passes a parameter object and chooses between two row mappings by its IsClientAddress flag. The
 * two mappings are a 13-field grid and a 25-field version that adds address, contact, PAN and
 * transaction-date columns. GetDataForSuspendedIsinHoldreport passes firm number, from-date and
 * client BO ID straight to the DAL and maps the rows to ExpRptForSuspendedISINHoldingSC. Both
 * methods send the no-data message on a null or empty table. They then still add the mapped list
 * to a fresh ListContainer and return it compressed by BLLCompressor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Model.MISReports;
using Model.Authentication;
using DAL.MISReport;
using Model;
using System.Data;
using BLL;
using DAL;
using Model.Admin;

namespace BLL.MISReports
{
    public sealed class ExceptionReportBLL
    {
        #region "Private Member Variable"

        /// <summary>
        /// User context from the constructor; every ExceptionalReportDAL created here receives it.
        /// </summary>
        private UserSC CurrUserObj { get; set; }
        #endregion

        #region "Constructor"
        public ExceptionReportBLL(UserSC vCurrUserObject)
        {
            CurrUserObj = vCurrUserObject;
        }
        #endregion

        #region "Public Methods"
        /// <summary>
        /// Order is query, no-data check, mapping chosen by flag, container, compression. For
        /// example, with IsClientAddress false each row becomes an ExceptionalReportSC with 13
        /// fields. With IsClientAddress true the same row also carries address lines, city, state,
        /// country, pin code, phone, fax, email, PAN and transaction date, 25 fields in all.
        /// </summary>
        public ServiceResponse GetDataForExceptionalreport(ExceptionalReportParamSC vExceptionalReportParamSC)
        {
            ServiceResponse ExceptionalReportResponse = null;
            ListContainer ExceptionalReportListContainer = null;
            List<ExceptionalReportSC> ExceptionalReportResult = null;
            DataTable ExceptionreportdataTable = null;

            ExceptionalReportListContainer = new ListContainer();
            ExceptionalReportDAL ExceptionalReportDAL = new ExceptionalReportDAL(CurrUserObj);
            ExceptionreportdataTable = ExceptionalReportDAL.GetDataForExceptionalreport(vExceptionalReportParamSC);
            // The message is sent before mapping. After it, the method still goes on to map and
            // serialize whatever table the DAL returned.
            if (ExceptionreportdataTable == null || ExceptionreportdataTable.Rows.Count == 0)
                DALException.SendMessage("No Data Found For this Criteria");

            // Only the flag selects the mapping. Both mappings fill the same ExceptionalReportSC
            // type, so the address properties are simply left unset on the grid path.
            if (!vExceptionalReportParamSC.IsClientAddress)
            {
                ExceptionalReportResult = FillExceptionReportGrid(ExceptionreportdataTable);
            }
            else
            {
                ExceptionalReportResult = FillforAddress(ExceptionreportdataTable);
            }
            // The container holds exactly one list. When the mapper returns null for an empty
            // table, that null is what gets added.
            ExceptionalReportListContainer.Add(ExceptionalReportResult);
            // Serialization runs on every path, so the response is built even after the no-data
            // message.
            ExceptionalReportResponse = BLLCompressor.Serialize<ListContainer>(ref ExceptionalReportListContainer);
            return ExceptionalReportResponse;
        }

        /// <summary>
        /// Takes its filters as separate arguments instead of a parameter object, and forwards them
        /// unchanged to the DAL in the same order.
        /// </summary>
        public ServiceResponse GetDataForSuspendedIsinHoldreport(long vFirmnumber,DateTime vFromdate,string vClientboid)
        {
            ServiceResponse SuspendedIsinHoldingResponse = null;
            ListContainer SuspendedIsinHoldingListContainer = null;
            List<ExpRptForSuspendedISINHoldingSC> SuspendedIsinHoldingResult = null;
            DataTable ExceptionreportdataTable = null;

            SuspendedIsinHoldingListContainer = new ListContainer();
            ExceptionalReportDAL ExceptionalReportDAL = new ExceptionalReportDAL(CurrUserObj);
            ExceptionreportdataTable = ExceptionalReportDAL.GetDataForSuspendedIsinHoldreport(vFirmnumber,vFromdate,vClientboid);
            // Same no-data rule as the main report: the message is sent, and mapping and
            // serialization still follow.
            if (ExceptionreportdataTable == null || ExceptionreportdataTable.Rows.Count == 0)
                DALException.SendMessage("No Data Found For this Criteria");

            SuspendedIsinHoldingResult = FillSuspendedISINHolding(ExceptionreportdataTable);
            SuspendedIsinHoldingListContainer.Add(SuspendedIsinHoldingResult);
            SuspendedIsinHoldingResponse = BLLCompressor.Serialize<ListContainer>(ref SuspendedIsinHoldingListContainer);
            return SuspendedIsinHoldingResponse;
        }
        #endregion

        #region "Private Methods"

        /// <summary>
        /// Grid mapping, used when IsClientAddress is false. An empty table returns null. Property
        /// and column names differ in places; for example, DACOPENDATE is read from
        /// daccountopeningdate. The quoted names must match the DAL's columns.
        /// </summary>
        private List<Model.MISReports.ExceptionalReportSC> FillExceptionReportGrid(DataTable vDataTable)
        {
            List<Model.MISReports.ExceptionalReportSC> vExceptionReport = null;
            if (vDataTable.Rows.Count == 0)
                return null;
            vExceptionReport = vDataTable.Rows.Cast<DataRow>().Select
                                     (dr => new Model.MISReports.ExceptionalReportSC()
                                     {
                                         CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                                         CLIENTNAME = BLLConverter.GetString(dr, "CLIENTNAME"),
                                         CBRANCHCODE = BLLConverter.GetString(dr, "CBRANCHCODE"),
                                         CBRANCHNAME = BLLConverter.GetString(dr, "CBRANCHNAME"),
                                         CFAMILYCODE = BLLConverter.GetString(dr, "CFAMILYCODE"),
                                         CFAMILYNAME = BLLConverter.GetString(dr, "CFAMILYNAME"),
                                         CSUBFAMILYCODE = BLLConverter.GetString(dr, "CSUBFAMILYCODE"),
                                         CSUBFAMILYNAME = BLLConverter.GetString(dr, "CSUBFAMILYNAME"),
                                         CGROUPCODE = BLLConverter.GetString(dr, "CGROUPCODE"),
                                         CDPSTATUSDESCRIPTION = BLLConverter.GetString(dr, "CDPSTATUSDESCRIPTION"),
                                         nEXTRADETAILS = BLLConverter.GetDouble(dr, "nEXTRADETAILS"),
                                         CLDCLIENTCODE = BLLConverter.GetString(dr, "CLDCLIENTCODE"),
                                         DACOPENDATE = BLLConverter.GetDateTime(dr, "daccountopeningdate")

                                     }).ToList<Model.MISReports.ExceptionalReportSC>();
            return vExceptionReport;
        }

        /// <summary>
        /// Address mapping, used when IsClientAddress is true. Its first ten columns match the grid
        /// mapping. It reads nEXTRADETAILS with TryGetdouble where the grid uses GetDouble, and
        /// DTRANDATE from DTRANSACTIONDATE with TryGetDateTime. An empty table returns null.
        /// </summary>
        private List<Model.MISReports.ExceptionalReportSC> FillforAddress(DataTable vDataTable)
        {

            List<Model.MISReports.ExceptionalReportSC> vExceptionReport = null;
            if (vDataTable.Rows.Count == 0)
                return null;
            string[] _ColumnNames = BLLConverter.GetColumnNames(vDataTable);

            vExceptionReport = vDataTable.Rows.Cast<DataRow>().Select
                                     (dr => new Model.MISReports.ExceptionalReportSC()
                                     {
                                         CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                                         CLIENTNAME = BLLConverter.GetString(dr, "CLIENTNAME"),
                                         CBRANCHCODE = BLLConverter.GetString(dr, "CBRANCHCODE"),
                                         CBRANCHNAME = BLLConverter.GetString(dr, "CBRANCHNAME"),
                                         CFAMILYCODE = BLLConverter.GetString(dr, "CFAMILYCODE"),
                                         CFAMILYNAME = BLLConverter.GetString(dr, "CFAMILYNAME"),
                                         CSUBFAMILYCODE = BLLConverter.GetString(dr, "CSUBFAMILYCODE"),
                                         CSUBFAMILYNAME = BLLConverter.GetString(dr, "CSUBFAMILYNAME"),
                                         CGROUPCODE = BLLConverter.GetString(dr, "CGROUPCODE"),
                                         CDPSTATUSDESCRIPTION = BLLConverter.GetString(dr, "CDPSTATUSDESCRIPTION"),
                                         nEXTRADETAILS = BLLConverter.TryGetdouble(dr, "nEXTRADETAILS"),
                                         CCLIENTADDRESS1 = BLLConverter.GetString(dr, "CCLIENTADDRESS1"),
                                         CCLIENTADDRESS2 = BLLConverter.GetString(dr, "CCLIENTADDRESS2"),
                                         CCLIENTADDRESS3 = BLLConverter.GetString(dr, "CCLIENTADDRESS3"),
                                         CCLIENTCITY = BLLConverter.GetString(dr, "CCLIENTCITY"),
                                         CCLIENTSTATE = BLLConverter.GetString(dr, "CCLIENTSTATE"),
                                         CCLIENTCOUNTRY = BLLConverter.GetString(dr, "CCLIENTCOUNTRY"),
                                         CCLIENTPINCODE = BLLConverter.GetString(dr, "CCLIENTPINCODE"),
                                         CCLIENTTELEPHONENO = BLLConverter.GetString(dr, "CCLIENTTELEPHONENO"),
                                         CCLIENTFAXNO = BLLConverter.GetString(dr, "CCLIENTFAXNO"),
                                         CEMAILADDRESS = BLLConverter.GetString(dr, "CEMAILADDRESS"),
                                         CITPANNUMBER = BLLConverter.GetString(dr, "CITPANNUMBER"),
                                         CLDCLIENTCODE = BLLConverter.GetString(dr, "CLDCLIENTCODE"),
                                         DTRANDATE = BLLConverter.TryGetDateTime(dr, "DTRANSACTIONDATE"),
                                         DACOPENDATE = BLLConverter.GetDateTime(dr, "daccountopeningdate")

                                     }).ToList<Model.MISReports.ExceptionalReportSC>();
            return vExceptionReport;
        }

        /// <summary>
        /// Maps suspended-ISIN holding rows. CCLIENTNAME comes from the CLIENTNAME column, and
        /// NHOLDQTY is read as Int32, so the model property must accept an int. An empty table
        /// returns null.
        /// </summary>
        private List<ExpRptForSuspendedISINHoldingSC> FillSuspendedISINHolding(DataTable vDataTable)
        {
            List<ExpRptForSuspendedISINHoldingSC> vExceptionReport = null;
            if (vDataTable.Rows.Count == 0)
                return null;
            vExceptionReport = vDataTable.Rows.Cast<DataRow>().Select
                                     (dr => new Model.MISReports.ExpRptForSuspendedISINHoldingSC()
                                     {
                                     CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                                     CCLIENTNAME = BLLConverter.GetString(dr, "CLIENTNAME"),
                                     CISINCode = BLLConverter.GetString(dr,"CISINCODE"),
                                     CISINSHORTNAME = BLLConverter.GetString(dr, "CISINSHORTNAME"),
                                     NHOLDQTY = BLLConverter.GetInt32(dr,"NHOLDQTY")
                                     }).ToList<ExpRptForSuspendedISINHoldingSC>();
            return vExceptionReport;
        }
       
    
        #endregion
    }
}
