/*
 * Builds ageing reports for three kinds of request and picks one by the window type the caller
 * passes. The public method stamps the caller's parameters with the branch flag, financial year
 * and login name of the user stored at construction. It then asks the ageing data-access class for
 * the matching table, checks that table for rows, and maps each row into a typed record through
 * one of three private fill methods. The resulting list goes into a ListContainer, which
 * BLLCompressor.Serialize turns into the ServiceResponse that is returned. The stored user is the
 * only state shared across calls.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using DAL = BelmeRa.DAL;
using BelmeRa.BLL;
using Model;
using Model.Authentication;
using Model.MISReports;
using Model.Reports;

namespace BLL.MISReports
{
    /// <summary>
    /// Keeps no data between calls except the user passed in. Each report call creates its own
    /// data-access object from that user.
    /// </summary>
    public sealed class ReportAgeingAnalysisBLL
    {
        #region "Constructor"

        public ReportAgeingAnalysisBLL(Model.Authentication.UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        #endregion

        #region "Private Declarations"

        /// <summary>
        /// Set once by the constructor. It is used both to fill the report parameters and to build
        /// each data-access object. A null user fails at the first property read in
        /// GetDataForAgeingAnalysisList.
        /// </summary>
        private UserSC CurrUserObj { get; set; }

        #endregion


        /// <summary>
        /// Returns one compressed list whose record type depends on vWindowType. A window type
        /// other than the three ageing kinds leaves the container empty, and that empty container
        /// is still serialized and returned.
        /// </summary>
        public ServiceResponse GetDataForAgeingAnalysisList(ReportAgeingAnalysisParamSC vReportData, WindowType vWindowType)
        {
            ServiceResponse vServiceResponse = null;
            ListContainer lstcontainer = new ListContainer();

            DataTable vGetDataForAgeingAnalysisList = null;

            List<ReportDestatAgeingSC> lstReportDestat = null;
            List<ReportRematAgeingSC> lstReportRemat = null;
            List<ReportRestatAgeingSC> lstReportRestat = null;

            // Changes the caller's parameter object in place. Only the exact string "Y" marks a
            // branch login, so "y" or null gives false. Financial year and login name always come
            // from the current user and overwrite whatever the caller set.
            vReportData.IsBranchLogin = CurrUserObj.IsBranchLogin == "Y" ? true : false;
            vReportData.CFINANCIALYEAR = CurrUserObj.CFINANCIALYEAR;
            vReportData.UserName = CurrUserObj.LoginName;

            // One data-access object, built from the same user object, serves whichever branch
            // runs.
            DAL.MISReport.ReportAgeingAnalysisDAL objReportAgeingAnalysisDAL = new DAL.MISReport.ReportAgeingAnalysisDAL(CurrUserObj);

            if (vWindowType == WindowType.DestatAgeingAnalysis)
            {
                vGetDataForAgeingAnalysisList = objReportAgeingAnalysisDAL.GetDataForDestatAgeingAnalysisList(vReportData);

                // The row check comes before mapping, so the no-data message is raised before any
                // record is built. The remat and restat branches repeat the same pattern.
                if ((vGetDataForAgeingAnalysisList == null) || (vGetDataForAgeingAnalysisList.Rows.Count == 0))
                    DAL.DALException.SendMessage("No Data Found");

                lstReportDestat = FillDestatSC(vGetDataForAgeingAnalysisList);

                // Only one list is ever added per call, whichever branch runs.
                lstcontainer.Add(lstReportDestat);
            }
            else if (vWindowType == WindowType.RematAgeingAnalysis)
            {
                vGetDataForAgeingAnalysisList = objReportAgeingAnalysisDAL.GetDataForRematAgeingAnalysisList(vReportData);

                if ((vGetDataForAgeingAnalysisList == null) || (vGetDataForAgeingAnalysisList.Rows.Count == 0))
                    DAL.DALException.SendMessage("No Data Found");

                lstReportRemat = FillRematListSC(vGetDataForAgeingAnalysisList);

                lstcontainer.Add(lstReportRemat);
            }
            else if (vWindowType == WindowType.RestatAgeingAnalysis)
            {
                vGetDataForAgeingAnalysisList = objReportAgeingAnalysisDAL.GetDataForRestatAgeingAnalysisList(vReportData);

                if ((vGetDataForAgeingAnalysisList == null) || (vGetDataForAgeingAnalysisList.Rows.Count == 0))
                    DAL.DALException.SendMessage("No Data Found");

                lstReportRestat = FillRestatListSC(vGetDataForAgeingAnalysisList);

                lstcontainer.Add(lstReportRestat);
            }

            // Serialization runs on every path that reaches this line, including the empty
            // container from an unmatched window type.
            vServiceResponse = BLLCompressor.Serialize(ref lstcontainer);

            return vServiceResponse;
        }
        /// <summary>
        /// Maps each row to a destat record by column name through BLLConverter. DCLOSEDATE is the
        /// only date read as nullable, while DDRNSETUPDATE uses the non-nullable reader. Zero rows
        /// returns null rather than an empty list, so callers must treat null as no data.
        /// </summary>
        private List<ReportDestatAgeingSC> FillDestatSC(DataTable mDataTable)
        {
            List<ReportDestatAgeingSC> mReportDestatAgeingSC = null;
            if (mDataTable.Rows.Count == 0)
            {
                return null;
            }
            mReportDestatAgeingSC =
                   (from DataRow dr in mDataTable.Rows
                    select new ReportDestatAgeingSC()
                    {
                        CDRFNUMBER = BLLConverter.GetString(dr, "CDRFNUMBER"),
                        NDRNNUMBER = BLLConverter.GetInt64(dr, "NDRNNUMBER"),
                        CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                        CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                        DDRNSETUPDATE = BLLConverter.GetDateTime(dr, "DDRNSETUPDATE"),
                        DCLOSEDATE = BLLConverter.GetNullableDateTime(dr, "DCLOSEDATE"),
                        CSTATUS = BLLConverter.GetString(dr, "CSTATUS"),
                        NPENDDAYS = BLLConverter.GetInt32(dr, "NPENDDAYS"),
                        CISINCODE = BLLConverter.GetString(dr, "CISINCODE"),
                        CISINSHORTNAME = BLLConverter.GetString(dr, "CISINSHORTNAME"),
                        NRTAID = BLLConverter.GetInt32(dr, "NRTAID"),
                        CRTAFIRSTNAME = BLLConverter.GetString(dr, "CRTAFIRSTNAME"),
                        CQTYMODE = BLLConverter.GetString(dr, "CQTYMODE"),
                        NDEMATREQQTY = BLLConverter.GetDouble(dr, "NDEMATREQQTY"),
                        NDEMATACCEPTEDQTY = BLLConverter.GetDouble(dr, "NDEMATACCEPTEDQTY"),
                        NDEMATREJECTEDQTY = BLLConverter.GetDouble(dr, "NDEMATREJECTEDQTY"),
                        CREJECTIONREASON = BLLConverter.GetString(dr, "CREJECTIONREASON"),
                        NNOOFCERTIFICATES = BLLConverter.GetInt32(dr, "NNOOFCERTIFICATES"),
                        CMAKER = BLLConverter.GetString(dr, "CMAKER"),
                        CCHECKER = BLLConverter.GetString(dr, "CCHECKER")
                    }).ToList();
            return mReportDestatAgeingSC;
        }
        /// <summary>
        /// Fills remat records from destat-named columns. CDRFNUMBER becomes CRRFNUMBER, NDRNNUMBER
        /// becomes NRRNNUMBER, DDRNSETUPDATE becomes DRRNSETUPDATE, and the three NDEMAT quantities
        /// become the NREMAT ones. The remat query must therefore return its columns under those
        /// destat names.
        /// </summary>
        private List<ReportRematAgeingSC> FillRematListSC(DataTable mDataTable)
        {
            List<ReportRematAgeingSC> mReportDestatAgeingSC = null;
            if (mDataTable.Rows.Count == 0)
            {
                return null;
            }
            mReportDestatAgeingSC =
                   (from DataRow dr in mDataTable.Rows
                    select new ReportRematAgeingSC()
                    {
                        CRRFNUMBER = BLLConverter.GetString(dr, "CDRFNUMBER"),
                        NRRNNUMBER = BLLConverter.GetInt64(dr, "NDRNNUMBER"),
                        CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                        CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                        DRRNSETUPDATE = BLLConverter.GetDateTime(dr, "DDRNSETUPDATE"),
                        DCLOSEDATE = BLLConverter.GetNullableDateTime(dr, "DCLOSEDATE"),
                        CSTATUS = BLLConverter.GetString(dr, "CSTATUS"),
                        NPENDDAYS = BLLConverter.GetInt32(dr, "NPENDDAYS"),
                        CISINCODE = BLLConverter.GetString(dr, "CISINCODE"),
                        CISINSHORTNAME = BLLConverter.GetString(dr, "CISINSHORTNAME"),
                        NRTAID = BLLConverter.GetInt32(dr, "NRTAID"),
                        CRTAFIRSTNAME = BLLConverter.GetString(dr, "CRTAFIRSTNAME"),
                        CQTYMODE = BLLConverter.GetString(dr, "CQTYMODE"),
                        NREMATREQQTY = BLLConverter.GetDouble(dr, "NDEMATREQQTY"),
                        NREMATACCEPTEDQTY = BLLConverter.GetDouble(dr, "NDEMATACCEPTEDQTY"),
                        NREMATREJECTEDQTY = BLLConverter.GetDouble(dr, "NDEMATREJECTEDQTY"),
                        CREJECTIONREASON = BLLConverter.GetString(dr, "CREJECTIONREASON"),
                        NNOOFCERTIFICATES = BLLConverter.GetInt32(dr, "NNOOFCERTIFICATES"),
                        CMAKER = BLLConverter.GetString(dr, "CMAKER"),
                        CCHECKER = BLLConverter.GetString(dr, "CCHECKER")
                    }).ToList();
            return mReportDestatAgeingSC;
        }
        /// <summary>
        /// Restat records carry quantity, lock-in and MF fields instead of close date, pending days
        /// and accepted or rejected quantities. DLOCKINRELEASEDATE is read with the non-nullable
        /// date reader. Zero rows returns null.
        /// </summary>
        private List<ReportRestatAgeingSC> FillRestatListSC(DataTable mDataTable)
        {
            List<ReportRestatAgeingSC> mReportRestatAgeingSC = null;
            if (mDataTable.Rows.Count == 0)
            {
                return null;
            }
            mReportRestatAgeingSC =
                   (from DataRow dr in mDataTable.Rows
                    select new ReportRestatAgeingSC()
                    {
                        CDRFNUMBER = BLLConverter.GetString(dr, "CDRFNUMBER"),
                        NDRNNUMBER = BLLConverter.GetInt64(dr, "NDRNNUMBER"),
                        CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                        CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                        DDRNSETUPDATE = BLLConverter.GetDateTime(dr, "DDRNSETUPDATE"),
                        CISINCODE = BLLConverter.GetString(dr, "CISINCODE"),
                        CISINSHORTNAME = BLLConverter.GetString(dr, "CISINSHORTNAME"),
                        NRTAID = BLLConverter.GetInt32(dr, "NRTAID"),
                        CRTAFIRSTNAME = BLLConverter.GetString(dr, "CRTAFIRSTNAME"),
                        CALLQTYFLAG = BLLConverter.GetString(dr, "CALLQTYFLAG"),
                        NQUANTITY = BLLConverter.GetDouble(dr, "NQUANTITY"),
                        CLOCKINSTATUS = BLLConverter.GetString(dr, "CLOCKINSTATUS"),
                        CLOCKINID = BLLConverter.GetString(dr, "CLOCKINID"),
                        NLOCKINCODE = BLLConverter.GetInt32(dr, "NLOCKINCODE"),
                        DLOCKINRELEASEDATE = BLLConverter.GetDateTime(dr, "DLOCKINRELEASEDATE"),
                        CREMARKS = BLLConverter.GetString(dr, "CREMARKS"),
                        CMFTYPE = BLLConverter.GetString(dr, "CMFTYPE"),
                        NMFAMOUNT = BLLConverter.GetDouble(dr, "NMFAMOUNT"),
                        CMAKER = BLLConverter.GetString(dr, "CMAKER"),
                        CCHECKER = BLLConverter.GetString(dr, "CCHECKER")
                    }).ToList();
            return mReportRestatAgeingSC;
        }


    }
}
