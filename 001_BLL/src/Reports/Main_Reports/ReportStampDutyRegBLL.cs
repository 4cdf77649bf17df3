/*
 * Builds the data for two report windows from one data-access class. The window type picks either
 * the stamp duty register query or the client bill fees query. The returned DataTable is mapped
 * row by row into a list of report objects, and that list is put in a ListContainer that is
 * serialized into the ServiceResponse. The user passed to the constructor is handed to each
 * data-access object created, so an instance serves one user. Both private fill methods are
 * reached only through GetDataForStampDutyReg and share one shape: null for an empty table,
 * otherwise one object per row in table order.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using DAL;
using BelmeRa.Model;
using BelmeRa.Model.Reports;
using BelmeRa.DAL;
using BelmeRa.DAL.Reports.Main_Reports;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Reports.Main_Reports;

namespace BLL.Reports.Main_Reports
{
    public class ReportStampDutyRegBLL
    {
        #region "Local Variable"

        /// <summary>
        /// User context set at construction; it is read only to construct ReportStampDutyRegDAL, so
        /// every query here runs for this user.
        /// </summary>
        private UserSC CurrUserObject { get; set; }

        #endregion

        public ReportStampDutyRegBLL(UserSC vCurrUserObject)
        {
            this.CurrUserObject = vCurrUserObject;
        }

        /// <summary>
        /// Dispatches on vWindowType, and both supported cases pass the same parameter object to
        /// different DAL queries, so a caller asking for the client bill fees report still supplies
        /// a ReportStampDutyRegisterSCParamSC. Any other window type leaves the container empty,
        /// and that empty container is still serialized and returned rather than null.
        /// </summary>
        public ServiceResponse GetDataForStampDutyReg(ReportStampDutyRegisterSCParamSC vReportStampDutyRegisterSCParamSC, WindowType vWindowType)
        {
            ServiceResponse vServiceResponse = null;
            ListContainer oListContainer = new ListContainer() { AllowIndexing = true };
            List<ReportStampDutyRegisterSC> oReportStampDutyRegisterSCList = null;
            List<ReportClientBillFeesChgDataSC> oReportClientBillFeesChgDataSCList = null;
            DataTable dt = null;
            switch (vWindowType)
            {

                case WindowType.ReportStampDutyReg:
                    ReportStampDutyRegDAL oReportStampDutyRegDAL = new ReportStampDutyRegDAL(CurrUserObject);
                    dt = oReportStampDutyRegDAL.GetDataForStampDutyReg(vReportStampDutyRegisterSCParamSC);
                    // A null or zero-row table is reported through DALException.SendMessage with a
                    // fixed message before any mapping; the fees branch repeats the same check and
                    // message.
                    if(dt == null || dt.Rows.Count == 0)DALException.SendMessage("No Data found for this criteria.");

                    // The whole mapped list is added as a single entry of the container, not row
                    // by row.
                    oReportStampDutyRegisterSCList = this.FillReportStampDutyRegisterSC(dt);
                    oListContainer.Add(oReportStampDutyRegisterSCList);
                    break;
                case WindowType.ReportClientBillFeesChg:
                    // A second ReportStampDutyRegDAL instance is created for this branch; the fees
                    // data comes from its GetDataForClientBillFeesChg method, not from a separate
                    // data-access class.
                    ReportStampDutyRegDAL oReportClientBillFeesChgDAL = new ReportStampDutyRegDAL(CurrUserObject);
                    dt = oReportClientBillFeesChgDAL.GetDataForClientBillFeesChg(vReportStampDutyRegisterSCParamSC);
                    if (dt == null || dt.Rows.Count == 0) DALException.SendMessage("No Data found for this criteria.");

                    oReportClientBillFeesChgDataSCList = this.FillDataForClientBillFeesChg(dt);
                    oListContainer.Add(oReportClientBillFeesChgDataSCList);

                    break;
                default:
                    break;
            }
            // Serialization runs after the switch on every path, through
            // BLLCompressor.SerializeWithoutZipping. The container is passed by ref, so the helper
            // may replace the local reference.
            vServiceResponse = BLLCompressor.SerializeWithoutZipping<ListContainer>(ref oListContainer);
            return vServiceResponse;
        }
        #region "Private Function"
        /// <summary>
        /// Maps each DataRow to a ReportStampDutyRegisterSC by column name through BLLConverter and
        /// keeps the table's row order, so a three-row table gives a three-item list. A table with
        /// no rows gives null rather than an empty list. vDataTable must not be null, since Rows is
        /// read first.
        /// </summary>
        private List<ReportStampDutyRegisterSC> FillReportStampDutyRegisterSC(DataTable vDataTable)
        {
            List<ReportStampDutyRegisterSC> returnObject = null;
            if (vDataTable.Rows.Count == 0) return null;

            // Property names match column names one to one, except NBACKBILLSTAMPDUTY, which is
            // read from the column name written as NBACKbillSTAMPDUTY. Renaming a column in the
            // query means changing the string here as well. Transaction and fees numbers
            // NCDSLTRANSACTIONNO and NFEESCODE are read as Int32, while amounts, rates, bill
            // number and trade number are read as double.
            returnObject = vDataTable.Rows.Cast<DataRow>().Select(dr => new ReportStampDutyRegisterSC
            {
                CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                CBRANCHCODE = BLLConverter.GetString(dr, "CBRANCHCODE"),
                CFAMILYCODE = BLLConverter.GetString(dr, "CFAMILYCODE"),
                CGROUPCODE = BLLConverter.GetString(dr, "CGROUPCODE"),
                CLDCLIENTCODE = BLLConverter.GetString(dr, "CLDCLIENTCODE"),
                CTRANTYPEDESCRIPTION = BLLConverter.GetString(dr, "CTRANTYPEDESCRIPTION"),
                DTRANSACTIONDATE = BLLConverter.GetDateTime(dr, "DTRANSACTIONDATE"),
                CTRANSACTIONTYPE = BLLConverter.GetString(dr, "CTRANSACTIONTYPE"),
                CISINCODE = BLLConverter.GetString(dr, "CISINCODE"),
                CISINSHORTNAME = BLLConverter.GetString(dr, "CISINSHORTNAME"),
                NCDSLTRANSACTIONNO = BLLConverter.GetInt32(dr, "NCDSLTRANSACTIONNO"),
                CCOUNTERSETTLEMENTID = BLLConverter.GetString(dr, "CCOUNTERSETTLEMENTID"),
                NCDSLTRADENO = BLLConverter.GetDouble(dr, "NCDSLTRADENO"),
                CTRANSACTIONSTATUSCODE = BLLConverter.GetString(dr, "CTRANSACTIONSTATUSCODE"),
                CTRANSACTIONCODE = BLLConverter.GetString(dr, "CTRANSACTIONCODE"),
                NFEESCODE = BLLConverter.GetInt32(dr, "NFEESCODE"),
                NBACKCONDAMT = BLLConverter.GetDouble(dr, "NBACKCONDAMT"),
                NBILLNUMBER = BLLConverter.GetDouble(dr, "NBILLNUMBER"),
                NBACKBILLCONDAMT = BLLConverter.GetDouble(dr, "NBACKBILLCONDAMT"),
                NBACKBILLSTAMPDUTY = BLLConverter.GetDouble(dr, "NBACKbillSTAMPDUTY"),
                NBACKBILLSTPERT = BLLConverter.GetDouble(dr, "NBACKBILLSTPERT"),
                NCDSLCONDAMT = BLLConverter.GetDouble(dr, "NCDSLCONDAMT"),
                NCDSLSTAMDUTY = BLLConverter.GetDouble(dr, "NCDSLSTAMDUTY"),
                NCDSLSTAMPDUTYRATE = BLLConverter.GetDouble(dr, "NCDSLSTAMPDUTYRATE"),
                CTRANSACTIONBILLED = BLLConverter.GetString(dr, "CTRANSACTIONBILLED"),
                CNEWFEESDESCRIPTION = BLLConverter.GetString(dr, "CNEWFEESDESCRIPTION"),
                CCDSLTRANTYPE = BLLConverter.GetString(dr, "CCDSLTRANTYPE")
            }).ToList();
            return returnObject;
        }

        /// <summary>
        /// Same mapping pattern for the fees report: null on zero rows, otherwise one
        /// ReportClientBillFeesChgDataSC per row. The bill amount, bill number and the four tax
        /// columns NCGSTSTAX, NSGSTSTAX, NIGSTSTAX and NUGSTSTAX are read as doubles.
        /// </summary>
        private List<ReportClientBillFeesChgDataSC> FillDataForClientBillFeesChg(DataTable vDataTable)
        {
            List<ReportClientBillFeesChgDataSC> returnObject = null;
            if (vDataTable.Rows.Count == 0) return null;

            returnObject = vDataTable.Rows.Cast<DataRow>().Select(dr => new ReportClientBillFeesChgDataSC
            {
                CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                CBRANCHCODE = BLLConverter.GetString(dr, "CBRANCHCODE"),
                CFAMILYCODE = BLLConverter.GetString(dr, "CFAMILYCODE"),
                DTRANSACTIONDATE = BLLConverter.GetDateTime(dr, "DTRANSACTIONDATE"),
                CNEWFEESDESCRIPTION = BLLConverter.GetString(dr, "CNEWFEESDESCRIPTION"),
                NBILLAMOUNT = BLLConverter.GetDouble(dr, "NBILLAMOUNT"),
                NBILLNUMBER = BLLConverter.GetDouble(dr, "NBILLNUMBER"),
                NCGSTSTAX = BLLConverter.GetDouble(dr, "NCGSTSTAX"),
                NSGSTSTAX = BLLConverter.GetDouble(dr, "NSGSTSTAX"),
                NIGSTSTAX = BLLConverter.GetDouble(dr, "NIGSTSTAX"),
                NUGSTSTAX = BLLConverter.GetDouble(dr, "NUGSTSTAX")
            }).ToList();
            return returnObject;
        }
        #endregion
    }
}
