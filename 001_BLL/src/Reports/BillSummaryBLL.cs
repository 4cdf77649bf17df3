/*
 * Loads depository bill summaries and their picker lists, and packs them into compressed
 * ListContainer responses. GetDataForBillSummaryReport picks one of four BillSummaryDAL queries by
 * WindowType and passes the table to FillBillSummaryList, which uses the same window type to
 * choose one of two column layouts. GetReportDataForClientWiseBillSummary uses a separate DAL
 * whose DataSet supplies both bill rows and a year/month amount source. GetFeesCodeListBillSummary
 * supplies fee codes for a combo box. The only shared state is the user given to the constructor,
 * which every DAL is built with.
 */
namespace BLL.Reports
{
    using System.Data;
    using System.Collections.Generic;
    using System.Linq;
    using Model;
    using Model.Reports;
    using DAL.Reports;
    using Model.Authentication;
    using DAL;

    /// <summary>
    /// Each method creates its own DAL, so the calls do not depend on one another's order.
    /// </summary>
    public sealed class BillSummaryBLL
    {
        UserSC CurrUserObj { get; set; }

        public BillSummaryBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        /// <summary>
        /// Expects a DataSet with at least two tables: table 0 holds the client bill rows, and
        /// table 1 holds CYEAR, CMONTH and NAMOUNT for the combo source. No empty check is made
        /// here, so an empty table 0 yields a null list rather than the no-data message.
        /// </summary>
        public ServiceResponse GetReportDataForClientWiseBillSummary(ReportBillSummaryParamSC vReportBillSummaryParamSC)
        {
            ListContainer oListContainer = new ListContainer();
            ReportClientWiseBillSummaryDAL oReportClientWiseBillSummaryDAL = new ReportClientWiseBillSummaryDAL(CurrUserObj);

            DataSet oDataSet = oReportClientWiseBillSummaryDAL.GetReportDataForClientWiseBillSummary(vReportBillSummaryParamSC.NFIRMNUMBER, vReportBillSummaryParamSC.CFROMCLIENTID, vReportBillSummaryParamSC.DFROMDATE, vReportBillSummaryParamSC.DTODATE);

            // Only table 0 is mapped into report rows; table 1 is used solely for the combo source
            // below.
            List<ReportBillSummarySC> oReportBillSummaryHeaderSCList = FillClientWiseBillSummaryList(oDataSet.Tables[0]);

            oListContainer.Add(oReportBillSummaryHeaderSCList);

            ComboBoxSource oComboBoxSource = BLLHelper.FillComboBoxSource(oDataSet.Tables[1], "CYEAR", "CMONTH", "NAMOUNT");
           
            oListContainer.Add(oComboBoxSource);

            return BLLCompressor.Serialize<ListContainer>(ref oListContainer);
        }

        /// <summary>
        /// Only the four window types in the switch load data. Any other value leaves the table
        /// null and falls through to the no-data message.
        /// </summary>
        public ServiceResponse GetDataForBillSummaryReport(ReportBillSummaryParamSC vReportBillSummaryParamSC, WindowType vWindowType)
        {
            ListContainer oListContainer = new ListContainer();
            BillSummaryDAL oBillSummaryDAL = null;
            DataTable oDataTable = null;           

            oBillSummaryDAL = new BillSummaryDAL(CurrUserObj);

            switch (vWindowType)
            { 
                case WindowType.BranchWiseBillSummary:
                    oDataTable = oBillSummaryDAL.GetDataForBranchBillSummary(vReportBillSummaryParamSC.NFIRMNUMBER, vReportBillSummaryParamSC.CBRANCHCODE, vReportBillSummaryParamSC.DFROMDATE, vReportBillSummaryParamSC.DTODATE);
                    break;
                case WindowType.BillSummary:
                    // The client summary query takes more inputs than the others: null for its
                    // fifth argument, the output type as text, Y or N from SHOWVALUATION, the
                    // holding and market dates, and an empty final string. SHOWVALUATION gives Y
                    // only when it equals true; anything else gives N.
                    oDataTable = oBillSummaryDAL.GetDataForClientBillSummary(vReportBillSummaryParamSC.NFIRMNUMBER, vReportBillSummaryParamSC.DBILLDATE,vReportBillSummaryParamSC.DFROMDATE,vReportBillSummaryParamSC.DTODATE,null,vReportBillSummaryParamSC.CFINANCIALYEAR,vReportBillSummaryParamSC.REPORTOUTPUTTYPE.ToString(),vReportBillSummaryParamSC.CBRANCHCODE, vReportBillSummaryParamSC.SHOWVALUATION==true?"Y":"N",vReportBillSummaryParamSC.DHOLDINGDATE,vReportBillSummaryParamSC.DMARKETDATE,"");
                    break;
                case WindowType.FamilyWiseBillSummary:
                    oDataTable = oBillSummaryDAL.GetDataForFamilyBillSummary(vReportBillSummaryParamSC.NFIRMNUMBER, vReportBillSummaryParamSC.CFROMFAMILYCODE, vReportBillSummaryParamSC.DFROMDATE, vReportBillSummaryParamSC.DTODATE);
                    break;
                case WindowType.FeesWiseBillSummary:
                    oDataTable = oBillSummaryDAL.GetDataForFeeBillSummary(vReportBillSummaryParamSC.NFIRMNUMBER, vReportBillSummaryParamSC.CFEESMAINCODE, vReportBillSummaryParamSC.DFROMDATE, vReportBillSummaryParamSC.DTODATE);
                    break;

            }
            // The same window type is passed on to FillBillSummaryList, so the mapping matches the
            // columns of the query just run.
            if (oDataTable == null || oDataTable.Rows.Count == 0)
            {
                DALException.SendMessage("No Data found for this criteria.");
            }

            List<ReportBillSummarySC> oReportBillSummaryHeaderSCList = FillBillSummaryList(oDataTable, vWindowType);

            oListContainer.Add(oReportBillSummaryHeaderSCList);   

            return BLLCompressor.Serialize<ListContainer>(ref oListContainer);
        }

