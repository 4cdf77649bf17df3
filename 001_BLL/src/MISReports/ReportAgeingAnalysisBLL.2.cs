/*
 * Builds one of three ageing analysis reports for the current user and returns it serialized. The
 * constructor stores the user, and GetDataForAgeingAnalysisList stamps that user's branch flag,
 * financial year and login name onto the request. The WindowType argument then selects a matching
 * pair: a ReportAgeingAnalysisDAL query and a private mapper for the destat, remat or restat
 * report. Each branch checks for an empty table, maps the rows into its own list type, and adds
 * that list to a ListContainer. The container is then serialized through BLLCompressor.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.DAL;
using BelmeRa.DAL.MISReport;
using BelmeRa.Model.Reports;
using BelmeRa.Model.MISReports;
using DAL;


namespace BLL.MISReports
{
    /// <summary>
    /// Keeps only the user given at construction; the private mappers are instance methods but read
    /// nothing from it.
    /// </summary>
    public sealed class ReportAgeingAnalysisBLL
    {
        #region Private Properties

        /// <summary>
        /// Set once by the constructor and read when the request is stamped and the DAL object is
        /// created.
        /// </summary>
        private UserSC CurrUserObj { get;  set; }

        #endregion

        #region Constructor

        /// <summary>
        /// The user must be non-null, because GetDataForAgeingAnalysisList dereferences it on its
        /// first lines.
        /// </summary>
        public ReportAgeingAnalysisBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        #endregion

        #region Public Function to Get Data For Ageing Analysis

        /// <summary>
        /// Exactly one branch runs per call, so the returned container holds at most one list, of
        /// the type that belongs to the requested window.
        /// </summary>
        public ServiceResponse GetDataForAgeingAnalysisList(ReportAgeingAnalysisParamSC vReportData, WindowType vWindowType)
        {
            ServiceResponse mServiceResponse=null;
            ListContainer mListContainer = new ListContainer();
            DataTable mDataTable=null;
            List<ReportDestatAgeingSC> mDestatAgeingSC = null;
            List<ReportRematAgeingSC> mRematAgeingSC = null;
            List<ReportRestatAgeingSC> mRestatAgeingSC = null;

            // Only an exact "Y" gives true, because the comparison is ordinal and case-sensitive;
            // these three stamps overwrite any values the caller had set on vReportData.
            vReportData.IsBranchLogin = CurrUserObj.IsBranchLogin == "Y" ? true : false;
            vReportData.CFINANCIALYEAR = CurrUserObj.CFINANCIALYEAR;
            vReportData.UserName = CurrUserObj.LoginName;

            // A single DAL instance serves all three branches, built with the same user as the
            // stamps above.
            ReportAgeingAnalysisDAL mAgeingDesk = new ReportAgeingAnalysisDAL(CurrUserObj);
            // Destat branch: the DAL query, the empty check and FillDestatSC run in that order,
            // and the same pattern repeats in the two branches below.
            if (vWindowType == WindowType.AgeingDetailsDestat)
            {
                mDataTable = mAgeingDesk.GetDataForDestatAgeingAnalysisList(vReportData);
                // The empty check has to come before mapping, because the mappers read
                // mDataTable.Rows without testing the table for null.
                if (mDataTable == null || mDataTable.Rows.Count == 0) DALException.SendMessage("No Data Found");
                mDestatAgeingSC = FillDestatSC(mDataTable);
                mListContainer.Add(mDestatAgeingSC); 
            }
            else if (vWindowType == WindowType.AgeingDetailsRemat)
            {
                // Remat branch: it uses its own DAL query, but FillRematListSC reads the same
                // column names as the destat mapper.
                mDataTable = mAgeingDesk.GetDataForRematAgeingAnalysisList(vReportData);
                if (mDataTable == null || mDataTable.Rows.Count == 0) DALException.SendMessage("No Data Found");
                mRematAgeingSC = FillRematListSC(mDataTable);
                mListContainer.Add(mRematAgeingSC); 
            }
            else if (vWindowType == WindowType.AgeingDetailRestat)
            {
                // Restat branch: this query returns lock-in and fund columns instead of close
                // date, status and pending days.
                mDataTable = mAgeingDesk.GetDataForRestatAgeingAnalysisList(vReportData);
                if (mDataTable == null || mDataTable.Rows.Count == 0) DALException.SendMessage("No Data Found");
                mRestatAgeingSC = FillRestatListSC(mDataTable);
                mListContainer.Add(mRestatAgeingSC);
            }
            // If vWindowType matches none of the three branches, no query runs, no empty check is
            // made, and an empty container is still serialized and returned.
            mServiceResponse = BLLCompressor.Serialize<ListContainer>(ref mListContainer);
            return mServiceResponse;

        }

        #endregion

        #region Private Functions to generate List

        /// <summary>
        /// Returns null on zero rows; otherwise it returns one ReportDestatAgeingSC per row in
        /// table order.
        /// </summary>
        private List<ReportDestatAgeingSC> FillDestatSC(DataTable mDataTable)
        {
            List<ReportDestatAgeingSC> mDestatAgeingSC=null;
            if (mDataTable.Rows.Count == 0) return null;
            mDestatAgeingSC = (from DataRow dr in mDataTable.Rows.Cast<DataRow>()
                               select new ReportDestatAgeingSC
                               {
                                   // The DRN number is read as Int64, the pending days, RTA id and
                                   // certificate count as Int32, and the requested, accepted and
                                   // rejected quantities as doubles.
                                   CDRFNUMBER=BLLConverter.GetString(dr, "CDRFNUMBER"),
                                   NDRNNUMBER=BLLConverter.GetInt64(dr, "NDRNNUMBER"),
                                   CCLIENTBOID=BLLConverter.GetString(dr, "CCLIENTBOID"),
                                   CCLIENTNAME=BLLConverter.GetString(dr, "CCLIENTNAME"),
                                   DDRNSETUPDATE=BLLConverter.GetDateTime(dr, "DDRNSETUPDATE"),
                                   DCLOSEDATE=BLLConverter.GetNullableDateTime(dr, "DCLOSEDATE"),
                                   CSTATUS=BLLConverter.GetString(dr, "CSTATUS"),
                                   NPENDDAYS=BLLConverter.GetInt32(dr, "NPENDDAYS"),
                                   CISINCODE=BLLConverter.GetString(dr, "CISINCODE"),
                                   CISINSHORTNAME=BLLConverter.GetString(dr, "CISINSHORTNAME"),
                                   NRTAID=BLLConverter.GetInt32(dr, "NRTAID"),
                                   CRTAFIRSTNAME=BLLConverter.GetString(dr, "CRTAFIRSTNAME"),
                                   CQTYMODE=BLLConverter.GetString(dr, "CQTYMODE"),
                                   NDEMATREQQTY=BLLConverter.GetDouble(dr, "NDEMATREQQTY"),
                                   NDEMATACCEPTEDQTY=BLLConverter.GetDouble(dr, "NDEMATACCEPTEDQTY"),
                                   NDEMATREJECTEDQTY=BLLConverter.GetDouble(dr, "NDEMATREJECTEDQTY"),
                                   CREJECTIONREASON=BLLConverter.GetString(dr, "CREJECTIONREASON"),
                                   NNOOFCERTIFICATES=BLLConverter.GetInt32(dr, "NNOOFCERTIFICATES"),
                                   CMAKER=BLLConverter.GetString(dr, "CMAKER"),
                                   CCHECKER=BLLConverter.GetString(dr, "CCHECKER")
                               }
                               ).ToList<ReportDestatAgeingSC>();
            return mDestatAgeingSC;
        }


        /// <summary>
        /// Same null-on-empty rule as FillDestatSC. The remat properties are filled from the DRF,
        /// DRN and demat column names (CDRFNUMBER, NDRNNUMBER, DDRNSETUPDATE, NDEMATREQQTY and the
        /// like), so the remat query must return its columns under those names.
        /// </summary>
        private List<ReportRematAgeingSC> FillRematListSC(DataTable mDataTable)
        {
            List<ReportRematAgeingSC> mRematAgeingSC=null;
            if (mDataTable.Rows.Count == 0) return null;
            mRematAgeingSC = (from DataRow dr in mDataTable.Rows.Cast<DataRow>()
                              select new ReportRematAgeingSC
                              {
                                  // For example, CRRFNUMBER gets the CDRFNUMBER value and
                                  // NREMATREQQTY gets the NDEMATREQQTY value of the same row.
                                  CRRFNUMBER =BLLConverter.GetString(dr, "CDRFNUMBER"),
                                  NRRNNUMBER=BLLConverter.GetInt64(dr, "NDRNNUMBER"),
                                  CCLIENTBOID=BLLConverter.GetString(dr, "CCLIENTBOID"),
                                  CCLIENTNAME=BLLConverter.GetString(dr, "CCLIENTNAME"),
                                 DRRNSETUPDATE=BLLConverter.GetDateTime(dr, "DDRNSETUPDATE"),
                                 DCLOSEDATE=BLLConverter.GetNullableDateTime(dr, "DCLOSEDATE"),
                                 CSTATUS=BLLConverter.GetString(dr, "CSTATUS"),
                                 NPENDDAYS=BLLConverter.GetInt32(dr, "NPENDDAYS"),
                                 CISINCODE=BLLConverter.GetString(dr, "CISINCODE"),
                                 CISINSHORTNAME=BLLConverter.GetString(dr, "CISINSHORTNAME"),
                                 NRTAID=BLLConverter.GetInt32(dr, "NRTAID"),
                                 CRTAFIRSTNAME=BLLConverter.GetString(dr, "CRTAFIRSTNAME"),
                                 CQTYMODE=BLLConverter.GetString(dr, "CQTYMODE"),
                                 NREMATREQQTY=BLLConverter.GetDouble(dr, "NDEMATREQQTY"),
                                 NREMATACCEPTEDQTY=BLLConverter.GetDouble(dr, "NDEMATACCEPTEDQTY"),
                                 NREMATREJECTEDQTY=BLLConverter.GetDouble(dr, "NDEMATREJECTEDQTY"),
                                 CREJECTIONREASON=BLLConverter.GetString(dr, "CREJECTIONREASON"),
                                 NNOOFCERTIFICATES=BLLConverter.GetInt32(dr, "NNOOFCERTIFICATES"),
                                 CMAKER=BLLConverter.GetString(dr, "CMAKER"),
                                 CCHECKER=BLLConverter.GetString(dr,"CCHECKER")
                              }
                              ).ToList<ReportRematAgeingSC>();
            return mRematAgeingSC;
        }


        /// <summary>
        /// Same null-on-empty rule. Restat rows have no close date, status, pending days or
        /// quantity split; they carry a single quantity with an all-quantity flag, the lock-in
        /// details, remarks, and a fund type and amount.
        /// </summary>
        private List<ReportRestatAgeingSC> FillRestatListSC(DataTable mDataTable)
        {
            List<ReportRestatAgeingSC> mRestatAgeingSC = null;
            if (mDataTable.Rows.Count == 0) return null;
            mRestatAgeingSC = (from DataRow dr in mDataTable.Rows.Cast<DataRow>()
                               select new ReportRestatAgeingSC
                               {
                                   CDRFNUMBER=BLLConverter.GetString(dr, "CDRFNUMBER"),
                                   NDRNNUMBER=BLLConverter.GetInt64(dr, "NDRNNUMBER"),
                                   CCLIENTBOID=BLLConverter.GetString(dr, "CCLIENTBOID"),
                                   CCLIENTNAME=BLLConverter.GetString(dr, "CCLIENTNAME"),
                                   DDRNSETUPDATE=BLLConverter.GetDateTime(dr, "DDRNSETUPDATE"),
                                   CISINCODE=BLLConverter.GetString(dr, "CISINCODE"),
                                   CISINSHORTNAME=BLLConverter.GetString(dr, "CISINSHORTNAME"),
                                   NRTAID=BLLConverter.GetInt32(dr, "NRTAID"),
                                   CRTAFIRSTNAME=BLLConverter.GetString(dr, "CRTAFIRSTNAME"),
                                   CALLQTYFLAG=BLLConverter.GetString(dr, "CALLQTYFLAG"),
                                   NQUANTITY=BLLConverter.GetDouble(dr, "NQUANTITY"),
                                   CLOCKINSTATUS=BLLConverter.GetString(dr, "CLOCKINSTATUS"),
                                   CLOCKINID=BLLConverter.GetString(dr, "CLOCKINID"),
                                   NLOCKINCODE=BLLConverter.GetInt32(dr, "NLOCKINCODE"),
                                   DLOCKINRELEASEDATE=BLLConverter.GetDateTime(dr, "DLOCKINRELEASEDATE"),
                                   CREMARKS=BLLConverter.GetString(dr, "CREMARKS"),
                                   CMFTYPE=BLLConverter.GetString(dr, "CMFTYPE"),
                                   NMFAMOUNT=BLLConverter.GetDouble(dr, "NMFAMOUNT"),
                                   CMAKER=BLLConverter.GetString(dr, "CMAKER"),
                                   CCHECKER=BLLConverter.GetString(dr, "CCHECKER")
                               }
                               ).ToList<ReportRestatAgeingSC>();
            return mRestatAgeingSC;

        }

        #endregion
        

    }
}
