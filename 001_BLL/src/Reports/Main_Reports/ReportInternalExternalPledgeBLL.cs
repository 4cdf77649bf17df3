/*
 * Builds the internal or external pledge report for a firm and date range. GetPledgeReport picks
 * the data-access query by window type and turns the returned table into report records through
 * one of two private mapping methods. It wraps that list in a ListContainer and returns it
 * compressed by BLLCompressor. The user given to the constructor is stored and handed to every
 * data-access object the class creates, so each query runs for the same user.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;

using Model;
using DAL;
using Model.Reports;
using Model.DataEntity;
using DAL.TableEntity;
using Model.Reports.Main_Reports;
using DAL.Reports.Main_Reports;
using Model.Authentication;
using Utility;
using System.Data.SqlClient;
using BLL;
using BLL.Reports;
using System.Windows.Forms;

namespace BLL.Reports.Main_Reports
{
    /*
     BLL class which encapsulates all the data logic necessary to view 
     internal and external pledge reports.
    */

    public sealed class ReportInternalExternalPledgeBLL
    {
        #region Constructor

        /// <summary>
        /// Keeps the user so that each ReportInternalExternalPledgeDAL created in GetPledgeReport
        /// is built for that same user.
        /// </summary>
        public ReportInternalExternalPledgeBLL(Model.Authentication.UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        #endregion

        #region Property

        private UserSC CurrUserObj { get; set; }

        #endregion


        #region Methods


        /// <summary>
        /// Only WindowType.ExternalPledgeReport selects the external query; every other window type
        /// falls into the internal branch, not just the internal report window. Both branches pass
        /// the same firm number and from/to dates and add exactly one list to the container.
        /// </summary>
        public ServiceResponse GetPledgeReport(Model.Reports.Main_Reports.PledgeReportsParam vPledgeReportsParam, WindowType vWindowType)
        {
            System.Data.DataTable dataTable = null;
            ListContainer resultList = new ListContainer();

            if (vWindowType == WindowType.ExternalPledgeReport)
            {
                ReportInternalExternalPledgeDAL ReportDAL = null;
                ReportDAL = new ReportInternalExternalPledgeDAL(CurrUserObj);
                dataTable = ReportDAL.GetDataForExternalPledge(vPledgeReportsParam.NFIRMNUMBER, vPledgeReportsParam.DFROMDATE, vPledgeReportsParam.DTODATE);
                // An empty result is reported through DALException.SendMessage before mapping,
                // because the mapping methods give back null rather than an empty list for a table
                // with no rows.
                if (dataTable.Rows.Count == 0)
                    DALException.SendMessage("No data found for this criteria.");
                List<ExternalPledgeReportSC> resultCompList = FillListExternalPledgeReportSC(dataTable);
                resultList.Add(resultCompList);
            }
            else
            {
                ReportInternalExternalPledgeDAL ReportDAL = null;
                ReportDAL = new ReportInternalExternalPledgeDAL(CurrUserObj);
                dataTable = ReportDAL.GetDataForInternalPledge(vPledgeReportsParam.NFIRMNUMBER, vPledgeReportsParam.DFROMDATE, vPledgeReportsParam.DTODATE);
                if (dataTable.Rows.Count == 0)
                    DALException.SendMessage("No data found for this criteria.");
                List<InternalPledgeReportSC> resultCompList = FillListInternalPledgeReportSC(dataTable);
                resultList.Add(resultCompList);
            }
            // The container is passed by ref to the serializer, and the ServiceResponse it builds
            // is what the caller receives.
            return BLLCompressor.Serialize<ListContainer>(ref resultList);

        }

        /// <summary>
        /// Maps each internal pledge row to an InternalPledgeReportSC, keeping row order. It
        /// differs from the external mapping by reading CPLEDGEDESC and DINWARDDATE and by reading
        /// the sequence number as a non-nullable Int64. The four totals are read as nullable
        /// doubles.
        /// </summary>
        private List<InternalPledgeReportSC> FillListInternalPledgeReportSC(System.Data.DataTable mDataTable)
        {

            List<InternalPledgeReportSC> mInternalPledgeReportSC = new List<InternalPledgeReportSC>();
            // An empty table gives null, not an empty list, so the list created above is returned
            // only when there are rows.
            if (mDataTable.Rows.Count == 0)
                return null;
            else
            {
                mInternalPledgeReportSC = mDataTable.Rows.Cast<DataRow>().Select
                                     (dr => new InternalPledgeReportSC
                                     {
                                         CISINCODE = BLLConverter.GetString(dr, "CISINCODE"),
                                         CISINSHORTNAME = BLLConverter.GetString(dr, "CISINSHORTNAME"),
                                         CPLEDGEDESC = BLLConverter.GetString(dr, "CPLEDGEDESC"),
                                         CPLEDGEEBOID = BLLConverter.GetString(dr, "CPLEDGEEBOID"),
                                         CPLEDGORBOID = BLLConverter.GetString(dr, "CPLEDGORBOID"),
                                         DINWARDDATE = BLLConverter.GetDateTime(dr, "DINWARDDATE"),
                                         DPLEDGEEXPDATE = BLLConverter.GetDateTime(dr, "DPLEDGEEXPDATE"),
                                         NPLEDGESEQUENCENO = BLLConverter.GetInt64(dr, "NPLEDGESEQUENCENO"),
                                         NTOTBAL = BLLConverter.GetNullableDouble(dr, "NTOTBAL"),
                                         NTOTCONFISCATE = BLLConverter.GetNullableDouble(dr, "NTOTCONFISCATE"),
                                         NTOTPLEDGE = BLLConverter.GetNullableDouble(dr, "NTOTPLEDGE"),
                                         NTOTUNPLEDGE = BLLConverter.GetNullableDouble(dr, "NTOTUNPLEDGE")

                                     }).ToList();

                return mInternalPledgeReportSC;
            }
        }


        /// <summary>
        /// Maps external pledge rows the same way as the internal mapping. It reads CSTATUS and
        /// DDATE in place of the description and inward date, and it keeps NPLEDGESEQUENCENO
        /// nullable.
        /// </summary>
        private List<ExternalPledgeReportSC> FillListExternalPledgeReportSC(System.Data.DataTable mDataTable)
        {

            List<ExternalPledgeReportSC> mExternalPledgeReportSC = new List<ExternalPledgeReportSC>();
            // Same empty-table rule as the internal mapping: null is returned and no records are
            // built.
            if (mDataTable.Rows.Count == 0)
                return null;
            else
            {
                mExternalPledgeReportSC = mDataTable.Rows.Cast<DataRow>().Select
                                     (dr => new ExternalPledgeReportSC
                                     {
                                         CISINCODE = BLLConverter.GetString(dr, "CISINCODE"),
                                         CISINSHORTNAME = BLLConverter.GetString(dr, "CISINSHORTNAME"),
                                         CSTATUS = BLLConverter.GetString(dr, "CSTATUS"),
                                         CPLEDGEEBOID = BLLConverter.GetString(dr, "CPLEDGEEBOID"),
                                         CPLEDGORBOID = BLLConverter.GetString(dr, "CPLEDGORBOID"),
                                         DDATE = BLLConverter.GetDateTime(dr, "DDATE"),
                                         DPLEDGEEXPDATE = BLLConverter.GetDateTime(dr, "DPLEDGEEXPDATE"),
                                         NPLEDGESEQUENCENO = BLLConverter.GetNullableInt64(dr, "NPLEDGESEQUENCENO"),
                                         NTOTBAL = BLLConverter.GetNullableDouble(dr, "NTOTBAL"),
                                         NTOTCONFISCATE = BLLConverter.GetNullableDouble(dr, "NTOTCONFISCATE"),
                                         NTOTPLEDGE = BLLConverter.GetNullableDouble(dr, "NTOTPLEDGE"),
                                         NTOTUNPLEDGE = BLLConverter.GetNullableDouble(dr, "NTOTUNPLEDGE")

                                     }).ToList();

                return mExternalPledgeReportSC;
            }


        }
        #endregion
    }
}