        /// <summary>
        /// Returns a combo source built from the fee description and main fee code columns for the
        /// firm, fee code and dates. The table goes straight to FillComboBoxSource with no empty
        /// check.
        /// </summary>
        public ServiceResponse GetFeesCodeListBillSummary(ReportBillSummaryParamSC vReportBillSummaryParamSC)
        {
            ListContainer oListContainer = new ListContainer();
            BillSummaryDAL oBillSummaryDAL = null;
            DataTable oDataTable = null;
            ComboBoxSource oComboBoxSource = null;

            oBillSummaryDAL = new BillSummaryDAL(CurrUserObj);
            oDataTable = oBillSummaryDAL.GetFeesCodeListBillSummary(vReportBillSummaryParamSC.NFIRMNUMBER, vReportBillSummaryParamSC.CFEESMAINCODE, vReportBillSummaryParamSC.DFROMDATE, vReportBillSummaryParamSC.DTODATE);


            oComboBoxSource = BLLHelper.FillComboBoxSource(oDataTable, "cfeesdescription", "cfeesmaincode");


            oListContainer.Add(oComboBoxSource);

            return BLLCompressor.Serialize<ListContainer>(ref oListContainer);

        }


        /// <summary>
        /// Branch, family and fee summaries share one layout, and the client summary uses another.
        /// A window type outside these four returns null. The method expects a non-null table,
        /// since Rows is read before anything else.
        /// </summary>
        List<ReportBillSummarySC> FillBillSummaryList(DataTable vDataTable,WindowType vWindowType)
        {
            List<ReportBillSummarySC> oReportBillSummarySCList = null;

            // An empty table returns null before the window type is looked at.
            if (vDataTable.Rows.Count == 0) return null;

            switch (vWindowType)
            {
                case WindowType.BranchWiseBillSummary:
                case WindowType.FamilyWiseBillSummary:
                case WindowType.FeesWiseBillSummary:
                    // Client, bill and date columns are read with GetString and GetDateTime, while
                    // branch code, family, fee, BSDA and branch name go through TryGetString. The
                    // same mapping is used for all three queries, and NBILLAMOUNT stays nullable.
                    oReportBillSummarySCList = (from dr in vDataTable.Rows.Cast<DataRow>()
                                    select new ReportBillSummarySC
                                    {
                                        CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                                        CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                                        DBILLDATE=BLLConverter.GetDateTime(dr,"DBILLDATE"),
                                        NBILLNUMBER = BLLConverter.GetInt32(dr, "NBILLNUMBER"),
                                        DSTARTTRANSACTIONDATE=BLLConverter.GetDateTime(dr, "DSTARTTRANSACTIONDATE"),
                                        DENDTRANSACTIONDATE=BLLConverter.GetDateTime(dr,"DENDTRANSACTIONDATE"),
                                        NBILLAMOUNT = BLLConverter.GetNullableDouble(dr, "NBILLAMOUNT"),                                        
                                        CBRANCHCODE=BLLConverter.TryGetString(dr,"CBRANCHCODE"),
                                        CFAMILYCODE=BLLConverter.TryGetString(dr,"CFAMILYCODE"),
                                        CFEESMAINCODE=BLLConverter.TryGetString(dr,"CFEESMAINCODE"),
                                        CBSDAACCOUNT=BLLConverter.TryGetString(dr,"CBSDAACCOUNT"),
                                        CBRANCHNAME=BLLConverter.TryGetString(dr,"CBRANCHNAME"),
                                    }).ToList();
                    break;
                case WindowType.BillSummary:
                    // The client summary layout adds NCDSLAMOUNT, NDIFF, NCLOSINGVALUE and
                    // CLDCLIENTCODE. It reads branch code and name with GetString rather than
                    // TryGetString, and the amounts stay nullable doubles.
                    oReportBillSummarySCList = (from dr in vDataTable.Rows.Cast<DataRow>()
                                          select new ReportBillSummarySC
                                          {                                              
                                              NBILLNUMBER = BLLConverter.GetInt32(dr, "NBILLNUMBER"),
                                              DSTARTTRANSACTIONDATE = BLLConverter.GetDateTime(dr, "DSTARTTRANSACTIONDATE"),
                                              DENDTRANSACTIONDATE = BLLConverter.GetDateTime(dr, "DENDTRANSACTIONDATE"),
                                              CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                                              CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                                              NBILLAMOUNT = BLLConverter.GetNullableDouble(dr, "NBILLAMOUNT"),
                                              NCDSLAMOUNT = BLLConverter.GetNullableDouble(dr, "NCDSLAMOUNT"),
                                              NDIFF = BLLConverter.GetNullableDouble(dr, "NDIFF"),
                                              DBILLDATE = BLLConverter.GetDateTime(dr, "DBILLDATE"),
                                              CBRANCHCODE = BLLConverter.GetString(dr, "CBRANCHCODE"),
                                              CBRANCHNAME = BLLConverter.GetString(dr, "CBRANCHNAME"),
                                              CBSDAACCOUNT = BLLConverter.TryGetString(dr, "CBSDAACCOUNT"),
                                              CFAMILYCODE = BLLConverter.TryGetString(dr, "CFAMILYCODE"),
                                              CLDCLIENTCODE =BLLConverter.GetString(dr,"CLDCLIENTCODE"),
                                              NCLOSINGVALUE =BLLConverter.GetNullableDouble(dr,"NCLOSINGVALUE")
                                          }).ToList();
                    // Returns directly. The other cases reach the shared return at the end, which
                    // also returns null for unhandled window types.
                    return oReportBillSummarySCList;
                  
            }

            return oReportBillSummarySCList;

        }

