/*
 * Builds pledge reports for a firm and date range and returns them as one compressed service
 * response. GetPledgeReport picks one data-access query path from the window type, turns each
 * DataTable into a list of report objects through the private Fill methods, and adds every list to
 * a single ListContainer. BLLCompressor then serializes that container. For transfer pledges, four
 * result sets go into the same container, so the order of the Add calls sets the order of the
 * lists the caller gets. The only shared state is the current user, which is passed to the data
 * layer and also supplies the branch-login flag.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using DAL.Reports.Main_Reports;
using BelmeRa.Model;
using BelmeRa.Model.Reports.Main_Reports;

namespace BLL.Reports.Main_Reports
{
    /// <summary>
    /// Business-layer entry for the internal, external and transfer pledge report windows. It holds
    /// no data between calls except the user it was built with.
    /// </summary>
    public sealed class ReportInternalExternalPledgeBLL
    {
        /// <summary>
        /// The user is kept for the life of the instance, and each report call hands it to a new
        /// ReportInternalExternalPledgeDAL.
        /// </summary>
        public ReportInternalExternalPledgeBLL(BelmeRa.Model.Authentication.UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        /// <summary>
        /// The session user whose identity and IsBranchLogin flag shape the queries; it is set only
        /// in the constructor.
        /// </summary>
        private BelmeRa.Model.Authentication.UserSC CurrUserObj { get; set; }
        /// <summary>
        /// The three window checks are separate if blocks, not else-if chains, so each one is
        /// tested on its own. If the window type matches none of them, no query runs and an empty
        /// ListContainer is still serialized and returned.
        /// </summary>
        public ServiceResponse GetPledgeReport(PledgeReportsParam vPledgeReportsParam
                                              , WindowType vWindowType)
        {
            // One table variable is reused for every query in a branch; each Fill call has
            // finished mapping the previous result before the next query overwrites it.
            DataTable vDt = null;
            ListContainer vListContainer = new ListContainer();

            // External pledge path: one query and one list in the container.
            if (vWindowType == WindowType.DpExternalPledge)
            {
                ReportInternalExternalPledgeDAL vReportInternalExternalPledgeDAL = null;
                // A new data-access object is made per branch, each bound to the same current
                // user.
                vReportInternalExternalPledgeDAL = new ReportInternalExternalPledgeDAL(CurrUserObj);

                // Firm number and date range come from the request. IsPledgeSetupDate is passed
                // through to the query, which decides how the date range is applied.
                vDt = vReportInternalExternalPledgeDAL.GetDataForExternalPledge(vPledgeReportsParam.NFIRMNUMBER
                                                                               ,vPledgeReportsParam.DFROMDATE
                                                                               ,vPledgeReportsParam.DTODATE
                                                                               ,vPledgeReportsParam.IsPledgeSetupDate);
                // On zero rows the message is handed to DAL.DALException.SendMessage. If that call
                // returns instead of throwing, FillListExternalPledgeReportSC gives back null for
                // the empty table, and that null is what gets added to the container.
                if (vDt.Rows.Count == 0) DAL.DALException.SendMessage("No data found for this criteria.");
                // Each row becomes one ExternalPledgeReportSC, in table order.
                List<ExternalPledgeReportSC> vListExternalPledgeReportSC = FillListExternalPledgeReportSC(vDt);
                vListContainer.Add(vListExternalPledgeReportSC);
                
            }

            // Internal pledge path: same shape as the external path, but it calls the internal
            // query and builds InternalPledgeReportSC objects.
            if (vWindowType == WindowType.DpInternalPledge)
            {
                ReportInternalExternalPledgeDAL vReportInternalExternalPledgeDAL = null;
                vReportInternalExternalPledgeDAL = new ReportInternalExternalPledgeDAL(CurrUserObj);

                vDt = vReportInternalExternalPledgeDAL.GetDataForInternalPledge(vPledgeReportsParam.NFIRMNUMBER
                                                                               ,vPledgeReportsParam.DFROMDATE
                                                                               ,vPledgeReportsParam.DTODATE
                                                                               ,vPledgeReportsParam.IsPledgeSetupDate);
                if (vDt.Rows.Count == 0) DAL.DALException.SendMessage("No data found for this criteria.");
                List<InternalPledgeReportSC> vListInternalPledgeReportSC = FillListInternalPledgeReportSC(vDt);
                vListContainer.Add(vListInternalPledgeReportSC);
                
            }

            // Transfer (margin) pledge path. It runs four queries in a fixed order and adds four
            // lists, so the container holds margin pledges, hold pledges, re-pledge holds and
            // re-pledge details at positions 0 to 3.
            if (vWindowType == WindowType.DpTransferPledge)
            {
                ReportInternalExternalPledgeDAL vReportInternalExternalPledgeDAL = null;
                vReportInternalExternalPledgeDAL = new ReportInternalExternalPledgeDAL(CurrUserObj);

                // This path passes the user's IsBranchLogin flag in place of the request's
                // IsPledgeSetupDate, so the setup-date option has no effect on transfer reports.
                vDt = vReportInternalExternalPledgeDAL.GetDataForMarginPledge(vPledgeReportsParam.NFIRMNUMBER
                                                                             ,vPledgeReportsParam.DFROMDATE
                                                                             ,vPledgeReportsParam.DTODATE
                                                                             ,CurrUserObj.IsBranchLogin);
                // Only this first result set is checked for emptiness. The three later queries can
                // come back empty, and their Fill methods then return null lists that are still
                // added.
                if (vDt.Rows.Count == 0) DAL.DALException.SendMessage("No data found for this criteria.");
                List<MarginPledgeReportSC> vListMarginPledgeReportSC = FillListMarginPledgeReportSC(vDt);
                vListContainer.Add(vListMarginPledgeReportSC);

                // The hold query uses the same firm, dates and branch flag as the margin query.
                vDt = vReportInternalExternalPledgeDAL.GetDataForMarginHoldPledge(vPledgeReportsParam.NFIRMNUMBER
                                                                             , vPledgeReportsParam.DFROMDATE
                                                                             , vPledgeReportsParam.DTODATE
                                                                             , CurrUserObj.IsBranchLogin);
                List<MarginPledgeHoldReportSC> vListMarginPledgeHoldReportSC = FillListMarginPledgeHoldReportSC(vDt);
                vListContainer.Add(vListMarginPledgeHoldReportSC);

                // Re-pledge hold rows are mapped by FillListMarginRePledgeReportSC into
                // MarginRePledgeHoldReportSC objects.
                vDt = vReportInternalExternalPledgeDAL.GetDataForRePledgeMarginHoldPledge(vPledgeReportsParam.NFIRMNUMBER
                                                                                         , vPledgeReportsParam.DFROMDATE
                                                                                         , vPledgeReportsParam.DTODATE
                                                                                         , CurrUserObj.IsBranchLogin);
                List<MarginRePledgeHoldReportSC> vListMarginRePledgeHoldReportSC = FillListMarginRePledgeReportSC(vDt);
                vListContainer.Add(vListMarginRePledgeHoldReportSC);

                // Re-pledge detail rows form the fourth and last list in the transfer container.
                vDt = vReportInternalExternalPledgeDAL.GetDataForRePledgeMarginDetailsPledge(vPledgeReportsParam.NFIRMNUMBER
                                                                                         , vPledgeReportsParam.DFROMDATE
                                                                                         , vPledgeReportsParam.DTODATE
                                                                                         , CurrUserObj.IsBranchLogin);
                List<MarginRePledgeDetailsReportSC> vListMarginRePledgeDetailsReportSC = FillListMarginRePledgeDetailsReportSC(vDt);
                vListContainer.Add(vListMarginRePledgeDetailsReportSC);

            }
            // The container is passed by ref to the generic serializer, and the ServiceResponse it
            // produces is returned unchanged.
            ServiceResponse vServiceResponse = BLLCompressor.Serialize<ListContainer>(ref vListContainer);
            return vServiceResponse;
        }
        /// <summary>
        /// Maps internal pledge rows. The result is null, not an empty list, when the table has no
        /// rows.
        /// </summary>
        private List<InternalPledgeReportSC> FillListInternalPledgeReportSC(DataTable mDataTable)
        {
            List<InternalPledgeReportSC> vList = new List<InternalPledgeReportSC>();
            // The list made just above is dropped here for zero rows, so callers must expect null
            // for an empty table.
            if (mDataTable.Rows.Count == 0) return null;
            // Rows are projected one-to-one into new objects. Columns are read by name through
            // BLLConverter, so a column missing from the query result surfaces here.
            vList = (from dr in mDataTable.Rows.Cast<DataRow>()
                     select new InternalPledgeReportSC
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
                         NTOTUNPLEDGE = BLLConverter.GetNullableDouble(dr, "NTOTUNPLEDGE"),

                     }).ToList();
            return vList;
        }

        /// <summary>
        /// Maps margin pledge rows. Here some properties are filled from columns whose names differ
        /// from the property names.
        /// </summary>
        private List<MarginPledgeReportSC> FillListMarginPledgeReportSC(DataTable mDataTable)
        {
            List<MarginPledgeReportSC> vList = new List<MarginPledgeReportSC>();
            if (mDataTable.Rows.Count == 0) return null;
            vList = (from dr in mDataTable.Rows.Cast<DataRow>()
                     select new MarginPledgeReportSC
                     {
                         CISINCODE = BLLConverter.GetString(dr, "CISINCODE"),
                         CISINSHORTNAME = BLLConverter.GetString(dr, "CISINSHORTNAME"),
                         CPLEDGEDESC = BLLConverter.GetString(dr, "CPLEDGEDESC"),
                         CPLEDGEEBOID = BLLConverter.GetString(dr, "CPLEDGEEBOID"),
                         CPLEDGORBOID = BLLConverter.GetString(dr, "CPLEDGORBOID"),
                         CUCC = BLLConverter.GetString(dr, "CUCC"),
                         DINWARDDATE = BLLConverter.GetDateTime(dr, "DINWARDDATE"),
                         DPLEDGEEXPDATE = BLLConverter.GetDateTime(dr, "DPLEDGEEXPDATE"),
                         NPLEDGESEQUENCENO = BLLConverter.GetInt64(dr, "NPLEDGESEQUENCENO"),
                         NTOTBAL = BLLConverter.GetNullableDouble(dr, "navailbal"),
                         NTOTREPLEDGE = BLLConverter.GetNullableDouble(dr, "NTOTREPLEDGE"),
                         NTOTCONFISCATE = BLLConverter.GetNullableDouble(dr, "NTOTCONFISCATE"),
                         NTOTPLEDGE = BLLConverter.GetNullableDouble(dr, "npledgeqty"),
                         NTOTUNPLEDGE = BLLConverter.GetNullableDouble(dr, "NTOTUNPLEDGE"),
                         NTOTMRCONFISCATE = BLLConverter.GetNullableDouble(dr, "ntotmrconfiscate"),
                         NTOTMRUNPLEDGE = BLLConverter.GetNullableDouble(dr, "ntotmrunpledge"),
                     }).ToList();
            return vList;
        }

        /// <summary>
        /// Maps hold-pledge rows, which are keyed by pledgor and client name rather than by pledge
        /// sequence number.
        /// </summary>
        private List<MarginPledgeHoldReportSC> FillListMarginPledgeHoldReportSC(DataTable mDataTable)
        {
            List<MarginPledgeHoldReportSC> vList = new List<MarginPledgeHoldReportSC>();
            if (mDataTable.Rows.Count == 0) return null;
            vList = (from dr in mDataTable.Rows.Cast<DataRow>()
                     select new MarginPledgeHoldReportSC
                     {
                         CISINCODE = BLLConverter.GetString(dr, "CISINCODE"),
                         CISINSHORTNAME = BLLConverter.GetString(dr, "CISINSHORTNAME"),
                         CPLEDGORBOID = BLLConverter.GetString(dr, "CPLEDGORBOID"),
                         cclientname = BLLConverter.GetString(dr, "cclientname"),
                         NAVAILABLEPLQTY = BLLConverter.GetNullableDouble(dr, "NAVAILABLEPLQTY"),
                         NMTFPLEDGEQTY = BLLConverter.GetNullableDouble(dr, "NMTFPLEDGEQTY"),
                         NNORMALPLEDGEQTY = BLLConverter.GetNullableDouble(dr, "NNORMALPLEDGEQTY"),
                         NHOLDPLEDGEQTY = BLLConverter.GetNullableDouble(dr, "NHOLDPLEDGEQTY"),
                         NTOTDIFF = BLLConverter.GetNullableDouble(dr, "ndiff"),
                     }).ToList();
            return vList;
        }

        /// <summary>
        /// Maps re-pledge hold rows into MarginRePledgeHoldReportSC. It returns null on an empty
        /// table, like the other Fill methods.
        /// </summary>
        private List<MarginRePledgeHoldReportSC> FillListMarginRePledgeReportSC(DataTable mDataTable)
        {
            List<MarginRePledgeHoldReportSC> vList = new List<MarginRePledgeHoldReportSC>();
            if (mDataTable.Rows.Count == 0) return null;
            vList = (from dr in mDataTable.Rows.Cast<DataRow>()
                     select new MarginRePledgeHoldReportSC
                     {
                         CISINCODE = BLLConverter.GetString(dr, "CISINCODE"),
                         CISINSHORTNAME = BLLConverter.GetString(dr, "CISINSHORTNAME"),
                         CPLEDGORBOID = BLLConverter.GetString(dr, "CPLEDGORBOID"),
                         cpledgername = BLLConverter.GetString(dr, "cpledgername"),
                         nTotRePlqty = BLLConverter.GetNullableDouble(dr, "ntotreplqty"),
                         nTotUnRePlqty = BLLConverter.GetNullableDouble(dr, "nunrepl"),
                         nTolConfRePlqty = BLLConverter.GetNullableDouble(dr, "nconfrepl"),
                         nAvailableRePlqty = BLLConverter.GetNullableDouble(dr, "navailablereplqty"),
                         nextreplqty = BLLConverter.GetNullableDouble(dr, "nextreplqty"),
                         nRePlHoldqty = BLLConverter.GetNullableDouble(dr, "nreplholdqty"),
                         NTOTDIFF = BLLConverter.GetNullableDouble(dr, "ndiffqty"),

                     }).ToList();
            return vList;
        }

        /// <summary>
        /// Maps external pledge rows. It differs from the internal mapping by adding CSTATUS and
        /// DDATE and by not reading DINWARDDATE.
        /// </summary>
        private List<ExternalPledgeReportSC> FillListExternalPledgeReportSC(DataTable mDataTable)
        {
            List<ExternalPledgeReportSC> vList = new List<ExternalPledgeReportSC>();
            if (mDataTable.Rows.Count == 0) return null;
            vList = (from dr in mDataTable.Rows.Cast<DataRow>()
                     select new ExternalPledgeReportSC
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
                         NTOTUNPLEDGE = BLLConverter.GetNullableDouble(dr, "NTOTUNPLEDGE"),

                     }).ToList();
            return vList;
        }

        /// <summary>
        /// Maps re-pledge detail rows. Each row carries both the margin-pledge and the pledge
        /// sequence numbers, along with the pledgee and UCC.
        /// </summary>
        private List<MarginRePledgeDetailsReportSC> FillListMarginRePledgeDetailsReportSC(DataTable mDataTable)
        {
            List<MarginRePledgeDetailsReportSC> vList = new List<MarginRePledgeDetailsReportSC>();
            if (mDataTable.Rows.Count == 0) return null;
            vList = (from dr in mDataTable.Rows.Cast<DataRow>()
                     select new MarginRePledgeDetailsReportSC
                     {
                         CISINCODE = BLLConverter.GetString(dr, "CISINCODE"),
                         CISINSHORTNAME = BLLConverter.GetString(dr, "CISINSHORTNAME"),
                         CPLEDGORBOID = BLLConverter.GetString(dr, "CPLEDGORBOID"),
                         cpledgername = BLLConverter.GetString(dr, "cpledgername"),
                         NMPSEQUENCENO = BLLConverter.GetInt64(dr, "NMPSEQUENCENO"),
                         NPLEDGESEQUENCENO = BLLConverter.GetInt64(dr, "NPLEDGESEQUENCENO"),
                         CPLEDGEEBOID = BLLConverter.GetString(dr, "cpledgeeboid"),
                         CUCC = BLLConverter.GetString(dr, "cucc"),
                         nTotRePlqty = BLLConverter.GetNullableDouble(dr, "ntotreplqty"),
                         nTotUnRePlqty = BLLConverter.GetNullableDouble(dr, "nunrepl"),
                         nTolConfRePlqty = BLLConverter.GetNullableDouble(dr, "nconfrepl"),
                         nAvailableRePlqty = BLLConverter.GetNullableDouble(dr, "navailablereplqty"),
                     }).ToList();
            return vList;
        }
    }
}
