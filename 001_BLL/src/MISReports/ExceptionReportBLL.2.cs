/*
 * Builds two exception-style MIS reports for the current user. Each public method asks
 * ExceptionalReportDAL for a DataTable and reports a null or empty result through
 * DALException.SendMessage. It then maps every row into a model object with BLLConverter, wraps
 * the list in a ListContainer and returns it serialized by BLLCompressor. The general exception
 * report picks one of two row mappers from the IsClientAddress flag, while the suspended ISIN
 * holding report has a single mapper. The only shared state is the user object set in the
 * constructor, which is handed to a new DAL instance on every call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using BelmeRa.Model;
using DAL.MISReport;
using System.Data;
using DAL;
using BelmeRa.Model.MISReports;
using BelmeRa.Model.Authentication;

namespace BLL.MISReports
{
    public sealed class ExceptionReportBLL
    {

        /// <summary>
        /// User context captured once by the constructor; each report call builds a fresh DAL
        /// object from it rather than keeping one DAL across calls.
        /// </summary>
        UserSC CurrUserObj
        {
            get;
            set;
        }


        //Costructor
        public ExceptionReportBLL(UserSC vCurrUserObject)
        {
            CurrUserObj = vCurrUserObject;
        }
        //Method to fill Exception Report Grid

        public ServiceResponse GetDataForExceptionalreport(ExceptionalReportParamSC vExceptionalReportParamSC)
        {
            ServiceResponse rslt = null;
            ListContainer mresult = null;
            List<ExceptionalReportSC> mexceptionalreportSC = null;
            DataTable mdt = null;
            mresult = new ListContainer();
            ExceptionalReportDAL mexceptionalreportDAL = new ExceptionalReportDAL(CurrUserObj);
            // The parameter object goes to the DAL unchanged; this method does no filtering of its
            // own and only shapes the rows that come back.
            mdt = mexceptionalreportDAL.GetDataForExceptionalreport(vExceptionalReportParamSC);
            // The empty-result check runs before either mapper. Both mappers also return null for
            // a zero-row table.
            if (mdt == null || mdt.Rows.Count == 0)
                DALException.SendMessage("No Data Found For this Criteria");
            // IsClientAddress false selects the shorter column set. True selects the mapper that
            // also reads address, contact, PAN and transaction date columns, so the two modes
            // expect different columns from the DAL.
            if (vExceptionalReportParamSC.IsClientAddress == false)
            {
                mexceptionalreportSC = FillExceptionReportGrid(mdt);
            }
            else
            {
                mexceptionalreportSC = FillforAddress(mdt);
            }
            // The whole list is added as one item of the container, and the container is then
            // serialized into the ServiceResponse.
            mresult.Add(mexceptionalreportSC);
            rslt = BLLCompressor.Serialize(ref mresult);
            return rslt;
        }


        /// <summary>
        /// Follows the same fetch, check, map and serialize sequence as
        /// GetDataForExceptionalreport. Here the criteria arrive as firm number, from-date and
        /// client BO id instead of a parameter object, and there is only one mapper.
        /// </summary>
        public ServiceResponse GetDataForSuspendedIsinHoldreport(long vFirmnumber, DateTime vFromdate, string vClientboid)
        {
            ServiceResponse rslt = null;
            ListContainer mresult = null;
            List<ExpRptForSuspendedISINHoldingSC> mexceptionalreportSC = null;
            DataTable mdt = null;
            mresult = new ListContainer();
            ExceptionalReportDAL mexceptionalreportDAL = new ExceptionalReportDAL(CurrUserObj);
            mdt = mexceptionalreportDAL.GetDataForSuspendedIsinHoldreport(vFirmnumber, vFromdate, vClientboid);
            if (mdt == null || mdt.Rows.Count == 0)
                DALException.SendMessage("No Data Found For this Criteria");

            mexceptionalreportSC = FillSuspendedISINHolding(mdt);
            mresult.Add(mexceptionalreportSC);
            rslt = BLLCompressor.Serialize(ref mresult);
            return rslt;
        }

        /// <summary>
        /// Method to fill Exceptional Report in the DataGrid
        /// </summary>
        /// <param name="vDataTable"></param>
        private List<ExceptionalReportSC> FillExceptionReportGrid(DataTable vDataTable)
        {
            List<ExceptionalReportSC> mlistSC = null;
            // A zero-row table gives null rather than an empty list, and the caller adds that null
            // to the container as it is.
            if (vDataTable.Rows.Count == 0)
                return null;
            string[] arrOutput = BLLConverter.GetColumnNames(vDataTable);
            // Each DataRow becomes one ExceptionalReportSC. Text fields are read with GetString,
            // the extra details value with TryGetdouble, and DACOPENDATE with GetDateTime from the
            // lower-case column daccountopeningdate.
            mlistSC = vDataTable.Rows.Cast<DataRow>().Select(dr => new ExceptionalReportSC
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

                CLDCLIENTCODE = BLLConverter.GetString(dr, "CLDCLIENTCODE"),

                DACOPENDATE = BLLConverter.GetDateTime(dr, "daccountopeningdate")
            }).ToList();
            return mlistSC;
        }

        /// <summary>
        /// Method to fill the Exceptional Report details with address in the DataGrid
        /// </summary>
        /// <param name="vDataTable"></param>
        private List<ExceptionalReportSC> FillforAddress(DataTable vDataTable)
        {
            List<ExceptionalReportSC> mlistSC = null;
            if (vDataTable.Rows.Count == 0)
                return null;
            string[] arrOutput = BLLConverter.GetColumnNames(vDataTable);
            // Reads the same base fields as FillExceptionReportGrid, plus address lines, city,
            // state, country, pin code, phone, fax, email and PAN. DTRANDATE comes from
            // DTRANSACTIONDATE through TryGetDateTime, while DACOPENDATE uses GetDateTime as in
            // the other mapper. A change to the shared fields has to be made in both mappers to
            // keep the two modes consistent.
            mlistSC = vDataTable.Rows.Cast<DataRow>().Select(dr => new ExceptionalReportSC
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
            }).ToList();
            return mlistSC;
        }

        /// <summary>
        /// Maps suspended ISIN holding rows. CCLIENTNAME is read from the column CLIENTNAME,
        /// CISINCode from CISINCODE, and NHOLDQTY as an Int32, so renaming a DAL column means
        /// editing these strings.
        /// </summary>
        private List<ExpRptForSuspendedISINHoldingSC> FillSuspendedISINHolding(DataTable vDataTable)
        {
            List<ExpRptForSuspendedISINHoldingSC> mlistSC = null;
            // Zero rows give null, matching the other two mappers.
            if (vDataTable.Rows.Count == 0)
                return null;
            mlistSC = vDataTable.Rows.Cast<DataRow>().Select(dr => new ExpRptForSuspendedISINHoldingSC
            {
                CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),

                CCLIENTNAME = BLLConverter.GetString(dr, "CLIENTNAME"),

                CISINCode = BLLConverter.GetString(dr, "CISINCODE"),

                CISINSHORTNAME = BLLConverter.GetString(dr, "CISINSHORTNAME"),

                NHOLDQTY = BLLConverter.GetInt32(dr, "NHOLDQTY")

            }).ToList();
            return mlistSC;
        }
    }
}