        /// <summary>
        /// Maps client-wise rows for GetReportDataForClientWiseBillSummary. Unlike
        /// FillBillSummaryList, it reads the bill number as the string CBILLNUMBER, and an empty
        /// table gives null.
        /// </summary>
        List<ReportBillSummarySC> FillClientWiseBillSummaryList(DataTable vDataTable)
        {
            List<ReportBillSummarySC> oReportBillSummarySCList = null;

            if (vDataTable.Rows.Count == 0) return null;

            oReportBillSummarySCList = (from dr in vDataTable.Rows.Cast<DataRow>()
                                        select new ReportBillSummarySC
                                        {
                                            CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                                            CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                                            DBILLDATE = BLLConverter.GetDateTime(dr, "DBILLDATE"),
                                            CBILLNUMBER = BLLConverter.GetString(dr, "CBILLNUMBER"),
                                            DSTARTTRANSACTIONDATE = BLLConverter.GetDateTime(dr, "DSTARTTRANSACTIONDATE"),
                                            DENDTRANSACTIONDATE = BLLConverter.GetDateTime(dr, "DENDTRANSACTIONDATE"),
                                            NBILLAMOUNT = BLLConverter.GetNullableDouble(dr, "NBILLAMOUNT"),
                                            CBSDAACCOUNT = BLLConverter.TryGetString(dr, "CBSDAACCOUNT"),
                                            CBRANCHCODE = BLLConverter.TryGetString(dr, "CBRANCHCODE"),
                                            CBRANCHNAME=BLLConverter.TryGetString(dr,"CBRANCHNAME"),
                                            CFAMILYCODE =BLLConverter.TryGetString(dr,"CFAMILYCODE")
                                        }).ToList();
            return oReportBillSummarySCList;        
        }
    }
}
